/*
 * Five draggable pieces cover a star point. Dropping any one within 30 units of the point hides
 * that piece, turns the point white and sets isLightStar; after that, clicking the point passes.
 * Each drag call also raises index, which OnClickErrorBtn uses: after two or more drag calls, a
 * click on a piece just resets the count, otherwise it reports an error.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level59 : LevelBase
{

    public RectTransform moveTrans01;
    public RectTransform moveTrans02;
    public RectTransform moveTrans03;
    public RectTransform moveTrans04;
    public RectTransform moveTrans05;
    public Transform point;

    /// <summary>
    /// Drag calls since the last reset, shared by all five pieces.
    /// </summary>
    private int index;
    private bool isLightStar;
    private void Start()
    {
        moveTrans01.GetComponent<Button>().onClick.AddListener(OnClickErrorBtn);
        moveTrans02.GetComponent<Button>().onClick.AddListener(OnClickErrorBtn);
        moveTrans03.GetComponent<Button>().onClick.AddListener(OnClickErrorBtn);
        moveTrans04.GetComponent<Button>().onClick.AddListener(OnClickErrorBtn);
        moveTrans05.GetComponent<Button>().onClick.AddListener(OnClickErrorBtn);
        point.GetComponent<Button>().onClick.AddListener(OnClickSureBtn);
    }

    private void OnClickErrorBtn()
    {
        // For example, a click with index 0 or 1 is an error. After two or more drag calls, index
        // is above 1, so the click clears it without penalty.
        if (index>1)
        {
            index = 0;
        }
        else
        {
            Error();
        }
    }
    private void OnClickSureBtn()
    {
        // Before the star is lit, clicking the point does nothing at all.
        if (isLightStar)
        {
            PassLevel();
        }
    }
    public void MoveTrans01()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans01);
        index++;
        CheckPoint(moveTrans01);
    }
    public void MoveTrans02()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans02);
        index++;
        CheckPoint(moveTrans02);

    }
    public void MoveTrans03()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans03);
        index++;
        CheckPoint(moveTrans03);

    }
    public void MoveTrans04()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans04);
        index++;
        CheckPoint(moveTrans04);

    }
    public void MoveTrans05()
    {
        LevelManager.Instance.LevelTools.MoveImage(moveTrans05);
        index++;
        CheckPoint(moveTrans05);

    }

    public void CheckPoint(RectTransform moveTrans)
    {
        // Whichever piece first comes within 30 units lights the point, and nothing here ever
        // clears that state.
        float dis = Vector2.Distance(moveTrans.localPosition, point.localPosition);
        if (dis<30)
        {
            moveTrans.gameObject.SetActive(false);
            point.GetComponent<Image>().color = Color.white;
            isLightStar = true;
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
