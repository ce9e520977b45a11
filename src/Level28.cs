/*
 * Two items are dragged onto a pot; each one that comes within 30 units of it is hidden, sets its
 * flag and refreshes the pot's water image. The level passes once both have arrived.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level28 : LevelBase
{
    public Color WaterColor;
    public Color Color999;
    public RectTransform RectWater;
    public RectTransform Rect999;
    public RectTransform RectPot;
    public Image WaterImage;

    /// <summary>
    /// Each flag is only ever set to true, so the drop order does not matter.
    /// </summary>
    private bool have999;
    private bool haveWater;

    private void Start()
    {

    }

    public void MoveWater()
    {
        LevelManager.Instance.LevelTools.MoveImage(RectWater);
        var dis = Vector2.Distance(RectPot.anchoredPosition, RectWater.anchoredPosition);
        if (dis < 30)
        {
            haveWater = true;
            RectWater.gameObject.SetActive(false);
            GetHotWater999();
        }
    }

    public void Move999()
    {
        LevelManager.Instance.LevelTools.MoveImage(Rect999);
        var dis = Vector2.Distance(RectPot.anchoredPosition, Rect999.anchoredPosition);
        if (dis < 30)
        {
            have999 = true;
            Rect999.gameObject.SetActive(false);
            GetHotWater999();
        }
    }

    /// <summary>
    /// Colour follows have999 and fill follows haveWater. Example: 999 dropped first gives Color999
    /// at fill 0.15; the water then raises fill to 1 and passes.
    /// </summary>
    private void GetHotWater999()
    {
        if (have999)
        {
            WaterImage.color = Color999;
        }
        else
        {
            WaterImage.color = WaterColor;
        }

        if (haveWater)
        {
            WaterImage.fillAmount = 1;
        }
        else
        {
            WaterImage.fillAmount = 0.15f;
        }

        if (have999 && haveWater)
        {
            PassLevel();
        }
    }


    public override void PassLevel()
    {
        base.PassLevel();
    }
}
