/*
 * Full-screen Image fade used as a scene-change effect. LoadFirst or LoadStart switches the
 * overlay on, keeps it across scene loads and sets its alpha to 1 or 0. SceneLoaderThread then
 * calls LoadEffectOut or LoadEffectIn once per frame until it returns true, and LoadEnd destroys
 * the overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace SceneChangeEffect
{
	public class FadeInOut : MonoBehaviour, ISceneLoadEvent
	{
		//フェードに使うImageコンポーネント
		[SerializeField]
		Image image;

		//Imageコンポーネントの透過度をいじるための変数
		Color color;

		//透過させる速さ
		[SerializeField]
		float speed = 0.001f;

		//まずはフェードインするImageの透過度を1:不透明にしておく
		public void LoadFirst()
		{
			gameObject.SetActive(true);
			DontDestroyOnLoad(gameObject);
			color = image.color;
			color.a = 1f;
			image.color = color;
		}
		// フェードアウト開始
		public void LoadStart()
		{
			gameObject.SetActive(true);
			DontDestroyOnLoad(gameObject);
			color = image.color;
			color.a = 0f;
			image.color = color;
		}

		//フェードインの終了後、trueを返す
		public bool LoadEffectIn()
		{
			// The fade works on the cached color, so LoadFirst or LoadStart must run first; at a
			// speed of 0.001, a full fade takes 1000 calls.
			color.a -= speed;
			if (color.a <= 0f)
			{
				color.a = 0f;
				image.color = color;
				return true;
			}
			else
			{
				image.color = color;
				return false;
			}
		}

		//フェードアウトの終了後、trueを返す
		public bool LoadEffectOut()
		{
			color.a += speed;
			if (color.a >= 1f)
			{
				color.a = 1f;
				image.color = color;
				return true;
			}
			else
			{
				image.color = color;
				return false;
			}
		}
        public bool LoadEffectIdle()
        {
            return true;
        }
        public void LoadEnd()
		{
			gameObject.SetActive(false);
			Destroy(gameObject);
		}
	}
}
