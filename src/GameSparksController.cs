/*
 * Waits two seconds after the first Update, then calls InitParseData(true) on the ad manager's
 * Parse object.
 */
using UnityEngine;
using System.Collections;
using GameSparks.Core;
using System.Collections.Generic;

public class GameSparksController: MonoBehaviour
{
    private bool RunningGameSpark;

    public GameSparksSettings settings;

    void Start()
    {
        RunningGameSpark = false;
    }

    void Update()
    {
        if (!RunningGameSpark)
        {
            // Set before the coroutine starts, so later frames never start a second one.
            RunningGameSpark = true;
            StartCoroutine (StartLoadAds ());
        }
    }

    private IEnumerator StartLoadAds ()
                               {
        yield return new WaitForSeconds (2.0f);

        AdsSystem_Manager.Instance.Parse.InitParseData (true);
    }

}
