/*
 * A long press reveals two hidden objects, and only then can the typed answer 7 pass. The press
 * and release handlers set isDown, and Update calls LongOnClick every frame while it is set.
 * OnClickSure checks isOver before it parses the input.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level58 : LevelBase
{
    public InputField inptField;

    public Button surBtn;
    public RectTransform moveTrans;
    public Transform xiaoJi01;
    public Transform xiaoJi02;

    /// <summary>
    /// Frames counted during the current press. It resets to 0 on each new press but not on
    /// release.
    /// </summary>
    private int index = 0;
    private bool isOver;
    private bool isDown;
    private void Start()
    {
        surBtn.onClick.AddListener(OnClickSure);

        xiaoJi01.gameObject.SetActive(false);
        xiaoJi02.gameObject.SetActive(false);
    }

    private void OnClickSure()
    {
        if (!isOver)
        {
            Error();
            return;
        }

        // Parse failures fall back to 0, which counts as a wrong answer.
        int aa = 0;
        try
        {
            aa = int.Parse(inptField.text);

        }
        catch (System.Exception)
        {
            aa = 0;
        }

        if (aa == 7)
        {
            PassLevel();
        }
        else
        {
            Error();
        }
    }

    public void OnClickDown()
    {
        index = 0;
        isDown = true;
    }

    public void OnClickUp()
    {
        isDown = false;
    }
    public void LongOnClick()
    {

        // Counting from 0, index reaches 101 after 101 held frames, and the reveal fires on the
        // 102nd. Once isOver is set, further held frames just keep raising the counter.
        if (index > 100&&!isOver)
        {
            xiaoJi01.gameObject.SetActive(true);
            xiaoJi02.gameObject.SetActive(true);
            isOver = true;
        }else
        {
            index++;
        }


    }


    public override void PassLevel()
    {
        base.PassLevel();
    }

    private void Update()
    {
        if (isDown)
        {
            LongOnClick();
        }
    }
}
