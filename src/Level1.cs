/*
 * Level that passes as soon as its one button is clicked, by calling LevelBase.PassLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level1 : LevelBase
{

    public Button wxBtn;

    void Start()
    {
        wxBtn.onClick.AddListener(AddFriend);
    }

    void AddFriend()
    {
        PassLevel();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
