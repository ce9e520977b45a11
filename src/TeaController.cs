/*
 * Builds and refreshes the tea list inside content. Awake hides the item template and clones it
 * once per current-level tea. While the controller is enabled, it listens for RefreshTea to rebind
 * each existing item to fresh data.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeaController : MonoBehaviour {
    public GameObject itemObj;
    public Transform content;
    private List<TeaItem> items = new List<TeaItem>();

    void Awake() {
        itemObj.gameObject.SetActive(false);
        InitTea();
    }

    void OnEnable() {
        // Subscribing in OnEnable and unsubscribing in OnDisable means a disabled controller
        // receives no refreshes.
        EventManager.Instance.RefreshTea += RefreshTea;
    }

    void OnDisable() {
        EventManager.Instance.RefreshTea -= RefreshTea;
    }

    public void InitTea() {
        List<TeaTemplate> teas = TeaManager.Instance.GetCurLevelTea();
        for (int i = 0; i < teas.Count; i++) {
            GameObject item = Instantiate(itemObj);
            // Rotation, scale and position are reset after parenting, so each clone lays out under
            // content regardless of where the template sat.
            item.transform.parent = content;
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.SetActive(true);
            TeaItem ItemScript = item.GetComponent<TeaItem>();
            ItemScript.InitItem(teas[i]);
            items.Add(ItemScript);
        }
    }

    public void RefreshTea() {
        List<TeaTemplate> teas = TeaManager.Instance.GetCurLevelTea();
        for (int i = 0; i < teas.Count; i++) {
            // Teas are matched to the existing items purely by index.
            TeaItem item = items[i];
            item.InitItem(teas[i]);
        }
    }

    void Update() {

    }
}
