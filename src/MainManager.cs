/*
 * Starts the app. A load hook redirects the first scene, and a persistent manager registers or
 * logs in the user with the game server, then sets up Firebase Analytics and ads. The user ID
 * comes from the User object, with an ID kept in PlayerPrefs as a fallback; a new ID arrives in
 * the register callback. RegisterEnd turns true when registration succeeds, or at once when an ID
 * already exists.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using JALNEDOR;
using Firebase;
using Firebase.Analytics;

public class MainManager : MonoBehaviour
{
    public static MainManager Instance = null;

    [SerializeField]
    private AdBanner banner;

    public GameObject loadingObject;

    /// <summary>Userインスタンス</summary>
    private static JALNEDOR.User _user = new JALNEDOR.User();

    public static JALNEDOR.User User
    {
        get { return _user; }
    }

    /// <summary>使用中のBGM名</summary>
    public static string NowBGM = string.Empty;
    /// <summary>登録が終わっているか</summary>
    public static bool RegisterEnd = false;

    /// <summary>アプリ起動時に呼ばれるメソッド</summary>
    [RuntimeInitializeOnLoadMethod]
    public static void RuntimeInitializeOnLoadMethod()
    {
        // Without arguments this attribute runs after the first scene loads. Starting in Title
        // loads Setting instead; starting anywhere else loads Title and then the starting scene
        // again.
        var scene = SceneManager.GetActiveScene();
        if (scene.buildIndex == (int)SceneList.Title)
        {
            SceneManager.LoadScene((int)SceneList.Setting, LoadSceneMode.Single);
        }
        else
        {
            SceneManager.LoadScene((int)SceneList.Title, LoadSceneMode.Single);
            SceneManager.LoadScene(scene.buildIndex, LoadSceneMode.Single);
        }
    }

    /// <summary>PlayerPref記録中 前生成ID</summary>
    private const string OldGenerateIdKey = "CF.User.UserManager.GenerateIdKey";
    /// <summary>
    /// Reads with an empty default, so a first run yields an empty string; the setter does not call
    /// PlayerPrefs.Save.
    /// </summary>
    public static string OldGenerateId
    {
        get { return PlayerPrefs.GetString(OldGenerateIdKey, string.Empty); }
        set { PlayerPrefs.SetString(OldGenerateIdKey, value); }
    }

    void Awake()
    {
        Instance = this;

        // Keeps this manager alive across the scene loads started by the hook above.
        DontDestroyOnLoad(this.gameObject);

        // 前生成IDがあり、生成IDが空だった場合は、前生成IDを使用する
        if (!string.IsNullOrEmpty(OldGenerateId)
            && string.IsNullOrEmpty(User.GenerateId))
        {
            User.GenerateId = OldGenerateId;
        }

        //Referrerインスタンス生成
        Referrer referrer = new Referrer();

        //【ユーザー】レジスト（新規登録）
        if (string.IsNullOrEmpty(User.GenerateId))
        {
            // No failure handler is passed, and RegisterEnd is set only inside the success
            // callback.
            User.Register(
                  (JALNEDOR.UserJson json) =>
                  {
                      // Referrer and Firebase get the ID from the server response before it is
                      // checked for emptiness.
                      referrer.SendReferrerTypeUser(json.user.generateId);
                      InitializeFirebase(json.user.generateId);
                      if (!string.IsNullOrEmpty(json.user.generateId))
                      {
                          // 登録完了時にSavaDataに記録しておく
                          SaveData.GenerateId = json.user.generateId;

                          Debug.Log("<color=#00ff7f>【GenerateID】 " + SaveData.GenerateId + "</color>");
                      }

                      RegisterEnd = true;
                  },
                  null
              );
        }
        else
        {
            // With an existing ID, RegisterEnd is set before the login request and does not wait
            // for its result.
            RegisterEnd = true;

            //【ユーザー】ログイン認証
            User.Login(
              (JALNEDOR.UserJson s) =>
              {

                  Debug.Log("<color=#00ff7f>【GenerateID】 " + SaveData.GenerateId + "</color>");
                  Debug.Log("【ユーザーログイン】 成功");
              },
              () =>
              {

                  Debug.Log("<color=#00ff7f>【GenerateID】 " + SaveData.GenerateId + "</color>");
                  Debug.Log("<color=yellow>【ユーザーログイン】 失敗 : サーバーの状態と、userテーブルに該当のIDがあるかを確認してください</color>");
              }
          );

            //ログイン処理の場合でも、Referrerを送信する
            referrer.SendReferrerTypeUser(User.GenerateId);
            InitializeFirebase(User.GenerateId);
            if (!string.IsNullOrEmpty(User.GenerateId))
            {
                // 前にあった生成IDをSavaDataに記録する
                SaveData.GenerateId = User.GenerateId;
            }
        }

        // Ad setup runs on both paths without waiting for the server calls.
        JALNEDOR.Ad.AdManager.Initialize();
    }

    private void InitializeFirebase(string userId)
    {
        Action initialize = () =>
        {
            // Firebase Analytics リセーバー初期化処理
            FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
            // ログイン時の認証方法セット
            FirebaseAnalytics.SetUserProperty(FirebaseAnalytics.UserPropertySignUpMethod, "Google");
            // プレイユーザーのID記録
            FirebaseAnalytics.SetUserId(userId);
            // ログインイベント記録
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
        };
        // When the synchronous check fails, FixDependenciesAsync tries a repair and the check is
        // repeated in a continuation, which may run off Unity's main thread.
        var dependencyStatus = FirebaseApp.CheckDependencies();
        if (dependencyStatus == DependencyStatus.Available)
        {
            initialize();
        }
        else
        {
            FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
            {
                dependencyStatus = FirebaseApp.CheckDependencies();
                if (dependencyStatus == DependencyStatus.Available)
                {
                    initialize();
                }
                else
                {
                    Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        }
    }
}
