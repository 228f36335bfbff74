/*
 * Draws an empty IMGUI scroll view on every GUI pass and keeps its scroll offset in
 * scrollPosition.
 */
using UnityEngine;
public class FixChartboost: MonoBehaviour {
 
    public Vector2 scrollPosition = Vector2.zero;
 
    void OnGUI()
    {
        scrollPosition = GUI.BeginScrollView (new Rect(25, 25, 10000, 100), scrollPosition, new Rect(0, 0, 400, 400));
 
        GUI.EndScrollView ();
    }
}
