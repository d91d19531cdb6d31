/*
 * Runs once as a startup coroutine. It creates a persistent Managers object carrying the save,
 * audio, banner ad, purchase and ad components, loads saved data, and adds first-play starting
 * values. It then fades the loading canvas in and loads the target scene in the background with
 * activation held. Once loading is nearly done, it refreshes the banner, fades the music, lets the
 * scene activate and fades the canvas out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
	private IEnumerator Start()
	{
		this._loadingScreenCanvasGroup.alpha = 0f;
		this._rikudoCanvasGroup.alpha = 0f;
		GameObject singletonObject = new GameObject("Managers");
		DontDestroyOnLoad(singletonObject);
		singletonObject.AddComponent<SaveState>();
		// The load happens right after SaveState is added and before the first-play check below,
		// so that check runs after the saved data has been read.
		SaveState.LoadFromXML();
		singletonObject.AddComponent<AudioManager>();
		singletonObject.AddComponent<BannerAdsManager>();
		singletonObject.AddComponent<Purchaser>();
		singletonObject.AddComponent<AdController>();
		if (SaveState.IsFirstPlay)
		{
			UserData userData = SaveState.UserData;
			userData.InitializeForFirstPlay();
			SaveState.ForceUserData(userData);
		}
		yield return null;
		yield return null;
		float alpha = 0f;
		while (alpha < 1f)
		{
			// At a rate of 2 per second, the fade takes about half a second.
			alpha += Time.deltaTime * 2f;
			this._loadingScreenCanvasGroup.alpha = alpha;
			yield return null;
		}
		yield return null;
		yield return null;
		AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(this._sceneNameToLoad);
		// With activation held, Unity's progress stops at 0.9 until allowSceneActivation becomes
		// true, so the loop waits for 0.9 rather than 1.
		asyncOperation.allowSceneActivation = false;
		while (asyncOperation.progress < 0.9f)
		{
			yield return null;
		}
		// Real-time wait, unaffected by Time.timeScale.
		yield return new WaitForSecondsRealtime(0.2f);
		BannerAdsManager.Instance.RefreshBannerState();
		AudioManager.Instance.FadeMusic();
		asyncOperation.allowSceneActivation = true;
		while (alpha > 0f)
		{
			alpha -= Time.deltaTime * 2f;
			this._loadingScreenCanvasGroup.alpha = alpha;
			yield return null;
		}
		yield return null;
	}

	[SerializeField]
	private string _sceneNameToLoad;

	[SerializeField]
	private CanvasGroup _loadingScreenCanvasGroup;

	[SerializeField]
	private CanvasGroup _rikudoCanvasGroup;
}
