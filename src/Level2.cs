/*
 * Four-choice question: only YangButton passes the level, and each of the other three buttons
 * routes to DefeatedAnswer, which calls Error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2 : LevelBase {
    public Button YangButton;
    public Button ZhaoButton;
    public Button QianButton;
    public Button SunButton;

    void Start () {
        YangButton.onClick.AddListener(RightAnswer);
        ZhaoButton.onClick.AddListener(DefeatedAnswer);
        QianButton.onClick.AddListener(DefeatedAnswer);
        SunButton.onClick.AddListener(DefeatedAnswer);
    }

    void RightAnswer()
    {
        PassLevel();
    }

    void DefeatedAnswer()
    {
        Error();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
