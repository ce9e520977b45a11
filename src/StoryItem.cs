/*
 * One story row. InitItem unlocks the diary once PassLevel reaches the story's last level and
 * shows the story name. It creates or reuses one level entry per level, keyed by level id, and
 * each entry is set up by its StoryLvItem. Clicking the diary opens the diary screen with this
 * story.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryItem : MonoBehaviour
{
    public Text storyName;
    public GameObject levelObj;
    public Transform content;
    public Button diaryBtn;
    public GameObject diaryLock;

    private StoryTemplate curStory;

    private Dictionary<int, GameObject> levelObjs = new Dictionary<int, GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        // The template is hidden here, while the copies made from it are activated in InitItem.
        levelObj.SetActive(false);
        diaryBtn.onClick.AddListener(()=> OnClickDiary());
    }

    public void InitItem(StoryTemplate story, List<LevelTemplate> levels)
    {
        // The last entry of levels decides the unlock, so the list must not be empty. With levels
        // 6 to 10, the diary unlocks once PassLevel reaches 10.
        int lastId = levels[levels.Count - 1].id;
        if (LevelManager.Instance.PassLevel >= lastId)
        {
            diaryLock.SetActive(false);
        }
        else
        {
            diaryLock.SetActive(true);
        }
        curStory = story;
        storyName.text = story.name;
        for (int i = 0; i < levels.Count; i++)
        {
            GameObject levelObjTemp = null;
            if (levelObjs.ContainsKey(levels[i].id))
            {
                levelObjTemp = levelObjs[levels[i].id];
            }
            else
            {
                levelObjTemp = GameObject.Instantiate(levelObj);
                levelObjTemp.transform.parent = content;
                levelObjTemp.transform.localEulerAngles = Vector3.zero;
                levelObjTemp.transform.localPosition = Vector3.zero;
                levelObjTemp.transform.localScale = Vector3.one;
                levelObjs.Add(levels[i].id, levelObjTemp);
            }
            levelObjTemp.SetActive(true);
            StoryLvItem item = levelObjTemp.GetComponent<StoryLvItem>();
            item.InitItem(levels[i]);
            levelObjTemp.SetActive(true);
        }
    }

    public void DiaryState(bool isLock)
    {
        diaryLock.SetActive(isLock);
    }

    public void OnClickDiary()
    {
        DiaryUI diaryUi = (DiaryUI)UIManager.Instance.OpenUI(UIScreenEnum.DiaryUI);
        diaryUi.InitDiary(curStory);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
