/*
 * Fills each racket slot from the model table and the saved racket list, tracks which slots are
 * owned, and either switches the player's racket or buys a new one. Slot i always shows model i.
 * The save links its entries to models through modelNumber, so a model's save index is found with
 * modelNumber.IndexOf. RacketSelect copies the saved entry into RacketData's statics, and
 * PurchaseRacket appends a new entry at the model's minimum stats.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ラケットスロットの選択、購入、モデル表示
/// </summary>
public class RacketSelectManager : MonoBehaviour
{
    // ラケットスロット
    [SerializeField]
    List<RacketSelectParameter> racketSelectParameters;

    // ラケットモデルを表示する親
    [SerializeField]
    GameObject modelParent;

    // 押されたスロットの番号
    public int RacketNumber { get; set; }

    // 選択中のスロットのレイヤー番号
    public int selectNodeNumber;

    // 持っているスロット
    List<int> ownedRackets = new List<int>();

    // 表示中のモデル
    int shownModel = -1;

    /// <summary>
    /// スロットiにracketModlData[i]を表示する。セーブにあるモデルは持っている状態にする
    /// </summary>
    void Start()
    {
        // racketModlData must hold at least as many models as there are slots, because slot i
        // reads model i.
        RacketData racketData = SaveData.PlayerRacketParameterLoad();
        for (int i = 0; i < racketSelectParameters.Count; i++)
        {
            RacketModelData model = RacketData.racketModlData[i];
            RacketSelectParameter slot = racketSelectParameters[i];
            // Save index of model i, or -1 if the save does not have it; for example, modelNumber
            // {0, 3} gives slot 3 index 1 and gives slot 1 index -1.
            int index = racketData.modelNumber.IndexOf(i);
            string racketName = model.name;
            if (Language.NowLanguage != Language.LANGUAGE.Japanese)
            {
                racketName = model.nameEng;
            }
            slot.number = i;
            slot.purchaseVolume = model.purchaseVolume;
            // Unowned slots show the model's minimum stats with the extra flag set to true, and
            // owned slots show their saved stats.
            if (index < 0)
            {
                slot.TextWrite(racketName, model.minPower, model.minSpin, model.minStamina, model.minController, true);
            }
            else
            {
                RacketSelectSet(i, true);
                slot.TextWrite(racketName, racketData.powerRankList[index], racketData.spinRankList[index], racketData.staminaRankList[index], racketData.controlRankList[index]);
            }
        }
    }

    /// <summary>
    /// 押されたスロットだけをセットし、他は外す
    /// </summary>
    public void Select(bool on)
    {
        for (int i = 0; i < racketSelectParameters.Count; i++)
        {
            // Only the pressed slot is set, and only when on is true; passing false clears every
            // slot.
            racketSelectParameters[i].setOn = on && racketSelectParameters[i].number == RacketNumber;
        }
    }

    /// <summary>
    /// 中央でセットされたスロットのモデルをセーブで探し、プレイヤーのラケットにする。tollは見るだけ
    /// </summary>
    public void RacketSelect(int number, int nodeNumber, bool toll)
    {
        RacketData racketData = SaveData.PlayerRacketParameterLoad();
        int index = racketData.modelNumber.IndexOf(number);
        // Returns before touching anything, so PlayerSelectRacket and RacketData keep their old
        // values.
        if (toll || index < 0)
        {
            return;
        }
        // Stores the save index, not the slot number; for example, slot 3 with modelNumber {0, 3}
        // stores 1.
        SaveData.PlayerSelectRacket = index;
        RacketData.id = racketData.RacketLoadID(index);
        RacketData.name = racketData.RacketLoadName(index);
        RacketData.nameEng = racketData.RacketLoadNameEng(index);
        RacketData.powerRank = racketData.RacketLoadPowerRank(index);
        RacketData.spinRank = racketData.RacketLoadSpinRank(index);
        RacketData.staminaRank = racketData.RacketLoadStaminaRank(index);
        RacketData.controlRank = racketData.RacketLoadControlRank(index);
        SaveData.UseRacket = RacketData.id;
    }

    /// <summary>
    /// 中央のスロットがセットされていない
    /// </summary>
    public void NotRacketSelect()
    {
        selectNodeNumber = -1;
    }

    /// <summary>
    /// スロットのモデルを表示する。持っていなければ黒
    /// </summary>
    public void ModelCheck(int number, bool setOn)
    {
        bool isLock = !ownedRackets.Contains(number);
        // The last argument is true only when the same model is shown again; shownModel starts at
        // -1, so the first call passes false.
        RacketModelManager.Instance.RacketModelSet(number, modelParent, isLock, number == shownModel);
        shownModel = number;
    }

    /// <summary>
    /// スロットを持っている状態にする
    /// </summary>
    public void RacketSelectSet(int number, bool on)
    {
        // The list never gets duplicates: adding an owned slot does nothing, and Remove drops its
        // single entry.
        if (on && !ownedRackets.Contains(number))
        {
            ownedRackets.Add(number);
        }
        else if (!on)
        {
            ownedRackets.Remove(number);
        }
    }

    /// <summary>
    /// racketModlData[number]を最低ステータスでセーブのラケットリストに加え、スロットにはモデルの番号を返す
    /// </summary>
    public void PurchaseRacket(int number, out int modelNumber)
    {
        // Each of the eight lists gets one entry, so they stay aligned by index. Buying the same
        // model twice adds a second entry, and IndexOf only ever finds the first.
        RacketData racketData = SaveData.PlayerRacketParameterLoad();
        RacketModelData model = RacketData.racketModlData[number];
        racketData.racketIDList.Add(model.racketID);
        racketData.nameList.Add(model.name);
        racketData.nameEngList.Add(model.nameEng);
        racketData.powerRankList.Add(model.minPower);
        racketData.spinRankList.Add(model.minSpin);
        racketData.staminaRankList.Add(model.minStamina);
        racketData.controlRankList.Add(model.minController);
        racketData.modelNumber.Add(number);
        // Saved at once; ownedRackets is left unchanged, so marking the slot as owned needs a
        // separate RacketSelectSet call.
        SaveData.PlayerRacketParameterRecord(racketData);
        modelNumber = number;
    }
}
