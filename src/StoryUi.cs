/*
 * Shows the story screen: each OpenUI call has the StoryController set the story up, and the back
 * button returns to TeaUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryUi : UIBase
{
    public StoryController storyCrl;
    public Button backBtn;
    void Start()
    {
        backBtn.onClick.AddListener(OnClickBack);
    }
    public override void OpenUI()
    {
        base.OpenUI();
        storyCrl.InitStory();
    }

    private void OnClickBack()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.TeaUI);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
