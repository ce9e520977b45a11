/*
 * Lets the player drag a UI element with the mouse and, when the element named "you" ends a drag
 * call within 30 canvas units of its sibling "target", raises the static PassLevel event.
 */
using System;
using UnityEngine;

public class Level13Item : MonoBehaviour {
    public RectTransform ItemRec;
    public RectTransform TargetRec;

    public static Action PassLevel;
    void Start() {
        ItemRec = GetComponent<RectTransform>();
        TargetRec = transform.parent.Find("target").GetComponent<RectTransform>();
    }

    public void MoveImage() {
        LevelManager.Instance.LevelTools.MoveImage(ItemRec);
        float distance = Vector2.Distance(ItemRec.anchoredPosition, TargetRec.anchoredPosition);
        // The name check lets other objects using this script be dragged without ever passing the
        // level.
        if (distance < 30 && gameObject.name.Equals("you")) {
            if (PassLevel != null) {
                PassLevel();
            }
        }
    }
}
