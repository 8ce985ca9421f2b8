/*
 * Shows a call banner for a rally. JudgeAnim turns on the object for Out, Net, TwoBounds or Let
 * and starts JudgeClose, which hides that banner and this Judge object after one second.
 * DeuseJudge is a coroutine the caller must start: it shows this object and the deuse banner, and
 * after one second clears DeuseFlag and hides both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Judge : MonoBehaviour
{
    public enum BallJugle
    {
        Out = 0,
        Net,
        TwoBounds,
        Let,
        ZeroBounce,
    };

    [SerializeField]
    private GameObject outUI;

    [SerializeField]
    private GameObject netUI;

    [SerializeField]
    private GameObject twoBoundsUI;

    [SerializeField]
    private GameObject letUI;

    [SerializeField]
    private GameObject deuse;

    public static bool DeuseFlag = false;

    /// <summary>
    /// StartCoroutine needs this GameObject to be active, and unlike DeuseJudge this method does
    /// not activate it.
    /// </summary>
    public void JudgeAnim(BallJugle judge)
    {
        switch (judge)
        {
            case BallJugle.Out:

                outUI.SetActive(true);
                StartCoroutine(JudgeClose(outUI));

                break;

            case BallJugle.Net:

                netUI.SetActive(true);
                StartCoroutine(JudgeClose(netUI));

                break;

            case BallJugle.TwoBounds:

                twoBoundsUI.SetActive(true);
                StartCoroutine(JudgeClose(twoBoundsUI));

                break;

            case BallJugle.Let:

                letUI.SetActive(true);
                StartCoroutine(JudgeClose(letUI));

                break;

            // ZeroBounce lands here and shows no banner.
            default:
                break;
        }
    }

    private IEnumerator JudgeClose(GameObject closeObje)
    {
        yield return new WaitForSeconds(1f);

        closeObje.SetActive(false);
        // Deactivating the Judge object also stops any other coroutine still running on it.
        this.gameObject.SetActive(false);
    }

    public IEnumerator DeuseJudge()
    {
        this.gameObject.SetActive(true);   

        deuse.SetActive(true);

        yield return new WaitForSeconds(1);

        DeuseFlag = false;
        deuse.SetActive(false);

        this.gameObject.SetActive(false);
    }
}
