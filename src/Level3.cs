using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Pick-the-answer level: only RightButton passes, and every result button reports an error.
/// </summary>
public class Level3 : LevelBase
{
    /// <summary>
    /// 图标1按钮
    /// </summary>
    public Button IconButton1;
    /// <summary>
    /// 图标2按钮
    /// </summary>
    public Button IconButton2;
    /// <summary>
    /// 图标3按钮
    /// </summary>
    public Button IconButton3;
    /// <summary>
    /// 图标4按钮
    /// </summary>
    public Button IconButton4;
    /// <summary>
    /// 结果1按钮
    /// </summary>
    public Button ResultButton1;
    /// <summary>
    /// 结果2按钮
    /// </summary>
    public Button ResultButton2;
    /// <summary>
    /// 结果3按钮
    /// </summary>
    public Button ResultButton3;
    /// <summary>
    /// 结果4按钮
    /// </summary>
    public Button ResultButton4;
    /// <summary>
    /// 正确的按钮
    /// </summary>
    public Button RightButton;
    /// <summary>
    /// 出现的信息框
    /// </summary>
    public GameObject info;

    // Use this for initialization
    void Start()
    {
        // The info box starts hidden, and any of the four icons shows it; nothing here hides it
        // again.
        info.gameObject.SetActive(false);
        // RightButton is wired separately, so it should not also be one of the four result
        // buttons, or one click would both pass and fail.
        RightButton.onClick.AddListener(RightAnswer);
        IconButton1.onClick.AddListener(ShowGirlInfo);
        IconButton2.onClick.AddListener(ShowGirlInfo);
        IconButton3.onClick.AddListener(ShowGirlInfo);
        IconButton4.onClick.AddListener(ShowGirlInfo);
        ResultButton1.onClick.AddListener(DefeatedAnswer);
        ResultButton2.onClick.AddListener(DefeatedAnswer);
        ResultButton3.onClick.AddListener(DefeatedAnswer);
        ResultButton4.onClick.AddListener(DefeatedAnswer);
       
    }

    /// <summary>
    /// 判断正确答案
    /// </summary>
    private void RightAnswer()
    {
        PassLevel();
    }
    /// <summary>
    /// 展示信息框
    /// </summary>
    private void ShowGirlInfo()
    {
        info.gameObject.SetActive(true);
    }

    /// <summary>
    /// 判断错误答案
    /// </summary>
    private void DefeatedAnswer()
    {
        Error(string.Empty);
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
