/*
 * Clearing a cover reveals the answer. Each ClearColor call lowers color1 by 5 and hands it to
 * LevelTools.ClearColor, and once it drops below 30, moveTrans01 is hidden. Only the fourth item
 * passes, and only after that.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level54 : LevelBase
{
    public RectTransform moveTrans01;
    public Button itemBtn1;
    public Button itemBtn2;
    public Button itemBtn3;
    public Button itemBtn4;

    public float color1 = 255;

    private void Start()
    {
        itemBtn1.onClick.AddListener(OnClickItem01);
        itemBtn2.onClick.AddListener(OnClickItem02);
        itemBtn3.onClick.AddListener(OnClickItem03);
        itemBtn4.onClick.AddListener(OnClickItem04);
    }

    void Update()
    {
        
    }

    public void ClearColor()
    {
        color1 -= 5;
        // Starting from 255, the 45th call reaches exactly 30, which still counts as visible. The
        // 46th call brings color1 to 25 and hides the cover.
        if (color1<30)
        {
            moveTrans01.gameObject.SetActive(false);
        }else
        {
            LevelManager.Instance.LevelTools.ClearColor(color1, moveTrans01);

        }
    }

    public void OnClickItem01()
    {
        Error();
    }
    public void OnClickItem02()
    {
        Error();
    }
    public void OnClickItem03()
    {
        Error();
    }
    public void OnClickItem04()
    {
        // Clicking before the cover is cleared gives an error, the same as the wrong items.
        if (color1 < 30)
        {
            PassLevel();
        }else
        {
            Error();
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
