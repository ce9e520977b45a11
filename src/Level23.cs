/*
 * Two-screen phone scene: answering on Phone1 swaps to Phone2, and the decline button plus the
 * four Phone2 buttons route to ErrorClick. Separately, ClearText fades the Name text and passes
 * the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level23 : LevelBase
{

    //第一个手机上的按钮
    public Button JieTingButton;
    public Button JujueButton;

    //第二个手机上的按钮
    public Button Button01;
    public Button Button02;
    public Button Button03;
    public Button Button04;

    //第一个手机
    public GameObject Phone1;
    //第二个手机
    public GameObject Phone2;

    public Transform Name;

    private float currentColor = 255;

    private void Start()
    {
        // Only Phone1 is visible at start.
        Phone2.SetActive(false);
        JieTingButton.onClick.AddListener(ShowJieTing);
        JujueButton.onClick.AddListener(ErrorClick);
        Button01.onClick.AddListener(ErrorClick);
        Button02.onClick.AddListener(ErrorClick);
        Button03.onClick.AddListener(ErrorClick);
        Button04.onClick.AddListener(ErrorClick);

    }

    void ShowJieTing()
    {
        Phone2.SetActive(true);
        Phone1.SetActive(false);
    }


    void ErrorClick()
    {
        //关卡内错误答案
    }

    /// <summary>
    /// Each call lowers the fade value by 5 from 255; it first drops below 30 on the 46th call (255
    /// - 46*5 = 25).
    /// </summary>
    public void ClearText()
    {
        currentColor -= 5;
        LevelManager.Instance.LevelTools.ClearColor(currentColor, Name);
        if (currentColor < 30)
        {
            PassLevel();
        }
    }


    public override void PassLevel()
    {
        base.PassLevel();
    }

}
