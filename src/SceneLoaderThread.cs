/*
 * Runs one scene transition at a time as a per-frame state machine. A public method stores the
 * target and the effect, picks FirstSceneUpdate, ChangeSceneUpdate or ChangeSceneAsyncUpdate as
 * the update delegate, and runs its step 0 at once. Update then calls that delegate each frame,
 * with mode as the step counter each delegate switches on. End clears the state, deactivates the
 * object so Update stops, and clears IsActive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class SceneLoaderThread : MonoBehaviour
{
	// シーン移動中かを判定
	public bool IsActive { get; private set; }

	int sceneBuildIndex;
	string sceneName = string.Empty;

	ISceneLoadEvent iSceneLoadEvent;

	// モードの切り替えと各モード時の処理
	System.Action update;

	// スレッドのマルチタスク化
	int mode;

	// シーン読み込み状況の取得用
	AsyncOperation asyncOperation;

	// 初期化
	void Initialize (int sceneBuildIndex, string sceneName, ISceneLoadEvent iSceneLoadEvent, System.Action update)
	{
		// Set before anything else, so SceneLoader rejects overlapping ChangeScene requests from
		// here on.
		IsActive = true;

		this.sceneBuildIndex = sceneBuildIndex;
		this.sceneName = sceneName;

		this.iSceneLoadEvent = iSceneLoadEvent;
		this.update = update;
        
		// End deactivates the object, and an inactive MonoBehaviour gets no Update calls, so the
		// object has to be switched back on here.
		gameObject.SetActive (true);

		// 初期化時にUpdateを1回呼ぶ
		mode = 0;
		this.update ();
	}

	// Updateループ
	void Update ()
	{

		if (update == null) {
			return;
		}

		update ();

	}

	// 終了時の処理
	void End ()
	{
		// Inspector上から確認できるように残す
		sceneBuildIndex = 0;
		sceneName = string.Empty;
		iSceneLoadEvent = null;
		mode = 0;
		asyncOperation = null;
		gameObject.SetActive (false);
		IsActive = false;
	}

	// ここから下が読み込みをしてなくて良い。自分のタイミングでイベントを読む必要がありそうならiSceneLoadEventを使う感じで
	// ここから下はシーン読み込みの処理
	public void FirstScene (int sceneBuildIndex, ISceneLoadEvent iSceneLoadEvent)
	{
		Initialize (sceneBuildIndex, string.Empty, iSceneLoadEvent, FirstSceneUpdate);
	}

	public void FirstScene (string sceneName, ISceneLoadEvent iSceneLoadEvent)
	{
		Initialize (0, sceneName, iSceneLoadEvent, FirstSceneUpdate);
	}

	void FirstSceneUpdate ()
	{
		switch (mode) {

		case 0:
			{
				// フェード初期化
				iSceneLoadEvent.LoadFirst ();

				// An empty name selects the build index, so the string overloads pass 0 as an
				// unused index, and an empty name passed to them would load build index 0.
				if (String.IsNullOrEmpty (sceneName)) {
					SceneManager.LoadScene (sceneBuildIndex);
				} else {
					SceneManager.LoadScene (sceneName);
				}
				// The overlay is already opaque when the synchronous load happens, so the new
				// scene appears behind it and step 1 reveals it.
				mode++;
			}

			break;

		case 1:
			//  フェードイン終了待ち
			if (iSceneLoadEvent.LoadEffectIn ()) {
				mode++;
			}

			break;

		case 2:
			//  終了
			iSceneLoadEvent.LoadEnd ();
			mode++;
			End ();

			break;

		}
	}
    
	//スレッドのChangeSceneを呼ぶ
	public void ChangeScene (int sceneBuildIndex, ISceneLoadEvent iSceneLoadEvent)
	{
		Initialize (sceneBuildIndex, string.Empty, iSceneLoadEvent, ChangeSceneUpdate);
	}

	//スレッドのChangeSceneを呼ぶ
	public void ChangeScene (string sceneName, ISceneLoadEvent iSceneLoadEvent)
	{
		Initialize (0, sceneName, iSceneLoadEvent, ChangeSceneUpdate);
	}

	void ChangeSceneUpdate ()
	{
		switch (mode) {
		case 0:
			//  フェードアウト開始
			iSceneLoadEvent.LoadStart ();
			mode++;
			break;

		case 1:
			//  フェードアウト終了待ち
			if (iSceneLoadEvent.LoadEffectOut ()) {

				if (String.IsNullOrEmpty (sceneName)) {
					SceneManager.LoadScene (sceneBuildIndex);
				} else {
					SceneManager.LoadScene (sceneName);
				}

				mode++;
			}

			break;

		case 2:
			//  待機
			if (iSceneLoadEvent.LoadEffectIdle ()) {
				mode++;
			}

			break;

		case 3:
			//  フェードイン終了待ち
			if (iSceneLoadEvent.LoadEffectIn ()) {
				mode++;
			}

			break;

		case 4:
			//  終了
			iSceneLoadEvent.LoadEnd ();
			mode++;
			End ();

			break;
		}
	}

	//スレッドのChangeSceneAsyncを呼ぶ
	public void ChangeSceneAsync (int sceneBuildIndex, ISceneLoadEvent iSceneLoadEvent)
	{
		Initialize (sceneBuildIndex, string.Empty, iSceneLoadEvent, ChangeSceneAsyncUpdate);
	}

	//スレッドのChangeSceneAsyncを呼ぶ
	public void ChangeSceneAsync (string sceneName, ISceneLoadEvent iSceneLoadEvent)
	{
		Initialize (0, sceneName, iSceneLoadEvent, ChangeSceneAsyncUpdate);
	}

	void ChangeSceneAsyncUpdate ()
	{
		switch (mode) {
		case 0:
			//  シーン読み込み開始
			if (String.IsNullOrEmpty (sceneName)) {
				asyncOperation = SceneManager.LoadSceneAsync (sceneBuildIndex);
			} else {
				asyncOperation = SceneManager.LoadSceneAsync (sceneName);
			}


			// 読み込んだらすぐにシーン遷移しない
			asyncOperation.allowSceneActivation = false;

			//  フェードアウト開始
			iSceneLoadEvent.LoadStart ();

			mode++;

			break;

		case 1:
			//  フェードアウト終了待ち
			if (iSceneLoadEvent.LoadEffectOut ()) {
				mode++;
			}

			break;

		case 2:
			//  シーン読み込み待ち
			iSceneLoadEvent.LoadEffectIdle ();
			// ここ微妙に仕様変更されてるっぽ
			if (asyncOperation.progress >= 0.9f) {
				// While activation is held back, Unity stops progress at 0.9, so 0.9 rather than 1
				// means the load is ready; activation then completes over later frames, and step 3
				// waits for isDone.
				asyncOperation.allowSceneActivation = true;//これを入れることでシーンが遷移する

				mode++;
			}

			break;

		case 3:
			//シーン読み込み終了待ち
			iSceneLoadEvent.LoadEffectIdle ();

			// The fade-in starts only once the new scene has actually replaced the old one.
			if (asyncOperation.isDone) {
				mode++;
			}

			break;

		case 4:
			//  フェードイン終了待ち
			if (iSceneLoadEvent.LoadEffectIn ()) {
				mode++;
			}

			break;

		case 5:
			//  終了
			iSceneLoadEvent.LoadEnd ();
			mode++;
			End ();

			break;
		}
	}
}
