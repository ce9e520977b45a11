/*
 * Drag-and-clean scene: while the left mouse button is held, Rec appears and follows the pointer.
 * ClearPlication fades the marked area only while CurrentId is 3, and it passes the level once the
 * fade value drops below 30 after 46 such calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Level26 : LevelBase
{
    //需要清除的地方
    public Transform Plication;

    public int CurrentId;

    public RectTransform Rec;

    private float color = 255;

    public List<Transform> CapList = new List<Transform>();

    void Start()
    {
        Rec.gameObject.SetActive(false);
    }

    void Update()
    {
        // The else-if chain means the press frame only shows Rec; dragging starts on the following
        // frames.
        if (Input.GetMouseButtonDown(0))
        {
            Rec.gameObject.SetActive(true);
        }
        else if(Input.GetMouseButton(0))
        {
            LevelManager.Instance.LevelTools.MoveImage(Rec);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Rec.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭所有瓶口的盖子
    /// </summary>
    public void CloseAllCap()
    {
        for (int i = 0; i < CapList.Count; i++)
        {
            CapList[i].localEulerAngles = Vector3.zero;
        }
    }

    public void ClearPlication()
    {
        // CurrentId is not assigned in this class; calls do nothing unless it equals 3.
        if (CurrentId == 3)
        {
            color -= 5;
            LevelManager.Instance.LevelTools.ClearColor(color, Plication);
            if (color < 30)
            {
                PassLevel();
            }
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
