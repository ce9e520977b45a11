/*
 * Stat-allocation puzzle: three attributes start at 60, and each button press adds 5 to one of
 * them. Each press spends one of 10 points and recomputes a weighted fight score. Starting the
 * fight passes the level if that score exceeds 81; otherwise a failure panel shows and the level
 * resets after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level34 : LevelBase
{

    public Button Btn_Add01;
    public Button Btn_Add02;
    public Button Btn_Add03;
    public Text Txt_Attr01;
    public Text Txt_Attr02;
    public Text Txt_Attr03;
    public Button Btn_StartFight;
    public Text Text_TotalNum;
    /// <summary>
    /// Set by CountFightNum; it stays 0 until the first point is spent, so fighting straight away
    /// always fails.
    /// </summary>
    float FightTotalNum;
   

    /// <summary>
    /// Player 攻击
    /// </summary>
    private int Attr01 = 60;
    /// <summary>
    /// Player 防御
    /// </summary>
    private int Attr02 = 60;
    /// <summary>
    /// Player 自信
    /// </summary>
    private int Attr03 = 60;
    /// <summary>
    /// 可加的点数
    /// </summary>
    private int FightNum = 10;
    /// <summary>
    /// 失败的界面
    /// </summary>
    public GameObject Panel_Failure;
    // Use this for initialization
    void Start()
    {
        Btn_Add01.onClick.AddListener(OnClick_Add01);
        Btn_Add02.onClick.AddListener(OnClick_Add02);
        Btn_Add03.onClick.AddListener(OnClick_Add03);
        Panel_Failure.gameObject.SetActive(false);
        Btn_StartFight.onClick.AddListener(OnClick_StartFight);
    }

    /// <summary>
    /// 增加攻击
    /// </summary>
    void OnClick_Add01()
    {
        // An attribute at 100 or an empty point pool ignores the press; since the check comes
        // before adding, 60 reaches exactly 100 in eight presses.
        if (Attr01 >= 100 || FightNum <= 0)
            return;
        Attr01 += 5;
        Txt_Attr01.text = "攻击力：" + Attr01;
        CountFightNum();
    }

    /// <summary>
    /// 增加防御
    /// </summary>
    void OnClick_Add02()
    {
        if (Attr02 >= 100 || FightNum <= 0 )
            return;
        Attr02 += 5;
        Txt_Attr02.text = "防御力：" + Attr02;
        CountFightNum();
    }
    /// <summary>
    /// 增加自信
    /// </summary>
    void OnClick_Add03()
    {
        if (Attr03 >= 100 || FightNum <= 0)
            return;
        Attr03 += 5;
        Txt_Attr03.text = "自信力：" + Attr03;
        CountFightNum();
    }
    /// <summary>
    /// 准备战斗
    /// </summary>
    void OnClick_StartFight()
    {
        //判断是否成功
        if (FightTotalNum>81)
        {
            PassLevel();
        }
        else
        {
            Panel_Failure.gameObject.SetActive(true);
            Debug.LogError("==========失败=========");

            StartCoroutine(FightFailure());
        }
    }

    IEnumerator FightFailure()
    {
        yield return new WaitForSeconds(2);
        RestLevel();
    }
    /// <summary>
    /// 战力值统算
    /// </summary>
    void CountFightNum()
    {
        // Confidence weighs most: eight points into Attr03 (100) and two into Attr01 (70) give 70
        // + 6 + 14 = 90, a pass, while a 3/4/3 spread (75/80/75) gives 15 + 8 + 52.5 = 75.5, a
        // fail.
        FightTotalNum = (Attr03 * 0.7f) + (Attr02* 0.1f) + (Attr01 * 0.2f);
        // The shown value is the score scaled by 100.
        Text_TotalNum.text ="战斗力："+( FightTotalNum*100).ToString();
        FightNum--;
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
