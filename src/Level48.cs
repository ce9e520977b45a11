/*
 * Four flowers can be dragged onto the flowers1 target, and each one brought within 30 units of it
 * disappears. PackFlower passes only if flowers 02 and 04 were dropped and 01 and 03 were not. Any
 * other mix reports an error and restores all four to their starting places.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level48 : LevelBase
{
    public RectTransform flower01;
    public RectTransform flower02;
    public RectTransform flower03;
    public RectTransform flower04;
    public GameObject flowers1;
    public GameObject flowers2;
    public Button packBtn;


    private Vector3 firstPos01;
    private Vector3 firstPos02;
    private Vector3 firstPos03;
    private Vector3 firstPos04;
    void Start()
    {
        this.flowers1.SetActive(true);
        this.flowers2.SetActive(false);
        this.packBtn.onClick.AddListener(this.PackFlower);
        // Start positions are saved so that a wrong pack can put every flower back.
        this.firstPos01 = this.flower01.localPosition;
        this.firstPos02 = this.flower02.localPosition;
        this.firstPos03 = this.flower03.localPosition;
        this.firstPos04 = this.flower04.localPosition;
    }

    public void MoveFlower01()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.flower01);
        // A flower is hidden as soon as a move call leaves it within range, without waiting for
        // release.
        if (this.CheckFlower(this.flower01))
            this.flower01.gameObject.SetActive(false);
    }
    public void MoveFlower02()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.flower02);
        if (this.CheckFlower(this.flower02))
            this.flower02.gameObject.SetActive(false);
    }
    public void MoveFlower03()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.flower03);
        if (this.CheckFlower(this.flower03))
            this.flower03.gameObject.SetActive(false);
    }
    public void MoveFlower04()
    {
        LevelManager.Instance.LevelTools.MoveImage(this.flower04);
        if (this.CheckFlower(this.flower04))
            this.flower04.gameObject.SetActive(false);
    }

    /// <summary>
    /// Local positions are compared, so each flower and flowers1 need a shared parent space for the
    /// 30-unit test to hold.
    /// </summary>
    public bool CheckFlower(RectTransform flower)
    {
        //计算图片距离目标终点的距离
        var distance = Vector2.Distance(flower.localPosition, this.flowers1.transform.localPosition);
        if (distance < 30)
        {
            return true;
        }
        return false;
    }

    public void PackFlower()
    {
        // Hidden means dropped: dropping only 02 and 04 leaves 01 and 03 active and passes, while
        // also dropping 01 fails.
        if (this.flower02.gameObject.activeSelf == false || this.flower04.gameObject.activeSelf == false || this.flower01.gameObject.activeSelf || this.flower03.gameObject.activeSelf)
        {
            this.Error(string.Empty);
            this.flower01.localPosition = this.firstPos01;
            this.flower02.localPosition = this.firstPos02;
            this.flower03.localPosition = this.firstPos03;
            this.flower04.localPosition = this.firstPos04;
            this.flower01.gameObject.SetActive(true);
            this.flower02.gameObject.SetActive(true);
            this.flower03.gameObject.SetActive(true);
            this.flower04.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("选择正确");
            // On success flowers1 is swapped for flowers2 before passing.
            this.flowers1.SetActive(false);
            this.flowers2.SetActive(true);
            this.PassLevel();
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
    void Update()
    {

    }
}
