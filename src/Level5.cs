/*
 * Three decoy buttons each call Error. The real exit, PassButton, starts hidden and appears only
 * after EnterImage has faded DarkImage far enough.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level5 : LevelBase {

    public Button PassButton;

    public Image DarkImage;

    public Button Button01;
    public Button Button02;
    public Button Button03;

    float colorDark = 255;
    void Start () {

        Button01.onClick.AddListener(ChooseBtutton01);
        Button02.onClick.AddListener(ChooseBtutton02);
        Button03.onClick.AddListener(ChooseBtutton03);
        PassButton.onClick.AddListener(OnPassLevel);
        PassButton.gameObject.SetActive(false);
	}

    private void ChooseBtutton01()
    {
        Error();
    }
    private void ChooseBtutton02()
    {
        Error();
    }
    private void ChooseBtutton03()
    {
        Error();
    }

    public void EnterImage()
    {
        // Alpha is taken from colorDark before the decrement: 255/255 on the first call, then
        // 254/255. Starting from 255, the 226th call drops colorDark to 29 and reveals the button
        // after setting alpha to 30/255; later calls keep fading.
        DarkImage.color = new Color(DarkImage.color.r, DarkImage.color.g, DarkImage.color.b, colorDark / 255f);
        colorDark--;
        if (colorDark < 30)
        {
            PassButton.gameObject.SetActive(true);

        }
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
    private void OnPassLevel()
    {
        PassLevel();
    }
}
