/*
 * Shows a queued conversation one line per step. InitShowTalk stores a list, and each talk event
 * or back-button click shows the next line, on the left for role 0 or on the right with the
 * speaking role's icon and name. Past the last line it hides the button, saves the conversation's
 * talk id in DataManager, may show an ad, and raises TalkOverEvent. With no list queued, it raises
 * TalkOverEvent at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TalkController : MonoBehaviour
{
    public Transform LeftRoot;
    public Transform RightRoot;
    public Button BackBtn;
    public Image LeftIcon;
    public Image RightIcon;
    public Text LeftName;
    public Text RightName;
    public Text LeftContent;
    public Text RightContent;

    int index = 0;

    List<TalkTemplate> talks;

    int adIndex = 0;

    int curTalkType;
    // Start is called before the first frame update
    void Start()
    {
        BackBtn.onClick.AddListener(OnClickBack);
        BackBtn.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        EventManager.Instance.TalkEvent += this.ShowTalk;
    }

    public void OnDisable()
    {
        EventManager.Instance.TalkEvent -= this.ShowTalk;
    }

    public void InitShowTalk(List<TalkTemplate> _talks)
    {
        // A new list is refused while a conversation is on screen (the back button is visible), so
        // the lines being read are never replaced mid-conversation.
        if (BackBtn.gameObject.activeSelf)
            return;
        if (_talks == null)
            return;
        talks = _talks;
        index = 0;
    }

    public void ShowTalk()
    {
        if(talks == null)
        {
            if(EventManager.Instance.TalkOverEvent != null)
            {
                EventManager.Instance.TalkOverEvent();
            }
            return;
        }
        if (index == talks.Count)
        {
            BackBtn.gameObject.SetActive(false);
            // The finished list is dropped, so a later talk event without a new list ends at once.
            talks = null;
            // When the last line's end field is 100, a roll from 1 to 99 shows an ad if it is
            // above 50, which happens on 49 of 99 rolls.
            if (adIndex == 100)
            {
                int ad_num = Random.Range(1, 100);
                if (ad_num > 50)
                {
                    AdManager.Instance.ShowAd((result) =>
                    {
                        Debug.LogError("播放广告成功");
                    });
                }
            }
            
            DataManager.Instance.SetCurTalkId(curTalkType);

            if (EventManager.Instance.TalkOverEvent != null)
            {
                EventManager.Instance.TalkOverEvent();
            }
            return;
        }
        BackBtn.gameObject.SetActive(true);
        TalkTemplate talk = talks[index];

        // These fields are overwritten by each line shown, so the last line's values decide the ad
        // and the saved talk id.
        adIndex = talk.end;
        curTalkType = talk.talk;

        if(talk.role == 0)
        {
            ShowLeftTalk(talk);
        }
        else
        {
            ShowRightTalk(talk);
        }
        index++;
    }


    public void ShowLeftTalk(TalkTemplate talk)
    {
        LeftRoot.gameObject.SetActive(true);
        RightRoot.gameObject.SetActive(false);
        LeftName.text = "小星";
        LeftContent.text = talk.content;
    }

    public void ShowRightTalk(TalkTemplate talk)
    {
        LeftRoot.gameObject.SetActive(false);
        RightRoot.gameObject.SetActive(true);
        RoleTemplate role = DataManager.Instance.GetRoleById(talk.role);
        RightIcon.sprite = Resources.Load<Sprite>("RoleIcon/" + role.icon);
        RightName.text = role.name;
        RightContent.text = talk.content;
    }

    public void OnClickBack()
    {
        ShowTalk();
    }
}
