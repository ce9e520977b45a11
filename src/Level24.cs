/*
 * Quiz with four answer buttons, where the first three call Error, plus a text that ClearText
 * fades out step by step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level24 : LevelBase
{
    public Button Answer1Button;
    public Button Answer2Button;
    public Button Answer3Button;
    public Button Answer4Button;
    public Transform Answertext;

    private bool isPass;
    private float ClearColor = 255;
    private void Start()
    {
        Answer1Button.onClick.AddListener(ErrorAnswer);
        Answer2Button.onClick.AddListener(ErrorAnswer);
        Answer3Button.onClick.AddListener(ErrorAnswer);
        Answer4Button.onClick.AddListener(RightAnswer);

    }

    private void ErrorAnswer()
    {
        Error();
    }
    void RightAnswer()
    {
    }


    /// <summary>
    /// Fades by 5 per call from 255, so the 46th call takes it below 30, hides the text and passes
    /// the level.
    /// </summary>
    public void ClearText()
    {
        ClearColor -= 5f;
        LevelManager.Instance.LevelTools.ClearColor(ClearColor, Answertext);
        if (ClearColor < 30)
        {
            Answertext.gameObject.SetActive(false);
            PassLevel();
        }
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
