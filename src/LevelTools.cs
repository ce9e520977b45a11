/*
 * Shared UI helpers. One moves a RectTransform to follow the mouse in canvas-local space. The
 * other sets the alpha of a Text and/or Image from a value on a 0 to 255 scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTools : MonoBehaviour {
    private Canvas canvas;
    private RectTransform rectTransform;
    private Vector2 pos;

    public void MoveImage(RectTransform image) {
        // The GameObject named Canvas is found once and cached, together with its RectTransform,
        // for all later calls.
        if (canvas == null) {
            canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        }
        if (rectTransform == null) {
            rectTransform = canvas.GetComponent<RectTransform>();
        }
        // Converts the mouse position into the canvas's local space using its camera. If the point
        // cannot be mapped, the image keeps its position.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, canvas.worldCamera, out pos)) {
            image.anchoredPosition = pos;
            // Z is reset to 0 so the dragged element stays in the canvas plane.
            image.transform.localPosition = new Vector3(image.transform.localPosition.x, image.transform.localPosition.y, 0);
        }

    }

    public void ClearColor(float currentColor, Transform clearObj) {
        if (clearObj.GetComponent<Text>() != null) {
            Text text = clearObj.GetComponent<Text>();
            // currentColor is on a 0 to 255 scale; for example, 128 gives an alpha of about 0.502.
            // RGB is kept, and an object with both components gets both updated.
            text.color = new Color(text.color.r, text.color.g, text.color.b, currentColor / 255.0f);

        }
        if (clearObj.GetComponent<Image>() != null) {
            Image image = clearObj.GetComponent<Image>();
            image.color = new Color(image.color.r, image.color.g, image.color.b, currentColor / 255.0f);
        }
    }
}
