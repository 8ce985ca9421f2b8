/*
 * Turns a globe so a chosen country faces front, in two timed phases driven from Update. First the
 * animated model is eased back to zero rotation, then the globe is eased from its current angle to
 * that country's stored angle, and the particle effect is shown. CountryCheck records the start
 * angles and stops the Animator so it does not override the scripted rotation, then starts a
 * coroutine that arms the phases a frame later. ResetModel hands the model back to the Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlobeMotion : MonoBehaviour
{
    // 回転させた後にエフェクトを起動する
    [SerializeField]
    GameObject particle;

    [SerializeField]
    Animator anim;

    // 回転するアニメーションスピード
    [SerializeField]
    float moveSpeed = 5;

    // 各国を正面に向けるための地球の角度
    [SerializeField]
    Vector3[] countryAngles;

    // 回転の段階 (モデルを元の向きに戻す回転、指定した国への回転)
    bool toRotation, backRotation;

    // 回転後の地球の向き
    Vector3 toAngle = Vector3.zero;

    // 回転する前のモデルの向き
    Vector3 modelStartAngle = Vector3.zero;

    // 地球の角度
    Vector3 startAngle = Vector3.zero;

    // 回転時に使用するTime
    float rotationTime;

    // 回転を始めの国の番号について保持しておく
    int startcountry;

    // 回転後の国の番号の最大について保持しておく
    int endcountry = 999;

    void Start()
    {
        particle.SetActive(false);
    }

    void Update()
    {
        // 始めにモデルを元の向きに戻す
        if (backRotation)
        {
            // Each phase advances rotationTime by deltaTime × moveSpeed, so with moveSpeed 5 it
            // lasts about 1/5 s, roughly 12 frames of 0.083 at 60 fps.
            rotationTime += Time.deltaTime * moveSpeed;
            anim.transform.localRotation = Quaternion.Lerp(Quaternion.Euler(modelStartAngle), Quaternion.Euler(Vector3.zero), rotationTime);
            if (rotationTime >= 1)
            {
                rotationTime = 0;
                backRotation = false;
                // Because the globe phase is checked after this block, it begins in the same frame
                // the model phase ends.
                toRotation = true;
            }
        }

        // 指定した国の位置に移動
        if (toRotation)
        {
            rotationTime += Time.deltaTime * moveSpeed;
            transform.rotation = Quaternion.Lerp(Quaternion.Euler(startAngle), Quaternion.Euler(toAngle), rotationTime);
            if (rotationTime >= 1)
            {
                rotationTime = 0;
                toRotation = false;
                particle.SetActive(true);
            }
        }
    }

    //国選択時に処理
    public void CountryCheck(AIParameter.Country country = AIParameter.Country.Japan, bool isPlayer = false)
    {
        // Selecting the country already shown does nothing. Since startcountry starts at 0, the
        // country whose enum value is 0 is also ignored until another one has been chosen.
        if (startcountry == (int)country)
        {
            return;
        }

        startcountry = (int)country;
        toAngle = countryAngles[(int)country];
        anim.enabled = false;
        modelStartAngle = anim.transform.eulerAngles;
        startAngle = transform.eulerAngles;
        StartCoroutine(RotationStartCount((int)country));
    }

    private IEnumerator RotationStartCount(int number)
    {
        yield return null;
        particle.SetActive(false);
        backRotation = true;
        // When the number equals endcountry, the model-reset phase is skipped and the globe turns
        // directly.
        if (endcountry == number)
        {
            backRotation = false;
            toRotation = true;
        }
        rotationTime = 0;
    }

    // ボタンが押されたら日本へ正面を向ける関数
    public void RotationButton()
    {
        CountryCheck(AIParameter.Country.Japan, false);
    }

    //モデルの向きを戻してアニメーションを最初から再生する
    public void ResetModel()
    {
        anim.transform.rotation = Quaternion.Euler(Vector3.zero);
        anim.enabled = true;
        AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
        anim.Play(info.fullPathHash, 0, 0f);
    }
}
