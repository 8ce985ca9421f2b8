/*
 * Edits the player's name and country and saves them to SaveData. Start reads the saved values and
 * clones the hidden template CountrySet once per AIParameter.Country value, giving each clone its
 * index. Only the clone that matches the saved country shows its select frame. PlayerNameInput
 * copies the input text into playerName, and CountrySelect records the chosen index. DataSetButton
 * then writes both values to SaveData, so text typed without a PlayerNameInput call is not saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UserDataSetting : MonoBehaviour
{
    /// <summary> 名前を入力するインプットフィールド </summary>
    [SerializeField]
    InputField playerNameInput;
    /// <summary> 国のオブジェクトの本体 </summary>
    [SerializeField]
    CountrySet countrySetOriginal;
    /// <summary> 国のオブジェクトをスクロール可能に並べたリスト </summary>
    [SerializeField]
    List<CountrySet> countrySets = new List<CountrySet>();
    /// <summary> スクロールバー </summary>
    [SerializeField]
    Scrollbar scrollbar;

    /// <summary> 国の番号をセットするところ </summary>
    int countrySelectNumber;
    /// <summary> プレイヤーの名前をセット </summary>
    string playerName = string.Empty;

    /// <summary>
    /// On the first enable this runs before Start, so it positions the scrollbar for index 0. The
    /// call at the end of Start moves it again once the saved country is loaded.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(ScrollbarSet());
    }

    void Start()
    {
        // それぞれにセット
        countrySelectNumber = SaveData.CountrySelect;
        playerName = SaveData.UserName;

        int countryCount = System.Enum.GetValues(typeof(AIParameter.Country)).Length;
        // Hiding the template keeps it out of the list; each clone is made active at the end of
        // its loop pass.
        countrySetOriginal.gameObject.SetActive(false);
        for (int i = 0; i < countryCount; i++)
        {
            var newObj = Instantiate(countrySetOriginal);
            // Clones share the template's parent, and their scale is forced back to 1 after
            // reparenting.
            newObj.transform.SetParent(countrySetOriginal.transform.parent);
            newObj.transform.localScale = new Vector3(1f, 1f, 1f);
            // The loop index i is the country number for this clone.
            newObj.NodeCountrySet(this, i);
            countrySets.Add(newObj);

            if (countrySelectNumber == i)
            {
                newObj.selectFrame.gameObject.SetActive(true);
            }
            else
            {
                newObj.selectFrame.gameObject.SetActive(false);
            }
            newObj.gameObject.SetActive(true);
        }
        playerNameInput.text = playerName;
        StartCoroutine(ScrollbarSet());
    }

    IEnumerator ScrollbarSet()
    {
        // After one frame, maps the index onto the scrollbar's 0 to 1 range. With 5 countries,
        // index 2 gives 2 / 4 = 0.5.
        yield return null;
        scrollbar.value = (float)countrySelectNumber / (System.Enum.GetValues(typeof(AIParameter.Country)).Length - 1);
    }

    void Update()
    {
        
    }

    /// <summary>
    /// 国を選んだときの番号を代入する
    /// </summary>
    /// <param name="number"></param>
    public void CountrySelect(int number)
    {
        // Only hides frames; no frame is turned on here.
        for (int i = 0; i < countrySets.Count; i++)
        {
            countrySets[i].selectFrame.gameObject.SetActive(false);
        }
        countrySelectNumber = number;
    }

    /// <summary>
    /// 国を変える
    /// </summary>
    /// <param name="countryNumber"></param>
    public void CountryChenge(int countryNumber)
    {
        // CountrySelectCheck is set to 1 on every call, whatever number is passed.
        SaveData.CountrySelect = countryNumber;
        SaveData.CountrySelectCheck = 1;
    }

    /// <summary>
    /// 入力された文字を名前にあてる
    /// </summary>
    public void PlayerNameInput()
    {
        // playerName changes only here after Start, and DataSetButton saves whatever it holds.
        playerName = playerNameInput.text;
    }

    /// <summary>
    /// 名前と国
    /// </summary>
    public void DataSetButton()
    {
        // Saves the chosen country, the name and the flag UserDataSet = 1.
        CountryChenge(countrySelectNumber);
        SaveData.UserName = playerName;
        SaveData.UserDataSet = 1;
    }
}
