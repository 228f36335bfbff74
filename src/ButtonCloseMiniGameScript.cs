/*
 * Closes the current mini-game by finding the object tagged SlotManager and calling
 * HideCurrentMiniGame on its SlotManagerScript. Start and Update are empty.
 */
using UnityEngine;

public class ButtonCloseMiniGameScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ButtonPressed()
    {
		GameObject SlotManager = GameObject.FindGameObjectWithTag ("SlotManager");
		if (SlotManager != null)
		{
			SlotManagerScript SManager = SlotManager.GetComponent<SlotManagerScript> ();
			// If the tagged object lacks the component, the press is ignored with no log; only a
			// missing object is logged.
			if (SManager != null)
			{
				SManager.HideCurrentMiniGame ();
			}
		}
		else
		{
			Debug.Log ("Slot manager not found by tag 'SlotManager'!!!");
		}
    }
}
