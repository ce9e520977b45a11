/*
 * Four images fade independently as their Clear handlers are called, and the level passes once all
 * four values are below 30. Each call lowers its own value by 5, starting from 255.
 */
using UnityEngine;

public class Level43 : LevelBase
{
    public Transform img01;
    public Transform img02;
    public Transform img03;
    public Transform img04;
    public float color1 = 255;
    public float color2 = 255;
    public float color3 = 255;
    public float color4 = 255;

    void Start()
    {

    }

    public void ClearImageO1()
    {
        // 46 calls take 255 down to 25, while call 45 still leaves 30, which is not below 30.
        // After that ClearColor is no longer applied, so the image keeps the value 30 and each
        // call only rechecks the pass.
        this.color1 -= 5;
        if (this.color1 < 30)
            this.CheckPassLevel();
        else
            LevelManager.Instance.LevelTools.ClearColor(this.color1, this.img01);
    }
    public void ClearImageO2()
    {
        this.color2 -= 5;
        if (this.color2 < 30)
            this.CheckPassLevel();
        else
            LevelManager.Instance.LevelTools.ClearColor(this.color2, this.img02);
    }
    public void ClearImage03()
    {
        this.color3 -= 5;
        if (this.color3 < 30)
            this.CheckPassLevel();
        else
            LevelManager.Instance.LevelTools.ClearColor(this.color3, this.img03);
    }
    public void ClearImageO4()
    {
        this.color4 -= 5;
        if (this.color4 < 30)
            this.CheckPassLevel();
        else
            LevelManager.Instance.LevelTools.ClearColor(this.color4, this.img04);
    }

    public void CheckPassLevel()
    {
        // All four must be below 30, so finishing one image alone never passes.
        if (this.color1 < 30 && this.color2 < 30 && this.color3 < 30 && this.color4 < 30)
            this.PassLevel();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
