/*
 * Choice level where each CleanMins call fades MindText by 5 from 255. Once the value drops below
 * 10, choice A passes. Choice B, or A picked before that point, calls Error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level16 : LevelBase
{

    public Text MindText;

    private bool IsPass;

    public Button ChooseA;

    public Button ChooseB;

    private float currentColor = 255;

    public Level16()
    {

    }
    void Start()
    {
        ChooseA.onClick.AddListener(ResultA);
        ChooseB.onClick.AddListener(ResultB);
    }

    public void CleanMins()
    {
        currentColor = currentColor - 5f;
        LevelManager.Instance.LevelTools.ClearColor(currentColor, MindText.transform);
        // 255 falls to 10 after 49 calls, which is not yet below 10, so the 50th call (value 5)
        // unlocks choice A.
        if (currentColor < 10)
        {
            IsPass = true;
        }
    }

    void ResultA()
    {
        if (IsPass)
        {
            PassLevel();
        }
        else
        {
            Error(string.Empty);
        }
    }

    void ResultB()
    {
        Error(string.Empty);
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
