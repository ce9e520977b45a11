/*
 * A matching puzzle in which each flower must be dropped onto its own point. MoveFlower handlers
 * drag a flower through LevelTools unless it is already placed. MoveUp handlers check it with
 * CheckFlower, store the result in isSures and call CheckOver, which passes once every flower is
 * placed. Start must run first, because it creates both arrays and records each flower's starting
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level50 : LevelBase
{
    public RectTransform[] flowers;
    public Transform[] points;

    /// <summary>
    /// Starting local positions, used to send a misplaced flower back.
    /// </summary>
    private Vector3[] firstPos;
    /// <summary>
    /// One placed flag per flower; a true entry locks that flower against further drags.
    /// </summary>
    private bool[] isSures;
    private void Start()
    {
        firstPos = new Vector3[flowers.Length];
        isSures = new bool[flowers.Length];
        for (int i = 0; i < flowers.Length; i++)
        {
            firstPos[i] = flowers[i].localPosition;
        }
    }

    /// <summary>
    /// The handlers use fixed indices 0 to 3, so flowers and points need at least four entries.
    /// </summary>
    public void MoveFlower01()
    {
        if (isSures[0]) return;
        
        LevelManager.Instance.LevelTools.MoveImage(flowers[0]);
    }
    public void MoveFlower02()
    {
        if (isSures[1]) return;
        LevelManager.Instance.LevelTools.MoveImage(flowers[1]);
    }
    public void MoveFlower03()
    {
        if (isSures[2]) return;

        LevelManager.Instance.LevelTools.MoveImage(flowers[2]);
    }
    public void MoveFlower04()
    {
        if (isSures[3]) return;

        LevelManager.Instance.LevelTools.MoveImage(flowers[3]);
    }
    public void MoveUp01()
    {
        isSures[0] = CheckFlower(0);
        CheckOver();
    }
    public void MoveUp02()
    {
        isSures[1] = CheckFlower(1);
        CheckOver();
    }

    public void MoveUp03()
    {
        isSures[2] = CheckFlower(2);
        CheckOver();
    }
    public void MoveUp04()
    {
        isSures[3] = CheckFlower(3);
        CheckOver();
    }
    private bool CheckFlower(int index)
    {
        var rtfMove = flowers[index];
        var point = points[index];
        float dis = Vector2.Distance(rtfMove.localPosition, point.localPosition);
        // Within 30 units the flower snaps exactly onto its point. Otherwise it returns to where
        // it started and the mistake is reported.
        if (dis<30)
        {
            flowers[index].localPosition = point.localPosition;
            return true;
        }
        else
        {
            flowers[index].localPosition = firstPos[index];
            Error();
            return false;
        }
    }

    private void CheckOver()
    {
        // Any unplaced flower ends the check early, so the level passes only when all flags are
        // true.
        for (int i = 0; i < isSures.Length; i++)
        {
            if (!isSures[i])
            {
                return;
            }
        }
        Debug.LogError("=====过关=====");
        PassLevel();
    }
    private void Update()
    {
       
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
