/*
 * Serves game data and saved progress through a lazily created singleton. The first read of
 * Instance builds a GameObject, adds this component and loads every table into DataTable. After
 * that, the lookup methods read DataTable's static dictionaries. Balance, the current talk and buy
 * ids, a first-start flag and a lifetime total are kept in PlayerPrefs. ChangeMoney and
 * SetCurTalkId notify EventManager listeners after saving.
 */
using System.Collections.Generic;
using UnityEngine;
using Framework.Data;

public class DataManager : MonoBehaviour
{
    private static DataManager instance;
    public static DataManager Instance
    {
        get
        {
            // Tables load only on this first read, and nothing else in the class sets instance.
            if (instance == null)
            {
                GameObject go = new GameObject("DataManager");
                instance = go.AddComponent<DataManager>();
                DataTable.LoadTextAsset();
            }
            return instance;
        }
    }

    /// <summary>
    /// Rebuilt on every call by walking all levels and bucketing them by their story field; for
    /// example, two levels with story 5 end up in one list under key 5.
    /// </summary>
    public Dictionary<int, List<LevelTemplate>> GroupLevel()
    {
        Dictionary<int, LevelTemplate> mData = DataTable.level;
        Dictionary<int, List<LevelTemplate>> result = new Dictionary<int, List<LevelTemplate>>();
        foreach (var item in mData)
        {
            if (result.ContainsKey(item.Value.story))
            {
                result[item.Value.story].Add(item.Value);
            }
            else
            {
                List<LevelTemplate> list = new List<LevelTemplate>();
                list.Add(item.Value);
                result.Add(item.Value.story, list);
            }
        }
        return result;
    }

    /// <summary>
    /// Regroups all levels on each call; when the story has no levels, it logs an error and returns
    /// null.
    /// </summary>
    public List<LevelTemplate> GetLevelListByStory(int story)
    {
        Dictionary<int, List<LevelTemplate>> _dic = GroupLevel();
        if (_dic.ContainsKey(story))
        {
            return _dic[story];
        }
        else
        {
            Debug.LogError("=======这个故事没有关卡=======" + story);
        }
        return null;
    }

    public Dictionary<int, StoryTemplate> GetStoryData()
    {
        return DataTable.story;
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public LevelTemplate GetLevelById(int id)
    {
        Dictionary<int, LevelTemplate> mData = DataTable.level;
        if (mData.ContainsKey(id))
        {
            return mData[id];
        }
        return null;
    }
    /// <summary>
    /// Scans every talk row and keeps those whose talk field equals talkId, so one id yields a
    /// whole dialogue; an id with no match gives an empty list, never null.
    /// </summary>
    public List<TalkTemplate> GetTalkByTalk(int talkId)
    {
        List<TalkTemplate> lis = new List<TalkTemplate>();
        Dictionary<int, TalkTemplate> mData = DataTable.talk;
        foreach (var item in mData)
        {
            if (talkId == item.Value.talk)
            {
                lis.Add(item.Value);
            }
        }

        return lis;
    }

    /// <summary>
    /// Returns the parsed array itself rather than the dictionary, so it is null if the buy table
    /// failed to load.
    /// </summary>
    public BuyTemplate[] GetBuyData()
    {
        return DataTable._buy;
    }

    public RoleTemplate GetRoleById(int id)
    {
        if (DataTable.role.ContainsKey(id))
        {
            return DataTable.role[id];
        }
        return null;
    }
    public Dictionary<int, TeaTemplate> GetTeaData()
    {
        return DataTable.tea;
    }


    public const string MONEY_KEY = "moneyKey";
    public const string CUR_TALK_ID = "CUR_TALK_ID";
    public const string CUR_BUY_ID = "CUR_BUY_ID";

    public bool isStart;

    /// <summary>
    /// Adds the change to the lifetime total before storing the new balance; a fall is ignored
    /// there, so spending leaves the total.
    /// </summary>
    public void SetMoney(int money)
    {
        SetAllMoney(money - GetMoney());
        PlayerPrefs.SetInt(MONEY_KEY, money);
    }

    /// <summary>
    /// A player with no saved balance starts at 1000.
    /// </summary>
    public int GetMoney()
    {
        return PlayerPrefs.GetInt(MONEY_KEY, 1000);
    }

    public void ChangeMoney(int money)
    {
        // A change of zero saves nothing and raises no event.
        if (money == 0)
        {
            return;
        }

        int curAllMoney = GetMoney();
        curAllMoney += money;

        // Going through SetMoney also credits any gain to the lifetime total; for example, a
        // balance of 1000 plus 300 adds 300 there and saves 1300.
        SetMoney(curAllMoney);

        if (EventManager.Instance.ChangeMoney != null)
        {
            EventManager.Instance.ChangeMoney();
        }
    }

    /// <summary>
    /// The new id is saved before the listeners run, so a listener that reads GetCurTalkId sees it.
    /// </summary>
    public void SetCurTalkId(int value)
    {
        PlayerPrefs.SetInt(CUR_TALK_ID, value);
        if (EventManager.Instance.ChangeTalkId != null)
        {
            EventManager.Instance.ChangeTalkId();
        }
    }


    public int GetCurTalkId()
    {
        return PlayerPrefs.GetInt(CUR_TALK_ID, 0);
    }

    public void SetCurBuyId(int value)
    {
        PlayerPrefs.SetInt(CUR_BUY_ID, value);
    }

    public int GetCurBuyId()
    {
        // 1001 is returned until a buy id has been saved.
        return PlayerPrefs.GetInt(CUR_BUY_ID, 1001);
    }

    public void SetFirstStart()
    {
        PlayerPrefs.SetInt("FirstStart", 1000);
    }

    public int GetFirstStart()
    {
        // Returns 0 until SetFirstStart runs, so any nonzero value means it has been called.
        return PlayerPrefs.GetInt("FirstStart", 0);
    }

    /// <summary>
    /// 设置总共获得的灵感
    /// </summary>
    /// <param name="money"></param>
    public void SetAllMoney(int money)
    {
        // A change of -50, for example, returns here, so the lifetime total never goes down.
        if (money < 0)
        {
            return;
        }
        int curm = PlayerPrefs.GetInt("allMoney", 0);
        curm = money + curm;
        PlayerPrefs.SetInt("allMoney", curm);
    }

    public int GetAllMoney()
    {
        int curm = PlayerPrefs.GetInt("allMoney", 0);
        return curm;
    }
}
