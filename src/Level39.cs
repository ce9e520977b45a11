/*
 * Four answer buttons: j04btn passes the level, and each of the other three reports an error
 * through Error with an empty message.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class Level39 : LevelBase
{
    public Button j01btn;
    public Button j02btn;
    public Button j03btn;
    public Button j04btn;

    void Start()
    {
        this.j01btn.onClick.AddListener(this.OnClickError);
        this.j02btn.onClick.AddListener(this.OnClickError);
        this.j03btn.onClick.AddListener(this.OnClickError);
        this.j04btn.onClick.AddListener(this.PassLevel);
    }
    void OnClickError()
    {
        this.Error(string.Empty);
    }
    void Update()
    {

    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
