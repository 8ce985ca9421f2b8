/*
 * Fills four parameter bars on a 0–20 scale with zeros when locked, the player's racket ranks, or
 * the chosen AI's values, and shows question marks over them while locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParameterCheck : MonoBehaviour
{
    [SerializeField]
    Image powerPara, spinPara, controlPara, staminaPara;

    [SerializeField]
    GameObject[] paraQuestionMarks;

    bool lockCheck;

    private void Start()
    {
        for(int i = 0; i < paraQuestionMarks.Length; i++)
        {
            paraQuestionMarks[i].SetActive(false);
        }
    }

    void Update()
    {

    }

    public void ParameterCheckButton(int aiNumber, bool isPlayer = false, bool isLock = false)
    {
        // The marks are toggled only when the lock state changes. lockCheck starts false, which
        // matches Start hiding them.
        if (isLock != lockCheck)
        {
            for (int i = 0; i < paraQuestionMarks.Length; i++)
            {
                paraQuestionMarks[i].SetActive(isLock);
            }
            lockCheck = isLock;
        }

        if (isLock)
        {
            powerPara.fillAmount = 0;
            spinPara.fillAmount = 0;
            controlPara.fillAmount = 0;
            staminaPara.fillAmount = 0;
        }
        else if (isPlayer)
        {
            // A rank of 10 gives a fill of 10/20 = 0.5, and 20 fills the bar.
            powerPara.fillAmount = RacketData.powerRank / 20f;
            spinPara.fillAmount = RacketData.spinRank / 20f;
            controlPara.fillAmount = RacketData.controlRank / 20f;
            staminaPara.fillAmount = RacketData.staminaRank / 20f;
        }
        else
        {
            // aiNumber indexes EnemyAI.aiPara and is used only on this branch.
            powerPara.fillAmount = EnemyAI.aiPara[aiNumber].power / 20f;
            spinPara.fillAmount = EnemyAI.aiPara[aiNumber].spin / 20f;
            controlPara.fillAmount = EnemyAI.aiPara[aiNumber].control / 20f;
            staminaPara.fillAmount = EnemyAI.aiPara[aiNumber].stamina / 20f;
        }
    }
}
