/*
 * Shows the result after a level ends and routes the player onward. The caller opens this screen
 * through UIManager, then passes the finished level to InitResult, which sets the text and may
 * advance progress. The buttons then replay that level, or go to the screen or level named by its
 * nextId.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultUI : UIBase
{
    public Button NexButton;
    public Button LastButton;
    public Button RestartButton;
    public Transform CenterObj;
    public Text WinText;

    private LevelTemplate curLevel;
    
    void Start()
    {
        NexButton.onClick.AddListener(NextLevel);
        LastButton.onClick.AddListener(LastLevel);
        RestartButton.onClick.AddListener(RestartLevel);
    }

    public void InitResult(LevelTemplate level)
    {
        curLevel = level;
        WinText.text = level.result;
        // Progress rises only when the finished level is at or beyond the current PassLevel. With
        // PassLevel 5, finishing level 5 gives 6, while replaying level 3 leaves it at 5.
        if (curLevel.id >= LevelManager.Instance.PassLevel)
        {
            LevelManager.Instance.PassLevel += 1;
        }   
    }

    public override void OpenUI()
    {
        base.OpenUI();
        MusicManager.Instance.PlayRightMusic();
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }

    private void NextLevel()
    {
        Debug.LogError("----nextId------" + curLevel.id);
        // The nextId value 0 leads to StoryUI, 100 leads to TeaUI, and any other value is looked
        // up as a level id.
        if (curLevel.nextId == 0)
        {
            UIManager.Instance.OpenUI(UIScreenEnum.StoryUI);
        }
        else if (curLevel.nextId == 100)
        {
            UIManager.Instance.OpenUI(UIScreenEnum.TeaUI);
        }
        else
        {
            LevelTemplate level = DataManager.Instance.GetLevelById(curLevel.nextId);
            LevelUI ui = (LevelUI)UIManager.Instance.OpenUI(UIScreenEnum.LevelUI);
            ui.InitLevel(level);
        }
        
    }

    private void LastLevel()
    {
    }

    private void RestartLevel()
    {
        // OpenUI destroys this screen, but Unity's Destroy takes effect only at frame end, so
        // curLevel is still readable on the next line.
        LevelUI ui = (LevelUI)UIManager.Instance.OpenUI(UIScreenEnum.LevelUI);
        ui.InitLevel(curLevel);
    }
}
