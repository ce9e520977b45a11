/*
 * A star-shooting level. The shoot button plays the arrow's animation, and Update watches whether
 * the arrow's point comes within 2 units of the star. After 1.5 seconds, ShootOver resets the
 * arrow and either passes the level or reports an error. isShoot blocks a second shot while one is
 * in flight, and isOver freezes everything once the star is hit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level52 : LevelBase
{
    public Animator jianObj;
    public Button shootBtn;
    public Transform point;
    public Transform star;

    private Vector3 firstPos;
    private bool isOver;
    public bool isShoot;


    void Start()
    {
        firstPos = jianObj.transform.localPosition;
        shootBtn.onClick.AddListener(OnClickShoot);
    }

    void Update()
    {
        if (isShoot && !isOver)
        {
            float disNum = Vector2.Distance(point.position, star.position);
            // This check compares world positions, so the 2-unit threshold is in world units,
            // unlike the local-space checks in other levels. Disabling both animators freezes the
            // arrow and the star where they met.
            if (disNum<2f)
            {
                jianObj.enabled = false;
                star.GetComponent<Animator>().enabled = false;
                isOver = true;
            }
        }
    }
    public void DownJian()
    {
        if (isOver) return;
        var rtf = jianObj.GetComponent<RectTransform>();
        StartCoroutine(JianLongAnim(rtf));

    }
    IEnumerator JianLongAnim(RectTransform rect)
    {
        // Height rises from 227 by 6 per step over 100 steps, ending at 827; each step yields once
        // before the next.
        var len = 227f;
        for (int i = 0; i < 100; i++)
        {
            len += 6;
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, len);
            yield return new WaitForSeconds(0);
        }
    }

    private void OnClickShoot()
    {
        if (isOver) return;
        if (isShoot) return;
        isShoot = true;

        jianObj.Play("jianAnimation");
        StartCoroutine(ShootOver());
    }

    IEnumerator ShootOver()
    {
        yield return new WaitForSeconds(1.5f);
        isShoot = false;
        // The arrow returns to its starting position whether or not it hit.
        jianObj.transform.localPosition = firstPos;
        if (isOver)
        {
            Debug.LogError("------游戏结束--------");
            PassLevel();
        }
        else
        {
            Error();
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
