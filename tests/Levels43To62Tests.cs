/*
 * Plays each of levels 43 to 62 through to a win, checking errors and resets on the way. Drags are
 * made by Drop, which sets the finger point and then calls the level's move and release methods
 * directly. Drop points are often read from the level's own transforms, so the drop lands on a
 * chosen spot. Rubs are repeated calls through Game.Times, and timed effects are advanced with
 * Scene.Run before the pass is checked.
 */
using System;
using UnityEngine;
using Xunit;

public class Levels43To62Tests
{
    public Levels43To62Tests() => Game.Start();

    /// <summary>
    /// Sets the finger once, then runs each action in order, so a drag and its release both see the
    /// same point.
    /// </summary>
    static void Drop(Vector2 at, params Action[] drags)
    {
        Game.Finger(at.x, at.y);
        foreach (Action drag in drags)
        {
            drag();
        }
    }

    [Fact]
    public void Level43FourImagesRubbedPass()
    {
        Level43 level = Game.Level<Level43>(43);
        // 46 rubs clear each of the first three images. 45 on the fourth leave the level running
        // and one more passes.
        Game.Times(46, level.ClearImageO1);
        Game.Times(46, level.ClearImageO2);
        Game.Times(46, level.ClearImage03);
        Game.Times(45, level.ClearImageO4);
        Game.Playing();
        level.ClearImageO4();
        Game.Won();
    }

    [Fact]
    public void Level44MergingTheStarsThenRubbingTheTextPasses()
    {
        Level44 level = Game.Level<Level44>(44);
        // Dropping star 1 at (20,0) merges the stars, showing the star and the text that 46 rubs
        // then clear.
        Drop(new Vector2(20, 0), level.MoveStar01);
        Assert.True(level.star.gameObject.activeSelf);
        Assert.True(level.text.gameObject.activeSelf);
        Game.Times(46, level.ClearText);
        Game.Won();
    }

    [Fact]
    public void Level45RubbingTheTextPassesASecondLater()
    {
        Level45 level = Game.Level<Level45>(45);
        // 46 rubs show the object, and the pass follows 1.02 seconds later.
        Game.Times(46, level.Cleartext);
        Assert.True(level.showObj.gameObject.activeSelf);
        Game.Playing();
        Scene.Run(1.02f);
        Game.Won();
    }

    [Fact]
    public void Level46AMissSwingsOnAndAGrabWithTheTipOverTheDiamondPasses()
    {
        Level46 level = Game.Level<Level46>(46);
        Animator swing = level.zhua.GetComponent<Animator>();
        // At 30 degrees the grab misses: the swing stops at speed 0 and resumes after 4.5 seconds.
        // At 0 degrees, 2.5 seconds on, the first diamond is a child of the claw point, and the
        // pass follows 2 seconds later.
        level.zhua.localEulerAngles = new Vector3(0, 0, 30);
        Game.Tap(level.starBtn);
        Assert.Equal(0, swing.speed);
        Scene.Run(4.5f);
        Game.Playing();
        Assert.Equal(1, swing.speed);
        level.zhua.localEulerAngles = Vector3.zero;
        Game.Tap(level.starBtn);
        Scene.Run(2.5f);
        Assert.Same(level.zhuaPoint, level.diamons[0].parent);
        Scene.Run(2);
        Game.Won();
    }

    [Fact]
    public void Level47ARingTapErrsAndTheYardFitsOnlyTheChosenRing()
    {
        Level47 level = Game.Level<Level47>(47);
        // A ring tap errs. Each ring's position is then tried with drag and release; a wrong ring
        // sends the yard back to (0,300,0), and the loop stops once the result screen shows.
        Game.Tap(level.rings[0].GetComponent<UnityEngine.UI.Button>());
        Assert.NotNull(Game.Error);
        foreach (RectTransform ring in level.rings)
        {
            Drop(ring.localPosition, level.DragYard, level.UpPoint);
            if (Game.Showing == UIScreenEnum.ResultUI)
            {
                break;
            }
            Assert.Equal(new Vector3(0, 300, 0), level.yard.localPosition);
        }
        Game.Won();
    }

    [Fact]
    public void Level48TheSecondFlowerErrsAndResetsTheFirstAndThirdPack()
    {
        Level48 level = Game.Level<Level48>(48);
        // Flower 2 hides when dropped, and packing errs and brings it back. Flowers 1 and 3 then
        // pack to a pass.
        Drop(Vector3.zero, level.MoveFlower02);
        Assert.False(level.flower02.gameObject.activeSelf);
        Game.Tap(level.packBtn);
        Assert.NotNull(Game.Error);
        Assert.True(level.flower02.gameObject.activeSelf);
        Drop(Vector3.zero, level.MoveFlower01, level.MoveFlower03);
        Game.Tap(level.packBtn);
        Game.Won();
    }

    [Fact]
    public void Level49AnEarlyTapErrsBreakingTheOtherThreeThenATapPasses()
    {
        Level49 level = Game.Level<Level49>(49);
        level.OnClickDiamond();
        Assert.NotNull(Game.Error);
        Action[] drags = { level.MoveDiamond01, level.MoveDiamond02, level.MoveDiamond03, level.MoveDiamond04 };
        // Each round drags the first whole diamond, a, to the last whole one, b. Three rounds
        // break three, after which the first click leaves the level running and the second passes.
        for (int broken = 0; broken < 3; broken++)
        {
            int a = Array.FindIndex(level.breakDias, b => !b.activeSelf);
            // The last whole one, so a drop reaches past the first other diamond in the array.
            int b = Array.FindLastIndex(level.breakDias, d => !d.activeSelf);
            Drop(level.diamonds[b].localPosition, drags[a]);
        }
        Assert.Equal(3, Array.FindAll(level.breakDias, b => b.activeSelf).Length);
        level.OnClickDiamond();
        Game.Playing();
        level.OnClickDiamond();
        Game.Won();
    }

    [Fact]
    public void Level50AWrongDropErrsAndSnapsBackEachFlowerOnItsPointPasses()
    {
        Level50 level = Game.Level<Level50>(50);
        // Flower 1 on point 2 errs and snaps back to (-240,300,0). Each flower dropped on its own
        // point passes after the fourth.
        Drop(level.points[1].localPosition, level.MoveFlower01, level.MoveUp01);
        Assert.NotNull(Game.Error);
        Assert.Equal(new Vector3(-240, 300, 0), level.flowers[0].localPosition);
        Action[] drags = { level.MoveFlower01, level.MoveFlower02, level.MoveFlower03, level.MoveFlower04 };
        Action[] drops = { level.MoveUp01, level.MoveUp02, level.MoveUp03, level.MoveUp04 };
        for (int i = 0; i < 4; i++)
        {
            Game.Playing();
            Drop(level.points[i].localPosition, drags[i], drops[i]);
        }
        Game.Won();
    }

    [Fact]
    public void Level51LiftingTheFirstAboveTheSecondPassesLowerErrs()
    {
        Level51 level = Game.Level<Level51>(51);
        // A drop at y -50 errs and one at y 50 passes.
        Drop(new Vector2(0, -50), level.MoveItem, level.MoveUp);
        Assert.NotNull(Game.Error);
        Drop(new Vector2(0, 50), level.MoveItem, level.MoveUp);
        Game.Won();
    }

    [Fact]
    public void Level52AMissErrsAndTheShotMeetingTheStarPasses()
    {
        Level52 level = Game.Level<Level52>(52);
        // With the star at x 150 the shot misses and errs by 1.52 seconds. At x 0 the star's
        // animator is off by 1.4 seconds and the pass follows 0.12 seconds later.
        level.star.localPosition = new Vector3(150, 300, 0);
        Game.Tap(level.shootBtn);
        Scene.Run(1.52f);
        Assert.NotNull(Game.Error);
        level.star.localPosition = new Vector3(0, 300, 0);
        Game.Tap(level.shootBtn);
        Scene.Run(1.4f);
        Game.Playing();
        Assert.False(level.star.GetComponent<Animator>().enabled);
        Scene.Run(0.12f);
        Game.Won();
    }

    [Fact]
    public void Level53TheSecondWordPassesTheFirstErrs()
    {
        Level53 level = Game.Level<Level53>(53);
        Game.Tap(level.ziBtn01);
        Assert.NotNull(Game.Error);
        Game.Tap(level.ziBtn02);
        Game.Won();
    }

    [Fact]
    public void Level54TheFourthItemErrsUntilTheCoverIsRubbedAway()
    {
        Level54 level = Game.Level<Level54>(54);
        // Item 4 errs while the cover is there. 46 rubs hide it, and item 4 then passes.
        Game.Tap(level.itemBtn4);
        Assert.NotNull(Game.Error);
        Game.Times(46, level.ClearColor);
        Assert.False(level.moveTrans01.gameObject.activeSelf);
        Game.Tap(level.itemBtn4);
        Game.Won();
    }

    [Fact]
    public void Level55TheFirstClothesPassTheSecondErr()
    {
        Level55 level = Game.Level<Level55>(55);
        Game.Tap(level.yfBtn02);
        Assert.NotNull(Game.Error);
        Game.Tap(level.yfBtn01);
        Game.Won();
    }

    [Fact]
    public void Level56DroppingBeforeTheMergeDoesNothingAfterItPasses()
    {
        Level56 level = Game.Level<Level56>(56);
        // Releasing before any drag does nothing. Part 1 dropped at (0,0) hides and turns part 2
        // black, and part 2 dropped at (10,0) then passes.
        level.UpMove();
        Game.Playing();
        Drop(Vector3.zero, level.MoveTrans1);
        Assert.False(level.moveTrans01.gameObject.activeSelf);
        Assert.Equal(Color.black, level.moveTrans02.GetComponent<UnityEngine.UI.Image>().color);
        Drop(new Vector2(10, 0), level.MoveTrans2, level.UpMove);
        Game.Won();
    }

    [Fact]
    public void Level57FivePassesLettersErr()
    {
        Level57 level = Game.Level<Level57>(57);
        // abc errs and 5 passes.
        level.inptField.text = "abc";
        Game.Tap(level.surBtn);
        Assert.NotNull(Game.Error);
        level.inptField.text = "5";
        Game.Tap(level.surBtn);
        Game.Won();
    }

    [Fact]
    public void Level58SevenErrsBeforeTheLongHoldAndPassesAfterIt()
    {
        Level58 level = Game.Level<Level58>(58);
        // 7 errs until a hold of 2.1 seconds shows the first chick, after which 7 passes.
        level.inptField.text = "7";
        Game.Tap(level.surBtn);
        Assert.NotNull(Game.Error);
        level.OnClickDown();
        Scene.Run(2.1f);
        level.OnClickUp();
        Assert.True(level.xiaoJi01.gameObject.activeSelf);
        Game.Tap(level.surBtn);
        Game.Won();
    }

    [Fact]
    public void Level59APieceTapErrsAPieceOnTheStarLightsIt()
    {
        Level59 level = Game.Level<Level59>(59);
        // Tapping a piece errs, and the star point does nothing until piece 2 is dropped on it.
        Game.Tap(level.moveTrans01.GetComponent<UnityEngine.UI.Button>());
        Assert.NotNull(Game.Error);
        Game.Tap(level.point.GetComponent<UnityEngine.UI.Button>());
        Game.Playing();
        Drop(level.point.localPosition, level.MoveTrans02);
        Game.Tap(level.point.GetComponent<UnityEngine.UI.Button>());
        Game.Won();
    }

    [Fact]
    public void Level60RubbingPassesTheButtonOnlyLogs()
    {
        Level60 level = Game.Level<Level60>(60);
        // The button sets no error. 45 rubs keep the level running and the 46th passes.
        Game.Tap(level.sBtn);
        Assert.Null(Game.Error);
        Game.Times(45, level.ClearColor);
        Game.Playing();
        level.ClearColor();
        Game.Won();
    }

    [Fact]
    public void Level61DroppedOnTheTargetPassesAMissStays()
    {
        Level61 level = Game.Level<Level61>(61);
        // A drop at (100,100) stays in play and one at (10,0) passes.
        Drop(new Vector2(100, 100), level.MoveTrans, level.UpMove);
        Game.Playing();
        Drop(new Vector2(10, 0), level.MoveTrans, level.UpMove);
        Game.Won();
    }

    [Fact]
    public void Level62TheClockFadesInTheColourAndPasses()
    {
        Level62 level = Game.Level<Level62>(62);
        // Three seconds after the clock the saturation is partway, between 0.01 and 0.99. It
        // reaches 1 by the time the result shows.
        Game.Tap(level.clockBtn);
        Scene.Run(3);
        Game.Playing();
        Assert.InRange(Prefabs.FixColor.GetFloat("_Saturation"), 0.01f, 0.99f);
        Game.RunUntil(() => Game.Showing == UIScreenEnum.ResultUI, 5);
        Assert.Equal(1, Prefabs.FixColor.GetFloat("_Saturation"), 3);
        Game.Won();
    }
}
