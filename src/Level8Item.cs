/*
 * Forwards a click to the parent Level8 so it can create a target under this item's point child,
 * unless point already holds enough entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level8Item : MonoBehaviour {
    private Button TextButton;
    private Level8 level8;
    private Transform point;
    void Start() {
        TextButton = GetComponent<Button>();
        TextButton.onClick.AddListener(GetTextButtonInfo);
        level8 = GetComponentInParent<Level8>();
        point = transform.Find("point");
    }

    private void GetTextButtonInfo() {
        // The array includes point itself, so a length above 3 means point already has at least 3
        // descendants.
        Transform[] textImg = point.GetComponentsInChildren<Transform>();
        if (textImg.Length > 3) {
            return;
        }

        level8.CreateTarget(gameObject, point);
    }
}
