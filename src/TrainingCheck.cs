/*
 * Counts rallies and, after a delay, spawns an active copy of the spin target at a random one of
 * its positions, handing itself to the copy.
 */
using System.Collections;
using UnityEngine;

public class TrainingCheck : MonoBehaviour
{
    // スピンの的の元
    [SerializeField]
    SpinCheckObje spinCheckObje;

    // ラリーの回数
    public int rallyCount;

    public void RallyCount()
    {
        rallyCount++;
    }

    /// <summary>
    /// intervalTime待ってから次のスピンの的を3か所のどこかに置く
    /// </summary>
    public IEnumerator NextSpinCheckSet()
    {
        yield return new WaitForSeconds(TrainingGameController.intervalTime);

        SpinCheckObje next = Instantiate(spinCheckObje);
        next.gameObject.SetActive(true);
        // Random.Range with integers excludes the maximum, so the index runs from 0 to Length - 1.
        next.SpinObjeSet(Random.Range(0, next.positions.Length), this);
    }
}
