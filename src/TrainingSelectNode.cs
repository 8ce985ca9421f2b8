using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TrainingSelectNode : MonoBehaviour
{
    /// <summary> 選択中のトレーニング番号をゲームにいいわたした </summary>
    public TrainingGameController.TrainingMenu menu;
    /// <summary> 自分のトレーニング番号 </summary>
    [SerializeField]
    int trainingNumber;
    /// <summary> トレーニングの名前 </summary>
    string[] trainingName = { "13", "15", "17", "19", "21", "23" };
    /// <summary> トレーニングのガイド </summary>
    string[] trainingGuide = { "14", "16", "18", "20", "22", "24" };
    /// <summary> 自分の矩形 </summary>
    RectTransform myRect;
    /// <summary> トレーニングの名前のテキスト </summary>
    [SerializeField]
    Text traininNameText;
    /// <summary> トレーニングのガイドのテキスト </summary>
    [SerializeField]
    Text trainingGuideText;
    /// <summary> （テキストの入っているオブジェクト？のcanvas） </summary>
    [SerializeField]
    CanvasGroup textParent;
    /// <summary> テキストを含めた全体 </summary>
    [SerializeField]
    GameObject canvasFrame;
    /// <summary>文字の入ったcanvas </summary>
    [SerializeField]
    CanvasGroup textGroup;
    PointerEventData eventData;

    void Start()
    {
        myRect = GetComponent<RectTransform>();
        SetTraining(trainingNumber);
        eventData = new PointerEventData(EventSystem.current);
    }

    private void Update()
    {
        // The pointer data only carries the frame's world position into the next step.
        eventData.position = canvasFrame.transform.position;

        var pos = transform.InverseTransformPoint(eventData.position);
        // Fades the card by how far the frame sits from its centre on x. Example: x = 0 gives 1, x
        // = ±50 gives 0.75, x = ±200 gives 0.
        textGroup.alpha = 1f - Mathf.Abs(pos.x) / 200f;
    }

    /// <summary>
    /// トレーニングをセットする。自分の番号と文字を合わせる
    /// </summary>
    /// <param name="trainingNumber"></param>
    public void SetTraining(int trainingNumber)
    {
        this.trainingNumber = trainingNumber;
        // The cast accepts any int, but the next two lines index six-entry arrays, so
        // trainingNumber must be 0 to 5.
        menu = (TrainingGameController.TrainingMenu)trainingNumber;
        traininNameText.text = Localization.GetText(trainingName[trainingNumber]);
        trainingGuideText.text = Localization.GetText(trainingGuide[trainingNumber]);
    }

    /// <summary>
    /// トレーニングに入る
    /// </summary>
    public void SelectTraining()
    {
        // Set the static menu before loading so the Training scene can read it.
        TrainingSelectManager.menu = menu;
        SceneManager.LoadSceneAsync("Training");
    }
}
