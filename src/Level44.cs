/*
 * Two stars are dragged toward each other; once their anchored positions are within 60 units they
 * are replaced by a single star and a text. Fading that text through ClearText then passes the
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level44 : LevelBase
{
    public RectTransform star1;
    public RectTransform star2;
    public Transform star;
    public Transform text;

    float color = 255;

    void Awake()
    {
        this.star1.gameObject.SetActive(true);
        this.star2.gameObject.SetActive(true);
        this.star.gameObject.SetActive(false);
        this.text.gameObject.SetActive(false);
    }

    public void MoveStar01()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.star1);
        var distance = Vector2.Distance(this.star1.anchoredPosition, this.star2.anchoredPosition);
        if (distance < 60)
        {
            // Dragging either star can trigger the merge, since the distance is checked after each
            // move.
            this.CheckStar();
        }
    }
    public void MoveStar02()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.star2);
        var distance = Vector2.Distance(this.star1.anchoredPosition, this.star2.anchoredPosition);
        if (distance < 60)
        {
            this.CheckStar();
        }
    }

    public void CheckStar()
    {
        this.star1.gameObject.SetActive(false);
        this.star2.gameObject.SetActive(false);
        this.star.gameObject.SetActive(true);
        this.text.gameObject.SetActive(true);
    }

    public void ClearText()
    {
        // Starting at 255 in steps of 5, the 46th call reaches 25 and passes; each earlier call
        // applies the new value to the text.
        this.color -= 5;
        if (this.color < 30)
        {
            this.PassLevel();
        }
        else
        {
            LevelManager.Instance.LevelTools.ClearColor(this.color, this.text);
        }
    }


    public override void PassLevel()
    {
        base.PassLevel();
    }
}
