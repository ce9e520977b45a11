/*
 * Opens this item's cap when its button is clicked. The parent Level26 first closes every cap,
 * then stores this ItemID as current, and the cap is tilted to OpenAngle degrees around z.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level26Item : MonoBehaviour {
    public Button ItemButton;
    public Transform ItemCap;
    private Level26 level26;
    public int ItemID;
    public float OpenAngle = -30;
    void Start() {
        level26 = GetComponentInParent<Level26>();
        ItemButton.onClick.AddListener(OnClickItem);
    }

    private void OnClickItem() {
        level26.CloseAllCap();
        level26.CurrentId = ItemID;
        ItemCap.transform.localEulerAngles = new Vector3(0, 0, OpenAngle);

    }
}
