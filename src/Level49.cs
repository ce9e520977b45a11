/*
 * A diamond-breaking puzzle. Start hides every broken-diamond overlay and picks one of the four
 * diamonds at random as the survivor. Each MoveDiamond handler passes its diamond to LevelTools
 * and then to CheckDiamond, which breaks the loser of the first unbroken diamond it lands near.
 * OnClickDiamond passes only when every diamond except the survivor shows its broken overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level49 : LevelBase
{
    public RectTransform[] diamonds;
    /// <summary>
    /// Position of the survivor in both diamonds and breakDias. The two arrays are indexed in
    /// parallel, so they must line up and hold at least four entries.
    /// </summary>
    private int index;
    /// <summary>
    /// Counts drag calls since OnClickDiamond last reset it.
    /// </summary>
    private int moveIndex;

    public GameObject[] breakDias;

    private void Start()
    {
        for (int i = 0; i < breakDias.Length; i++)
        {
            breakDias[i].SetActive(false);
        }
        // Random.Range with int bounds excludes the maximum, so the survivor is 0, 1, 2 or 3.
        index = Random.Range(0, 4);
    }

    public void OnClickDiamond()
    {
        // After two or more drag calls, a click only clears the counter and skips the win check.
        if (moveIndex>1)
        {
            moveIndex = 0;
            return;
        }
        for (int i = 0; i < diamonds.Length; i++)
        {
            if (i!=index && !breakDias[i].gameObject.activeSelf)
            {
                Error();
                return;
            }
        }
        Debug.LogError("========正确=======");
        PassLevel();
    }

    public void MoveDiamond01()
    {
        // A diamond whose broken overlay is showing can no longer be dragged.
        if (breakDias[0].activeSelf) return;
        LevelManager.Instance.LevelTools.MoveImage(diamonds[0]);
        CheckDiamond(diamonds[0], breakDias[0]);
        moveIndex++;
    }
    public void MoveDiamond02()
    {
        if (breakDias[1].activeSelf) return;
        LevelManager.Instance.LevelTools.MoveImage(diamonds[1]);
        CheckDiamond(diamonds[1], breakDias[1]);
        moveIndex++;
    }
    public void MoveDiamond03()
    {
        if (breakDias[2].activeSelf) return;
        LevelManager.Instance.LevelTools.MoveImage(diamonds[2]);
        CheckDiamond(diamonds[2], breakDias[2]);
        moveIndex++;
    }
    public void MoveDiamond04()
    {
        if (breakDias[3].activeSelf) {
            return;
        }
        LevelManager.Instance.LevelTools.MoveImage(diamonds[3]);
        CheckDiamond(diamonds[3], breakDias[3]);
        moveIndex++;
    }

    /// <summary>
    /// Each other unbroken diamond is compared, and the loop stops at the first one within 30 units.
    /// </summary>
    public void CheckDiamond(RectTransform diamond,GameObject breakDia)
    {
        for (int i = 0; i < diamonds.Length; i++)
        {
            // Diamonds are matched by name, so they need distinct names; otherwise a different
            // diamond with the same name is skipped as if it were the dragged one.
            if (diamond.name == diamonds[i].name)
            {
                continue;
            }

            if (breakDias[i].activeSelf) continue;

            var dic = Vector2.Distance(diamonds[i].localPosition, diamond.localPosition);

            // For example, diamonds 30 units apart are not close enough, while 29.9 units apart
            // is.
            if (dic < 30)
            {
                // Whichever of the pair is not the survivor breaks: the other diamond, or the
                // dragged one when the other is the survivor. So the survivor itself never breaks.
                if (i != index)
                {
                    diamonds[i].GetComponent<Image>().enabled = false;
                    breakDias[i].SetActive(true);
                }
                else
                {
                    diamond.GetComponent<Image>().enabled = false;
                    breakDia.SetActive(true);
                   
                }
               

                // Only the first close match is handled on each drag.
                break;
            }
        }
    }
    private void Update()
    {

    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
