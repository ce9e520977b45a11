/*
 * The phone button needs two clicks. The first hides DarkObj and shows OpenPhone, and a click
 * while OpenPhone is active passes. The four other buttons report an error.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level9 : LevelBase {

    public Button PhoneButton;

    public Button ErrorButton1;
    public Button ErrorButton2;
    public Button ErrorButton3;
    public Button ErrorButton4;

    public GameObject DarkObj;

    public GameObject OpenPhone;
    

    void Start () {
        PhoneButton.onClick.AddListener(OnClickPhone);
        ErrorButton1.onClick.AddListener(OnClickError);
        ErrorButton2.onClick.AddListener(OnClickError);
        ErrorButton3.onClick.AddListener(OnClickError);
        ErrorButton4.onClick.AddListener(OnClickError);
        OpenPhone.SetActive(false);
    }

    private void OnClickPhone()
    {
        // Start leaves OpenPhone inactive, so the first click can never pass.
        if (OpenPhone.activeSelf)
        {
            PassLevel();
        }else
        {
            DarkObj.SetActive(false);
            OpenPhone.SetActive(true);
        }
    }

    private void OnClickError()
    {
        Error();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
