/*
 * One shop entry that writes its serialized amount and cost into its labels each time it is
 * enabled, and hands the same pair to the shared PointShop when pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointShopNode : MonoBehaviour
{
    [SerializeField]
    PointShop pointShop;

    [SerializeField]
    Text volumeText;

    [SerializeField]
    Text priceText;

    [SerializeField]
    Text valueText;

    [SerializeField]
    int valueCount;

    [SerializeField]
    int volume = 100;

    [SerializeField]
    int price = 120;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    private void OnEnable()
    {
        volumeText.text = volume.ToString();
        priceText.text = price.ToString();
        // A valueCount of zero or less hides the value label, and nothing in this class switches
        // the label back on.
        if(valueCount > 0)
        {
            valueText.text = valueCount.ToString() + Localization.GetText("42");
        }
        else
        {
            valueText.gameObject.SetActive(false);
        }
    }
    public void PurchaseCheck()
    {
        pointShop.PurchaseCheck(volume, price);
    }
}
