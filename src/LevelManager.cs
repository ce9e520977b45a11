/*
 * Lazily created singleton for level progress. It stores the highest passed level, the current
 * level and the money count in PlayerPrefs. It also hands out one LevelTools component attached to
 * its own GameObject. Every property access reads or writes PlayerPrefs directly, so nothing is
 * cached between calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour {
    private static LevelManager instance;
    private LevelTools levelTools;
    public List<LevelBase> LevelObjList = new List<LevelBase>();
    public string CurrentLevelKey = "CurrentLevelKey";
    public const int MAXLEVEL_NUM = 62;
    public const int MINLEVEL_NUM = 1;
    public List<GameObject> PassLevels = new List<GameObject>();
    private string PassLeveKey = "PassLeveKey11";
    private const string Z_Key = "Z_Key";

    public int level19Num = 0;
    public int level30Num = 0;

    void Awake() {
    }

    public static LevelManager Instance {
        get {
            // Awake leaves instance unset, so the first access always creates a new GameObject
            // named LevelManager and adds this component to it.
            if (null == instance) {
                GameObject obj = new GameObject("LevelManager");
                instance = obj.AddComponent<LevelManager>();
            }
            return instance;
        }
    }

    public LevelTools LevelTools {
        get {
            if (levelTools == null) {
                // The tool is added to the singleton's GameObject, so every caller shares one
                // LevelTools and its cached canvas.
                levelTools = Instance.gameObject.AddComponent<LevelTools>();
            }
            return levelTools;
        }
    }

    public int PassLevel {
        get {
            int value = PlayerPrefs.GetInt(PassLeveKey, 0);
            return value;
        }
        set {
            // Stored values are capped at 62; lower values, including negatives, are stored as
            // given.
            if (value > MAXLEVEL_NUM) {
                value = MAXLEVEL_NUM;
            }
            PlayerPrefs.SetInt(PassLeveKey, value);
        }
    }

    public int CurrentLevelId {
        get {
            int value = PlayerPrefs.GetInt(CurrentLevelKey);
            // An unset key reads as 0, so both "never set" and a stored 0 are reported as level 1.
            if (value == 0) {
                value = MINLEVEL_NUM;
            }
            return value;
        }
        set {
            PlayerPrefs.SetInt(CurrentLevelKey, value);
        }
    }

    public int GetCanPlayLevel() {
        // The next playable level is one past the highest passed, capped at 62. For example, 10
        // passed gives 11, and 62 passed gives 62.
        if (PassLevel + 1 > MAXLEVEL_NUM) {
            return MAXLEVEL_NUM;
        }

        return PassLevel + 1;
    }

    public int money {
        get {
            return PlayerPrefs.GetInt(Z_Key);
        }
        set {
            PlayerPrefs.SetInt(Z_Key, value);
        }
    }
}
