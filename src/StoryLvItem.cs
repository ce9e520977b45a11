/*
 * One level button in a story row. Levels up to PassLevel show open, and a click opens the level
 * screen on this level.
 */
using UnityEngine;
using UnityEngine.UI;
public class StoryLvItem : MonoBehaviour
{
    public Button lvBtn;
    public Text lvNum;
    public GameObject lvLock;
    public GameObject lvGray;

    LevelTemplate curLevel;
    // Start is called before the first frame update
    void Start()
    {
        lvBtn.onClick.AddListener(() => OnClickLevel());
    }

    private void OnClickLevel()
    {
        LevelUI ui = (LevelUI)UIManager.Instance.OpenUI(UIScreenEnum.LevelUI);
        ui.InitLevel(curLevel);
    }

    public void InitItem(LevelTemplate level)
    {
        curLevel = level;
        if (curLevel.id <= LevelManager.Instance.PassLevel)
        {
            lvLock.SetActive(false);
            lvGray.SetActive(false);
        }
        else
        {
            lvLock.SetActive(true);
            lvGray.SetActive(true);
            // Only the level right after PassLevel loses the gray cover. With PassLevel 4, levels
            // 1 to 4 are open, level 5 is locked but not gray, and level 6 onwards is locked and
            // gray.
            if (curLevel.id == LevelManager.Instance.PassLevel  + 1)
            {
                lvGray.SetActive(false);
            }
        }
        lvNum.text = level.id.ToString();

    }
}
