/*
 * Button handler that switches every OnObject entry on and then every OffObject entry off; an
 * object listed in both ends up inactive because the off pass runs second.
 */
using UnityEngine;

public class ShopActive : MonoBehaviour
{
    [SerializeField]
    private GameObject[] OnObject;

    [SerializeField]
    private GameObject[] OffObject;

    public void ActiveButton()
    {
        if(OnObject != null)
        {
            for (int i = 0; i < OnObject.Length; i++)
            {
                OnObject[i].SetActive(true);
            }
        }

        if (OffObject != null)
        {
            for (int i = 0; i < OffObject.Length; i++)
            {
                OffObject[i].SetActive(false);
            }
        }
    }
}
