/*
 * Runner level in which StartLevel hides the start panel and sets IsStart, after which Update
 * scrolls the street left at 6 units per second. Level15Item reports Success, which passes, or one
 * of two failures. On a failure with a video ready, the start panel returns with a button that
 * passes by watching an ad, plus a countdown that resets the level. Without a video, the level
 * resets at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level15 : LevelBase
{
    public Transform streetObj;
    public Button StartLevel;
    public Button Btn02;
    public Text TimeText;
    public bool IsStart;
    public Level15Item levelItem;
    public GameObject startObj;

    public Level15()
    {

    }

    void Start()
    {
        StartLevel.onClick.AddListener(StartLevelGame);
        Btn02.onClick.AddListener(VideoPass);
        Btn02.gameObject.SetActive(false);
        StartLevel.gameObject.SetActive(true);
    }

    void VideoPass()
    {
        // The level passes only when the ad reports success; a failed ad leaves it as it is.
        AdManager.Instance.ShowAd((result =>
        {
            if (result)
            {
                PassLevel();
            }
        }));
    }

    void StartLevelGame()
    {
        IsStart = true;
        startObj.SetActive(false);
    }

    void ResetGame()
    {
        RestLevel();
    }

    void Update()
    {
        if (!IsStart)
        {
            return;
        }
        streetObj.Translate(Vector3.left * Time.deltaTime * 6);
    }

    private void OnEnable()
    {
        levelItem.Success += PassLevel;
        levelItem.Fail01 += Fail01;
        levelItem.Fail02 += Fail02;
    }

    private void OnDisable()
    {
        levelItem.Success -= PassLevel;
        levelItem.Fail01 -= Fail01;
        levelItem.Fail02 -= Fail02;
    }

    private void Fail01()
    {
        if (AdManager.Instance.GetVideoReady())
        {
            StartCoroutine(ShowVedio());
        }
        else
        {
            ResetGame();
        }
    }

    private void Fail02()
    {
        if (AdManager.Instance.GetVideoReady())
        {
            StartCoroutine(ShowVedio());
        }
        else
        {
            ResetGame();
        }
    }

    IEnumerator ShowVedio()
    {
        Btn02.gameObject.SetActive(true);
        StartLevel.gameObject.SetActive(false);
        startObj.gameObject.SetActive(true);
        IsStart = false;
        int index = 5;
        // Six one-second waits show 5, 4, 3, 2, 1, 0 in TimeText, and then the level resets.
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(1);
            TimeText.text = (index - i) + "";
        }
        ResetGame();
    }
}
