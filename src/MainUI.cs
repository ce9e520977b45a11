/*
 * Main menu. Its buttons lead to the money, level-selection and diary screens, and each time it
 * opens it shows PassLevel as the count of levels passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUI : UIBase
{
    public Button StartGame;
    public Button ChooseLevel;
    public Button ContactMe;
    public Button LoveDiary;
    public Text CurrentLevel;
    // Start is called before the first frame update
    void Start()
    {
        StartGame.onClick.AddListener(() => OnStartGame());
        ChooseLevel.onClick.AddListener(() => OnChooseLevel());
        ContactMe.onClick.AddListener(() => OnContactMe());
        LoveDiary.onClick.AddListener(() => OnLoveDiary());
    }

    private void OnStartGame()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.MoneyUI);
    }

    private void OnChooseLevel()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.ChooseLevelUI);
    }

    private void OnContactMe()
    {
    }
    private void OnLoveDiary()
    {
        DiaryUI diaryUi = (DiaryUI)UIManager.Instance.OpenUI(UIScreenEnum.DiaryUI);
        // The diary shows the story of the level returned by GetCanPlayLevel. That level's story
        // field is used as the key into the story dictionary, so the key must exist there.
        int story = DataManager.Instance.GetLevelById(LevelManager.Instance.GetCanPlayLevel()).story;
        diaryUi.InitDiary(DataManager.Instance.GetStoryData()[story]);
    }

    public override void OpenUI()
    {
        base.OpenUI();
        CurrentLevel.text = "已过：" + LevelManager.Instance.PassLevel + "关";
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }
}
