/*
 * A hint panel inside the level screen: InitUI fills its text, and the back button hides the panel
 * without going through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpUI : UIBase
{
    public Text helpText;
    public Button backBtn;

    private void Start()
    {
        backBtn.onClick.AddListener(BackEvent);
    }

    public void InitUI(string helpStr)
    {
        helpText.text = helpStr;
    }

    private void BackEvent()
    {
        this.gameObject.SetActive(false);
    }
}
