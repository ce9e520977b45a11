/*
 * A two-step drag puzzle. Dragging either piece calls CheckOver. Once the two pieces come within
 * 30 units, it hides the first, turns the second black and sets isStep01. Only after that does
 * releasing the second piece near tyTrans pass the level; before it, UpMove does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level56 : LevelBase
{
    public RectTransform moveTrans01;
    public RectTransform moveTrans02;
    public Transform tyTrans;

    private bool isStep01;

    private void Start()
    {
      
    }

    public void MoveTrans1()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans01);
        CheckOver();
    }

    public void MoveTrans2()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans02);
        CheckOver();

    }

    public void UpMove()
    {
        if (!isStep01) return;

        float dis = Vector2.Distance(tyTrans.localPosition, moveTrans02.localPosition);
        // A release farther than 30 units only logs a message. There is no error penalty, and the
        // piece stays where it was dropped.
        if (dis<30)
        {
            PassLevel();
            Debug.LogError("------ 正确------");
        }
        else
        {
            Debug.LogError("-------错误------");
        }
    }
    public void CheckOver()
    {
        if (!isStep01)
        {
            float dis = Vector2.Distance(moveTrans01.localPosition, moveTrans02.localPosition);
            if (dis < 30)
            {
                moveTrans01.gameObject.SetActive(false);
                moveTrans02.GetComponent<Image>().color = Color.black;
                isStep01 = true;
            }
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
