/*
 * Scrolls a group downward at 50 units per second and, on start, shows one random subset of its
 * ItemList children. Once its local y drops below -800, the object is destroyed, unless it is
 * named ItemImage, in which case it is only deactivated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level19Item : MonoBehaviour {
    public List<Transform> ItemList = new List<Transform>();
    /// <summary>
    /// Each array lists the ItemList indexes to show. The five patterns are single index 0, single
    /// index 1, or a pair drawn from indexes 0 to 2.
    /// </summary>
    public List<int[]> RandomItem = new List<int[]>();
    public bool isMove = true;
    // Use this for initialization
    void Start() {
        InitRandomItem();
        InitItemList();
    }

    // Update is called once per frame
    void Update() {
        if (!isMove) {
            return;
        }
        // Translate moves along the object's own axes, and deltaTime keeps the speed independent
        // of frame rate.
        transform.Translate(Vector3.down * Time.deltaTime * 50);
        if (transform.localPosition.y < -800) {
            if (!gameObject.name.Equals("ItemImage")) {
                Destroy(gameObject);
            } else {
                gameObject.SetActive(false);
            }
        }
    }

    public void InitRandomItem() {

        int[] a = new int[] { 0 };
        int[] b = new int[] { 0, 1 };
        int[] c = new int[] { 0, 2 };
        int[] d = new int[] { 1, 2 };
        int[] e = new int[] { 1 };

        RandomItem.Add(a);
        RandomItem.Add(b);
        RandomItem.Add(c);
        RandomItem.Add(d);
        RandomItem.Add(e);

    }

    public void InitItemList() {
        // Picks one pattern uniformly. For example, {0, 2} leaves items 0 and 2 active and hides
        // every other entry, including index 1 and anything beyond 2.
        int[] randoms = RandomItem[UnityEngine.Random.Range(0, RandomItem.Count)];
        for (int i = 0; i < ItemList.Count; i++) {
            ItemList[i].gameObject.SetActive(false);
            for (int j = 0; j < randoms.Length; j++) {
                if (i == randoms[j]) {
                    ItemList[i].gameObject.SetActive(true);
                }
            }
        }
    }
}
