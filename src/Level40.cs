/*
 * Reveals all but the last two items, one per second, and passes three seconds after the last of
 * the three question buttons has been clicked. zhuanBtn and levelBtn are other ways through:
 * paying 5 money, or watching an ad.
 */
using UnityEngine.UI;

using System.Collections;
using UnityEngine;

public class Level40 : LevelBase
{
    public Transform[] items;

    public Button zhuanBtn;
    public Button levelBtn;

    public Button btn01;
    public Button btn02;
    public Button btn03;

    bool click1;
    bool click2;
    bool click3;
    bool passing;

    void Awake()
    {
        // Items are hidden in Awake, which runs before Start launches ShowItem, so no item shows
        // before its turn.
        for (var i = 0; i < this.items.Length; ++i)
        {
            var item = this.items[i];
            item.gameObject.SetActive(false);
        }
    }
    void Start()
    {
        this.zhuanBtn.onClick.AddListener(this.banzhuan);
        this.levelBtn.onClick.AddListener(this.PassVedio);
        this.btn01.onClick.AddListener(this.OnClickBtn01);
        this.btn02.onClick.AddListener(this.OnClickBtn02);
        this.btn03.onClick.AddListener(this.OnClickBtn03);
        StartCoroutine(ShowItem());
    }

    void OnClickBtn01()
    {
        // Each click changes its button's label and sets its flag, so the three buttons can be
        // clicked in any order.
        this.btn01.GetComponentInChildren<Text>().text = "有";

        click1 = true;
        // The pass is started by the click that completes all three; showPass ignores later clicks.
        if (click1 && click2 && click3)
        {
            StartCoroutine(showPass());
        }
    }
    void OnClickBtn02()
    {
        this.btn02.GetComponentInChildren<Text>().text = "有";

        click2 = true;
        if (click1 && click2 && click3)
        {
            StartCoroutine(showPass());
        }
    }
    void OnClickBtn03()
    {
        this.btn03.GetComponentInChildren<Text>().text = "七位数";

        click3 = true;
        if (click1 && click2 && click3)
        {
            StartCoroutine(showPass());
        }
    }

    IEnumerator showPass()
    {
        if (passing)
        {
            yield break;
        }
        // The flag is set before the wait, so a run started during the 3 seconds also stops at the
        // guard.
        passing = true;
        yield return new WaitForSeconds(3);
        this.PassLevel();
    }

    public IEnumerator ShowItem()
    {
        // With 5 items, items 0, 1 and 2 appear at 0, 1 and 2 seconds and the last two stay
        // hidden; with two or fewer items the loop does nothing.
        for (int i = 0; i < this.items.Length - 2; i++)
        {
            var trans = this.items[i];
            trans.gameObject.SetActive(true);
            yield return new WaitForSeconds(1);
        }
    }

    void banzhuan()
    {
        // Each pass costs 5 money; with less, the money screen opens and nothing is deducted.
        if (LevelManager.Instance.money >= 5)
        {
            LevelManager.Instance.money -= 5;
            this.PassLevel();
        }
        else
        {
            UIManager.Instance.OpenUI(UIScreenEnum.MoneyUI);
        }
    }

    void PassVedio()
    {
        // The callback's result decides: true passes the level, false shows a not-ready message.
        AdManager.Instance.ShowAd((result) =>
        {
            //看完视频成功过关
            if (result)
            {
                this.PassLevel();
            }
            else
            {
                UIManager.Instance.ShowError("视频还没准备好，请稍后！");
            }
        });
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
