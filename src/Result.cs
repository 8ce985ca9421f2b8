/*
 * Drives the end-of-match result panel: it shows the win or lose UI, labels the opponent, and in
 * gimmick games prices and enables the continue and next-level buttons from the player's point
 * balance. OnEnable reads both costs from ChallengeSelectManager.ChallengeCost, fills the cost
 * labels and runs PointCheck. Update re-runs PointCheck whenever SaveData.PointCount rises.
 * PointCheck and OnEnable both end in MaxLevelCheck, which hides the next-level controls on the
 * final stage and shifts the continue layout once. ResultStart is called separately to pick the
 * win or lose panel and fill the enemy label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Result : MonoBehaviour
{
    //敵のレベルをAIから取得する
    [SerializeField]
    EnemyAI enemyAi;
    //小数点を削除する
    [SerializeField]
    GameObject winThirdHyphen;
    /// <summary>
    /// Lose-panel counterpart of winThirdHyphen; ResultStart chooses which of the two it hides.
    /// </summary>
    [SerializeField]
    GameObject losThirdHyphen;
    //Win
    [SerializeField]
    GameObject winUI;
    //Lose
    [SerializeField]
    GameObject loseUI;
    //相手のランキングを表示する
    [SerializeField]
    Text winEnemylabel;
    /// <summary>
    /// Lose-panel counterpart of winEnemylabel; ResultStart writes to only one of the two.
    /// </summary>
    [SerializeField]
    Text losEnemylabel;
    //SeconNextLevel
    [SerializeField]
    GameObject winNextLevelButton;
    //SecondCotinue
    [SerializeField]
    GameObject winContinueButton;
    //Win(ポイントが足りない時)
    [SerializeField]
    GameObject winNonPointNextLevel;
    /// <summary>
    /// Shown in place of winContinueButton when the balance is below continueCost.
    /// </summary>
    [SerializeField]
    GameObject winNonPointCotinue;
    //Lose
    [SerializeField]
    GameObject losContinueButton;
    //Lose(ポイントが足りない時)
    [SerializeField]
    GameObject losNonPointContinue;
    //WinポイントUI表示
    [SerializeField]
    GameObject winPointIcon;
    //WinContinueポイントUI表示
    [SerializeField]
    GameObject winContinuePointIcon;
    //WinNextLevelポイントUI表示
    [SerializeField]
    GameObject winNextLevelPointIcon;
    //LoseContinueポイントUI表示
    [SerializeField]
    GameObject losContinuePointIcon;
    //WinContinueコスト
    [SerializeField]
    Text winContinueCost;
    //WinNextLevelコスト
    [SerializeField]
    Text winNextLevelCost;
    //LoseContinue
    [SerializeField]
    Text losContinueCost;
    /// <summary>
    /// Point balance seen at the last check; Update compares against it so PointCheck only reruns
    /// after the balance has grown.
    /// </summary>
    private int nowPoint;
    //コンテニューのコスト
    int continueCost;
    //ネクストレベルのコスト
    int nextLevelCost;
    //最終レベルのボタン移動は一度だけ
    bool maxLevelMoved;


    /// <summary>
    /// In non-gimmick games this only shows the generic point icon and hides every cost label,
    /// leaving the buttons as they are. In gimmick games costs come from row GimmickNumber - 1 of
    /// ChallengeSelectManager.ChallengeCost: for example, GimmickLevel 2 gives continueCost =
    /// row[2] and nextLevelCost = row[3].
    /// </summary>
    void OnEnable()
    {
        if (PlayGameController.GimmickGame == false)
        {
            winPointIcon.SetActive(true);
            winContinuePointIcon.SetActive(false);
            winNextLevelPointIcon.SetActive(false);
            losContinuePointIcon.SetActive(false);
            winContinueCost.gameObject.SetActive(false);
            winNextLevelCost.gameObject.SetActive(false);
            losContinueCost.gameObject.SetActive(false);           
        }
        else
        {
            continueCost = ChallengeSelectManager.ChallengeCost[PlayGameController.GimmickNumber - 1][PlayGameController.GimmickLevel];

            // Level 4 is treated as the last level, so no GimmickLevel + 1 entry is read there;
            // the next-level cost reuses the continue cost, and MaxLevelCheck hides that button
            // anyway.
            if (PlayGameController.GimmickLevel < 4)
            {
                nextLevelCost = ChallengeSelectManager.ChallengeCost[PlayGameController.GimmickNumber - 1][PlayGameController.GimmickLevel + 1];
            }
            else
            {
                nextLevelCost = continueCost;
            }

            // Gimmick games swap the generic icon for per-button point icons and cost labels; the
            // lose panel shows only the continue cost.
            winPointIcon.SetActive(false);
            winContinuePointIcon.SetActive(true);
            winNextLevelPointIcon.SetActive(true);
            losContinuePointIcon.SetActive(true);
            winContinueCost.gameObject.SetActive(true);
            winContinueCost.text = continueCost.ToString();
            winNextLevelCost.gameObject.SetActive(true);
            winNextLevelCost.text = nextLevelCost.ToString();
            losContinueCost.gameObject.SetActive(true);
            losContinueCost.text = continueCost.ToString();
            // Snapshot the balance before PointCheck so Update reacts only to later increases.
            nowPoint = SaveData.PointCount;
            PointCheck();
        }

        // Runs in both modes, so the last ranking opponent also loses its next-level button on
        // enable.
        MaxLevelCheck();
    }

    void Update()
    {


        // Prices matter only in gimmick games, so polling stops here otherwise.
        if (PlayGameController.GimmickGame == false)
        {
            return;
        }

        // Only increases are detected; a lower balance leaves the buttons as last set until the
        // next OnEnable or a direct PointCheck call.
        if (nowPoint < SaveData.PointCount)
        {
            PointCheck();
            nowPoint = SaveData.PointCount;
        }




    }

    //コンティニューのコストを調べる
    public void PointCheck()
    {
        // There are three tiers, checked against continueCost first. Below it, every win and lose
        // action shows its no-points variant. Below only nextLevelCost (levels under 4), continue
        // works but next level shows its no-points variant. Otherwise all real buttons show. For
        // example, costs of 30 and 50 with a balance of 40 pick the middle tier.
        if (SaveData.PointCount < continueCost)
        {
            winNextLevelButton.SetActive(false);
            winContinueButton.SetActive(false);
            winNonPointNextLevel.SetActive(true);
            winNonPointCotinue.SetActive(true);
            losContinueButton.SetActive(false);
            losNonPointContinue.SetActive(true);
        }
        else if (
            PlayGameController.GimmickLevel < 4 && 
            SaveData.PointCount < nextLevelCost
            )
        {
            winNextLevelButton.SetActive(false);
            winContinueButton.SetActive(true);
            winNonPointNextLevel.SetActive(true);
            winNonPointCotinue.SetActive(false);
            losContinueButton.SetActive(true);
            losNonPointContinue.SetActive(false);
        }
        else
        {
            winNextLevelButton.SetActive(true);
            winContinueButton.SetActive(true);
            winNonPointNextLevel.SetActive(false);
            winNonPointCotinue.SetActive(false);
            losContinueButton.SetActive(true);
            losNonPointContinue.SetActive(false);
        }
        // The last branch re-enables winNextLevelButton even on the final level, so this call must
        // follow it to hide that button again.
        MaxLevelCheck();
    }



    //プレイヤー
    public void ResultStart(bool winIsPlayer, bool secondEnd)
    {
        // Start from the win-side hyphen and label; the lose branch swaps both so later steps
        // write to whichever panel is shown.
        GameObject  thirdHyphen = winThirdHyphen;
        Text        enemyLabel = winEnemylabel;


        if (winIsPlayer == true)
        {
            //Winを表示する
            winUI.SetActive(true);
        }
        else
        {
            //Loseを表示する
            loseUI.SetActive(true);
            thirdHyphen     = losThirdHyphen;
            enemyLabel      = losEnemylabel;
        }

        // When secondEnd is true, the third hyphen on the chosen panel is hidden.
        if (secondEnd == true)
        {
                //小数点を削除する
                thirdHyphen.SetActive(false);
        }


        // The Japanese name is used unless the current language is anything other than Japanese,
        // in which case the English name replaces it.
        string enemyName = enemyAi.para.nameJPN;
        if (Language.NowLanguage != Language.LANGUAGE.Japanese)
        {
            enemyName = enemyAi.para.nameENG;
        }


        // Non-gimmick games show the rank, a space, then the name; gimmick games clear the label.
        if(PlayGameController.GimmickGame == false)
        {
            enemyLabel.text = enemyAi.para.rank + " " + enemyName;
        }
        else
        {
            enemyLabel.text = string.Empty;
        }
    }

    //最終ラウンドの際はネクストレベルの表示をやめる
    void MaxLevelCheck()
    {
        // The final stage is either the last index of EnemyAI.aiPara in non-gimmick play
        // (setNumber equal to Count - 1) or GimmickLevel 4 in gimmick games. The hiding below
        // repeats on every call because PointCheck can re-enable the button.
        if (
            (PlayGameController.GimmickGame == false && EnemyRacket.setNumber == EnemyAI.aiPara.Count - 1) ||
            (PlayGameController.GimmickGame == true && PlayGameController.GimmickLevel == 4)
            )
        {
            //非アクティブにする
            winNextLevelButton.SetActive(false);
            winNextLevelCost.gameObject.SetActive(false);
            winNextLevelPointIcon.SetActive(false);
            winNonPointNextLevel.SetActive(false);
            // The position shift adds offsets each time it runs, so maxLevelMoved limits it to
            // once per component; the flag is never cleared here, so the offsets persist through
            // later OnEnable calls.
            if (maxLevelMoved) { return; }
            maxLevelMoved = true;

            //WINのタブを移動
            Transform winContinueButtonParent = winContinueButton.transform.parent;
            // Raise the continue button's parent by 20 local units, then raise the button and its
            // point icon by a further 25 each in their own local space, taking up the space of the
            // hidden next-level button.
            winContinueButtonParent.localPosition =
        new Vector3(
 winContinueButtonParent.localPosition.x,
 winContinueButtonParent.localPosition.y + 20,
 winContinueButtonParent.localPosition.z
 );

            winContinueButton.transform.localPosition =
                new Vector3(
        winContinueButton.transform.localPosition.x,
        winContinueButton.transform.localPosition.y + 25,
        winContinueButton.transform.localPosition.z
        );

            winContinuePointIcon.transform.localPosition =
            new Vector3(
    winContinuePointIcon.transform.localPosition.x,
    winContinuePointIcon.transform.localPosition.y + 25,
    winContinuePointIcon.transform.localPosition.z
    );
        }
    }



}
