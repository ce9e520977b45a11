/*
 * Timed tapping challenge: the first tap on StartPushUp starts a 60-second clock in Update, and
 * each tap bumps the figure up briefly and counts one repetition. When the clock reaches 60, the
 * level passes with at least 300 repetitions and restarts otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level25 : LevelBase
{

    public RectTransform PushUp;
    private Vector2 FirstPos;

    public Text PushUpNum;

    public Button StartPushUp;
    public Text countDown;
    private int currentTime;
    private int endTime;
    private int clickTime;
    private bool isStrt;
    private bool isUp;
    private int index;
    private void Start()
    {
        StartPushUp.onClick.AddListener(PushUpClick);
        FirstPos = PushUp.anchoredPosition;
    }


    void Update()
    {
        if (!isStrt)
        {
            return;
        }
        currentTime = (int)Time.time;
        // Ticks once per change of whole second; since endTime starts at 0, the first tick lands
        // on the first frame after starting, unless that is within the game's first second, so the
        // display begins at 1.
        if (endTime != currentTime)
        {
            clickTime++;
            endTime = currentTime;
            countDown.text = clickTime.ToString() + "/" + 60;
            if (clickTime >= 60)
            {
                if (index >= 300)
                {
                    PassLevel();
                }
                else
                {
                    RestLevel();
                }
            }
        }
    }

    void PushUpClick()
    {
        isStrt = true;
        MakPushUp();
    }

    public void MakPushUp()
    {
        // While raised, further taps are ignored, so at most one repetition counts per
        // raise-and-return cycle.
        if (isUp)
        {
            return;
        }
        isUp = true;
        PushUp.anchoredPosition += new Vector2(0, 10);
        StartCoroutine(MakPushDown());
    }

    IEnumerator MakPushDown()
    {
        yield return new WaitForSeconds(0.01f);
        PushUp.anchoredPosition = FirstPos;
        index++;
        isUp = false;
        PushUpNum.text = index.ToString() + "/" + 300;
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
