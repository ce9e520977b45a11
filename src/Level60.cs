/*
 * The sBtn button only logs a message. The level passes through ClearColor, which lowers curColor
 * by 5 per call and hands it to LevelTools.ClearColor.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level60 : LevelBase
{
    public RectTransform clearObj;
    public Button sBtn;

    private float curColor = 255;
    private void Start()
    {
        sBtn.onClick.AddListener(OnClickSBtn);
    }

    private void OnClickSBtn()
    {
        Debug.LogError("=====错误======");
    }


    public void ClearColor()
    {
        curColor -= 5;
        // Starting from 255, the 46th call reaches 25 and passes. Any later call still meets this
        // condition, because nothing stops the count.
        if (curColor<30)
        {
            PassLevel();
            Debug.LogError("=====正确======");
        }
        LevelManager.Instance.LevelTools.ClearColor(curColor, clearObj);
    }


    public override void PassLevel()
    {
        base.PassLevel();
    }

    private void Update()
    {
        
    }
}
