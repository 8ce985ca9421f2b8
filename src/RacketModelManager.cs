/*
 * RacketModelManager is a scene component reached through a lazily cached static Instance; it
 * persists across scene loads and exposes inspector-assigned lists of racket prefabs, racket
 * sprites and country sprites. On Start it loads the saved owned and purchased racket records and
 * creates a one-racket default record when none is saved. It then copies the selected racket's ID,
 * names and ranks into RacketData's static fields, reading the purchased record when
 * SaveData.PurchaseRacketSelect is nonzero. RacketModelSet swaps the model shown under a parent
 * object and tints it through MaterialChenge, and RacketImageSet shows a racket sprite.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class RacketModelManager : MonoBehaviour
{
    /// <summary>
    /// Set only on first access to Instance; it stays null if no active RacketModelManager exists
    /// in the loaded scenes.
    /// </summary>
    protected static RacketModelManager instance;
    //ラケットモデルリスト
    [SerializeField]
    List<GameObject> racketModelList;
    //ラケット画像リスト
    [SerializeField]
    List<Sprite> racketImageList;
    //選択国画像リスト
    [SerializeField]
    List<Sprite> countryImageList;

    public static RacketModelManager Instance
    {
        get
        {
            if (instance == null)
            {
                // FindObjectOfType searches the loaded scenes for an active object, and the search
                // repeats on each access while the cache is still null. If none is found, the
                // error is logged and null is returned, so callers must check.
                instance = (RacketModelManager)FindObjectOfType(typeof(RacketModelManager));
                if (instance == null)
                {
                    Debug.LogError("RacketModelManager Instance Error");
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// 外部アクセスようゲッター
    /// </summary>
    public List<GameObject> RacketModelList
    {
        get { return racketModelList; }
    }

    /// <summary>
    /// 外部アクセスようゲッター
    /// </summary>
    public List<Sprite> RacketImageList
    {
        get { return racketImageList; }
    }

    /// <summary>
    /// 外部アクセスようゲッター
    /// </summary>
    public List<Sprite> CountryImageList
    {
        get { return countryImageList; }
    }
    /// <summary>
    /// ゲーム開始時、シーン間で情報共有させるため、ゲームオブジェクトをDDOLする
    /// </summary>
    private void Awake()
    {
        //シーンを切り替えても削除されない
        DontDestroyOnLoad(gameObject);
    }
    //セーブデータから選択中のラケット情報を読み込む
    void Start()
    {
        RacketData racketDataLoad = SaveData.PlayerRacketParameterLoad();
        RacketData purchaseRacketDataLoad = SaveData.PurchaseRacketParameterLoad();
        //プレイヤーの現在選択しているデータを取得する
        int playerSelectNumber = SaveData.PlayerSelectRacket;
        //NULLならラケットの初期生成、アプリ再インストールしたらNULLになる
        if (racketDataLoad == null)
        {
            // RacketIns builds the default record and also resets the index to 0, so the one-entry
            // lists are read at a valid position below.
            RacketIns(out racketDataLoad, out playerSelectNumber);
        }

        // Any nonzero value selects the purchased record, read at the same playerSelectNumber
        // index as the owned one.
        if (SaveData.PurchaseRacketSelect == 0)
        {
            RacketData.id = racketDataLoad.RacketLoadID(playerSelectNumber);
            RacketData.name = racketDataLoad.RacketLoadName(playerSelectNumber);
            RacketData.nameEng = racketDataLoad.RacketLoadNameEng(playerSelectNumber);
            RacketData.powerRank = racketDataLoad.RacketLoadPowerRank(playerSelectNumber);
            RacketData.spinRank = racketDataLoad.RacketLoadSpinRank(playerSelectNumber);
            RacketData.staminaRank = racketDataLoad.RacketLoadStaminaRank(playerSelectNumber);
            RacketData.controlRank = racketDataLoad.RacketLoadControlRank(playerSelectNumber);
        }
        else
        {
            RacketData.id = purchaseRacketDataLoad.RacketLoadID(playerSelectNumber);
            RacketData.name = purchaseRacketDataLoad.RacketLoadName(playerSelectNumber);
            RacketData.nameEng = purchaseRacketDataLoad.RacketLoadNameEng(playerSelectNumber);
            RacketData.powerRank = purchaseRacketDataLoad.RacketLoadPowerRank(playerSelectNumber);
            RacketData.spinRank = purchaseRacketDataLoad.RacketLoadSpinRank(playerSelectNumber);
            RacketData.staminaRank = purchaseRacketDataLoad.RacketLoadStaminaRank(playerSelectNumber);
            RacketData.controlRank = purchaseRacketDataLoad.RacketLoadControlRank(playerSelectNumber);
        }
    }





    public void RacketIns(out RacketData racketData, out int racketNumber)
    {
        // The default record holds only the first catalogue model at its minimum stats (power
        // 4.45, spin 4.45, stamina 4.33, control 4.45), with model number 0. The eight-argument
        // constructor leaves purchaseID null.
        List<int> racketID = new List<int> { (RacketData.racketModlData[0].racketID) };
        List<string> name = new List<string> { RacketData.racketModlData[0].name };
        List<string> nameEng = new List<string> { RacketData.racketModlData[0].nameEng };
        List<float> powerRank = new List<float> { RacketData.racketModlData[0].minPower };
        List<float> spinRank = new List<float> { RacketData.racketModlData[0].minSpin };
        List<float> staminaRank = new List<float> { RacketData.racketModlData[0].minStamina };
        List<float> controlRank = new List<float> { RacketData.racketModlData[0].minController };
        List<int> imageNumber = new List<int> { 0 };
        racketData = new RacketData(racketID, name, nameEng, powerRank, spinRank, staminaRank, controlRank, imageNumber);
        racketNumber = 0;
        // Saved before returning, so the stored record matches what Start goes on to read.
        SaveData.PlayerRacketParameterRecord(racketData);
        Debug.Log("ラケット生成");
    }

    public void RacketModelSet(int modelNumber, GameObject modelParent, bool isLock = false, bool materialOnly = false)
    {
        GameObject racketModelOld = null;

        // Only the last child survives the loop, so the parent should hold at most one model; with
        // no children, racketModelOld stays null.
        foreach (Transform child in modelParent.transform)
        {
            racketModelOld = child.gameObject;
        }
        if (!materialOnly)
        {
            // Destroy is deferred to the end of the frame, so the old model still exists this
            // frame alongside the new one.
            Destroy(racketModelOld);
            racketModelOld = Instantiate(RacketModelList[modelNumber]);
            // The one-argument SetParent keeps the world position, rotation and scale, so the
            // local values are reset right after to place the model at the parent's origin.
            racketModelOld.transform.SetParent(modelParent.transform);
            //これつけないと変なところにモデルが生成されて表示されないことがある
            racketModelOld.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            racketModelOld.transform.localRotation = Quaternion.Euler(Vector3.zero);
            racketModelOld.transform.localPosition = Vector3.zero;
        }
        // With materialOnly set, the existing child is recolored without being replaced, so the
        // parent must already have one.
        MaterialChenge(racketModelOld, isLock);
    }

    /// <summary>
    /// Only direct children of model are tinted, not the model's own renderer or deeper
    /// descendants. Reading Renderer.material gives each renderer its own material instance, so the
    /// color change leaves the shared asset alone.
    /// </summary>
    public void MaterialChenge(GameObject model, bool isLock = false)
    {
        foreach (Transform child in model.transform)
        {
            if (child.GetComponent<Renderer>() == null)
            {
                Debug.Log(child.name);
                continue;
            }
            if (isLock)
            {
                child.GetComponent<Renderer>().material.color = Color.black;
            }
            else
            {
                child.GetComponent<Renderer>().material.color = Color.white;
            }
        }
    }

    public void RacketImageSet(int imageNumber, Image racketImage)
    {
        // imageNumber must be a valid index into racketImageList; otherwise the list indexer
        // throws and the sprite stays unchanged.
        racketImage.sprite = racketImageList[imageNumber];
    }
}
