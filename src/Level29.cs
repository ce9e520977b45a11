/*
 * Drag-and-drop puzzle in which four UI items are moved through the shared LevelTools.MoveImage
 * helper and dropped onto a target rectangle. An item that ends up within 60 units of the target
 * is hidden, and its number (1 to 4) is appended to a shared list. Tapping the target's button
 * checks that list. The right combination lights the target and, via a coroutine, passes the
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level29 : LevelBase {

    public RectTransform itemO1;
    public RectTransform item02;
    public RectTransform item03;
    public RectTransform item04;

    public RectTransform dfbTrans;
    public Button dfbBtn;

    public Transform dfbLight;

    /// <summary>
    /// Numbers of the items dropped so far, in drop order; filled by the MoveItem methods and read
    /// by CheckDfb.
    /// </summary>
    List<int> items = new List<int>();
    /// <summary>
    /// Set when StartPass first runs, so the pass sequence happens at most once.
    /// </summary>
    bool passing;

    void Awake()
    {
        // The light marks success and starts hidden.
        dfbLight.gameObject.SetActive(false);
        dfbBtn.onClick.AddListener(CheckDfb);
    }


    public void MoveItemO1()
    {
        LevelManager.Instance.LevelTools.MoveImage(itemO1);
        // The item counts as dropped only when its anchored position is under 60 units from the
        // target's; for example a gap of (36, 48) is exactly 60 and does not count.
        float far = Vector2.Distance(itemO1.anchoredPosition, dfbTrans.anchoredPosition);

        if (far < 60f)
        {
            // Hiding the item takes it out of play; its number is kept for CheckDfb.
            itemO1.gameObject.SetActive(false);
            items.Add(1);
        }
    }

    public void MoveItemO2()
    {
        LevelManager.Instance.LevelTools.MoveImage(item02);
        float far = Vector2.Distance(item02.anchoredPosition, dfbTrans.anchoredPosition);

        if (far < 60f)
        {
            item02.gameObject.SetActive(false);
            items.Add(2);
        }

    }

    public void MoveItemO3()
    {
        LevelManager.Instance.LevelTools.MoveImage(item03);
        float far = Vector2.Distance(item03.anchoredPosition, dfbTrans.anchoredPosition);

        if (far < 60f)
        {
            item03.gameObject.SetActive(false);
            items.Add(3);
        }
    }

    public void MoveItemO4()
    {
        LevelManager.Instance.LevelTools.MoveImage(item04);
        float far = Vector2.Distance(item04.anchoredPosition, dfbTrans.anchoredPosition);

        if (far < 60f)
        {
            item04.gameObject.SetActive(false);
            items.Add(4);
        }
    }

    public void CheckDfb()
    {
        // Flags for item 2, item 3, and any other item (1 or 4).
        bool i2 = false, g3 = false, o4 = false;

        for (int i = 0; i < items.Count; i++)
        {
            // Any value other than 2 or 3 sets o4, so dropping either item 1 or item 4 spoils the
            // answer.
            if (items[i] == 2)
                i2 = true;
            else if (items[i] == 3)
                g3 = true;
            else
                o4 = true;
        }

        Debug.LogError("========CheckDfb=====" + i2 + g3 + o4);
        // Passes only when items 2 and 3 are both in the target and neither 1 nor 4 is; order and
        // repeats do not matter.
        if (i2 && g3 && !o4)
        {
            StartCoroutine(StartPass());
        }
    }


    IEnumerator StartPass()
    {
        // The light stays on for one second before the level reports success; later taps do not
        // pass again.
        if (passing)
        {
            yield break;
        }
        passing = true;
        dfbLight.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        PassLevel();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
