/// <summary>
/// Lets the player drag a candle onto a cake, revealing one more candle image under candleRoot for
/// each drop, and passes only if exactly 13 are placed when the level button is pressed. MoveCandle
/// counts drops in index, Update returns the dragged candle to its start on every mouse release,
/// and OnClickLevelBtn judges the count, opening loseWindow1 on any other number.
/// </summary>
public class Level38 : LevelBase
{
    public UnityEngine.UI.Button btnLevel;
    public UnityEngine.RectTransform candleObj;
    public UnityEngine.RectTransform cakeTarget;
    public UnityEngine.RectTransform candleRoot;
    public UnityEngine.Transform loseWindow1;
    //蜡烛地板
    UnityEngine.UI.Image[] candleList;
    //摆放的index
    int index;
    UnityEngine.Vector3 firstCandlePos;
    void Start()
    {
        this.btnLevel.onClick.AddListener(this.OnClickLevelBtn);
        this.firstCandlePos = this.candleObj.localPosition;
        // GetComponentsInChildren skips inactive objects by default and includes candleRoot's own
        // Image if it has one, so the slots must be active at this point; they are hidden just
        // below and revealed in this array order.
        this.candleList = this.candleRoot.GetComponentsInChildren<UnityEngine.UI.Image>();
        this.loseWindow1.gameObject.SetActive(false);
        for (var i = 0; i < this.candleList.Length; ++i)
        {
            this.candleList[i].gameObject.SetActive(false);
        }
    }
    void OnClickLevelBtn()
    {
        if (this.index == 13)
        {
            this.PassLevel();
        }
        else
        {
            this.loseWindow1.gameObject.SetActive(true);
            UnityEngine.Debug.LogError("蜡烛数量插的不对");
        }

        for (var i = 0; i < this.candleList.Length; i++)
        {
            this.candleList[i].fillAmount = 1f;
        }
    }
    public void MoveCandle()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.candleObj);
        // Anchored positions are compared, so candleObj and cakeTarget need a shared parent space;
        // a drop within 200 units counts as one candle.
        var distance = UnityEngine.Vector2.Distance(this.candleObj.anchoredPosition, this.cakeTarget.anchoredPosition);
        if (distance < 200)
        {
            if (this.index >= this.candleList.Length)
            {
                UnityEngine.Debug.LogError("=======多了========");
                return;
            }
            // The dragged candle stays hidden until Update restores it on mouse release.
            this.candleObj.gameObject.SetActive(false);
            this.candleList[this.index].gameObject.SetActive(true);
            index++;
        }
    }
    void Update()
    {
        if (UnityEngine.Input.GetMouseButtonUp(0))
        {
            this.candleObj.gameObject.SetActive(true);
            this.candleObj.transform.localPosition = this.firstCandlePos;
        }
    }
    public override void PassLevel()
    {
        base.PassLevel();
    }
}
