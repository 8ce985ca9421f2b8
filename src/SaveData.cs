/*
 * Static persistence layer over Unity PlayerPrefs: each setting is a string key constant paired
 * with a static property or method that reads or writes it directly, so every get hits PlayerPrefs
 * and every set overwrites the stored value. Most integers read as 0 when the key is absent; the
 * exceptions are PointCount (100), ConfigBGM and ConfigSE (1), LanguageKey (-1) and UserName
 * ("Player"). Racket parameter objects are stored as JsonUtility JSON strings with Record, Load
 * and Destroy helpers. The key strings, not the property names, identify saved data, so editing a
 * key string leaves earlier saves behind under the old text.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but holds only constants and static members, so callers use
/// SaveData.X without any instance.
/// </summary>
public class SaveData : MonoBehaviour
{
    //マーケット
    public const string MarketURL = "market://details?id=com.obveza.tabletennis3d";
    //-------------------------------------------

    //ユーザーのID
    private const string GenerateIdKeySave = "GenerateIdKeySave";
  
    
    //ユーザーのランキング順位
    private const string PlayerRankingNumberSave = "PlayerRankingNumberSave";
    //プレーヤーのラケットのステータス
    private const string PlayerRacketParameterSave = "PlayerRacketParameterSave";


    /// <summary>
    /// ユーザーのID
    /// </summary>
    public static string GenerateId
    {
        get
        {
            // Uses the GetString overload without a default, which returns an empty string when no
            // ID has been stored.
            return PlayerPrefs.GetString(GenerateIdKeySave);

        }
        set
        {
            PlayerPrefs.SetString(GenerateIdKeySave, value);
        }
    }



    /// <summary>
    /// ユーザーのランキング順位
    /// </summary>
    public static int PlayerRankingNumber
    {
        get
        {
            // Returns 0 when no ranking position has been saved.
            return PlayerPrefs.GetInt(PlayerRankingNumberSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(PlayerRankingNumberSave, value);
        }
    }

    //プレーヤーのラケットのステータス
    public static void PlayerRacketParameterRecord(RacketData racketData)
    {
        // Serializes the whole RacketData with JsonUtility.ToJson; only fields JsonUtility can
        // serialize (public or [SerializeField]) end up in the string.
        string data = JsonUtility.ToJson(racketData);
        // Writes through the Prefs variant, so raw-JSON and object saves share one key.
        PlayerRacketParameterRecordPrefs(data);
    }
    public static void PlayerRacketParameterRecordPrefs(string value)
    {
        PlayerPrefs.SetString(PlayerRacketParameterSave, value);
    }
    public static RacketData PlayerRacketParameterLoad()
    {
        string data = PlayerRacketParameterLoadPrefs();
        // A missing key yields "" from the load helper, so null here means no racket was recorded
        // or it was destroyed; callers must handle null.
        if (string.IsNullOrEmpty(data))
        {
            return null;
        }

        // FromJson builds a new RacketData from the stored JSON, so edits to the returned object
        // are not persisted until recorded again.
        return JsonUtility.FromJson<RacketData>(data);
    }
    public static string PlayerRacketParameterLoadPrefs()
    {
        // Raw JSON access, with "" as the missing-key value that the Load method checks for.
        return PlayerPrefs.GetString(PlayerRacketParameterSave, "");
    }
    public static void PlayerRacketParameterDestroy()
    {
        // Deleting the key makes the next PlayerRacketParameterLoad return null.
        PlayerPrefs.DeleteKey(PlayerRacketParameterSave);
    }

    //-------------------------------------------

    //プレーヤーのラケットがどれか
    private const string PlayerSelectRacketSave = "PlayerSelectRacketSave";
    /// <summary>
    /// プレーヤーのラケットがどれか
    /// </summary>
    public static int PlayerSelectRacket
    {
        get
        {
            // Index of the player's selected racket; 0 when unset.
            return PlayerPrefs.GetInt(PlayerSelectRacketSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(PlayerSelectRacketSave, value);
        }
    }
    //-------------------------------------------

    //ラケットショップで購入したラケット
    private const string PurchaseRacketSelectSave = "PurchaseRacketSelectSave";
    /// <summary>
    /// ラケットショップで購入したラケット
    /// </summary>
    public static int PurchaseRacketSelect
    {
        get
        {
            // Returns 0 when no shop purchase has been recorded.
            return PlayerPrefs.GetInt(PurchaseRacketSelectSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(PurchaseRacketSelectSave, value);
        }
    }
    //-------------------------------------------

    //ランキングで勝ったら開放するラケット
    private const string RankingOpenRacketSave = "RankingOpenRacketSave";
    /// <summary>
    /// ランキングで勝ったら開放するラケット
    /// </summary>
    public static int RankingOpenRacket
    {
        get
        {
            // Returns 0 when no ranking-unlocked racket has been stored.
            return PlayerPrefs.GetInt(RankingOpenRacketSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(RankingOpenRacketSave, value);
        }
    }


    //ラケットショップで購入したラケットのステータス
    private const string PurchaseRacketParameterSave = "PurchaseRacketParameterSave";
    //ラケットショップで購入したラケットのステータス
    public static void PurchaseRacketParameterRecord(RacketData racketData)
    {
        // Uses the same JSON scheme as the player racket but a separate key, so the two records
        // never overwrite each other.
        string data = JsonUtility.ToJson(racketData);
        PurchaseRacketParameterRecordPrefs(data);
    }
    public static void PurchaseRacketParameterRecordPrefs(string value)
    {
        PlayerPrefs.SetString(PurchaseRacketParameterSave, value);
    }
    public static RacketData PurchaseRacketParameterLoad()
    {
        string data = PurchaseRacketParameterLoadPrefs();
        // Returns null when no purchase was recorded or after PurchaseRacketParameterDestroy.
        if (string.IsNullOrEmpty(data))
        {
            return null;
        }

        return JsonUtility.FromJson<RacketData>(data);
    }
    public static string PurchaseRacketParameterLoadPrefs()
    {
        // Returns "" when absent, which the Load method treats as no record.
        return PlayerPrefs.GetString(PurchaseRacketParameterSave, "");
    }
    public static void PurchaseRacketParameterDestroy()
    {
        // Removes only the purchase record; the player racket key is untouched.
        PlayerPrefs.DeleteKey(PurchaseRacketParameterSave);
    }

    //-------------------------------------------

    //ユーザーのコイン
    private const string CoinCountSave = "CoinCountSave";
    //ユーザーのポイント
    private const string PointCountSave = "PointCountSave";

    /// <summary>
    /// ユーザーのコイン
    /// </summary>
    public static int CoinCount
    {
        get
        {
            // Coins start at 0 for a new save.
            return PlayerPrefs.GetInt(CoinCountSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(CoinCountSave, value);
        }
    }

    /// <summary>
    /// ユーザーのポイント
    /// </summary>
    public static int PointCount
    {
        get
        {
            // Points start at 100 rather than 0, so a fresh install begins with 100 points; Result
            // compares this value against gimmick costs and watches it for increases.
            return PlayerPrefs.GetInt(PointCountSave, 100);
        }
        set
        {
            PlayerPrefs.SetInt(PointCountSave, value);
        }
    }

    //-------------------------------------------

    //ブレイクの自己記録
    private const string BreakBestScoreSave = "BreakBestScoreSave";
    /// <summary>
    /// ブレイクの自己記録
    /// </summary>
    public static int BreakBestScore
    {
        get
        {
            // Overall break best score; 0 until first stored.
            return PlayerPrefs.GetInt(BreakBestScoreSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(BreakBestScoreSave, value);
        }
    }


    //ブレイクの難易度がノーマルの時の自己記録
    private const string BreakBestScoreNormalSave = "BreakBestScoreNormalSave";
    /// <summary>
    /// ブレイクの自己記録
    /// </summary>
    public static int BreakBestScoreNormal
    {
        get
        {
            // Normal and hard records use separate keys, so each difficulty keeps its own best
            // independently of the overall one.
            return PlayerPrefs.GetInt(BreakBestScoreNormalSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(BreakBestScoreNormalSave, value);
        }
    }

    //ブレイクの難易度がハードの時の自己記録
    private const string BreakBestScoreHardSave = "BreakBestScoreHardSave";
    /// <summary>
    /// ブレイクの自己記録
    /// </summary>
    public static int BreakBestScoreHard
    {
        get
        {
            // Hard-difficulty break best; 0 until stored.
            return PlayerPrefs.GetInt(BreakBestScoreHardSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(BreakBestScoreHardSave, value);
        }
    }

    //-------------------------------------------

    //スピン側パネルの自己記録
    private const string SpinBestScoreSave = "SpinBestScoreSave";
    /// <summary>
    /// スピン側パネルの自己記録
    /// </summary>
    public static int SpinBestScore
    {
        get
        {
            // Spin best scores follow the same three-key pattern: overall, normal and hard.
            return PlayerPrefs.GetInt(SpinBestScoreSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(SpinBestScoreSave, value);
        }
    }

    //スピンの難易度がノーマルの時の自己記録
    private const string SpinBestScoreNormalSave = "SpinBestScoreNormalSave";
    /// <summary>
    /// スピンの自己記録
    /// </summary>
    public static int SpinBestScoreNormal
    {
        get
        {
            // Normal spin record; 0 when unset.
            return PlayerPrefs.GetInt(SpinBestScoreNormalSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(SpinBestScoreNormalSave, value);
        }
    }

    //スピンの難易度がハードの時の自己記録
    private const string SpinBestScoreHardSave = "SpinBestScoreHardSave";
    /// <summary>
    /// スピンの自己記録
    /// </summary>
    public static int SpinBestScoreHard
    {
        get
        {
            // Hard spin record; 0 when unset.
            return PlayerPrefs.GetInt(SpinBestScoreHardSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(SpinBestScoreHardSave, value);
        }
    }
    //-------------------------------------------

    //体力側パネルの自己記録
    private const string StaminaBestScoreSave = "StaminaBestScoreSave";
    /// <summary>
    /// 体力側パネルの自己記録
    /// </summary>
    public static int StaminaBestScore
    {
        get
        {
            // Stamina best scores use the same overall, normal and hard split.
            return PlayerPrefs.GetInt(StaminaBestScoreSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(StaminaBestScoreSave, value);
        }
    }

    //体力の難易度がノーマルの時の自己記録
    private const string StaminaBestScoreNormalSave = "StaminaBestScoreNormalSave";
    /// <summary>
    /// 体力の自己記録
    /// </summary>
    public static int StaminaBestScoreNormal
    {
        get
        {
            // Returns 0 when no normal stamina score exists.
            return PlayerPrefs.GetInt(StaminaBestScoreNormalSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(StaminaBestScoreNormalSave, value);
        }
    }

    //体力の難易度がハードの時の自己記録
    private const string StaminaBestScoreHardSave = "StaminaBestScoreHardSave";
    /// <summary>
    /// 体力の自己記録
    /// </summary>
    public static int StaminaBestScoreHard
    {
        get
        {
            // Returns 0 when no hard stamina score exists.
            return PlayerPrefs.GetInt(StaminaBestScoreHardSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(StaminaBestScoreHardSave, value);
        }
    }
    //-------------------------------------------


    //コントロール側パネルの自己記録
    private const string ControlBestScoreSave = "ControlBestScoreSave";
    /// <summary>
    /// コントロール側パネルの自己記録
    /// </summary>
    public static int ControlBestScore
    {
        get
        {
            // Control best scores use the same overall, normal and hard split.
            return PlayerPrefs.GetInt(ControlBestScoreSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(ControlBestScoreSave, value);
        }
    }


    //コントロールの難易度がノーマルの時の自己記録
    private const string ControlBestScoreNormalSave = "ControlBestScorNormaleSave";
    /// <summary>
    /// コントロールの自己記録
    /// </summary>
    public static int ControlBestScoreNormal
    {
        get
        {
            // Normal control scores live under the literal text in ControlBestScoreNormalSave,
            // which does not mirror the constant's name; lookups depend on that exact text.
            return PlayerPrefs.GetInt(ControlBestScoreNormalSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(ControlBestScoreNormalSave, value);
        }
    }

    //コントロールの難易度がハードの時の自己記録
    private const string ControlBestScoreHardSave = "ControlBestScoreHardSave";
    /// <summary>
    /// コントロールの自己記録
    /// </summary>
    public static int ControlBestScoreHard
    {
        get
        {
            // Hard control record; 0 when unset.
            return PlayerPrefs.GetInt(ControlBestScoreHardSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(ControlBestScoreHardSave, value);
        }
    }

    //-------------------------------------------

    //BGM再生
    private const string ConfigBGMSave = "ConfigBGMSave";
    public static int ConfigBGM
    {
        get
        {
            // Defaults to 1, not 0, when the BGM setting has never been saved.
            return PlayerPrefs.GetInt(ConfigBGMSave, 1);
        }
        set
        {
            PlayerPrefs.SetInt(ConfigBGMSave, value);
        }
    }

    //SE再生
    private const string ConfigSESave = "ConfigSESave";
    public static int ConfigSE
    {
        get
        {
            // The SE setting also defaults to 1 when absent.
            return PlayerPrefs.GetInt(ConfigSESave, 1);
        }
        set
        {
            PlayerPrefs.SetInt(ConfigSESave, value);
        }
    }

    //-------------------------------------------

    //言語設定
    public const string LanguageKeySave = "LanguageKeySave";
    /// <summary>
    /// 言語設定
    /// </summary>
    public static int LanguageKey
    {
        get
        {
            // Returns -1 when no language has been saved, unlike the 0 default of most keys here,
            // so an unset choice differs from a stored 0.
            return PlayerPrefs.GetInt(LanguageKeySave,-1);
        }
        set
        {
            PlayerPrefs.SetInt(LanguageKeySave, value);
        }
    }
    //-------------------------------------------

    //(トレやモ)プレー時間
    public const string AllPlayTimeSave = "AllPlayTimeSave";

    //ユーザーのプレー時間
    public static float AllPlayTime
    {
        get
        {
            // Stored with GetFloat and SetFloat, reading 0 when absent; any accumulation is a
            // read-modify-write through these accessors.
            return PlayerPrefs.GetFloat(AllPlayTimeSave, 0);
        }
        set
        {
            PlayerPrefs.SetFloat(AllPlayTimeSave, value);
        }
    }

    //(ランキング)ランキング出場回数
    public const string RankingPlayCountSave = "RankingPlayCountSave";

    /// <summary>
    /// ランキング出場回数
    /// </summary>
    public static int RankingPlayCount
    {
        get
        {
            // Ranking entry count; 0 until first stored.
            return PlayerPrefs.GetInt(RankingPlayCountSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(RankingPlayCountSave, value);
        }
    }

    //(トレやモ)トレーニング出場回数
    public const string TrainingPlayCountSave = "TrainingPlayCountSave";

    /// <summary>
    /// トレーニング出場回数
    /// </summary>
    public static int TrainingPlayCount
    {
        get
        {
            // Training play count; 0 when unset.
            return PlayerPrefs.GetInt(TrainingPlayCountSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(TrainingPlayCountSave, value);
        }
    }

    //(チャレ)プレー回数
    public const string ChallengePlayCountSave = "ChallengePlayCountSave";

    /// <summary>
    /// チャレンジのプレー回数
    /// </summary>
    public static int ChallengePlayCount
    {
        get
        {
            // Challenge play count; 0 when unset.
            return PlayerPrefs.GetInt(ChallengePlayCountSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(ChallengePlayCountSave, value);
        }
    }



    //-------------------------------------------

    //ユーザーの使っているラケット
    public const string UseRacketSave = "UseRacketSave";

    /// <summary>
    /// ユーザーの使っているラケット
    /// </summary>
    public static int UseRacket
    {
        get
        {
            // Racket in use; index 0 by default.
            return PlayerPrefs.GetInt(UseRacketSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(UseRacketSave, value);
        }
    }

    //-------------------------------------------

    //ゲームのログイン回数
    public const string LogInCountSave = "LogInCountSave";

    /// <summary>
    /// ログイン回数
    /// </summary>
    public static int LogInCount
    {
        get
        {
            // Login count; 0 on a fresh save.
            return PlayerPrefs.GetInt(LogInCountSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(LogInCountSave, value);
        }
    }

    //-------------------------------------------

    //チュートリアルをさらにしたのかどうか
    public const string TutorialPlaySave = "TutorialPlaySave";

    /// <summary>
    /// チュートリアルをさらにしたのかどうか
    /// </summary>
    public static int TutorialPlay
    {
        get
        {
            // Tutorial flag stored as an int; 0 when never set.
            return PlayerPrefs.GetInt(TutorialPlaySave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(TutorialPlaySave, value);
        }
    }
    //-------------------------------------------

    //ワールドツアーの最初の到達国
    public const string WorldTourMoveSave = "WorldTourMoveSave";
    /// <summary>
    /// ワールドツアーの最初の到達国
    /// </summary>
    public static int WorldTourMove
    {
        get
        {
            // Returns 0 when no first-reached country has been stored.
            return PlayerPrefs.GetInt(WorldTourMoveSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(WorldTourMoveSave, value);
        }
    }
    //-------------------------------------------

    //ワールドツアー初回遊びかどうか
    public const string FirstWorldTourSave = "FirstWorldTourSave";
    //ワールドツアー初回遊びかどうか
    public static int FirstWorldTour
    {
        get
        {
            // First world tour flag stored as an int; 0 when unset.
            return PlayerPrefs.GetInt(FirstWorldTourSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(FirstWorldTourSave, value);
        }
    }

    //トレーニング初回遊びかどうか
    public const string FirstTrainingSave = "FirstTrainingSave";
    //トレーニング初回遊びかどうか
    public static int FirstTraining
    {
        get
        {
            // First training flag; 0 when unset.
            return PlayerPrefs.GetInt(FirstTrainingSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(FirstTrainingSave, value);
        }
    }



    //-------------------------------------------

    //国を選択したかどうか
    public const string CountrySelectSave = "CountrySelectSave";

    /// <summary>
    /// 国を選択したかどうか
    /// </summary>
    public static int CountrySelect
    {
        get
        {
            // Country-selected flag; 0 until stored.
            return PlayerPrefs.GetInt(CountrySelectSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(CountrySelectSave, value);
        }
    }

    //国を選択する際、国が相違ないかチェック
    public const string CountrySelectCheckSave = "CountrySelectCheckSave";

    /// <summary>
    /// 国を選択する際、国が相違ないかチェック
    /// </summary>
    public static int CountrySelectCheck
    {
        get
        {
            // Country check value; 0 until stored.
            return PlayerPrefs.GetInt(CountrySelectCheckSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(CountrySelectCheckSave, value);
        }
    }

    //ユーザーの名前
    public const string UserNameSave = "UserNameSave";
    public static string UserName
    {
        get
        {
            // A missing name reads back as "Player".
            return PlayerPrefs.GetString(UserNameSave, "Player");
        }
        set
        {
            PlayerPrefs.SetString(UserNameSave, value);
        }
    }

    //ユーザーのデータ設定をしたかどうか
    public const string UserDataSetSave = "UserDataSetSave";
    public static int UserDataSet
    {
        get
        {
            // Returns 0 until user data setup has been stored.
            return PlayerPrefs.GetInt(UserDataSetSave, 0);
        }
        set
        {
            PlayerPrefs.SetInt(UserDataSetSave, value);
        }
    }

    //アプリの評価をしたかどうか
    public const string AppRateFlgSave = "AppRateFlgSave";
    public static int AppRateFlg
    {
        get
        {
            // No default argument: GetInt then returns 0 when the key is absent, matching the
            // explicit 0 used elsewhere.
            return PlayerPrefs.GetInt(AppRateFlgSave);
        }
        set
        {
            PlayerPrefs.SetInt(AppRateFlgSave, value);
        }
    }

    //アプリ評価の促進の回数をチェック
    public const string AppRateCountSave = "AppRateCountSave";
    public static int AppRateCount
    {
        get
        {
            // Also relies on GetInt's implicit 0 for a missing key.
            return PlayerPrefs.GetInt(AppRateCountSave);
        }
        set
        {
            PlayerPrefs.SetInt(AppRateCountSave,value);
        }
    }

    //リザルト画面後の促進フラグ
    public const string FirstAppRateFlgSave = "FirstAppRateFlgSave";
    public static int FirstAppRateFlg
    {
        get
        {
            // Result-screen prompt flag; 0 until stored.
            return PlayerPrefs.GetInt(FirstAppRateFlgSave,0);
        }
        set
        {
            PlayerPrefs.SetInt(FirstAppRateFlgSave,value);
        }
    }

    //ゲーム終了時、促進の発動フラグ
    public const string SecondAppRateFlgSave = "SecondAppRateFlgSave";
    public static int SecondAppRateFlg
    {
        get
        {
            // Returns 0 until stored.
            return PlayerPrefs.GetInt(SecondAppRateFlgSave,0);
        }
        set
        {
            PlayerPrefs.SetInt(SecondAppRateFlgSave,value);
        }
    }

    //ゲーム終了時、促進の回数記録フラグ
    public const string SecondAppRateCountSave = "SecondAppRateCountSave";
    public static int SecondAppRateCount
    {
        get
        {
            // Returns 0 until stored.
            return PlayerPrefs.GetInt(SecondAppRateCountSave,0);
        }
        set
        {
            PlayerPrefs.SetInt(SecondAppRateCountSave,value);
        }
    }

    //タイトル画面から試合を入った際、促進を渡すフラグ
    public const string TitleAppRateCountSave = "TitleAppRateCountSave";
    public static int TitleAppRateCount
    {
        get
        {
            // Returns 0 until stored.
            return PlayerPrefs.GetInt(TitleAppRateCountSave,0);
        }
        set
        {
            PlayerPrefs.SetInt(TitleAppRateCountSave,value);
        }
    }
}
