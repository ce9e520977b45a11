/*
 * Builds a numbered button whose GameObject name serves as both its label and its value. A click
 * passes that number to the assigned Level32 through AddItemNum.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level32Item : MonoBehaviour {
    private Text ItemText;
    private Button ItemButton;
    public Level32 level32;

    // Use this for initialization
    void Start() {

        ItemButton = GetComponent<Button>();
        ItemText = GetComponentInChildren<Text>();

        ItemButton.onClick.AddListener(ItemNum);
        ItemText.text = gameObject.name;
    }

    void ItemNum() {
        // Int32.Parse throws if the object's name is not an integer.
        level32.AddItemNum(Int32.Parse(gameObject.name));
    }

    // Update is called once per frame
    void Update() {

    }
}
