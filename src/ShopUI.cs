/*
 * Runs the shop screen with two tabs, cars and houses, plus the player's money. Start shows the
 * car tab by default. Each tab button activates its own mask and content root and hides the other
 * pair. The money label follows ChangeMoney events while the object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopUI : UIBase
{
    public Button carBtn;
    public Button teaBtn;
    public Text godText;
    public GameObject carMask;
    public Button houseBtn;
    public GameObject houseMask;
    public GameObject carRoot;
    public GameObject houseRoot;
    /// <summary>
    /// Screens are rebuilt on every open, so this runs each time. The money text is filled here,
    /// and again on each ChangeMoney event, as on TeaUI.
    /// </summary>
    void Start()
    {
        teaBtn.onClick.AddListener(OnClickTea);
        godText.text = DataManager.Instance.GetMoney().ToString();
        carBtn.onClick.AddListener(OnClickCarShop);
        houseBtn.onClick.AddListener(OnClickHouseShop);
        OnClickCarShop();
    }

    private void OnClickCarShop()
    {
        carMask.SetActive(true);
        houseMask.SetActive(false);
        carRoot.SetActive(true);
        houseRoot.SetActive(false);

    }

    private void OnClickHouseShop()
    {
        carMask.SetActive(false);
        houseMask.SetActive(true);
        carRoot.SetActive(false);
        houseRoot.SetActive(true);
    }

    private void OnClickTea()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.TeaUI);
    }

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable means a screen destroyed by UIManager
    /// no longer receives money events.
    /// </summary>
    private void OnEnable()
    {
        EventManager.Instance.ChangeMoney += ChangeMoney;
    }

    private void OnDisable()
    {
        EventManager.Instance.ChangeMoney -= ChangeMoney;
    }

    private void ChangeMoney()
    {
        godText.text = DataManager.Instance.GetMoney().ToString();
    }
}
