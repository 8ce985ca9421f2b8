/*
 * Shows one country button. Its owner gives it an index, the button shows that index's image, and
 * a tap sends the index back and lights the frame. NodeCountrySet must run before any tap.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UserDataSettingの国リストの1つ
/// </summary>
public class CountrySet : MonoBehaviour
{
    // 選択中に光る枠
    public Image selectFrame;

    [SerializeField]
    Image countryImage;

    UserDataSetting owner;
    int number;

    public void NodeCountrySet(UserDataSetting owner, int number)
    {
        this.owner = owner;
        this.number = number;
        countryImage.sprite = RacketModelManager.Instance.CountryImageList[number];
    }

    // タップされた時
    public void CountryButton()
    {
        owner.CountrySelect(number);
        selectFrame.gameObject.SetActive(true);
    }
}
