/*
 * Start initializes DOTween and the ad system, subscribes OnInitSystemCompleted to the manager's
 * OnNeedLoadNextScene event, and loads MainMenuScene at once. When the event fires, the handler
 * shows the start-game interstitial and initializes the AdsSceneManager found by tag with false.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FirstSceneScript : MonoBehaviour
{

	void Start()
	{
		DOTween.Init();

		AdsSystem_Manager.Instance.InitSystem ();
		AdsSystem_Manager.Instance.OnNeedLoadNextScene += OnInitSystemCompleted;

        // This calls the private method of the same name, not the event, so the menu scene loads
        // without waiting for the ad system.
        OnNeedLoadNextScene ();
	}

	void OnInitSystemCompleted ()
		{
        AdsSystem_Manager.Instance.ShowInterstitial (AdsSystem_Manager.EnumPlaceInterstitial.StartGame);

        GameObject SceneManagerObject = GameObject.FindGameObjectWithTag("SceneManager");
        if (SceneManagerObject != null)
        {
            AdsSceneManager SManager = SceneManagerObject.GetComponent<AdsSceneManager> ();
            if (SManager != null)
            {
                SManager.InitSceneManager(false);
            }
            else
            {
                Debug.Log("not found component AdsSceneManager on SceneManager object");
            }
        }
        else
        {
            Debug.Log("FindGameObjectWithTag('SceneManager') not found");
        }
	}

	private void OnNeedLoadNextScene ()
		{
        // Loads the scene by name, replacing the current scene.
        Application.LoadLevel ("MainMenuScene");
	}

}
