/*
 * One entry in the level-selection grid. InitItem shows the number on a light background when the
 * level is unlocked, or a lock on a dark background otherwise. Only unlocked entries get a click
 * handler, which opens that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    public Text LevelNum;
    public GameObject LevelLock;
    public Image LevelBack;
    public Color DarkColor;
    public Color LightColor;
    public Button LevelButton;

    private int LevelId;

    public void InitItem(int Num, bool isOnLock)
    {
        LevelId = Num;
        LevelNum.text = Num.ToString();
        LevelNum.gameObject.SetActive(isOnLock);
        LevelLock.SetActive(!isOnLock);
        if (isOnLock)
        {
            LevelBack.color = LightColor;
            LevelButton.onClick.AddListener(() => ChooseLevel());
        }
        else
        {
            LevelBack.color = DarkColor;
        }    
    }

    private void ChooseLevel()
    {
        LevelManager.Instance.CurrentLevelId = LevelId;
        // The opened screen is cast to LevelUI, and the level is fetched by the id just stored in
        // LevelManager; InitLevel then stores the same id again.
        LevelUI ui = (LevelUI)UIManager.Instance.OpenUI(UIScreenEnum.LevelUI);
        ui.InitLevel(DataManager.Instance.GetLevelById(LevelManager.Instance.CurrentLevelId));
    }

}
