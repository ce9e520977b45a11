/*
 * Counts items from a spawner toward a goal of MAX_NUM, keeping progress across restarts in
 * LevelManager.level19Num. Items are cloned from ItemObj every half second, and their outcomes
 * arrive through the static SuccessPoint and FailPoint events of Level19Item01. A failure stops
 * spawning and opens a panel with a five-second countdown. Watching an ad in that window restarts
 * with progress kept, while the countdown ending or the reset button restarts from zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level19 : LevelBase
{
    public GameObject ItemObj;
    public Transform ContentObj;
    private Vector3 FirstPos;
    public Text ShowNumText;
    public const int MAX_NUM = 20;
    public Transform vedioTrans;
    public Button vedioBtn;
    public Text timeText;
    public Level19Item item19;
    public Button RestBtn;
    private int index;
    private Coroutine createItemCoroutine;

    private void Start()
    {
        vedioBtn.onClick.AddListener(OnClickVedio);
        RestBtn.onClick.AddListener(OnClickRest);
        FirstPos = ItemObj.transform.localPosition;
        createItemCoroutine = StartCoroutine(CreateItem());
        vedioTrans.gameObject.SetActive(false);
        // Restores saved progress, so after an ad-backed restart the counter resumes where it
        // stopped.
        index = LevelManager.Instance.level19Num;
        ShowNumText.text = index + "/ " +MAX_NUM;
    }

    IEnumerator CreateItem()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            GameObject go = Instantiate(ItemObj);
            go.SetActive(true);
            go.transform.parent = ContentObj;
            go.transform.localPosition = FirstPos;
            go.transform.localScale = Vector3.one;
        }
    }


    /// <summary>
    /// Static events outlive this component, so the handlers are removed in OnDisable to stop a
    /// destroyed level from receiving calls.
    /// </summary>
    private void OnEnable()
    {
        Level19Item01.SuccessPoint += SuccessPoint;
        Level19Item01.FailPoint += FailPoint;
    }

    private void OnDisable()
    {
        Level19Item01.SuccessPoint -= SuccessPoint;
        Level19Item01.FailPoint -= FailPoint;
    }


    private void SuccessPoint()
    {
        index++;
        ShowNumText.text = index + "/" + MAX_NUM;

        if (index >= MAX_NUM)
        {
            PassLevel();
        }
    }

    void FailPoint()
    {
        UIManager.Instance.ShowError("还想看美女？？");
        item19.isMove = false;

        if (createItemCoroutine != null)
        {
            StopCoroutine(createItemCoroutine);
            createItemCoroutine = null;
        }
        vedioTrans.gameObject.SetActive(true);

        StartCoroutine(CountTime());
    }

    void OnClickRest()
    {
        LevelManager.Instance.level19Num = 0;
        RestLevel();
    }

    void OnClickVedio()
    {
        AdManager.Instance.ShowAd((result) =>
        {
            if (result)
            {
                LevelManager.Instance.level19Num = index;
                RestLevel();
            }
        });
    }

    IEnumerator CountTime()
    {
        for (int i = 0; i < 5; i++)
        {
            // Shows 5, 4, 3, 2, 1, each for one second, so the restart comes about five seconds
            // after the failure.
            timeText.text = (5 - i) + "";
            yield return new WaitForSeconds(1f);
        }

        vedioTrans.gameObject.SetActive(false);
        LevelManager.Instance.level19Num = 0;
        RestLevel();
    }
}
