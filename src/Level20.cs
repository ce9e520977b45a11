using UnityEngine;
using UnityEngine.UI;

public class Level20 : LevelBase
{

    private int index;
    public Transform TextRec;
    private float color = 255;
    /// <summary>
    /// Each call fades the text by 5 from 255; below 30 a stage counts as cleared and the text is
    /// hidden, so it counts once. Three stages pass the level.
    /// </summary>
    public void ClearText()
    {
        color -= 5;
        if (color < 30)
        {
            LevelResult();
            TextRec.gameObject.SetActive(false);
        }
        else
        {
            LevelManager.Instance.LevelTools.ClearColor(color, TextRec);
        }
    }

    public void LevelResult()
    {
        index++;
        if (index == 3)
        {
            PassLevel();
        }
    }
    
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
