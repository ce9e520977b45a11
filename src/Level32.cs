/*
 * Four-digit code lock: each keypad press calls AddItemNum with its digit, which colours the next
 * cell with InputColor. When the fourth digit arrives, the entry is compared position by position
 * with rightNum, and OverLevel settles the attempt. A match passes the level; a mismatch reports
 * an error, plays the clear animation and empties the cells for a new try.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level32 : LevelBase
{
    /*格子被点击后展示的图片*/
    public Color InputColor;

    //格子数值
    public List<int> ItemNums= new List<int>();
    //格子组件
    public List<Image> ItemImage = new List<Image>();
    //动态字幕插件
    public Animator ClearAnim;
    /// <summary>
    /// True while an attempt is being settled; it blocks input and stays true after a pass.
    /// </summary>
    bool startInput;
    /*正确的答案*/
    public int[] rightNum = { 1, 0, 0, 7 };
    /// <summary>
    /// 添加数值
    /// </summary>
    public void AddItemNum(int itemID)
    {
        if (startInput)
            return;
        if (ItemNums.Count < 3)
        {
            ItemNums.Add(itemID);
            // The new digit's index (Count - 1) picks the cell, so ItemImage needs at least four
            // entries.
            ItemImage[ItemNums.Count-1].color = InputColor;
        }
        else if (ItemNums.Count == 3)
        {
            bool IsOver = true;//是否全对
            ItemNums.Add(itemID);                                    //格子存储器加一
            ItemImage[ItemNums.Count-1].color = InputColor;          //显示格子
            for (int i = 0; i < ItemNums.Count; i++)                 
            {
               // Stops at the first wrong position; entering 1, 0, 0, 8 matches three digits and
               // still fails.
               if (ItemNums[i] != rightNum[i])                      //判断是非正确
               {
                    IsOver = false;
                    break;
               }
            }

            StartCoroutine(OverLevel(IsOver));
        }
    }
    /// <summary>
    ///  关卡结算
    /// </summary>
    IEnumerator OverLevel(bool over)
    {
        startInput = true;

        // The filled row stays on screen for half a second before the outcome.
        yield return new WaitForSeconds(0.5f);
        if (over)
        {
            //进入下一关
            PassLevel();
        }
        else
        {
            //重置
            Error(string.Empty);
            ClearAnim.SetTrigger("clear");
            // Cells clear only after the 0.7-second animation, and input is re-enabled last.
            yield return new WaitForSeconds(0.7f);
            ItemNums.Clear();
            for (int i = 0; i < ItemImage.Count; i++)
            {
                ItemImage[i].color = Color.white;
            }
            startInput = false;
        }
    }

    // Use this for initialization
    void Start()
    {
      
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
