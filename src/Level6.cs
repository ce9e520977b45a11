/*
 * Five buttons offer an answer: the fifth passes and the rest report an error. TreeMove lets the
 * tree follow the pointer.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level6 : LevelBase {

	public Button button01;
    public Button button02;
    public Button button03;
    public Button button04;
    public Button button05;

    public RectTransform TreeObj;

    private Canvas canvas;//画布
    private RectTransform rectTransform;//画布的rect
    void Start () {
        button01.onClick.AddListener(LoseLevel);
        button02.onClick.AddListener(LoseLevel);
        button03.onClick.AddListener(LoseLevel);
        button04.onClick.AddListener(LoseLevel);
        button05.onClick.AddListener(WinLevel);

        // Find needs an active object named exactly Canvas that has a Canvas component; otherwise
        // these lines fail.
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        rectTransform = canvas.GetComponent<RectTransform>();
    }

    private void LoseLevel()
    {
        Error();
    }
    private void WinLevel()
    {
        PassLevel();
    }


    /// <summary>
    /// Converts Input.mousePosition into the canvas rect's local space using the canvas camera. The
    /// tree moves there only when the conversion succeeds.
    /// </summary>
    public void TreeMove()
    {
        //获取鼠标坐标
        Vector2 mousePosition;

        //把屏幕坐标转换成画布坐标
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, canvas.worldCamera, out mousePosition))
        {
            //设置坐标
            TreeObj.anchoredPosition = mousePosition;
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
