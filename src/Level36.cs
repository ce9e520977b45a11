/*
 * Shopping puzzle with a 3000 budget. Seven goods, each held as name, label and price strings,
 * become list rows whose buttons toggle a mark and a selection flag per index. Every toggle
 * rebuilds the running total and the list of selected indices. The buy button reports an error
 * when the total is over budget, shows the lose window when any required item is missing, and
 * otherwise passes the level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level36 : LevelBase
{
	/// <summary>
	/// Selection flag per goods index; the source CountPriceTotle reads.
	/// </summary>
	Dictionary<int, bool> selectDic = new Dictionary<int, bool>();

	public GameObject item;

	public Transform content;

	/// <summary>
	/// Each entry is {name, label, price}; the price must parse as an int.
	/// </summary>
	List<string[]> goodsList = new List<string[]>();

	public Text totalText;
	private float totalMoney;
	private float maxMoney = 3000f;
    /// <summary>
    /// Indices into goodsList that must all be bought.
    /// </summary>
    List<int> girlGoods = new List<int>();

    /// <summary>
    /// Selected indices, rebuilt by CountPriceTotle.
    /// </summary>
    List<int> buyList = new List<int>();
    public Transform loseWindow1;
    // Use this for initialization
    void Start()
    {
        InitGoodsData();
        InitItemObj();

        init();
        loseWindow1.gameObject.SetActive(false);
    }

    void init()
    {
        // The child path must match this object's hierarchy.
        Button confromtbtn = transform.Find("Image/Image/Button").GetComponent<Button>();
        confromtbtn.onClick.AddListener(onClickBuy);
    }

    void onClickBuy()
    {
        // A total of exactly 3000 is still allowed.
        if (totalMoney > maxMoney)
        {
            Error("钱不够呀!");
        }
        else
        {
            //判断
            
               
              bool IsRight = false;
            // Each required index must appear in buyList, and extra goods pass this check. The
            // required four cost 315 + 300 + 385 + 1450 = 2450, and the cheapest other item is
            // 999, so within budget only that exact set passes.
            for (int i = 0; i < girlGoods.Count; i++)
            {
                IsRight = false;
                for (int j = 0; j < buyList.Count; j++)
                {
                    if (buyList[j] == girlGoods[i])
                    {
                        IsRight = true;
                        break;
                    }
                }

                if (!IsRight)
                {
                    loseWindow1.gameObject.SetActive(true);
                    return;
                }
            }

            PassLevel();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void InitGoodsData()
    {
        string[] good1 = new string[] { "烈焰蓝金口红唇膏", "女款 ", "315" };

        string[] good2 = new string[] { "包包女包牛皮大容量单肩韩版", "女款 ", "300" };

        string[] good3 = new string[] { "索尼【PS4国行游戏机】", "男款 ", "1999" };

        string[] good4 = new string[] { "新品女装一字肩雪纺性感裙子", "女款 ", "385" };

        string[] good5 = new string[] { "SK-11神仙水护肤品礼盒装", "女款 ", "1450" };

        string[] good6 = new string[] { "耐克男鞋今年夏季新款", "男款 ", "999" };

        string[] good7 = new string[] { "耐克运动套装夏季舒适宽松", "男款 ", "1088" };

        goodsList.Add(good1);
        goodsList.Add(good2);
        goodsList.Add(good3);
        goodsList.Add(good4);
        goodsList.Add(good5);
        goodsList.Add(good6);
        goodsList.Add(good7);

       
        // The required indices 0, 1, 3 and 4 are exactly the goods labelled 女款.
        girlGoods.Add(0);
        girlGoods.Add(1);
        girlGoods.Add(3);
        girlGoods.Add(4);

    }

    public void InitItemObj()
    {
        for (int i = 0; i < goodsList.Count; i++)
        {
            CreatItem(goodsList[i], i);
        }
    }

    private void CreatItem(string[] goodsData, int itemId)
    {
        GameObject i = GameObject.Instantiate(item) as GameObject;
        i.name = item.ToString();
        i.SetActive(true);
        i.transform.parent = content;
        i.transform.localPosition = Vector3.zero;
        i.transform.localScale = Vector3.one;

        // The row prefab needs children named name, sex, price and btn1, with the mark at
        // btn1/chosebg/chose.
        Text name = i.transform.Find("name").GetComponent<Text>();
        name.text = goodsData[0];
        Text sex = i.transform.Find("sex").GetComponent<Text>();
        sex.text = goodsData[1];
        Text price = i.transform.Find("price").GetComponent<Text>();
        price.text = goodsData[2];

        Button chose = i.transform.Find("btn1").GetComponent<Button>();
        GameObject select = chose.transform.Find("chosebg/chose").gameObject;
        select.SetActive(false);
        // The flag is registered as false, then the toggle below flips it, so every row starts
        // selected and the opening total is all seven prices, 6536.
        selectDic.Add(itemId, select.activeSelf);
        // Each lambda captures its own select object and itemId, so a row toggles only itself.
        chose.onClick.AddListener(
            () =>
            {
                onClickItem(select, itemId);
            }

        );
        //默认选中
        onClickItem(select, itemId);

    }

    public void onClickItem(GameObject selectObj, int id)
    {
        selectObj.SetActive(!selectObj.activeSelf);
        // The else branch covers ids never registered by CreatItem.
        if (selectDic.ContainsKey(id))
        {
            selectDic[id] = selectObj.activeSelf;

        }
        else
        {
            selectDic.Add(id, selectObj.activeSelf);
        }
        CountPriceTotle();
    }

    public void CountPriceTotle()
    {
        totalMoney = 0;
        buyList.Clear();
        foreach (var item in selectDic)
        {
            if (item.Value)
            {
                // Prices are parsed from their strings on every rebuild.
                totalMoney += int.Parse(goodsList[item.Key][2]);
                buyList.Add(item.Key);
            }
        }
        totalText.text = "合计：" + totalMoney;
    }


    public override void PassLevel()
    {
        base.PassLevel();
    }
}
