/*
 * A plain data pair, not a component: a parent object and an animation prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class CachWinSymbols
{
    public GameObject Parent;
    public GameObject AnimationPrefab;

    public CachWinSymbols()
    {}
}
