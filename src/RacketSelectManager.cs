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
    /// 押されたスロットだけをセットし、他は外す
    /// </summary>
    public void Select(bool on)
    {
        for (int i = 0; i < racketSelectParameters.Count; i++)
        {
            racketSelectParameters[i].setOn = on && racketSelectParameters[i].number == RacketNumber;
        }
    }

    /// <summary>
    /// 中央でセットされたスロットのラケットをプレイヤーのラケットにする。tollは見るだけ
    /// </summary>
    public void RacketSelect(int number, int nodeNumber, bool toll)
    {
        if (toll)
        {
            return;
        }
        RacketData racketData = SaveData.PlayerRacketParameterLoad();
        SaveData.PlayerSelectRacket = number;
        RacketData.id = racketData.RacketLoadID(number);
        RacketData.name = racketData.RacketLoadName(number);
        RacketData.nameEng = racketData.RacketLoadNameEng(number);
        RacketData.powerRank = racketData.RacketLoadPowerRank(number);
        RacketData.spinRank = racketData.RacketLoadSpinRank(number);
        RacketData.staminaRank = racketData.RacketLoadStaminaRank(number);
        RacketData.controlRank = racketData.RacketLoadControlRank(number);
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
        RacketModelManager.Instance.RacketModelSet(number, modelParent, isLock, number == shownModel);
        shownModel = number;
    }

    /// <summary>
    /// スロットを持っている状態にする
    /// </summary>
    public void RacketSelectSet(int number, bool on)
    {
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
    /// racketModlData[number]を最低ステータスでセーブのラケットリストに加え、その番号を返す
    /// </summary>
    public void PurchaseRacket(int number, out int index)
    {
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
        SaveData.PlayerRacketParameterRecord(racketData);
        index = racketData.racketIDList.Count - 1;
    }
}
