/*
 * The same button needs two clicks. The first shows obj, changes LevelText and sets isPass; the
 * second passes. Closing the menu only hides obj, so isPass stays set.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level7 : LevelBase {

    public Button buttonLevel;
    public Text LevelText;
    public Button CloseMeun;

    public GameObject obj;

    private bool isPass;
    void Start () {
        obj.SetActive(false);
        buttonLevel.onClick.AddListener(OnPassLevel);
        CloseMeun.onClick.AddListener(CloseMenuObj);
    }

    private void CloseMenuObj()
    {
        obj.SetActive(false);
    }

    private void OnPassLevel()
    {
        if (isPass)
        {
            PassLevel();

        }else
        {
            obj.SetActive(true);
            LevelText.text = "买单";
            isPass = true;
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }

}
