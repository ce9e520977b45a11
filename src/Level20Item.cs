/*
 * Makes a UI element draggable toward Target. When a drag call leaves it within 10 canvas units,
 * it calls LevelResult on its parent Level20 and deactivates itself.
 */
using UnityEngine;

public class Level20Item : MonoBehaviour {
    public RectTransform Target;
    private RectTransform ItemRect;
    private Level20 Level;
    void Start() {
        Level = GetComponentInParent<Level20>();
        ItemRect = GetComponent<RectTransform>();
    }

    public void MoveObj() {
        LevelManager.Instance.LevelTools.MoveImage(ItemRect);
        float distance = Vector2.Distance(Target.anchoredPosition, ItemRect.anchoredPosition);
        if (distance < 10) {
            Level.LevelResult();
            gameObject.SetActive(false);
        }
    }
}
