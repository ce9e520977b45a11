/*
 * Multiple-choice check with three toggle buttons, each flipping a 0/1 flag and its highlight
 * image; ButtonResult then judges the current selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level21 : LevelBase
{

    public Button Button01;
    public GameObject chooseImage01;
    public Button Button02;
    public GameObject chooseImage02;
    public Button Button03;
    public GameObject chooseImage03;
    public Button ButtonResult;
    private int index;
    /// <summary>
    /// 0 means unselected and 1 selected; no other values are assigned.
    /// </summary>
    private int choose01;
    private int choose02;
    private int choose03;

    private void Start()
    {
        chooseImage01.SetActive(false);
        chooseImage02.SetActive(false);
        chooseImage03.SetActive(false);
        Button01.onClick.AddListener(Choose01);
        Button02.onClick.AddListener(Choose02);
        Button03.onClick.AddListener(Choose03);
        ButtonResult.onClick.AddListener(GetYouChoose);
    }


    /// <summary>
    /// Each toggle is symmetric: a click shows the image and sets 1 when the flag is 0, otherwise
    /// it hides the image and sets 0.
    /// </summary>
    void Choose01()
    {
        if (choose01 == 0)
        {
            chooseImage01.SetActive(true);
            choose01 = 1;
        }
        else
        {
            chooseImage01.SetActive(false);
            choose01 = 0;
        }
    }


    void Choose02()
    {
        if (choose02 == 0)
        {
            chooseImage02.SetActive(true);
            choose02 = 1;
        }
        else
        {
            chooseImage02.SetActive(false);
            choose02 = 0;
        }
    }

    void Choose03()
    {
        if (choose03 == 0)
        {
            chooseImage03.SetActive(true);
            choose03 = 1;
        }
        else
        {
            chooseImage03.SetActive(false);
            choose03 = 0;
        }
    }


    /// <summary>
    /// Passes only when choice one is selected and choices two and three are not both selected.
    /// Examples: 1 alone or 1+3 pass; 1+2+3 fails; 2+3 without 1 fails on the first check.
    /// </summary>
    void GetYouChoose()
    {
        if (choose01 == 0)
        {
            Error();
            return;
        }

        if (choose02 == 1 && choose03 == 1)
        {
            Error();
            return;
        }
        PassLevel();
    }



    public override void PassLevel()
    {
        base.PassLevel();
    }

}
