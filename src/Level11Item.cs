/*
 * Button behaviour added to each car. Clicking the object named exactly Taxicar raises the static
 * PassLevel event; clicking any other car does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level11Item : MonoBehaviour
{
    private Button ItemButton;
    public static Action PassLevel;

    void Start()
    {
        ItemButton = GetComponent<Button>();
        ItemButton.onClick.AddListener(ItemClick);
    }

    void ItemClick()
    {
        if (gameObject.name.Equals("Taxicar"))
        {
            if (PassLevel != null)
            {
                PassLevel();
            }
        }
    }
}
