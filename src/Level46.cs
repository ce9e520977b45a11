/*
 * A claw moves under an Animator until starBtn freezes it and drops it. zhua grows from 270 to 470
 * in height over 100 steps, grabs the first diamond within 3 world units of zhuaPoint, then
 * shrinks back. A catch passes the level; a miss restarts the animation and allows another try.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Level46 : LevelBase
{
    public Transform[] diamons;
    public RectTransform zhua;
    public Transform zhuaPoint;
    public Button starBtn;
    private Animator anim;
    void Start()
    {
        this.anim = this.zhua.GetComponent<Animator>();
        this.starBtn.onClick.AddListener(this.OnClickGame);
    }

    bool isZhua = false;
    public void OnClickGame()
    {
        // isZhua blocks new drops while one is running and is cleared only after a miss.
        if (this.isZhua)
        {
            return;
        }
        this.anim.speed = 0;
        this.isZhua = true;
        StartCoroutine(this.starZhua());
    }

    IEnumerator starZhua()
    {
        var h = 270f;
        for (var i = 0; i < 100; ++i)
        {
            // Each step waits at least 0.01 seconds, so each direction takes about a second or
            // more, depending on frame rate.
            yield return new WaitForSeconds(0.01f);
            h += 2;
            this.zhua.sizeDelta = new Vector2(59, h);
        }

        var over = false;
        for (var i = 0; i < this.diamons.Length; ++i)
        {
            var distance = Vector3.Distance(this.zhuaPoint.transform.position, this.diamons[i].transform.position);
            if (distance < 3)
            {
                // Parenting the diamond to zhuaPoint with a zero local position makes it travel
                // with the claw as it retracts.
                this.diamons[i].transform.parent = this.zhuaPoint.transform;
                this.diamons[i].transform.localPosition = Vector3.zero;
                this.diamons[i].transform.localScale = Vector3.one;
                over = true;
                break;
            }
        }

        for (var i = 0; i < 100; ++i)
        {
            yield return new WaitForSeconds(0.01f);
            h -= 2;
            this.zhua.sizeDelta = new Vector2(59, h);
        }
        if (over)
        {
            Debug.LogError("==========抓到钻石了=========");
            this.PassLevel();
        }
        else
        {
            this.isZhua = false;
            this.anim.speed = 1;
        }

    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
