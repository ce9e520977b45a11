/*
 * Shopping level with four goods. Clicking a good makes it current and opens a prompt with a
 * reason. Buy or NoBuy closes the prompt, stores 1 or 0 for that good in ResultList, and shows or
 * hides the good's Image child. SetAccounts checks the choices and passes only when goods 1, 2 and
 * 4 are bought and good 3 is not.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level14 : LevelBase
{

    public Button goods01;

    public Button goods02;

    public Button goods03;

    public Button goods04;

    public GameObject ChooseBuy;

    public Button BuyButton;

    public Button NoBuyButton;

    public Text BuyReason;

    public Button SetAccounts;

    /// <summary>
    /// Set by the goods buttons and read by Buy and NoBuy; it stays 0 until a good is clicked.
    /// </summary>
    public int currentItemID;

    /// <summary>
    /// Maps each good id to its last choice, 1 for bought and 0 for not; a later choice overwrites
    /// an earlier one.
    /// </summary>
    public Dictionary<int, int> ResultList = new Dictionary<int, int>();

    public Level14()
    {
       
    }

    void Start()
    {
        ChooseBuy.gameObject.SetActive(false);

        goods01.onClick.AddListener(BuyGoods01);
        goods02.onClick.AddListener(BuyGoods02);
        goods03.onClick.AddListener(BuyGoods03);
        goods04.onClick.AddListener(BuyGoods04);

        // Every good starts out shown as not bought.
        GetButtonItem(1).gameObject.SetActive(false);
        GetButtonItem(2).gameObject.SetActive(false);
        GetButtonItem(3).gameObject.SetActive(false);
        GetButtonItem(4).gameObject.SetActive(false);

        BuyButton.onClick.AddListener(Buy);
        NoBuyButton.onClick.AddListener(NoBuy);
        SetAccounts.onClick.AddListener(CountResult);
    }

    void BuyGoods01()
    {
        currentItemID = 1;
        ChooseBuy.gameObject.SetActive(true);
        BuyReason.text = "女朋友说：吃多了会发胖哦.";
    }

    void BuyGoods02()
    {
        currentItemID = 2;
        ChooseBuy.gameObject.SetActive(true);
        BuyReason.text = "女朋友说：大姨妈时间还没到哦.";
    }

    void BuyGoods03()
    {
        currentItemID = 3;
        ChooseBuy.gameObject.SetActive(true);
        BuyReason.text = "女朋友说：好像有点咳嗽.";
    }

    void BuyGoods04()
    {
        currentItemID = 4;
        BuyReason.text = "女朋友说：家里好像还有一盒.";
        ChooseBuy.gameObject.SetActive(true);
    }

    void Buy()
    {
        ChooseBuy.gameObject.SetActive(false);

        if (ResultList.ContainsKey(currentItemID))
        {
            ResultList[currentItemID] = 1;
        }
        else
        {
            ResultList.Add(currentItemID, 1);
        }

        GetButtonItem(currentItemID).gameObject.SetActive(true);
    }

    void NoBuy()
    {
        ChooseBuy.gameObject.SetActive(false);
        if (ResultList.ContainsKey(currentItemID))
        {
            ResultList[currentItemID] = 0;
        }
        else
        {
            ResultList.Add(currentItemID, 0);
        }
        GetButtonItem(currentItemID).gameObject.SetActive(false);
    }

    void CountResult()
    {
        // Fewer than four entries means some good was never decided, so it logs and returns
        // without a result.
        if (ResultList.Count < 4)
        {
            Debug.LogError("=========你还没选好吧？=========");
            return;
        }
        // For example, choices 1, 1, 0, 1 for goods 1 to 4 pass; changing good 3 to 1 fails with
        // only a log.
        if (ResultList[1] == 0 || ResultList[2] == 0 || ResultList[3] == 1 ||
            ResultList[4] == 0)
        {
            Debug.LogError("=======购买失败=========");
        }
        else
        {
            PassLevel();
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }

    /// <summary>
    /// Returns the good's child named Image, or null for an id outside 1 to 4.
    /// </summary>
    public Transform GetButtonItem(int id)
    {
        Transform tr = null;
        switch (id)
        {
            case 1:
                tr = goods01.transform.Find("Image");
                break;
            case 2:
                tr = goods02.transform.Find("Image");
                break;
            case 3:
                tr = goods03.transform.Find("Image");
                break;
            case 4:
                tr = goods04.transform.Find("Image");
                break;
        }

        return tr;
    }
}
