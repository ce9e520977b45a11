/*
 * Pressing the answer button compares the input text with a fixed phrase, ignoring case, and
 * passes the level on a match; a mismatch does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level33 : LevelBase
{


    public Button Button_Answer;
    public InputField Input_Text;

    // Use this for initialization
    void Start()
    {
        Button_Answer.onClick.AddListener(OnClick_Answer);
    }

    /// <summary>
    /// 口令判断
    /// </summary>
    private void OnClick_Answer()
    {
        string Text =Input_Text.text;
        if (string.Compare("abcd",Text,true)==0)
        {
            PassLevel();
        }
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
