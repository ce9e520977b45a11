/*
 * The level passes when the typed number is 5; any other input is an error.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level57 : LevelBase
{
    public InputField inptField;

    public Button surBtn;
    private void Start()
    {
        surBtn.onClick.AddListener(OnClickSure);
    }

    private void OnClickSure()
    {
        int aa = 0;
        try
        {
            aa = int.Parse(inptField.text);

        }catch(System.Exception)
        {
            // Empty, non-numeric or out-of-range text makes int.Parse throw, and the fallback 0
            // then fails the check. Leading or trailing spaces, and forms like "05", still parse
            // to 5.
            aa = 0;
        }
        
        if (aa == 5)
        {
            PassLevel();
        }
        else
        {
            Error();
        }
    }


    void Update()
    {
        
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
