/*
 * Spins a loading image by 30 degrees every 0.05 seconds of unscaled time, so 12 steps make a full
 * turn and it keeps spinning while timeScale is 0.
 */
using UnityEngine;

public class AdLoadingEffect : MonoBehaviour
{
    public GameObject loadingImage;

    float rotateTimer;

    float angle = 30.0f;

    // Update is called once per frame
    private void Update()
    {
        rotateTimer -= Time.unscaledDeltaTime;

        if (rotateTimer < 0)
        {
            rotateTimer = 0.05f;
            loadingImage.gameObject.transform.eulerAngles = new Vector3(0, 0, loadingImage.gameObject.transform.eulerAngles.z + angle);
        }
    }
}
