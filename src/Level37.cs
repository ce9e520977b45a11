/*
 * Drag puzzle: gifts 1 to 3 are dragged through LevelTools.MoveImage, and one released within 30
 * units of gift4 is hidden and counted. After three counted drops, gift4 is swapped for gift5 and
 * the level passes. Gift4, the target, can be dragged too.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level37 : LevelBase
{
    public RectTransform gift1;
    public RectTransform gift2;
    public RectTransform gift3;
    public RectTransform gift4;
    public RectTransform gift5;
    int index;
    // Use this for initialization
    void Start()
    {
        // gift5 is the finished image, hidden until CheckGameState swaps it in.
        gift5.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MoveGift1()
    {
        LevelManager.Instance.LevelTools.MoveImage(gift1);
       // Compares anchored positions; a gap of (18, 24) is exactly 30 and does not count.
       float far= Vector2.Distance(gift1.anchoredPosition, gift4.anchoredPosition);

        if(far<30)
        {
            gift1.gameObject.SetActive(false);
            CheckGameState();
        }
    }

    public void MoveGift2()
    {
        LevelManager.Instance.LevelTools.MoveImage(gift2);
        float far = Vector2.Distance(gift2.anchoredPosition, gift4.anchoredPosition);

        if (far < 30)
        {
            gift2.gameObject.SetActive(false);
            CheckGameState();
        }
    }

    public void MoveGift3()
    {
        LevelManager.Instance.LevelTools.MoveImage(gift3);
        float far = Vector2.Distance(gift3.anchoredPosition, gift4.anchoredPosition);

        if (far < 30)
        {
            gift3.gameObject.SetActive(false);
            CheckGameState();
        }
    }

    public void MoveGift4()
    {
        LevelManager.Instance.LevelTools.MoveImage(gift4);
        float far = Vector2.Distance(gift4.anchoredPosition, gift4.anchoredPosition);
    }

    public void CheckGameState()
    {
        index++;
        // Three counted drops are needed before the swap and pass.
        if(index>=3)
        {
            gift4.gameObject.SetActive(false);
            gift5.gameObject.SetActive(true);
            PassLevel();
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
