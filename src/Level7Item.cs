/*
 * Hides the child marker at Image/point on start and shows it when the button is clicked; later
 * clicks leave it shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level7Item : MonoBehaviour {
    private Button ItemButon;
    private Transform PointObj;
    void Start() {
        ItemButon = GetComponent<Button>();
        PointObj = transform.Find("Image/point");
        PointObj.gameObject.SetActive(false);
        ItemButon.onClick.AddListener(OnClickItem);
    }

    private void OnClickItem() {
        PointObj.gameObject.SetActive(true);
    }
}
