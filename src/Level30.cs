/*
 * Timed cooking minigame of ten rounds, each labelled with a cooking step. The first press of the
 * finish button starts round one; from then on Update slides a time ball across the bar and, at
 * the right edge, calls CreateGroup, which scores the round just finished and deals the next row
 * of random 炒/颠 prompts. The two action buttons must be pressed in prompt order, and one finish
 * press per round records how close the ball was to the target point. After the tenth round the
 * total either passes the level or shows a result panel offering an ad retry or a restart.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Level30 : LevelBase
{
    public Button Button01;
    public Button Button02;
    public Button OverButton;
    public GameObject groupItem;
    public Transform groupTrans;

    int index;
    private List<int> currentGroup = new List<int>();
    /// <summary>
    /// Prompts per round; Start always replaces this with one of four tables chosen by difficulty.
    /// </summary>
    int[] groupNum = { 2, 3, 2, 3, 2, 4, 3, 5, 3, 6 };
    /// <summary>
    /// Labels shown on the finish button, one per round, indexed like groupNum.
    /// </summary>
    string[] groupName = { "放油", "放胡椒", "放料酒", "放鸡精","放干辣椒","放酱油","放胡椒","放花椒","放盐","起锅" };

    public Transform TimeBall;              //时间球
    public Transform TimePoint;             //得分点
    public Text ScoreText;                  //得分

    public Color RightColor;
    int LevelNum;                   //当前关卡难度
    //得分板
    public Transform resultTrans;
    public Button vedioBtn;
    public Button restartBtn;

    int ClickIndex;
    bool startFry;
    /// <summary>
    /// Holds a 1 for each correct prompt in the current round; its count is the round's tap score.
    /// </summary>
    List<float> overScore = new List<float>();
    /// <summary>
    /// One score per finished round, summed by CountTotal.
    /// </summary>
    List<float> TotalScore = new List<float>();
    float TotalScoreNum;
    List<GameObject> ItemObjs = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        ScoreText.text = "炒菜得分：" + 0;
        Button01.onClick.AddListener(ClickButton01);
        Button02.onClick.AddListener(ClickButton02);
        OverButton.onClick.AddListener(ClickOverButton);
        vedioBtn.onClick.AddListener(VedioOnClick);
        restartBtn.onClick.AddListener(Restart);
        resultTrans.gameObject.SetActive(false);
        // Raised by the ad retry and reset to 0 by Restart; any value above 2 uses the last table.
        LevelNum = LevelManager.Instance.level30Num;
        if (LevelNum == 0)
        {
            groupNum = new int[] { 2, 2, 3, 2, 2, 2, 3, 3, 3, 3 };
        }
        else if (LevelNum == 1)
        {
            groupNum = new int[] { 2, 3, 3, 3, 4, 4, 4, 5, 6, 6 };
        }
        else if (LevelNum == 2)
        {
            groupNum = new int[] { 2, 2, 3, 3, 3, 4, 4, 5, 5, 6 };
        }
        else
        {
            groupNum = new int[] { 2, 2, 2, 2, 3, 3, 3, 4, 5, 6 };
        }
    }

    /// <summary>
    /// True while the ball is moving; also keeps CreateGroup from re-entering mid-round.
    /// </summary>
    bool isMove = false;            //是否正在滚动
    void CreateGroup()
    {
        if (isMove)
            return;


        isMove = true;
        startFry = true;
        TimeBall.gameObject.SetActive(true);
        // Reached on the call after the last round: the ball stops and no new prompts are dealt,
        // but the scoring block below still totals the final round.
        if (index == groupNum.Length)
        {
            isMove = false;
            startFry = false;
            TimeBall.gameObject.SetActive(false);
        }
        if (index < groupNum.Length)
        {
            for (int i = 0; i < ItemObjs.Count; i++)
            {
                Destroy(ItemObjs[i]);
            }
            ClickIndex = 0;
            ItemObjs.Clear();
            currentGroup.Clear();

            int creatItem = groupNum[index];

            for (int i = 0; i < creatItem; i++)
            {
                // Integer Random.Range excludes the upper bound, so each prompt is 1 (炒) or 2 (颠).
                int randIndex = UnityEngine.Random.Range(1, 3);
                currentGroup.Add(randIndex);
                CreateItem(randIndex);
            }
            OverButton.GetComponentInChildren<Text>().text = groupName[index];
        }

        // Scores the previous round (index - 1) from its prompt count, its correct taps and the
        // timing factor. A round is worth at most 10: 3 prompts all correct with a good press
        // gives 3 + (10 - 3) * 1 = 10, while 2 correct with a late press gives 2 + 7 * 0.5 = 5.5.
        // Ten rounds therefore top out at 100.
        if (index > 0 && index < groupNum.Length + 1)
        {

            //基础分
            int num = 10 - groupNum[index - 1];

            TotalScore.Add(overScore.Count + num * currentPercent);

            //统计积分
            CountTotal();


            overScore.Clear();

        }
        index++;
    }
    void CreateItem(int curNum)
    {
        GameObject item = GameObject.Instantiate(this.groupItem);
        item.transform.parent = groupTrans;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        item.SetActive(true);
        if (curNum == 1)
            item.GetComponentInChildren<Text>().text = "炒";
        else
            item.GetComponentInChildren<Text>().text = "颠";
       
        ItemObjs.Add(item);
    }
    #region 点击事件
    void ClickButton01()
    {
        if (ClickIndex >= currentGroup.Count)
            return;
        // Every press moves on to the next prompt whether right or wrong, so a wrong press loses
        // that prompt.
        if (currentGroup[ClickIndex] == 1)
        {
            //正确
            ItemObjs[ClickIndex].GetComponent<Image>().color = RightColor;
            overScore.Add(1f);
        }
        ClickIndex++;
    }
    void ClickButton02()
    {
        if (ClickIndex >= currentGroup.Count)
            return;
        if (currentGroup[ClickIndex] == 2)
        {
            //正确
            ItemObjs[ClickIndex].GetComponent<Image>().color = RightColor;
            overScore.Add(1f);
        }
        ClickIndex++;
    }
    bool isFirst = true;
    void ClickOverButton()
    {
        // The very first press only starts the game; no timing is scored for it.
        if (isFirst)
        {
            CreateGroup();
            isFirst = false;
            return;
        }

        // startFry is set by CreateGroup and cleared here, so only the first timing press in each
        // round counts.
        if (startFry)
        {
            float num = Vector3.Distance(TimeBall.localPosition, TimePoint.localPosition);
            // Within 30 units of the target point earns the full factor 1 and any other press 0.5;
            // a round with no press keeps the 0 that Update set.
            if (num < 30)
            {
                currentPercent = 1f;
            }
            else
            {
                currentPercent = 0.5f;
            }
            startFry = false;
        }

    }

    /// <summary>
    /// 统计分数
    /// </summary>
    void CountTotal()
    {
        TotalScoreNum = 0;
        for (int i = 0; i < TotalScore.Count; i++)
        {
            TotalScoreNum = TotalScore[i] + TotalScoreNum;
        }
        ScoreText.text = "炒菜得分：" + TotalScoreNum;
        // index still equals the round count here because CreateGroup increments it after scoring,
        // so this runs only on the final call; 60 of the possible 100 passes.
        if (index == groupNum.Length)
        {
            if (TotalScoreNum >= 60)
            {
                PassLevel();
            }
            else
            {
                resultTrans.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 重新来过
    /// </summary>
    private void VedioOnClick()
    {
        // Only a completed ad raises the difficulty before the level reloads.
        AdManager.Instance.ShowAd((result) =>
        {
            if (result)
            {
                LevelManager.Instance.level30Num++;
                RestLevel();
            }
        });
    }
    void Restart()
    {
        LevelManager.Instance.level30Num = 0;
        RestLevel();
    }
    #endregion
    float currentPercent;
    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            TimeBall.Translate(Vector3.right * Time.deltaTime * 10);
            if (TimeBall.localPosition.x > 180)
            {
                // Back to the left edge so the next round's ball starts at -180.
                TimeBall.transform.localPosition = new Vector3(-180, TimeBall.localPosition.y, TimeBall.localPosition.z);

                TimeBall.gameObject.SetActive(false);
                isMove = false;
                // CreateGroup reads currentPercent to score the finished round, so the reset to 0
                // must come after it.
                CreateGroup();
                currentPercent = 0;
            }
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
