/*
 * Debug screen for previewing a plane sprite: a dropdown picks the sprite, a slider sets its size
 * and shows the value as text, and Title fades back to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneDebug : MonoBehaviour
{
    [SerializeField] private SpriteRenderer plane;
    [SerializeField] private Sprite[] planesprite;
    [SerializeField] private Slider slider;
    [SerializeField] private Text text;
    float planeScale = 1;
    // Start is called before the first frame update
    void Start()
    {
        text.text = slider.value.ToString();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PlaneChenge(Dropdown dropdown)
    {
        // The dropdown index must be within planesprite's range.
        plane.sprite = planesprite[dropdown.value];
    }

    public void PlaneSizeChenge(Slider slider)
    {
        // The slider value scales x and y equally, while z stays at 0.1.
        plane.transform.localScale = new Vector3(slider.value,slider.value,0.1f);
        text.text = slider.value.ToString();
    }
    
    public void Title()
    {
        SceneChange.FadeCanvasGroup(SceneName.Title.ToString());
    }
}
