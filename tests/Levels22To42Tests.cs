/*
 * Plays each of levels 22 to 42 through to a win, with the same helpers as the earlier levels. It
 * checks errors, losses and self-restarts along the way. Many of these levels are timed, so
 * Scene.Run and Game.RunUntil advance scene time between moves. A level that restarts is read
 * again through Game.Reloaded or loaded anew with Game.Level. Message holds the chat step that
 * three packet levels share, and Cook holds the polling play of the cooking level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels22To42Tests
{
    /// <summary>
    /// xUnit makes a new instance per test, so every test starts its own game.
    /// </summary>
    public Levels22To42Tests() => Game.Start();

    // A chat message adds its bubble and does not pass.
    static void Message(Button showMsgBtn, Button button01)
    {
        // The message step is shared by levels 27, 41 and 42 before their packets. It runs 3.1
        // seconds after the bubble and checks the level is still running.
        Game.Tap(showMsgBtn);
        Game.Tap(button01);
        Assert.Equal("对不起", GameObject.Find("showMsgObj(Clone)").GetComponent<Text>().text);
        Scene.Run(3.1f);
        Game.Playing();
    }

    [Fact]
    public void Level22LosingTheDuelErrsAndCoaxingHerBackToFullPasses()
    {
        // The first load is left alone until the duel ends in an error. A fresh load is then used
        // for the winning play.
        Game.Level<Level22>(22);
        Game.RunUntil(() => Game.Error != null, 20);
        Level22 level = Game.Level<Level22>(22);
        // Two seconds into the fresh duel her HP reads 96. After choosing self and skill 3,
        // labelled 哄, three fights leave the level running and the fourth passes.
        Scene.Run(2);
        Assert.Equal(96, level.Item02.CurrentHp);
        Game.Tap(level.SelfButton);
        Game.Tap(level.Skill03);
        Assert.Equal("哄", level.SelfSkillText.text);
        Game.Times(3, () => Game.Tap(level.FightButton));
        Game.Playing();
        Game.Tap(level.FightButton);
        Game.Won();
    }

    [Fact]
    public void Level23AnsweringThenRubbingOutTheNamePasses()
    {
        Level23 level = Game.Level<Level23>(23);
        // Answering shows the second phone. 45 rubs leave the level running and the 46th passes.
        Game.Tap(level.JieTingButton);
        Assert.True(level.Phone2.activeSelf);
        Game.Times(45, level.ClearText);
        Game.Playing();
        level.ClearText();
        Game.Won();
    }

    [Fact]
    public void Level24RubbingOutTheAnswerPassesAWrongAnswerErrs()
    {
        Level24 level = Game.Level<Level24>(24);
        Game.Tap(level.Answer1Button);
        Assert.NotNull(Game.Error);
        // A wrong answer errs first. 46 rubs of the answer then pass.
        Game.Times(46, level.ClearText);
        Game.Won();
    }

    [Fact]
    public void Level25ThreeHundredPushUpsInAMinutePassFewerRestart()
    {
        Level25 level = Game.Level<Level25>(25);
        // Idling through 61 seconds after the start restarts the level as a new instance.
        Game.Tap(level.StartPushUp);
        Scene.Run(61, 0.1f);
        Level25 again = Game.Reloaded<Level25>();
        Assert.NotSame(level, again);
        Game.Tap(again.StartPushUp);
        // The loop makes 299 calls, for i from 1 to 299, with a frame before each. The counter is
        // still expected to read 300/300.
        for (int i = 1; i < 300; i++)
        {
            Scene.Run(0.02f);
            again.MakPushUp();
        }
        Scene.Run(0.02f);
        Assert.Equal("300/300", again.PushUpNum.text);
        // The pass comes only once the minute has run out, which is another 61 seconds here.
        Scene.Run(61, 0.1f);
        Game.Won();
    }

    [Fact]
    public void Level26RubbingCountsOnlyWithTheThirdCapOpen()
    {
        Level26 level = Game.Level<Level26>(26);
        Level26Item[] bottles = level.GetComponentsInChildren<Level26Item>();
        // Rubbing with the first cap open does not pass. Opening the third cap turns the first
        // back to 0 degrees and the third to 330, after which 46 rubs pass.
        Game.Tap(bottles[0].ItemButton);
        Game.Times(46, level.ClearPlication);
        Game.Playing();
        Game.Tap(bottles[2].ItemButton);
        Assert.Equal(0, bottles[0].ItemCap.localEulerAngles.z);
        Assert.Equal(330, bottles[2].ItemCap.localEulerAngles.z, 3);
        Game.Times(46, level.ClearPlication);
        Game.Won();
    }

    [Fact]
    public void Level27TwoPacketsPass()
    {
        // Two packets are sent, each followed by 3.1 seconds. The level is still running after the
        // first packet.
        Level27 level = Game.Level<Level27>(27);
        Message(level.ShowMsgBtn, level.Button01);
        Game.Tap(level.RedPacket);
        Game.Tap(level.SendPacket);
        Scene.Run(3.1f);
        Game.Playing();
        Game.Tap(level.RedPacket);
        Game.Tap(level.SendPacket);
        Scene.Run(3.1f);
        Game.Won();
    }

    [Fact]
    public void Level28WaterAndThe999BothInThePotPass()
    {
        Level28 level = Game.Level<Level28>(28);
        // At (100,100) the 999 misses. At (10,0) it lands and fills the water to 0.15, and moving
        // the water then passes.
        Game.Finger(100, 100);
        level.Move999();
        Game.Finger(10, 0);
        level.Move999();
        Assert.Equal(0.15f, level.WaterImage.fillAmount);
        Game.Playing();
        level.MoveWater();
        Game.Won();
    }

    [Fact]
    public void Level29TheSecondAndThirdOnTheTargetPassAfterASecond()
    {
        Level29 level = Game.Level<Level29>(29);
        // All three items are dropped at (0,0) and the button is pressed, yet the level is still
        // running after 1.1 seconds. A fresh load with only items 2 and 3 moved, the finger point
        // unchanged, and two presses shows the light and passes 1.02 seconds later.
        Game.Finger(0, 0);
        level.MoveItemO1();
        level.MoveItemO2();
        level.MoveItemO3();
        Game.Tap(level.dfbBtn);
        Scene.Run(1.1f);
        Game.Playing();
        level = Game.Level<Level29>(29);
        level.MoveItemO2();
        level.MoveItemO3();
        Game.Tap(level.dfbBtn);
        Game.Tap(level.dfbBtn);
        Assert.True(level.dfbLight.gameObject.activeSelf);
        Scene.Run(1.02f);
        Game.Won();
    }

    // Taps each new group's prompts, and the pan when the ball is at the point if timed.
    static void Cook(Level30 level, bool play)
    {
        // OverButton is tapped first. Each poll taps every prompt of a new group once: 炒 goes to
        // Button01 and any other prompt to Button02. A new group is spotted by its first prompt's
        // transform changing.
        Game.Tap(level.OverButton);
        Transform first = null;
        Game.RunUntil(() =>
        {
            Text[] prompts = level.groupTrans.GetComponentsInChildren<Text>();
            if (play && prompts.Length > 0 && prompts[0].transform != first)
            {
                first = prompts[0].transform;
                foreach (Text prompt in prompts)
                {
                    Game.Tap(prompt.text == "炒" ? level.Button01 : level.Button02);
                }
            }
            // When playing, OverButton is also tapped whenever the ball is within 20 units of the
            // point on x. Polling stops on ResultUI or when the result board shows.
            if (play && System.Math.Abs(level.TimeBall.localPosition.x - level.TimePoint.localPosition.x) < 20)
            {
                Game.Tap(level.OverButton);
            }
            return Game.Showing == UIScreenEnum.ResultUI || level.resultTrans.gameObject.activeSelf;
        }, 400, 0.5f);
    }

    [Fact]
    public void Level30RightTimedCookingReachesSixtyAndALowScoreShowsTheBoard()
    {
        Level30 level = Game.Level<Level30>(30);
        // Without play the score stays at 0 and the board shows. A fresh load played with taps
        // passes.
        Cook(level, false);
        Assert.Equal("炒菜得分：0", level.ScoreText.text);
        Cook(Game.Level<Level30>(30), true);
        Game.Won();
    }

    [Fact]
    public void Level31NineteenPassesTenErrs()
    {
        Level31 level = Game.Level<Level31>(31);
        // Confirming at the start errs. Nine adds give 19, which passes, so the number starts at
        // 10.
        Game.Tap(level.SelectedYetButton);
        Assert.NotNull(Game.Error);
        Game.Times(9, () => Game.Tap(level.AddButton));
        Assert.Equal("19", level.NumText.text);
        Game.Tap(level.SelectedYetButton);
        Game.Won();
    }

    static void Code(Level32 level, string code)
    {
        foreach (char digit in code)
        {
            // Each digit button is found by the child name equal to the character.
            Game.Tap(level.transform.Find(digit.ToString()).GetComponent<Button>());
        }
    }

    [Fact]
    public void Level32TheCode1007PassesAnotherErrsAndClears()
    {
        Level32 level = Game.Level<Level32>(32);
        Code(level, "1234");
        // 0.52 seconds after a wrong code, the error and the clear trigger are set. 0.72 more
        // seconds empty the entered digits and turn the fourth image white.
        Scene.Run(0.52f);
        Assert.NotNull(Game.Error);
        Assert.Equal("clear", level.ClearAnim.trigger);
        Scene.Run(0.72f);
        Assert.Empty(level.ItemNums);
        Assert.Equal(Color.white, level.ItemImage[3].color);
        Code(level, "1007");
        Scene.Run(0.52f);
        Game.Won();
    }

    [Fact]
    public void Level33TheCommandAbcdPassesAnythingElseDoesNothing()
    {
        Level33 level = Game.Level<Level33>(33);
        // Lowercase abc neither errs nor passes. ABCD passes.
        level.Input_Text.text = "abc";
        Game.Tap(level.Button_Answer);
        Game.Playing();
        Assert.Null(Game.Error);
        level.Input_Text.text = "ABCD";
        Game.Tap(level.Button_Answer);
        Game.Won();
    }

    [Fact]
    public void Level34FightingAtOnceFailsAndRestartsConfidenceAndAttackWin()
    {
        Level34 level = Game.Level<Level34>(34);
        // Fighting at once shows the failure panel, and 2.1 seconds later the level is in place
        // again without it. Eight of add 3 and two of add 1 make 9000, which wins.
        Game.Tap(level.Btn_StartFight);
        Assert.True(level.Panel_Failure.activeSelf);
        Scene.Run(2.1f);
        level = Game.Reloaded<Level34>();
        Assert.False(level.Panel_Failure.activeSelf);
        Game.Times(8, () => Game.Tap(level.Btn_Add03));
        Game.Times(2, () => Game.Tap(level.Btn_Add01));
        Assert.Equal("战斗力：9000", level.Text_TotalNum.text);
        Game.Tap(level.Btn_StartFight);
        Game.Won();
    }

    [Fact]
    public void Level35ACrashShowsTheLossAndThirtyWavesPass()
    {
        Level35 level = Game.Level<Level35>(35);
        // The test waits for an enemy car, then raises the crash by sending OnTriggerEnter2D with
        // the player car's collider.
        Game.RunUntil(() => level.enemyMove.GetComponentInChildren<Level35Car>() != null);
        level.enemyMove.GetComponentInChildren<Level35Car>().SendMessage("OnTriggerEnter2D", level.MyCar.GetComponent<Collider2D>());
        Assert.True(level.loseWindow.gameObject.activeSelf);
        Game.Level<Level35>(35);
        // After reloading, 36.1 seconds untouched are expected to pass.
        Scene.Run(36.1f, 0.1f);
        Game.Won();
    }

    [Fact]
    public void Level36AllSevenCostTooMuchAndDroppingThreePasses()
    {
        Level36 level = Game.Level<Level36>(36);
        // Buying all seven errs with 钱不够呀!. Dropping zero-based picks 2, 5 and 6 brings the total
        // to 2450, which can be bought.
        Button buy = level.transform.Find("Image/Image/Button").GetComponent<Button>();
        Game.Tap(buy);
        Assert.Equal("钱不够呀!", Game.Error);
        Button[] picks = level.content.GetComponentsInChildren<Button>();
        foreach (int drop in new[] { 2, 5, 6 })
        {
            Game.Tap(picks[drop]);
        }
        Assert.Equal("合计：2450", level.totalText.text);
        Game.Tap(buy);
        Game.Won();
    }

    [Fact]
    public void Level37ThreeGiftsOntoTheFourthPass()
    {
        Level37 level = Game.Level<Level37>(37);
        // A drop at (100,100) leaves gift 1 showing. At (0,0) gifts 1 and 2 land with the level
        // still running, and gift 3 shows gift 5 and passes.
        Game.Finger(100, 100);
        level.MoveGift1();
        Assert.True(level.gift1.gameObject.activeSelf);
        Game.Finger(0, 0);
        level.MoveGift1();
        level.MoveGift2();
        Game.Playing();
        level.MoveGift3();
        Assert.True(level.gift5.gameObject.activeSelf);
        Game.Won();
    }

    [Fact]
    public void Level38ThirteenCandlesPassTwelveShowTheLoss()
    {
        Level38 level = Game.Level<Level38>(38);
        // Every candle is a press at (0,0), MoveCandle, a release and a frame. The tap made after
        // twelve candles shows the loss, and the tap after thirteen passes.
        for (int i = 0; i < 13; i++)
        {
            if (i == 12)
            {
                Game.Tap(level.btnLevel);
                Assert.True(level.loseWindow1.gameObject.activeSelf);
            }
            Game.Finger(0, 0);
            Engine.Press();
            level.MoveCandle();
            Engine.Release();
            Scene.Run(0.02f);
            Assert.True(level.candleObj.gameObject.activeSelf);
        }
        Game.Tap(level.btnLevel);
        Game.Won();
    }

    [Fact]
    public void Level39TheFourthPassesTheFirstErrs()
    {
        Level39 level = Game.Level<Level39>(39);
        // The first choice errs and the fourth passes.
        Game.Tap(level.j01btn);
        Assert.NotNull(Game.Error);
        Game.Tap(level.j04btn);
        Game.Won();
    }

    [Fact]
    public void Level40TheThreeAnswersOrFiveBricksPassWithoutBricksTheBrickScreenOpens()
    {
        Level40 level = Game.Level<Level40>(40);
        // With no bricks the brick button opens MoneyUI. A fresh load answered 1, 2, 3, then 1
        // again relabels button 3 七位数 and passes between 2.9 and 3.1 seconds later.
        Game.Tap(level.zhuanBtn);
        Assert.Equal(UIScreenEnum.MoneyUI, Game.Showing);
        level = Game.Level<Level40>(40);
        Game.Tap(level.btn01);
        Game.Tap(level.btn02);
        Game.Tap(level.btn03);
        Game.Tap(level.btn01);
        Assert.Equal("七位数", level.btn03.GetComponentInChildren<Text>().text);
        Scene.Run(2.9f);
        Game.Playing();
        Scene.Run(0.2f);
        Game.Won();
        // With 5 bricks set, the brick button on a fresh load passes and takes the count to 0.
        LevelManager.Instance.money = 5;
        Game.Tap(Game.Level<Level40>(40).zhuanBtn);
        Assert.Equal(UIScreenEnum.ResultUI, Game.Showing);
        Assert.Equal(0, LevelManager.Instance.money);
    }

    [Fact]
    public void Level41ThreePacketsPass()
    {
        Level41 level = Game.Level<Level41>(41);
        Message(level.ShowMsgBtn, level.Button01);
        // Each round runs 3.1 seconds, checks the level is running, then sends a packet. The third
        // packet passes after a final 3.1 seconds.
        for (int i = 0; i < 3; i++)
        {
            Scene.Run(3.1f);
            Game.Playing();
            Game.Tap(level.RedPacket);
            Game.Tap(level.SendPacket);
        }
        Scene.Run(3.1f);
        Game.Won();
    }

    [Fact]
    public void Level42OnePacketPasses()
    {
        Level42 level = Game.Level<Level42>(42);
        // One packet after the message passes 3.1 seconds later.
        Message(level.ShowMsgBtn, level.Button01);
        Game.Tap(level.RedPacket);
        Game.Tap(level.SendPacket);
        Scene.Run(3.1f);
        Game.Won();
    }
}
