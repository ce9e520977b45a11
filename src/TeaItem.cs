/*
 * Shows one tea's name, grade, cost, price and icon, and handles its upgrade button. Below grade
 * 5, the button appears with an animation once purchases reach the threshold. Clicking it upgrades
 * the tea and raises RefreshTea, so every listening controller rebinds its items.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeaItem : MonoBehaviour {
    public Image iconImage;
    public Text levelText;
    public Text nameText;
    public Text costText;
    public Text priceText;
    public Button gradButton;
    public GameObject expBack;
    public Image expBar;
    public GameObject mask;
    public GameObject lockObj;
    public Animator Anim;
    public TeaTemplate curTeat;

    void Start() {
        gradButton.onClick.AddListener(OnClickGrade);
    }

    public void InitItem(TeaTemplate tea) {
        curTeat = tea;
        nameText.text = tea.name;
        levelText.text = "LV" + tea.curGrade;
        costText.text = "成本：" + tea.cost;
        priceText.text = "售价：" + tea.price;
        // The sprite is loaded from the Resources folder Milkytea using the tea's icon name.
        iconImage.sprite = Resources.Load<Sprite>("Milkytea/" + tea.icon);
        // The mask covers teas whose condition exceeds the player's total money.
        mask.gameObject.SetActive(!tea.isCanBuy);

        // Grade 5 is the top grade, so both the experience bar and the upgrade button are hidden.
        if (tea.curGrade == 5) {
            expBar.gameObject.SetActive(false);
            gradButton.gameObject.SetActive(false);
        } else {
            if (tea.curBuyNum >= tea.upGrade) {
                gradButton.gameObject.SetActive(true);
                expBack.gameObject.SetActive(false);
                Anim.Play("btnAnim");
            } else {
                gradButton.gameObject.SetActive(false);
                expBack.gameObject.SetActive(true);
                // Progress is purchases divided by the threshold; for example, 3 of 10 fills 0.3.
                // The float casts avoid integer division, which would give 0.
                expBar.fillAmount = (float)tea.curBuyNum / (float)tea.upGrade;
            }
        }
    }

    private void OnClickGrade() {
        // Upgrades by type. The refresh that follows rebinds this item to the template for the new
        // grade.
        TeaManager.Instance.UpGrade(curTeat.type);
        Anim.Play("itemAnim");
        if (EventManager.Instance.RefreshTea != null) {
            EventManager.Instance.RefreshTea();
        }
    }

    void Update() {

    }
}
