/*
 * Item01 can be dragged, and releasing it passes the level if it sits above Item02. Clicking
 * Item02 is always an error.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level51 : LevelBase
{
    public RectTransform Item01;
    public RectTransform Item02;
    public Transform targetPos;
    private void Start()
    {
        
    }

    public void MoveItem()
    {
        LevelManager.Instance.LevelTools.MoveImage(Item01);
    }
    public void OnClickItem2()
    {
        Error();
    }

    public void MoveUp()
    {
        // Only local y values are compared. On success Item01 keeps its x, jumps to targetPos's y,
        // and its z becomes 0.
        if (Item01.localPosition.y> Item02.localPosition.y)
        {
            Item01.localPosition = new Vector3(Item01.localPosition.x, targetPos.localPosition.y, 0);
            PassLevel();
        }
        else
        {
            Error();
        }
    }
    private void Update()
    {

    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
