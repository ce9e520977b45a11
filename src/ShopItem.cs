using UnityEngine;
using UnityEngine.UI;
public class ShopItem : MonoBehaviour
{
    public Image itemIcon;
    public int itemPrice;
    public int itemId;
    public Button itemBuy;
    // Start is called before the first frame update
    void Start()
    {
        itemBuy.onClick.AddListener(() => OnClickBuy());
        // 1000 in PlayerPrefs marks an item as owned. A white icon shows it as bought.
        if(PlayerPrefs.GetInt("shopId"+itemId,0) == 1000)
        {
            itemIcon.color = Color.white;
        }
    }
    void OnClickBuy()
    {
        // An owned item is not sold again.
        if (PlayerPrefs.GetInt("shopId" + itemId, 0) == 1000)
        {
            return;
        }
        // The purchase must leave at least 1000 money, so the player can still pay making costs.
        // Example: price 500 needs 1500.
        if (DataManager.Instance.GetMoney() >= itemPrice + 1000)
        {
            DataManager.Instance.ChangeMoney(-itemPrice);
            PlayerPrefs.SetInt("shopId" + itemId, 1000);
            itemIcon.color = Color.white;
        }
        else
        {
            UIManager.Instance.ShowError("暂时买不起，需要预留制作成本哦！");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
