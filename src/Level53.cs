/*
 * Of the four buttons, only the second passes the level. The other three share one handler that
 * reports an error.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level53 : LevelBase
{
    public Button ziBtn01;
    public Button ziBtn02;
    public Button ziBtn03;
    public Button ziBtn04;
    private void Start()
    {
        ziBtn01.onClick.AddListener(OnClickError);
        ziBtn02.onClick.AddListener(OnClickRight);
        ziBtn03.onClick.AddListener(OnClickError);
        ziBtn04.onClick.AddListener(OnClickError);
    }

    void Update()
    {

    }

    private void OnClickRight()
    {
        PassLevel();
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
