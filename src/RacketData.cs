/// <summary>
/// RacketModelData holds one racket model's fixed catalogue values: ID, Japanese and English names,
/// a minimum and maximum for each of power, spin, stamina and control, and two purchase counters.
/// RacketData is the serializable save record of the player's rackets. It keeps them in parallel
/// lists where one index picks one racket, plus static fields that mirror the racket in use and
/// static tables of models, unlock values and purchase IDs. StatusUp raises the selected racket's
/// four ranks toward the caps in racketModlData and then copies them into the statics. Each
/// RacketLoad method reads one list entry, writes it into the matching static and returns it.
/// </summary>
public class RacketModelData
{
    public int racketID;
    public string name;
    public string nameEng;
    /// <summary>
    /// Each stat is a min/max pair: RacketIns seeds a new racket's rank with the min value, and
    /// StatusUp clamps growth at the max value.
    /// </summary>
    public float minPower;
    public float maxPower;
    public float minSpin;
    public float maxSpin;
    public float minStamina;
    public float maxStamina;
    public float minController;
    public float maxController;
    /// <summary>
    /// Both counters default to 0, and no entry in racketModlData passes them, so every catalogue
    /// entry keeps 0.
    /// </summary>
    public int purchaseVolume = 0;
    public int purchaseNumber = 0;

    //ラケットパラメータ
    public RacketModelData(int racketID, string name, string nameEng, float minPower, float maxPower, float minSpin, float maxSpin, float minStamina, float maxStamina, float minController, float maxController, int purchaseVolume = 0, int purchaseNumber = 0)
    {
        // Every argument is copied straight into the field of the same name with no range check,
        // so the caller must keep each min at or below its max.
        this.racketID = racketID;
        this.name = name;
        this.nameEng = nameEng;
        this.minPower = minPower;
        this.maxPower = maxPower;
        this.minSpin = minSpin;
        this.maxSpin = maxSpin;
        this.minStamina = minStamina;
        this.maxStamina = maxStamina;
        this.minController = minController;
        this.maxController = maxController;
        this.purchaseVolume = purchaseVolume;
        this.purchaseNumber = purchaseNumber;
}
}

/// <summary>
/// Serializable so the save system can store the instance lists. The lists are parallel: index i of
/// racketIDList, nameList, nameEngList and the four rank lists all describe the same owned racket,
/// so they must stay the same length.
/// </summary>
[System.Serializable]
public class RacketData
{
    public System.Collections.Generic.List<int> racketIDList;
    public System.Collections.Generic.List<string> nameList;
    public System.Collections.Generic.List<string> nameEngList;
    /// <summary>
    /// Current rank per owned racket. StatusUp compares entry i with racketModlData[i], so list
    /// position i is tied to catalogue model i.
    /// </summary>
    public System.Collections.Generic.List<float> powerRankList;
    public System.Collections.Generic.List<float> spinRankList;
    public System.Collections.Generic.List<float> staminaRankList;
    public System.Collections.Generic.List<float> controlRankList;
    /// <summary>
    /// Only the nine-argument constructor sets purchaseID; the eight-argument one leaves it null.
    /// </summary>
    public System.Collections.Generic.List<int> purchaseID;
    /// <summary>
    /// Set from the constructor's modelNumber argument; RacketIns fills it with a single 0.
    /// </summary>
    public System.Collections.Generic.List<int> modelNumber;

    [System.NonSerialized]
    public static int id;
    [System.NonSerialized]
    public static string name;
    [System.NonSerialized]
    public static string nameEng;
    [System.NonSerialized]
    public static float powerRank = 1;
    [System.NonSerialized]
    public static float spinRank = 1;
    [System.NonSerialized]
    public static float staminaRank = 1;
    [System.NonSerialized]
    public static float controlRank = 1;
    [System.NonSerialized]
    public static bool purchaseRacket = false;

    //ラケットパラメータ
    static public RacketModelData[] racketModlData = new RacketModelData[]
    {
        new RacketModelData(
            1,
            "コモン1200",
            "Comon1200",
            //パワー
            4.45f,
            8.54f,
            //スピン
            4.45f,
            8.72f,
            //スタミナ
            4.33f,
            8.6f,
            //コントロール
            4.45f,
            9.45f),
        new RacketModelData(
            2,
            "クラシカルペン",
            "ClassicalPen",
            //パワー
            5.6f,
            9.72f,
            //スピン
            5.6f,
            9.96f,
            //スタミナ
            5.44f,
            9.8f,
            //コントロール
            5.6f,
            10.6f),
        new RacketModelData(
            3,
            "ハイスピード20",
            "HighSpeed20",
            //パワー
            6.75f,
            10.9f,
            //スピン
            6.75f,
            11.2f,
            //スタミナ
            6.55f,
            11f,
            //コントロール
            6.75f,
            11.75f),
        new RacketModelData(
            4,
            "タフフレームFL",
            "ToughFrameFL",
            //パワー
            7.9f,
            12.08f,
            //スピン
            7.9f,
            12.44f,
            //スタミナ
            7.66f,
            12.2f,
            //コントロール
            7.9f,
            12.9f),
        new RacketModelData(
            5,
            "シェーク2000ST",
            "Shake2000",
            //パワー
            9.05f,
            13.26f,
            //スピン
            9.05f,
            13.68f,
            //スタミナ
            8.77f,
            13.4f,
            //コントロール
            9.05f,
            14.05f),
        new RacketModelData(
            6,
            "スピードAN",
            "SpeedAN",
            //パワー
            10.2f,
            14.44f,
            //スピン
            10.2f,
            14.92f,
            //スタミナ
            9.88f,
            14.6f,
            //コントロール
            10.2f,
            15.2f),
                new RacketModelData(
            7,
            "MIYABI 15 FL",
            "MIYABI 15 FL",
            //パワー
            11.35f,
            15.62f,
            //スピン
            11.35f,
            16.16f,
            //スタミナ
            10.99f,
            15.8f,
            //コントロール
            11.35f,
            16.35f),
                new RacketModelData(
            8,
            "シールドカーボンAN",
            "ShieldCarbonAN",
            //パワー
            12.5f,
            16.8f,
            //スピン
            12.5f,
            17.4f,
            //スタミナ
            12.1f,
            17.0f,
            //コントロール
            12.5f,
            17.5f),
                new RacketModelData(
            9,
            "ワールド・パフォーマンス",
            "World・Performance",
            //パワー
            13.65f,
            17.98f,
            //スピン
            13.65f,
            18.64f,
            //スタミナ
            13.21f,
            18.2f,
            //コントロール
            13.65f,
            18.65f),
                new RacketModelData(
            10,
            "シューティングスターST",
            "ShootingStarST",
            //パワー
            14.8f,
            19.16f,
            //スピン
            14.8f,
            19.88f,
            //スタミナ
            14.32f,
            19.4f,
            //コントロール
            14.8f,
            19.8f),
        
    };

    /// <summary>
    /// Starts as an empty array, so any index into it throws until a non-empty array is assigned.
    /// </summary>
    static public RacketModelData[] purchaseRacketModelData = new RacketModelData[0];

    /// <summary>
    /// Ten values rising from 0 to 100, the same count as the ten entries of racketModlData.
    /// </summary>
    static public int[] UnLockNumber = new int[]
    {
        0,
        10,
        25,
        35,
        50,
        60,
        70,
        80,
        90,
        100
    };

    /// <summary>
    /// Five IDs, 11 to 15, which continue on from the last racketModlData ID of 10.
    /// </summary>
    static public int[] PurchaseRacketID = new int[]{
        11,
        12,
        13,
        14,
        15
    };

    //ステータスランク変動処理
    public void StatusUp(float powerPoint, float spinPoint, float staminaPoint, float controlPoint)
    {
        // The saved selection index picks both the rank list entries and the racketModlData cap,
        // so it must be valid for both. An index outside either range throws at the first
        // comparison, before any rank changes.
        int playerSelectRacket = SaveData.PlayerSelectRacket;
        //パワー
        if (powerRankList[playerSelectRacket] < RacketData.racketModlData[playerSelectRacket].maxPower)
        {
            // A rank already at or above its cap is left alone; otherwise the points are added and
            // the result is clamped. Example with model index 0: power 8.0 plus 1.0 gives 9.0,
            // which is above the 8.54 cap, so it becomes 8.54. Negative points lower the rank with
            // no lower bound applied.
            powerRankList[playerSelectRacket] += powerPoint;
            if (powerRankList[playerSelectRacket] > RacketData.racketModlData[playerSelectRacket].maxPower)
            {
                powerRankList[playerSelectRacket] = RacketData.racketModlData[playerSelectRacket].maxPower;
            }
        }
        //スピン
        if (spinRankList[playerSelectRacket] < RacketData.racketModlData[playerSelectRacket].maxSpin)
        {
            // Same add-then-clamp as power, capped at maxSpin.
            spinRankList[playerSelectRacket] += spinPoint;
            if (spinRankList[playerSelectRacket] > RacketData.racketModlData[playerSelectRacket].maxSpin)
            {
                spinRankList[playerSelectRacket] = RacketData.racketModlData[playerSelectRacket].maxSpin;
            }
        }
        //スタミナ
        if (staminaRankList[playerSelectRacket] < RacketData.racketModlData[playerSelectRacket].maxStamina)
        {
            // Same add-then-clamp, capped at maxStamina, whose values differ from the other three
            // caps in each entry.
            staminaRankList[playerSelectRacket] += staminaPoint;
            if (staminaRankList[playerSelectRacket] > RacketData.racketModlData[playerSelectRacket].maxStamina)
            {
                staminaRankList[playerSelectRacket] = RacketData.racketModlData[playerSelectRacket].maxStamina;
            }
        }
        //コントロール
        if (controlRankList[playerSelectRacket] < RacketData.racketModlData[playerSelectRacket].maxController)
        {
            // Same add-then-clamp, capped at maxController.
            controlRankList[playerSelectRacket] += controlPoint;
            if (controlRankList[playerSelectRacket] > RacketData.racketModlData[playerSelectRacket].maxController)
            {
                controlRankList[playerSelectRacket] = RacketData.racketModlData[playerSelectRacket].maxController;
            }
        }
        // Runs even when no rank changed, so after any call the statics hold the selected racket's
        // stored ranks.
        powerRank = powerRankList[playerSelectRacket];
        spinRank = spinRankList[playerSelectRacket];
        staminaRank = staminaRankList[playerSelectRacket];
        controlRank = controlRankList[playerSelectRacket];
    }


    /// <summary>
    /// Used for a fresh record, so purchaseID stays null. The lists are stored by reference, not
    /// copied, so later changes through either the caller's lists or this object are seen by both.
    /// </summary>
    public RacketData(System.Collections.Generic.List<int> racketIDList, System.Collections.Generic.List<string> nameList, System.Collections.Generic.List<string> nameEngList, System.Collections.Generic.List<float> powerRankList, System.Collections.Generic.List<float> spinRankList, System.Collections.Generic.List<float> staminaRankList, System.Collections.Generic.List<float> controlRankList, System.Collections.Generic.List<int> modelNumber)
    {
        this.racketIDList = racketIDList;
        this.nameList = nameList;
        this.nameEngList = nameEngList;
        this.powerRankList = powerRankList;
        this.spinRankList = spinRankList;
        this.staminaRankList = staminaRankList;
        this.controlRankList = controlRankList;
        this.modelNumber = modelNumber;

    }

    /// <summary>
    /// Same as the eight-argument constructor plus purchaseID, which is also stored by reference.
    /// </summary>
    public RacketData(System.Collections.Generic.List<int> racketIDList, System.Collections.Generic.List<string> nameList, System.Collections.Generic.List<string> nameEngList, System.Collections.Generic.List<float> powerRankList, System.Collections.Generic.List<float> spinRankList, System.Collections.Generic.List<float> staminaRankList, System.Collections.Generic.List<float> controlRankList, System.Collections.Generic.List<int> modelNumber, System.Collections.Generic.List<int> purchaseID)
    {
        this.racketIDList = racketIDList;
        this.nameList = nameList;
        this.nameEngList = nameEngList;
        this.powerRankList = powerRankList;
        this.spinRankList = spinRankList;
        this.staminaRankList = staminaRankList;
        this.controlRankList = controlRankList;
        this.modelNumber = modelNumber;
        this.purchaseID = purchaseID;
    }
    /// <summary>
    /// Each RacketLoad method reads the entry at racketNumber from its list, stores it in the
    /// matching static field and returns it. An index outside the list throws
    /// ArgumentOutOfRangeException and leaves the static unchanged.
    /// </summary>
    public int RacketLoadID(int racketNumber)
    {
        id = racketIDList[racketNumber];
        return id;
    }

    public string RacketLoadName(int racketNumber)
    {
        name = nameList[racketNumber];
        return name;
    }

    public string RacketLoadNameEng(int racketNumber)
    {
        nameEng = nameEngList[racketNumber];
        return nameEng;
    }
    /// <summary>
    /// The four rank loaders overwrite the same statics that StatusUp sets, so whichever runs last
    /// decides the value in use.
    /// </summary>
    public float RacketLoadPowerRank(int racketNumber)
    {
        powerRank = powerRankList[racketNumber];
        return powerRank;
    }
    public float RacketLoadSpinRank(int racketNumber)
    {
        spinRank = spinRankList[racketNumber];
        return spinRank;
    }
    public float RacketLoadStaminaRank(int racketNumber)
    {
        staminaRank = staminaRankList[racketNumber];
        return staminaRank;
    }
    public float RacketLoadControlRank(int racketNumber)
    {
        controlRank = controlRankList[racketNumber];
        return controlRank;
    }
}
