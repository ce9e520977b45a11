/*
 * Turns a button into a randomly labelled target. When clicked, it hides itself and raises the
 * static SuccessPoint or FailPoint event, depending on its label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level19Item01 : MonoBehaviour {
    public static Action SuccessPoint;
    public static Action FailPoint;
    private Button ItemButton;
    private Image ItemBg;
    private Text ItemText;

    // Use this for initialization
    void Start() {
        ItemButton = GetComponent<Button>();
        ItemText = GetComponentInChildren<Text>();
        ItemBg = GetComponent<Image>();
        // Range(0, 100) yields 0 to 99. The first label is chosen for 61 to 99 (39 in 100) and the
        // second for 0 to 60 (61 in 100).
        int rand = UnityEngine.Random.Range(0, 100);
        if (rand > 60) {
            ItemText.text = "美女";
        } else {
            ItemText.text = "美景";
        }
        ItemButton.onClick.AddListener(OnClickImage);
    }

    private void OnClickImage() {
        // Only the label set in the else branch counts as a success. The object is deactivated
        // before either event fires.
        if (ItemText.text.Equals("美景")) {
            gameObject.SetActive(false);
            if (SuccessPoint != null) {
                SuccessPoint();
            }
        } else {
            gameObject.SetActive(false);
            if (FailPoint != null) {
                FailPoint();
            }

        }
    }
}
