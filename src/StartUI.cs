/*
 * Runs the title screen. It sets the shared colour material to full or zero saturation depending
 * on progress, and its start button routes the player to TeaUI or StoryUI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartUI : UIBase
{
    public Button StartBtn;
    public Material fixColor;

    void Start()
    {
        // At 62 or more passed levels the material shows full colour; below that it is grayscale.
        if (LevelManager.Instance.PassLevel >= 62)
        {
            fixColor.SetFloat("_Saturation", 1);
        }
        else
        {
            fixColor.SetFloat("_Saturation", 0);
        }
        StartBtn.onClick.AddListener(OnClickStart);
    }

    private void OnClickStart()
    {
        int firstLunch = PlayerPrefs.GetInt("FirstLunch", 0);
        // The first press ever, or any press once 62 levels are passed, goes to TeaUI; every other
        // press goes to StoryUI. The flag is written after routing, so the first press still sees
        // 0.
        if (firstLunch == 0 || LevelManager.Instance.PassLevel >= 62)
        {
            UIManager.Instance.OpenUI(UIScreenEnum.TeaUI);
        }
        else
        {
            UIManager.Instance.OpenUI(UIScreenEnum.StoryUI);
        }
        PlayerPrefs.SetInt("FirstLunch", 1000);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void ClearAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
