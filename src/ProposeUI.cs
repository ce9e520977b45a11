/*
 * Runs a one-time purchase screen. Start reads the PlayerPrefs key "ProposeUI": the value 1000
 * means already bought and shows the first role view; any other value shows the blocking overlay
 * with all role views hidden. After buying, each role button advances the view by one step, from
 * the first view to the third. Reaching the third view unlocks the back button to TeaUI and
 * requests an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProposeUI : UIBase
{
    public Button shopBtn;
    public Button buyBtn;
    public GameObject keepOutObj;
    public GameObject Role01;
    public GameObject Role02;
    public GameObject Role03;
    public Button roleBtn01;
    public Button roleBtn02;

    /// <summary>
    /// Set only in OnClickRole02 and never saved. Each new instance therefore starts locked, and
    /// the back button works only after the third view is reached during that opening.
    /// </summary>
    private bool isLock;

    private void Start()
    {
        shopBtn.onClick.AddListener(OnClickBack);
        buyBtn.onClick.AddListener(OnClickBuy);
        roleBtn01.onClick.AddListener(OnClickRole01);
        roleBtn02.onClick.AddListener(OnClickRole02);
        if (PlayerPrefs.GetInt("ProposeUI", 0) == 1000)
        {
            keepOutObj.gameObject.SetActive(false);
            Role01.gameObject.SetActive(true);
            Role02.gameObject.SetActive(false);
            Role03.gameObject.SetActive(false);
        }
    else
        {
            Role01.gameObject.SetActive(false);
            Role02.gameObject.SetActive(false);
            Role03.gameObject.SetActive(false);
            keepOutObj.gameObject.SetActive(true);
        }
    }

    private void OnClickBack()
    {
        if (!isLock)
        {
            UIManager.Instance.ShowError("咱还是个解谜游戏哦！");
            return;
        }
        UIManager.Instance.OpenUI(UIScreenEnum.TeaUI);
    }

    private void OnClickBuy()
    {
        // The check asks for 1000 more than the price, so at least 1000 is left after paying. With
        // exactly 101000 the player ends at 1000, and with 100999 the purchase is refused.
        if (DataManager.Instance.GetMoney() >= 101000)
        {
            DataManager.Instance.ChangeMoney(-100000);
            keepOutObj.gameObject.SetActive(false);
            // Start tests for this saved 1000, so the purchase carries over to later openings.
            PlayerPrefs.SetInt("ProposeUI", 1000);
            Role01.gameObject.SetActive(true);
            Role02.gameObject.SetActive(false);
            Role03.gameObject.SetActive(false);
        }
        else
        {
            UIManager.Instance.ShowError("暂时买不起，需要预留制作成本哦！");
        }
    }

    private void OnClickRole01()
    {
        Role01.gameObject.SetActive(false);
        Role02.gameObject.SetActive(true);
        Role03.gameObject.SetActive(false);
    }

    private void OnClickRole02()
    {
        Role01.gameObject.SetActive(false);
        Role02.gameObject.SetActive(false);
        Role03.gameObject.SetActive(true);
        isLock = true;
        AdManager.Instance.ShowAd(delegate (bool result)
        {
        });
    }

    private void Update()
    {
    }
}
