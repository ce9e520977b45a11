/*
 * Drag puzzle: each call to MoveGirlFriend drags girlFriend through the shared level tools and
 * passes the level once it is within 30 units of target.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level18 : LevelBase
{
    public RectTransform girlFriend;
    public RectTransform target;
    private void Start()
    {

    }


    public void MoveGirlFriend()
    {
        LevelManager.Instance.LevelTools.MoveImage(girlFriend);
        //vector2.Distance()求出两个点之间的距离，结果是类型是float类型
        var dic = Vector2.Distance(girlFriend.anchoredPosition, target.anchoredPosition);
        if (dic < 30)
        {
            PassLevel();
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
