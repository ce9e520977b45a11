/*
 * One piece is dragged through LevelTools. On release within 30 units of target it snaps onto it
 * and passes; otherwise only a message is logged.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level61 : LevelBase
{
    public Transform target;
    public RectTransform moveTrans;

    private void Start()
    {
       
    }

    public void MoveTrans()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans);
    }

    public void UpMove()
    {
        float dis = Vector2.Distance(target.localPosition, moveTrans.localPosition);
        if (dis<30)
        {
            // Snapping copies the full local position, z included.
            moveTrans.localPosition = target.localPosition;
            Debug.LogError("-------正确------");
            PassLevel();
        }
        else
        {
            Debug.LogError("-------错误------");
        }
    }


    void Update()
    {
        
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
