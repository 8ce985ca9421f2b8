/*
 * Static front door to scene loading. With no effect it calls SceneManager directly; otherwise it
 * hands the request to a single SceneLoaderThread component, which it creates on first use and
 * keeps across scene loads. The ChangeScene and ChangeSceneAsync overloads drop a request while a
 * transition is running, but FirstScene does not check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneLoader
{
	// シングルトンなスレッドのインスタンス
	static SceneLoaderThread sceneLoaderThread;
	static SceneLoaderThread SceneLoaderThread {
		get {
			// This also runs on the first read of IsActive, so querying IsActive builds the loader
			// object.
			if (sceneLoaderThread == null) {
				GameObject go = new GameObject ("SceneLoaderThread");
				// Without this, the loader would be destroyed by the very scene load it is
				// driving.
				GameObject.DontDestroyOnLoad (go);

				sceneLoaderThread = go.AddComponent<SceneLoaderThread> ();
			}


			return sceneLoaderThread;

		}
	}
	// シーン移動中かどうか
	public static bool IsActive {
		get {

			return SceneLoaderThread.IsActive;
		}
	}

	public static void FirstScene (int sceneBuildIndex, ISceneLoadEvent iSceneLoadEvent = null)

	{
		if (iSceneLoadEvent == null) {
            SceneManager.LoadScene(sceneBuildIndex);
		} else {
			SceneLoaderThread.FirstScene (sceneBuildIndex, iSceneLoadEvent);
		}

	}
	// スレッドのFirstSceneを呼ぶ
	public static void FirstScene (string sceneName, ISceneLoadEvent iSceneLoadEvent = null)

	{
		if (iSceneLoadEvent == null) {
            SceneManager.LoadScene(sceneName);
		} else {
			SceneLoaderThread.FirstScene (sceneName, iSceneLoadEvent);
		}
	}

	// スレッドのChangeSceneを呼ぶ
	public static void ChangeScene (int sceneBuildIndex, ISceneLoadEvent iSceneLoadEvent = null)

	{

		// A second request during a fade is ignored, not queued, so a double-tapped button yields
		// one scene change.
		if (SceneLoaderThread.IsActive) {
			return;
		}

		if (iSceneLoadEvent == null) {
            SceneManager.LoadScene(sceneBuildIndex);
		} else {
			SceneLoaderThread.ChangeScene (sceneBuildIndex, iSceneLoadEvent);
		}
	}

	// スレッドのChangeSceneを呼ぶ
	public static void ChangeScene (string sceneName, ISceneLoadEvent iSceneLoadEvent = null)

	{
		if (SceneLoaderThread.IsActive) {
			return;
		}

		if (iSceneLoadEvent == null) {
            SceneManager.LoadScene(sceneName);
		} else {
			SceneLoaderThread.ChangeScene (sceneName, iSceneLoadEvent);
		}
	}

	public static void ChangeSceneAsync (int sceneBuildIndex, ISceneLoadEvent iSceneLoadEvent = null)

	{
		if (SceneLoaderThread.IsActive) {
			return;
		}

		if (iSceneLoadEvent == null) {
            // Without an effect, the returned AsyncOperation is not kept, so the scene activates
            // as soon as it finishes loading.
            SceneManager.LoadSceneAsync(sceneBuildIndex);
		} else {
			SceneLoaderThread.ChangeSceneAsync (sceneBuildIndex, iSceneLoadEvent);
		}
	}

	// スレッドのChangeSceneを呼ぶ
	public static void ChangeSceneAsync (string sceneName, ISceneLoadEvent iSceneLoadEvent = null)

	{
		if (SceneLoaderThread.IsActive) {
			return;
		}

		if (iSceneLoadEvent == null) {
            SceneManager.LoadSceneAsync(sceneName);
		} else {
			SceneLoaderThread.ChangeSceneAsync (sceneName, iSceneLoadEvent);
		}
	}

}
