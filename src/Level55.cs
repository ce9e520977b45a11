/*
 * Start wires five buttons: the first passes the level, and the other four report an error through
 * the shared OnClickError.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level55 : LevelBase
{
    public Button yfBtn01;
    public Button yfBtn02;
    public Button yfBtn03;
    public Button yfBtn04;
    public Button yfBtn05;
    private void Start()
    {
        yfBtn01.onClick.AddListener(OnclickRight);
        yfBtn02.onClick.AddListener(OnClickError);
        yfBtn03.onClick.AddListener(OnClickError);
        yfBtn04.onClick.AddListener(OnClickError);
        yfBtn05.onClick.AddListener(OnClickError);
    }

    public void OnclickRight()
    {
        PassLevel();
    }

    public void OnClickError()
    {
        Error();
    }
    void Update()
    {
        
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
