/*
 * Clicking the clock hides it and runs ShowFixColor. That coroutine fades imgBg out, then brings
 * colour back through fixShader, and finally passes the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level62 : LevelBase
{
    public Button clockBtn;
    public Image imgBg;
    public Material fixShader;
    private void Start()
    {
        clockBtn.onClick.AddListener(OnClickClock);
    }

    private void OnClickClock()
    {
        clockBtn.gameObject.SetActive(false);
        StartCoroutine(ShowFixColor());
    }

    IEnumerator ShowFixColor()
    {
        // Saturation starts at 0, so the scene stays grey while imgBg fades.
        fixShader.SetFloat("_Saturation", 0);
        var bgColor = 255f;
        for (int i = 0; i < 100; i++)
        {
            // 100 steps of 2.55 take alpha from 255/255 to about 0 over at least one second. The
            // second loop then raises saturation by 0.01 per step to about 1 over at least three
            // seconds.
            bgColor -= 2.55f;
            imgBg.color = new Color(imgBg.color.r, imgBg.color.g, imgBg.color.b, bgColor / 255f);
            yield return new WaitForSeconds(0.01f);
        }
        var curColor = 0f;
        for (int i = 0; i < 100; i++)
        {
            curColor += 0.01f;
            fixShader.SetFloat("_Saturation", curColor);
            yield return new WaitForSeconds(0.03f);
        }

        PassLevel();
    }


    void Update()
    {
        
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
