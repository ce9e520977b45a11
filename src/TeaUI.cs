/*
 * Runs the main hub, which pays idle earnings and unlocks content step by step. GetGjMoney works
 * out what the money button pays from the time stored under curTimeKey, and OnClickMoney adds it,
 * restamps the time and recomputes. The fingers array holds hints: index 0 points at the girl
 * role, 1 at the story button and 2 at the money button. The girl role appears once the talk id
 * reaches 25. After 62 passed levels, a one-time colour fade plays and is saved so it does not
 * repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class TeaUI : UIBase
{
    public Button storyBtn;
    public Button shopBtn;
    public Button moneyBtn;

    public Text moneyText;
    public TeaController teaCrl;
    public TalkController talkCrl;
    public RoleManager roleMgr;
    public Material FixColor;

    private DateTime startDT;

    public GameObject[] gRoles;
    public GameObject[] fingers;

    /// <summary>
    /// This guard makes the girl-role setup in ChangeTalkId run at most once per instance, however
    /// many ChangeTalkId events arrive.
    /// </summary>
    private bool isShow;
    /// <summary>
    /// This holds the amount the money button pays, as set by GetGjMoney. OnDisable stamps the
    /// current time only while it is zero.
    /// </summary>
    private int gjMoney;
    private string curTimeKey = "CurTimeKey";
    private string curColorKey = "CurColorKey";
    void Start()
    {
        shopBtn.onClick.AddListener(OnClickShop);
        moneyBtn.onClick.AddListener(OnClickMoney);
        moneyText.text = DataManager.Instance.GetMoney().ToString();
        // The story button's animation stays off until the story coroutine enables it, together
        // with finger 1.
        storyBtn.GetComponent<Animator>().enabled = false;
        gRoles[0].GetComponent<Button>().onClick.AddListener(OnClickGirl);
        for (int i = 0; i < fingers.Length; i++)
        {
            fingers[i].gameObject.SetActive(false);
        }
        for (int p = 0; p < gRoles.Length; p++)
        {
            gRoles[p].gameObject.SetActive(false);
        }

        GetGjMoney();
        ChangeTalkId();
        ShowClickStory();
        if (LevelManager.Instance.PassLevel >= 62 && PlayerPrefs.GetInt(curColorKey, 0) != 1000)
        {
            StartCoroutine(ShowFixColor());
        }
    }

    IEnumerator ShowFixColor()
    {
        float curColor = 0;
        // 100 steps of 0.01 at 0.03 s each take about 3 s to raise saturation from 0 to about 1.
        for (int i = 0; i < 100; i++)
        {
            curColor += 0.01f;
            FixColor.SetFloat("_Saturation", curColor);
            yield return new WaitForSeconds(0.03f);
        }
        // Turning the TeaController off and on again re-runs its OnDisable and OnEnable.
        teaCrl.gameObject.SetActive(false);
        teaCrl.gameObject.SetActive(true);
        // The saved 1000 is what Start checks, so the fade plays only once across sessions.
        PlayerPrefs.SetInt(curColorKey, 1000);
    }

    IEnumerator story()
    {
        yield return new WaitForSeconds(10);
        fingers[1].gameObject.SetActive(true);
        storyBtn.GetComponent<Animator>().enabled = true;
    }

    private void OnClickIpone()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.StoryUI);
    }

    private void OnClickShop()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.ShopUI);
    }

    private void OnClickMoney()
    {
        // The time is stamped before GetGjMoney runs, so the next earnings span starts from this
        // click.
        PlayerPrefs.SetString(curTimeKey, DateTime.Now.ToString());
        DataManager.Instance.SetFirstStart();
        DataManager.Instance.ChangeMoney(gjMoney);
        SetClickMoney();
        ShowClickMoney();
        GetGjMoney();
        ShowClickStory();
    }

    void Update()
    {
        
    }

    private void OnEnable()
    {
        EventManager.Instance.ChangeMoney += ChangeMoney;
        EventManager.Instance.ChangeTalkId += ChangeTalkId;
    }

    private void ChangeMoney()
    {
        moneyText.text = DataManager.Instance.GetMoney().ToString();
    }

    private void ChangeTalkId()
    {
        // The role appears once the talk id reaches 25. The DataManager flag isStart lets finger 0
        // show only the first time that role is revealed while DataManager keeps that flag.
        if (DataManager.Instance.GetCurTalkId() >= 25 && !isShow)
        {
            isShow = true;
            if (!DataManager.Instance.isStart)
            {
                DataManager.Instance.isStart = true;
                fingers[0].gameObject.SetActive(true);
            }
            else
            {
                fingers[0].gameObject.SetActive(false);
            }
            gRoles[0].gameObject.SetActive(true);
        }
    }

    private void OnClickGirl()
    {
        fingers[0].gameObject.SetActive(false);
        UIManager.Instance.OpenUI(UIScreenEnum.ProposeUI);
    }
    private void OnDisable()
    {
        EventManager.Instance.ChangeMoney  -= ChangeMoney;
        EventManager.Instance.ChangeTalkId -= ChangeTalkId;
        if (gjMoney != 0)
        {
            return;
        }
        PlayerPrefs.SetString(curTimeKey, DateTime.Now.ToString());
    }

    public void GetGjMoney()
    {
        if (DataManager.Instance.GetFirstStart() == 0)
        {
            gjMoney = 10000;
            moneyBtn.gameObject.SetActive(true);
            ShowClickMoney();
        }
        else
        {
            // A missing key defaults to now, which gives a zero span. The string is parsed with
            // the same current culture that DateTime.ToString used to write it.
            string curTime = PlayerPrefs.GetString(curTimeKey, DateTime.Now.ToString());
            DateTime saveTime = Convert.ToDateTime(curTime);
            TimeSpan timeSpan = DateTime.Now - saveTime;
            // It pays after at least an hour, more than 30 minutes, or a day or more. For
            // example, 1 day 2 h 15 min gives 24000 + 2000 + 150 = 26150.
            if (timeSpan.Hours >= 1 || timeSpan.Minutes > 30 || timeSpan.Days >= 1)
            {
                // Days, Hours and Minutes are components, not totals, so each day adds 24000 and
                // the hours stay in the range 0 to 23.
                gjMoney = timeSpan.Days*24000;
                gjMoney += timeSpan.Hours * 1000;
                gjMoney += timeSpan.Minutes * 10;
                moneyBtn.gameObject.SetActive(true);
                ShowClickMoney();
            }
            else
            {
                ShowClickMoney();
                moneyBtn.gameObject.SetActive(false);
            }
        }
    }

    public void ShowClickStory()
    {
        // From 52 passed levels the story opens without a hint. Otherwise it opens after the first
        // collection, with the finger appearing 10 s later. Start and each collection call this, so
        // the listener is taken off first and added once.
        storyBtn.onClick.RemoveListener(OnClickIpone);
        if (LevelManager.Instance.PassLevel >= 52)
        {
            storyBtn.onClick.AddListener(OnClickIpone);
            fingers[1].gameObject.SetActive(false);
        }
        else if (GetClickMoney() == 100)
        {
            storyBtn.onClick.AddListener(OnClickIpone);
            StartCoroutine(story());
        }
        else
        {
            fingers[1].gameObject.SetActive(false);
        }
    }
    public void ShowClickMoney()
    {
        // Finger 2 points at the money button until the first collection stores 100 under
        // "clickMoney".
        if (GetClickMoney() == 100)
        {
            fingers[2].gameObject.SetActive(false);
        }
        else
        {
            fingers[2].gameObject.SetActive(true);
        }
    }
        
    public void SetClickMoney()
    {
        // The value 100 marks that money has been collected at least once. Both ShowClickMoney and
        // ShowClickStory test for it.
        PlayerPrefs.SetInt("clickMoney", 100);
    }
        
    public int GetClickMoney()
    {
        return PlayerPrefs.GetInt("clickMoney", 0);
    }
}
