/*
 * The player drags yard and releases it. UpPoint passes if the release point is within 30 units of
 * a randomly chosen ring and otherwise snaps yard back to its start. Clicking a ring directly
 * counts as an error.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level47 : LevelBase
{
    public RectTransform yard;
    public RectTransform[] rings;
    private Vector3 firsPos;
    private RectTransform curRing;
    void Start()
    {
        this.firsPos = this.yard.transform.localPosition;
        // Integer Random.Range excludes its upper bound, so one of rings 0 to 3 is picked, and
        // rings needs at least four entries.
        var index = Random.Range(0, 4);
        this.curRing = this.rings[index];
        for (var i = 0; i < this.rings.Length; ++i)
        {
            this.rings[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(this.OnClickError);
        }
    }

    public void OnClickError()
    {
        this.Error(string.Empty);
    }

    public void DragYard()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.yard);
    }

    public void UpPoint()
    {
        var distance = Vector2.Distance(this.yard.localPosition, this.curRing.localPosition);
        if (distance < 30)
        {
            Debug.LogError("=========正确====" + distance);
            this.PassLevel();
        }
        else
        {
            this.yard.transform.localPosition = this.firsPos;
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
