/*
 * Plays one level. InitLevel records the level as current in LevelManager, sets the title, and
 * replaces the previous level object with a fresh instance of the level's prefab, loaded from
 * Resources under CenterLevel. Hint and next both pass through an ad before acting. Next either
 * loads the level at nextId or, when nextId is 0, opens the story screen. Both paths raise
 * PassLevel by one when the finished level is at or beyond it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUI : UIBase
{
    public Button HintButton;
    public Button RestartButton;
    public Button LastButton;
    public Button NextButton;
    public Button ReturnButton;

    public Transform CenterLevel;
    public Text LevelTitle;
    public HelpUI helpUi;

    private GameObject curLevelObj;

    private LevelTemplate curLevel;

    

    // Start is called before the first frame update
    void Start()
    {
        helpUi.gameObject.SetActive(false);
        HintButton.onClick.AddListener(() => HintEvent());
        RestartButton.onClick.AddListener(() => RestartEvent());
        LastButton.onClick.AddListener(() => LastEvent());
        NextButton.onClick.AddListener(() => NextEvent());
        ReturnButton.onClick.AddListener(() => ReturnEvent());

    }

    public override void OpenUI()
    {
        base.OpenUI();
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }

    public void InitLevel(LevelTemplate level)
    {
        curLevel = level;
        LevelManager.Instance.CurrentLevelId = level.id;
        LevelTitle.text = "关卡：" + level.id;
        CreateLevelById(curLevel);
    }

    public void CreateLevelById(LevelTemplate curLevel)
    {
        // Only one level object lives under CenterLevel at a time, so restarting destroys the old
        // one and rebuilds the level from its prefab.
        if(curLevelObj != null)
        {
            Destroy(curLevelObj);
            curLevelObj = null;
        }
        GameObject levelObj = GameObject.Instantiate(Resources.Load("Level/" + curLevel.prefab)) as GameObject;
        levelObj.transform.parent = CenterLevel;
        levelObj.transform.localPosition = Vector3.zero;
        levelObj.transform.localScale = Vector3.one;
        RectTransform rectTran = levelObj.GetComponent<RectTransform>();
        // With a zero sizeDelta, the RectTransform's size equals the area between its anchors
        // inside CenterLevel.
        rectTran.sizeDelta = Vector3.zero;
        LevelBase level = levelObj.GetComponent<LevelBase>();
        level.InitLevel(curLevel);
        curLevelObj = levelObj;
    }

    private void HintEvent()
    {
        AdManager.Instance.ShowAd((result) =>
        {
            helpUi.gameObject.SetActive(true);
            helpUi.InitUI(curLevel.hint);
        });
    }

    public void RestartEvent()
    {
        InitLevel(curLevel);
    }

    private void LastEvent()
    {
        // Steps back one level but never below 1; pressing this on level 1 simply reloads level 1.
        if (LevelManager.Instance.CurrentLevelId - 1 > 0)
        {
            LevelManager.Instance.CurrentLevelId -= 1;
        }
        else
        {
            LevelManager.Instance.CurrentLevelId = 1;
        }
        LevelUI ui = (LevelUI)UIManager.Instance.OpenUI(UIScreenEnum.LevelUI);
        ui.InitLevel(DataManager.Instance.GetLevelById(LevelManager.Instance.CurrentLevelId));
    }

    private void NextEvent()
    {
        Debug.LogError("=============" + curLevel.nextId);
		if (curLevel.nextId == 0)
        {
            // PassLevel only rises when the finished level is not behind it. Finishing level 5
            // with PassLevel 5 makes it 6, while replaying level 3 afterwards leaves it at 6.
            if (curLevel.id >= LevelManager.Instance.PassLevel)
            {
                LevelManager.Instance.PassLevel += 1;
            }
            UIManager.Instance.OpenUI(UIScreenEnum.StoryUI);
        }
        else
        {
            // A nextId of 100 makes the button do nothing.
            if (curLevel.nextId== 100)
            {
                return;
            }
            // The callback ignores the ad result, so the next level loads whether or not the ad
            // played.
            AdManager.Instance.ShowAd((result) =>
            {
                LevelTemplate temp = DataManager.Instance.GetLevelById(curLevel.nextId);
                if (curLevel.id >= LevelManager.Instance.PassLevel)
                {
                    LevelManager.Instance.PassLevel += 1;
                }
                InitLevel(temp);
            });
        }
    }

    private void ReturnEvent()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.StoryUI);
    }
}
