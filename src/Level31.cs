/*
 * Number-picking puzzle: the plus and minus buttons change a counter that starts at 10, and
 * confirming passes only when it equals 19, otherwise reporting an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level31 : LevelBase
{
    public Text NumText;
    public Button AddButton;
    public Button MinusButton;
    public Button SelectedYetButton;
    int CurrentNum = 10;
    int RightNum = 19;

    // Use this for initialization
    void Start()
    {
        AddButton.onClick.AddListener(AddNum);
        MinusButton.onClick.AddListener(MinusNum);
        SelectedYetButton.onClick.AddListener(SelectedYet);
    }
    /// <summary>
    /// 增加数字
    /// </summary>
    private void AddNum()
    {
        // The counter has no bounds in either direction.
        CurrentNum++;
        NumText.text = CurrentNum.ToString();
    }
    /// <summary>
    /// 减少数字
    /// </summary>
    private void MinusNum()
    {
        CurrentNum--;
        NumText.text = CurrentNum.ToString();
    }
    /// <summary>
    /// 判断数字是否正确
    /// </summary>
    private void SelectedYet()
    {
        // A wrong value leaves the counter as it is for another try.
        if(CurrentNum==RightNum)
        {
            PassLevel();
        }
        else
        {
            Error(string.Empty);
        }
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
