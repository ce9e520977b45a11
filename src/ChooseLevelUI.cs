/*
 * Builds a level-selection grid of 62 LevelItem copies under Content once in Start. Each time the
 * screen opens, it refreshes every entry, so levels below LevelManager's playable count are
 * unlocked and the rest are locked. The return button goes back to the main screen through
 * UIManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevelUI : UIBase
{
    public GameObject LevelItem;
    public Transform Content;
    public Button ReturnButton;
    private List<LevelItem> Levels = new List<LevelItem>();
    // Start is called before the first frame update
    void Start()
    {
        CreateLevel();
        ReturnButton.onClick.AddListener(() => ReturnMainUI());
    }

    private void ReturnMainUI()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.MainUI);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CreateLevel()
    {
        // The order in Levels is the level order, so entry i always shows level i+1.
        for(int i = 1; i <= 62; i++)
        {
            GameObject item = GameObject.Instantiate(this.LevelItem);
            item.SetActive(true);
            item.transform.parent = Content;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            LevelItem levelItem = item.GetComponent<LevelItem>();
            Levels.Add(levelItem);
        }
        RefushIChooseUI();
    }

    public override void OpenUI()
    {
        base.OpenUI();
        RefushIChooseUI();
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }

    public void RefushIChooseUI()
    {
        // If OpenUI runs before Start has created the entries, the list is empty and nothing is
        // done; CreateLevel does the first refresh itself.
        if (Levels.Count <= 0)
            return;
        for(int i = 0; i < Levels.Count; i++)
        {
            LevelItem temp = Levels[i];
            // GetCanPlayLevel is read as a count. With a value of 3, entries 0 to 2 (levels 1 to
            // 3) unlock, and level 4 onwards stays locked.
            if (i < LevelManager.Instance.GetCanPlayLevel())
            {
                temp.InitItem(i+1, true);
            }else
            {
                temp.InitItem(i+1, false);
            }
        }
    }
}
