/*
 * Fading levelText with Cleartext swaps levelObj for showObj and passes a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Level45 : LevelBase
{
    public Transform levelObj;
    public Transform levelText;
    public Transform showObj;
    private float currentColor = 255;
    void Awake()
    {
        this.levelObj.gameObject.SetActive(true);
        this.showObj.gameObject.SetActive(false);
    }
    public void Cleartext()
    {
        this.currentColor -= 5;
        // The color is applied before the check, so the last call also applies 25 to the text
        // before GameOver starts.
        LevelManager.Instance.LevelTools.ClearColor(this.currentColor, this.levelText);

        if (this.currentColor < 30)
        {
            StartCoroutine(GameOver());
        }
    }

    IEnumerator GameOver()
    {
        this.levelObj.gameObject.SetActive(false);
        this.showObj.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        this.PassLevel();
    }
    void Update()
    {

    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
