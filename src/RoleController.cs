/*
 * Drives one customer through a visit. RoleEnterMove picks a random tea and walks the role to a
 * RolePoint, and on arrival RoleByIdle may raise the talk event, then shows a buy button that buys
 * by itself once its bar drains. Buying charges the tea's cost, and three seconds later a collect
 * button appears. Collecting pays the tea's price, updates the tea count and sends the role back
 * to its start. Reaching the start frees the point and saves the buy id. A running talk holds the
 * exit until TalkOverEvent arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 角色控制器
/// </summary>
public class RoleController : MonoBehaviour
{
    public Image teaImg;
    public Button buyBtn;
    public Image buyPro;
    public Button godBtn;
    public Image godPro;
    public Image teaQPIcon;

    private float speed = 500;
    private bool isMove = false;
    private bool isBuyOver = false;
    private Animator anim;
    private Vector3 targetPos;
    private int talkId;
    private Vector3 firstPos;
    private RolePoint curTarget;

    public Animator roleAnim;

    private bool isBuy;
    private bool isGod;

    private TeaTemplate curTea;

    private int curBuyId;
    private bool hasTalk;

    void Start()
    {
        firstPos = transform.localPosition;
        teaImg.gameObject.SetActive(false);
        buyBtn.gameObject.SetActive(false);
        godBtn.gameObject.SetActive(false);

        godBtn.onClick.AddListener(OnClickGod);
        buyBtn.onClick.AddListener(OnClickBuy);
    }

    private void OnEnable()
    {
        EventManager.Instance.TalkOverEvent += TalkOver;
    }

    private void OnDisable()
    {
        EventManager.Instance.TalkOverEvent -= TalkOver;
    }

    public void PlayZhiZuo()
    {
        roleAnim.Play("zzAnimation");
    }

    private void OnClickBuy()
    {
        // isBuy lets only the first of a click or the timer's automatic call charge for a visit;
        // isGod does the same for collecting. RoleEnterMove clears both flags.
        if (isBuy)
            return;
        isBuy = true;
        PlayZhiZuo();
        buyBtn.gameObject.SetActive(false);
        DataManager.Instance.ChangeMoney (-curTea.cost);
        Debug.LogError("----扣钱----" + curTea.cost);
        StartCoroutine(showGod());
    }

    private void OnClickGod()
    {
        if (isGod)
            return;
        isGod = true;
        Debug.LogError("-----收钱----" + curTea.price);
        TeaManager.Instance.ChangeTeaNum(curTea.type);
        EventManager.Instance.RefreshTea();
        DataManager.Instance.ChangeMoney(curTea.price);
        godBtn.gameObject.SetActive(false);
        isBuyOver = true;
        RoleOutMove();
    }

    public void RoleEnterMove(RolePoint target, int _talkId, int buyId)
    {
        curBuyId = buyId;
        curTea = TeaManager.Instance.GetRandomTea();
        talkId = _talkId;
        curTarget = target;
        anim = this.transform.GetComponent<Animator>();
        anim.Play("zAnimation");
        targetPos = target.transform.localPosition;
        teaImg.gameObject.SetActive(false);
        godBtn.gameObject.SetActive(false);
        buyBtn.gameObject.SetActive(false);
        // FixedUpdate moves the role by Vector3.left times speed, so 10 walks in to the left, and
        // the -10 set in RoleOutMove walks back to the right.
        speed = 10;
        hasTalk = false;
        isMove = true;
        isBuy = false;
        isGod = false;
    }

    public void RoleOutMove()
    {
        // Leaving needs a finished purchase and no open talk. If a talk is still open, TalkOver
        // calls this again when the talk ends.
        if (hasTalk)
            return;
        if (!isBuyOver)
            return;


        speed = -10;
        targetPos = firstPos;
        teaImg.gameObject.SetActive(true);
        teaImg.sprite = Resources.Load<Sprite>("Milkytea/" + curTea.icon);
        this.anim.Play("nzAnimation");
    }
    public void RoleByIdle()
    { 
        anim.Play("bAnimation");
        // hasTalk is only set when a listener is attached; otherwise the role carries on as if it
        // had no dialogue.
        if (talkId > 0)
        {
            if (EventManager.Instance.TalkEvent != null)
            {
                hasTalk = true;
                EventManager.Instance.TalkEvent();
            }
        }
        StartCoroutine(showBuy());
    }

    IEnumerator showBuy()
    {
        float buyTim = Random.Range(0f, 1f);
        yield return new WaitForSeconds(buyTim);
        buyBtn.gameObject.SetActive(true);
        teaQPIcon.sprite = Resources.Load<Sprite>("Milkytea/" + curTea.icon);
        float proNum = 1;
        // 100 steps of 0.05 s drain the bar from 1 to 0 in about 5 s. If nobody clicked by then,
        // the purchase happens anyway.
        for(int i = 0; i < 100; i++)
        {
            proNum -= 0.01f;
            buyPro.fillAmount = proNum;
            yield return new WaitForSeconds(0.05f);
        }

        OnClickBuy();
    }

    IEnumerator showGod()
    {
        yield return new WaitForSeconds(3);
        godBtn.gameObject.SetActive(true);
        float proNum = 1;
        // 100 steps of 0.02 s make this bar last about 2 s before the payout happens by itself.
        for (int i = 0; i < 100; i++)
        {
            proNum -= 0.01f;
            godPro.fillAmount = proNum;
            yield return new WaitForSeconds(0.02f);
        }
        OnClickGod();
    }

    void TalkOver()
    {
        if (hasTalk)
        {
            hasTalk = false;
            RoleOutMove();
        }
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        if (isMove)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so a speed of 10 is 10
            // units per second. Arrival is counted within 3 units of the target.
            this.transform.Translate(Vector3.left * Time.deltaTime * speed);

            float distance = Vector3.Distance(transform.localPosition, targetPos);
            if (distance < 3)
            {
                isMove = false;
                RoleByIdle();
            }
        }

        // Reaching the start frees the point for the next customer and stores this visit's buy id,
        // which RoleManager reads to choose where its queue resumes.
        if (isBuyOver)
        { 
            if (hasTalk)
                return;
            this.transform.Translate(Vector3.left * Time.deltaTime * speed);

            float distance = Vector3.Distance(transform.localPosition, targetPos);
            if (distance < 3)
            {
                curTarget.isRole = false;
                isBuyOver = false;
                DataManager.Instance.SetCurBuyId(curBuyId);
                anim.Play("bAnimation");
            }
        }
    }
}
