/*
 * Shows one story's title and content as a diary page, with a back button that returns to the
 * story screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiaryUI : UIBase
{
    public Text titleText;
    public Text contentText;
    public Button backBtn;

    public void InitDiary(StoryTemplate story)
    {
        backBtn.onClick.AddListener(() => OnClickBack());
        titleText.text = story.title;
        contentText.text = story.content;
        // Stories with an id of 2 or above show an ad when the page opens, and the ad's result is
        // ignored.
        if (story.id >= 2)
        {
            AdManager.Instance.ShowAd((result) =>
            {

            });
        }
    }

    public void OnClickBack()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.StoryUI);
    }

}
