/*
 * A plain-class singleton for tea data. On construction it groups every tea template by type. It
 * keeps each type's grade and purchase count in PlayerPrefs under a prefix plus the type number.
 * GetCurLevelTea selects, for each type, the template whose level equals the stored grade, fills
 * in runtime fields and caches the result. GetConBuyTea and GetRandomTea read that cache, so
 * GetCurLevelTea must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TeaManager {
    private static TeaManager instance;
    /// <summary>
    /// Maps each type to all of its templates, in the order DataManager yields them.
    /// </summary>
    private Dictionary<int, List<TeaTemplate>> teaGroups = new Dictionary<int, List<TeaTemplate>>();
    private List<TeaTemplate> curLevelTeas = new List<TeaTemplate>();
    public const string TEA_KEY = "TeaKey";
    public const string TEA_BUY_KEY = "TeaBuyKey";


    public TeaManager() {
        CountTeaGroup();
    }

    public static TeaManager Instance {
        get {
            if (instance == null)
                instance = new TeaManager();
            return instance;
        }
    }

    public void UpGrade(int teaId) {
        int teaLevel = GetTeaLevel(teaId);
        // Caps the upgrade at grade 5: any grade of 4 or above writes 5, and grade 2 writes 3.
        if (teaLevel + 1 >= 5) {
            teaLevel = 4;
        }
        SetTeaLevel(teaId, teaLevel + 1);
        // Compares the grade before the upgrade, so an ad shows when moving from 3 to 4. The ad
        // callback ignores its result.
        if (teaLevel == 3 || teaLevel == 5) {
            AdManager.Instance.ShowAd((result) => {
            });
        }
    }

    public void SetTeaLevel(int teaId, int grade) {
        // Keys are the prefix followed by the number; for example, type 3 uses TeaKey3.
        string teaKey = TEA_KEY + teaId;
        PlayerPrefs.SetInt(teaKey, grade);
    }

    public int GetTeaLevel(int teaId) {
        string teaKey = TEA_KEY + teaId;
        // A type with no stored value starts at grade 1, while GetBuyTeaNum defaults to 0.
        return PlayerPrefs.GetInt(teaKey, 1);
    }

    public void SetBuyTeaNum(int TeaType, int Num) {
        string teaKey = TEA_BUY_KEY + TeaType;
        PlayerPrefs.SetInt(teaKey, Num);
    }

    public int GetBuyTeaNum(int TeaType) {
        string teaKey = TEA_BUY_KEY + TeaType;
        return PlayerPrefs.GetInt(teaKey);
    }

    public void ChangeTeaNum(int teaType) {
        int value = GetBuyTeaNum(teaType);
        // Each call adds 1 purchase to the stored count.
        SetBuyTeaNum(teaType, value + 1);
    }

    public List<TeaTemplate> GetTeaByType(int teaType) {
        // Scans the groups linearly and returns null when no group has that type.
        foreach (KeyValuePair<int, List<TeaTemplate>> g in teaGroups) {
            if (g.Key == teaType) {
                return g.Value;
            }
        }
        return null;
    }

    public TeaTemplate GetTeaTempByLevel(int type, int level) {
        List<TeaTemplate> tems = GetTeaByType(type);
        // Returns the first template of the type whose level matches, or null.
        for (int i = 0; i < tems.Count; i++) {
            if (tems[i].level == level) {
                return tems[i];
            }
        }
        return null;
    }

    public void CountTeaGroup() {
        foreach (KeyValuePair<int, TeaTemplate> kvp in DataManager.Instance.GetTeaData()) {
            // Appends to an existing group or starts a new list for a type not yet seen.
            if (teaGroups.ContainsKey(kvp.Value.type)) {
                teaGroups[kvp.Value.type].Add(kvp.Value);
            } else {
                List<TeaTemplate> teas = new List<TeaTemplate>();
                teas.Add(kvp.Value);
                teaGroups.Add(kvp.Value.type, teas);
            }
        }
    }

    public Dictionary<int, List<TeaTemplate>> GetTeaGroups() {
        return teaGroups;
    }

    public List<TeaTemplate> GetCurLevelTea() {
        // The same list object is cleared and reused on every call, so lists returned earlier
        // change as well.
        curLevelTeas.Clear();
        foreach (KeyValuePair<int, TeaTemplate> kvp in DataManager.Instance.GetTeaData()) {
            int grade = GetTeaLevel(kvp.Value.type);
            if (kvp.Value.level == grade) {
                // Runtime fields are written onto the shared template objects: current grade,
                // purchase count, and whether total money has reached the condition.
                kvp.Value.curGrade = grade;
                kvp.Value.curBuyNum = GetBuyTeaNum(kvp.Value.type);

                kvp.Value.isCanBuy = kvp.Value.condition <= DataManager.Instance.GetAllMoney();

                curLevelTeas.Add(kvp.Value);
            }
        }
        return curLevelTeas;
    }

    public List<TeaTemplate> GetConBuyTea() {
        List<TeaTemplate> teas = new List<TeaTemplate>();
        for (int i = 0; i < curLevelTeas.Count; i++) {
            if (curLevelTeas[i].isCanBuy) {
                teas.Add(curLevelTeas[i]);
            }
        }
        return teas;
    }

    public TeaTemplate GetRandomTea() {
        List<TeaTemplate> crutLevelTeas = GetConBuyTea();
        // Picks uniformly among affordable teas, since the integer Range excludes its maximum.
        // With no affordable tea, index 0 is out of range and the access throws.
        int index = UnityEngine.Random.Range(0, crutLevelTeas.Count);
        return crutLevelTeas[index];
    }


}
