/*
 * Base class for a level. It stores the LevelTemplate given to InitLevel. Its virtual handlers can
 * reopen the level screen or open the result screen with that template, or play the error sound
 * and show a message.
 */
using UnityEngine;

public class LevelBase : MonoBehaviour {
    public int LevelID = 0;

    public LevelTemplate curLevel;

    public void InitLevel(LevelTemplate level) {
        curLevel = level;
    }

    public virtual void RestLevel() {
        LevelUI ui = (LevelUI)UIManager.Instance.OpenUI(UIScreenEnum.LevelUI);
        ui.InitLevel(curLevel);
    }

    public virtual void PassLevel() {
        ResultUI ui = (ResultUI)UIManager.Instance.OpenUI(UIScreenEnum.ResultUI);
        ui.InitResult(curLevel);
    }

    public virtual void Error(string error = "") {
        MusicManager.Instance.PlayErrorMusic();
        UIManager.Instance.ShowError(error);
    }
}
