/*
 * Static entry points that choose a fade effect and a load path. Each public method builds a fresh
 * effect object from a Resources prefab and passes it to SceneLoader. The FadeIn and FadeInAsync
 * methods use FirstScene, the plain fade methods use ChangeScene, and FadeInOutAsync and
 * FadeCanvasGroupAsync use ChangeSceneAsync. The effect object starts inactive; SceneLoaderThread
 * activates, fades and destroys it through the ISceneLoadEvent calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneChange
{
	// FadeIn シーン移動
	public static void FadeIn (int sceneBuildIndex)
	{
		// Starts with an opaque overlay, loads the scene at once and then fades in, with no
		// fade-out step.
		SceneLoader.FirstScene (sceneBuildIndex, CreateSceneChangeFadeInOut ());
	}
	// FadeIn シーン移動
	public static void FadeIn (string sceneName)
	{
		SceneLoader.FirstScene (sceneName, CreateSceneChangeFadeInOut ());
	}
	// FadeInAsync シーン移動 重い処理があると画面がカクつきます
	public static void FadeInAsync (int sceneBuildIndex)
	{
		// Goes through the same SceneLoader.FirstScene call as FadeIn, so the scene is loaded with
		// SceneManager.LoadScene.
		SceneLoader.FirstScene (sceneBuildIndex, CreateSceneChangeFadeInOut ());
	}
	// FadeInAsync シーン移動 重い処理があると画面がカクつきます
	public static void FadeInAsync (string sceneName)
	{
		SceneLoader.FirstScene (sceneName, CreateSceneChangeFadeInOut ());
	}
	// フェードアウトしてシーン移動
	public static void FadeInOut (int sceneBuildIndex)

	{
		// Fades the overlay from clear to opaque, swaps scenes while it is opaque, then fades back
		// to clear.
		SceneLoader.ChangeScene (sceneBuildIndex, CreateSceneChangeFadeInOut ());
	}
	// フェードアウトしてシーン移動
	public static void FadeInOut (string sceneName)

	{
		SceneLoader.ChangeScene (sceneName, CreateSceneChangeFadeInOut ());
	}
	// フェードアウトしてシーン移動 重い処理があると画面がカクつきます
	public static void FadeInOutAsync (int sceneBuildIndex)

	{
		// Loading begins together with the fade-out, and the new scene is activated only after the
		// fade-out has finished and loading has reached its hold point.
		SceneLoader.ChangeSceneAsync (sceneBuildIndex, CreateSceneChangeFadeInOut ());
	}
	// フェードアウトしてシーン移動 重い処理があると画面がカクつきます
	public static void FadeInOutAsync (string sceneName)

	{
		SceneLoader.ChangeSceneAsync (sceneName, CreateSceneChangeFadeInOut ());
	}
	// FadeInOutTypeのインスタンスを生成して返す関数
	static SceneChangeEffect.FadeInOut CreateSceneChangeFadeInOut ()
	{
		// The prefab path is relative to a Resources folder; the instance is deactivated right
		// away so nothing shows until LoadFirst or LoadStart turns it on.
		Object obj = Resources.Load ("SceneChangeEffect/FadeInOut");
		GameObject go = Object.Instantiate (obj) as GameObject;
		go.SetActive (false);
		return go.GetComponent<SceneChangeEffect.FadeInOut> ();
	}
	// フェードアウトしてシーン移動
	public static void FadeCanvasGroup (int sceneBuildIndex)

	{
		SceneLoader.ChangeScene (sceneBuildIndex, CreateSceneChangeFadeCanvasGroup ());
	}
	// フェードアウトしてシーン移動
	public static void FadeCanvasGroup (string sceneName)

	{
		SceneLoader.ChangeScene (sceneName, CreateSceneChangeFadeCanvasGroup ());
	}
	// フェードアウトしてシーン移動 重い処理があると画面がカクつきます
	public static void FadeCanvasGroupAsync (int sceneBuildIndex)

	{
		SceneLoader.ChangeSceneAsync (sceneBuildIndex, CreateSceneChangeFadeCanvasGroup ());
	}
	// フェードアウトしてシーン移動 重い処理があると画面がカクつきます
	public static void FadeCanvasGroupAsync (string sceneName)

	{
		SceneLoader.ChangeSceneAsync (sceneName, CreateSceneChangeFadeCanvasGroup ());
	}
	// FadeCanvasGroupのインスタンスを生成して返す関数
	static SceneChangeEffect.FadeCanvasGroup CreateSceneChangeFadeCanvasGroup ()
	{
		Object obj = Resources.Load ("SceneChangeEffect/FadeCanvasGroup");
		GameObject go = Object.Instantiate (obj) as GameObject;
		go.SetActive (false);
		return go.GetComponent<SceneChangeEffect.FadeCanvasGroup> ();
	}
}

namespace SceneChangeEffect
{
	/// <summary>
	/// Follows the same fade protocol as FadeInOut, but drives a CanvasGroup alpha, which fades
	/// every child of the group together, and keeps the alpha in a float instead of a Color.
	/// </summary>
	public class FadeCanvasGroup : MonoBehaviour, ISceneLoadEvent
	{
		//フェードに使うCanvasGroupコンポーネント
		[SerializeField]
		CanvasGroup image;

		//CanvasGroupコンポーネントの透過度をいじるための変数
		float color;

		//透過させる速さ
		[SerializeField]
		float speed = 0.001f;

		//まずはフェードインするCanvasGroupの透過度を1:不透明にしておく
		public void LoadFirst ()
		{
			gameObject.SetActive (true);
            DontDestroyOnLoad(gameObject);
			color = 1f;
			image.alpha = color;
		}
		// フェードアウト開始
		public void LoadStart ()
		{
			gameObject.SetActive (true);
            DontDestroyOnLoad(gameObject);
			color = 0f;
			image.alpha = color;
		}

		//フェードインの終了後、trueを返す
		public bool LoadEffectIn ()
		{
			color -= speed;
			if (color <= 0f) {
				color = 0f;
				image.alpha = color;
				return true;
			} else {
				image.alpha = color;
				return false;
			}
		}

		//フェードアウトの終了後、trueを返す
		public bool LoadEffectOut ()
		{
			color += speed;
			if (color >= 1f) {
				color = 1f;
				image.alpha = color;
				return true;
			} else {
				image.alpha = color;
				return false;
			}
		}
        public bool LoadEffectIdle()
        {
            return true;
        }
        public void LoadEnd ()
		{
			gameObject.SetActive (false);
			Destroy (gameObject);
		}
	}
}
