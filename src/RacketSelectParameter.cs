/*
 * Drives one racket slot in a scrolling selection list. It shows the racket's name, four stat
 * meters and lock markers, and each frame checks whether the slot sits within 75 units vertically
 * of a reference frame. While it does, the slot tells its RacketSelectManager whether it is
 * selected, and it is highlighted and slid into place. Outside that band it only resets its look.
 * Its buttons forward selection toggles and coin purchases to the same manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RacketSelectParameter: MonoBehaviour
{
    // ラケット管理
    public RacketSelectManager manager;

    // Canvasが設置されるラケットスロットの番号
    public int number;

    // このオブジェクトのすべての子孫オブジェクトの中で、一番上のレイヤー番号
    public int nodeNumber;

    // ラケット購入ボタン
    public Button purchaseButton;

    // ラケットの購入に必要なコインの量
    [System.NonSerialized]
    public int purchaseVolume;

    // このラケットスロットに設置されたラケットは情報を見るだけかを判断する
    public bool toll;

    [SerializeField]
    Text nameText_Blue, nameText_White;

    [SerializeField]
    Image powerMeter, spinMeter, staminaMeter, controlMeter;

    [SerializeField]
    GameObject[] locks;

    // ラケットを選択した時に光る
    public GameObject selectOn;

    [SerializeField]
    Button setButton;

    // ラケットの画像
    public GameObject lockImage;
    public Image racketImage;
    public Text openRankText; // 画像の下に記載するための記述

    //Canvasの取得用
    [SerializeField]
    GameObject canvasFrame;

    // Canvasの選択時にカラー変更する
    [SerializeField]
    Image nodeFrame;

    [SerializeField]
    GameObject nodeParent;

    // 選択時に変更するカラー
    [SerializeField]
    Color selectColor;

    [SerializeField]
    Color notSelectColor;

    private PointerEventData eventData;
    public bool setOn;
    private bool setRacket;

    public RacketSelectManager SetManager
    {
        set
        {
            manager = value;
        }
    }

    private void Start()
    {
        // 現在のCanvasのEventSystemのカレントを取得
        eventData = new PointerEventData(EventSystem.current);
    }

    private void Update()
    {
        // The frame's position is converted into this slot's local space, so pos.y is the vertical
        // distance between slot and frame. A pos.y of 80, for example, is outside the band and
        // only restores the unselected look.
        eventData.position = canvasFrame.transform.position;

        // Canvasの中にある座標に変換
        Vector3 pos = transform.InverseTransformPoint(eventData.position);
        if (!setRacket && Mathf.Abs(pos.y) < 75)
        {
            if (setOn)
            {
                nodeFrame.color = selectColor;
                nodeParent.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                manager.RacketSelect(number, nodeNumber, toll);
                manager.selectNodeNumber = nodeNumber;
            }
            else
            {
                setRacket = false;
                nodeParent.GetComponent<RectTransform>().localPosition = new Vector3(-65, 0, 0);
                nodeFrame.color = notSelectColor;
                manager.NotRacketSelect();
            }
            // The manager is told about the model on every frame the slot stays in the band,
            // whether the slot is selected or not.
            manager.ModelCheck(number, setOn);
        }
        else if (Mathf.Abs(pos.y) >= 75)
        {
            setRacket = false;
            nodeParent.GetComponent<RectTransform>().localPosition = new Vector3(-65, 0, 0);
            nodeFrame.color = notSelectColor;
        }
    }

    public void TextWrite(string name, float power, float spin, float stamina, float control, bool nonSelect = false)
    {
        NameChenge(name);
        // Stats are on a 0–20 scale, so a power of 15 fills 0.75 of its meter.
        powerMeter.fillAmount = power / 20;
        spinMeter.fillAmount = spin / 20;
        staminaMeter.fillAmount = stamina / 20;
        controlMeter.fillAmount = control / 20;

        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].SetActive(nonSelect);
        }
    }

    public void NameChenge(string name)
    {
        nameText_Blue.text = name;
        nameText_White.text = name;
    }

    public void RacketSelectButton()
    {
        manager.RacketNumber = number;
        // Passing !setOn asks the manager to flip this slot's current selection.
        manager.Select(!setOn);
    }

    public void PurchaseRacket()
    {
        // The purchase goes ahead when the cost is at most the coin count. A cost of 300 with 500
        // coins leaves 200; with 250 coins only a log line is written.
        if (purchaseVolume > SaveData.CoinCount)
        {
            Debug.Log("購入できません");
        }
        else
        {
            manager.RacketSelectSet(number, true);

            RacketModelManager.Instance.RacketImageSet(number, racketImage);
            // The manager hands back the model number, so this slot keeps its model.
            manager.PurchaseRacket(number, out number);
            Debug.Log("購入しました。");
            SaveData.CoinCount -= purchaseVolume;
        }
    }
}
