/*
 * Plays each of levels 1 to 21 through to a win. Where a level has a wrong move, each test checks
 * that the move sets an error or leaves the level running. Every test loads its level with
 * Game.Level and then uses taps, a finger point set by Game.Finger with Engine press and release,
 * or direct calls of the level's drag and rub methods. Game.Error holds the error text shown,
 * Game.Playing marks points where a move must not have ended the level, and Game.Won closes each
 * test on the pass. Levels that restart themselves after a failure are read again through
 * Game.Reloaded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels01To21Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test runs against a game started afresh.
    /// </summary>
    public Levels01To21Tests() => Game.Start();

    [Fact]
    public void Level01AddingTheFriendPasses()
    {
        Game.Tap(Game.Level<Level1>(1).wxBtn);
        Game.Won();
    }

    [Fact]
    public void Level02YangPassesZhaoErrs()
    {
        Level2 level = Game.Level<Level2>(2);
        // A wrong pick sets an error without ending the level, so the right button can still be
        // tapped afterwards in the same load.
        Game.Tap(level.ZhaoButton);
        Assert.NotNull(Game.Error);
        Game.Playing();
        Game.Tap(level.YangButton);
        Game.Won();
    }

    [Fact]
    public void Level03AnIconShowsHerInfoAndTheRightAnswerPasses()
    {
        Level3 level = Game.Level<Level3>(3);
        // The second icon opens her info panel. The first result button errs and the right one
        // passes.
        Game.Tap(level.IconButton2);
        Assert.True(level.info.activeSelf);
        Game.Tap(level.ResultButton1);
        Assert.NotNull(Game.Error);
        Game.Tap(level.RightButton);
        Game.Won();
    }

    [Fact]
    public void Level04TurningTheMinuteHandJustShortOfAFullTurnShowsThePass()
    {
        Level4 level = Game.Level<Level4>(4);
        Assert.False(level.PassLevelButton.gameObject.activeInHierarchy);
        // The finger goes from (0,0) to (20,0) between press and release, with a 0.02-second frame
        // after each. The minute hand is expected to end at 359 degrees, one short of a full turn,
        // and the pass button is then tappable.
        Game.Finger(0, 0);
        Engine.Press();
        Scene.Run(0.02f);
        Game.Finger(20, 0);
        Scene.Run(0.02f);
        Engine.Release();
        Assert.Equal(359, level.minuteIndex.localEulerAngles.z, 3);
        Game.Tap(level.PassLevelButton);
        Game.Won();
    }

    [Fact]
    public void Level05RubbingTheDarkRevealsThePass()
    {
        Level5 level = Game.Level<Level5>(5);
        Game.Tap(level.Button01);
        Assert.NotNull(Game.Error);
        // 225 rubs leave the pass button hidden and the 226th reveals it, so the reveal comes
        // exactly on that rub.
        for (int i = 0; i < 225; i++)
        {
            level.EnterImage();
        }
        Assert.False(level.PassButton.gameObject.activeSelf);
        level.EnterImage();
        Game.Tap(level.PassButton);
        Game.Won();
    }

    [Fact]
    public void Level06TheFifthPassesTheFirstErrs()
    {
        Level6 level = Game.Level<Level6>(6);
        Game.Tap(level.button01);
        Assert.NotNull(Game.Error);
        Game.Tap(level.button05);
        Game.Won();
    }

    [Fact]
    public void Level07TheFirstTapOpensTheMenuTheSecondPays()
    {
        Level7 level = Game.Level<Level7>(7);
        // The first tap opens the menu and relabels the button without passing. The second tap on
        // the same button passes.
        Game.Tap(level.buttonLevel);
        Assert.True(level.obj.activeSelf);
        Assert.Equal("买单", level.LevelText.text);
        Game.Playing();
        Game.Tap(level.buttonLevel);
        Game.Won();
    }

    [Fact]
    public void Level08MarkingOneTwoThreeInOrderPasses()
    {
        Level8 level = Game.Level<Level8>(8);
        // Marks are found by their child names "1", "2" and "3". Passing with two marked errs, and
        // the third mark's point shows the number 3.
        Game.Tap(level.transform.Find("1").GetComponent<Button>());
        Game.Tap(level.transform.Find("2").GetComponent<Button>());
        Game.Tap(level.PassLevelButton);
        Assert.NotNull(Game.Error);
        Game.Tap(level.transform.Find("3").GetComponent<Button>());
        Assert.Equal("3", level.transform.Find("3/point").GetComponentsInChildren<Text>()[0].text);
        Game.Tap(level.PassLevelButton);
        Game.Won();
    }

    [Fact]
    public void Level09ThePhoneTwicePassesAnotherErrs()
    {
        Level9 level = Game.Level<Level9>(9);
        Game.Tap(level.ErrorButton1);
        Assert.NotNull(Game.Error);
        // The first phone tap opens the phone. The second tap passes.
        Game.Tap(level.PhoneButton);
        Assert.True(level.OpenPhone.activeSelf);
        Game.Tap(level.PhoneButton);
        Game.Won();
    }

    [Fact]
    public void Level10AfterTheFilmTheRightWordsPass()
    {
        Level10 level = Game.Level<Level10>(10);
        // 14.1 seconds let the film end before any typing. 你真好 is refused and 你最漂亮 is accepted.
        Scene.Run(14.1f);
        Assert.True(level.TitleObj.activeSelf);
        Assert.Equal("放映结束。", level.PlayText.text);
        level.inputField.text = "你真好";
        Game.Tap(level.okButton);
        Assert.NotNull(Game.Error);
        level.inputField.text = "你最漂亮";
        Game.Tap(level.okButton);
        Game.Won();
    }

    [Fact]
    public void Level11OnlyTheTaxiPasses()
    {
        Level11 level = Game.Level<Level11>(11);
        // A left car leaves the level running. The first right car passes.
        Game.Tap(level.LeftCars[0].GetComponent<Button>());
        Game.Playing();
        Game.Tap(level.RightCars[0].GetComponent<Button>());
        Game.Won();
    }

    [Fact]
    public void Level12AMissedSpinErrsAndDraggingThePointerOntoTheMarkPasses()
    {
        Level12 level = Game.Level<Level12>(12);
        // Spinning without a drag is polled until its failure text appears. The level is then
        // loaded again for the drag attempt.
        Game.Tap(level.StrtTurnButton);
        Game.RunUntil(() => Game.Error != null, 5, 0.016f);
        Assert.Equal("表白失败，继续加油。", Game.Error);
        level = Game.Level<Level12>(12);
        Game.Finger(0, 0);
        Engine.Press();
        Scene.Run(0.02f);
        // With the finger held, it moves one unit right per 0.02-second frame from x 1 to 90
        // before release.
        for (int x = 1; x <= 90; x++)
        {
            Game.Finger(x, 0);
            Scene.Run(0.02f);
        }
        Engine.Release();
        Game.Won();
    }

    [Fact]
    public void Level13DraggingYouOntoTheTargetPasses()
    {
        Level13 level = Game.Level<Level13>(13);
        // The same finger point, (0,-200), serves both drags. It does not pass with the stranger
        // but does pass with you.
        Game.Finger(0, -200);
        level.transform.Find("stranger").GetComponent<Level13Item>().MoveImage();
        Game.Playing();
        level.transform.Find("you").GetComponent<Level13Item>().MoveImage();
        Game.Won();
    }

    [Fact]
    public void Level14BuyingAllButTheThirdThenCheckingOutPasses()
    {
        Level14 level = Game.Level<Level14>(14);
        // Goods 1, 2 and 4 are each selected and bought, which shows a fourth cart item. Checkout
        // then does not pass until goods 3 is marked not to buy.
        foreach (Button goods in new[] { level.goods01, level.goods02, level.goods04 })
        {
            Game.Tap(goods);
            Game.Tap(level.BuyButton);
        }
        Assert.True(level.GetButtonItem(4).gameObject.activeSelf);
        Game.Tap(level.SetAccounts);
        Game.Playing();
        Game.Tap(level.goods03);
        Game.Tap(level.NoBuyButton);
        Game.Tap(level.SetAccounts);
        Game.Won();
    }

    [Fact]
    public void Level15TheWallOffersTheVideoThenResetsAndReachingHomePasses()
    {
        Level15 level = Game.Level<Level15>(15);
        Game.Tap(level.StartLevel);
        // The contact is raised by sending OnTriggerEnter2D straight to the moving item with the
        // wall's collider, rather than through physics.
        level.levelItem.SendMessage("OnTriggerEnter2D", level.streetObj.Find("wall").GetComponent<Collider2D>());
        Assert.True(level.Btn02.gameObject.activeSelf);
        // 6.1 seconds after hitting the wall, the level is in place again with the video button
        // hidden.
        Scene.Run(6.1f);
        level = Game.Reloaded<Level15>();
        Assert.False(level.Btn02.gameObject.activeSelf);
        Game.Tap(level.StartLevel);
        // Half a second after the restart the item is sent the home collider, which passes.
        Scene.Run(0.5f);
        level.levelItem.SendMessage("OnTriggerEnter2D", level.streetObj.Find("home").GetComponent<Collider2D>());
        Game.Won();
    }

    [Fact]
    public void Level16ClearingTheMindThenAPasses()
    {
        Level16 level = Game.Level<Level16>(16);
        Game.Tap(level.ChooseA);
        Assert.NotNull(Game.Error);
        // Before any clearing, A errs. Fifty CleanMins calls let A pass.
        for (int i = 0; i < 50; i++)
        {
            level.CleanMins();
        }
        Game.Tap(level.ChooseA);
        Game.Won();
    }

    [Fact]
    public void Level17AMessageAddsABubbleAndOnePacketPasses()
    {
        Level17 level = Game.Level<Level17>(17);
        // The message bubble reads 对不起 and the level is still running 3.1 seconds later. A sent
        // packet has not passed at 2.9 seconds but has by 3.1.
        Game.Tap(level.ShowMsgBtn);
        Game.Tap(level.Button01);
        Assert.Equal("对不起", GameObject.Find("showMsgObj(Clone)").GetComponent<Text>().text);
        Scene.Run(3.1f);
        Game.Playing();
        Game.Tap(level.RedPacket);
        Game.Tap(level.SendPacket);
        Scene.Run(2.9f);
        Game.Playing();
        Scene.Run(0.2f);
        Game.Won();
    }

    [Fact]
    public void Level18DraggingHerNearTheTargetPasses()
    {
        Level18 level = Game.Level<Level18>(18);
        // At x 100 she is too far and the level runs on. At x 20 she is near enough to pass.
        Game.Finger(100, 0);
        level.MoveGirlFriend();
        Game.Playing();
        Game.Finger(20, 0);
        level.MoveGirlFriend();
        Game.Won();
    }

    // Taps up to that many falling items showing the text; true once all are tapped.
    static bool TapFalling(Level19 level, string text, ref int most)
    {
        // Only active items with matching text are tapped. most is passed by ref, so the budget
        // carries across polls; once it reaches 0 nothing more is tapped and the poll reports
        // done.
        foreach (Level19Item01 item in level.ContentObj.GetComponentsInChildren<Level19Item01>())
        {
            if (most > 0 && item.gameObject.activeInHierarchy && item.GetComponentInChildren<Text>().text == text)
            {
                Game.Tap(item.GetComponent<Button>());
                most--;
            }
        }
        return most == 0;
    }

    [Fact]
    public void Level19TwentySightsPassAndAGirlResetsUnlessTheVideoKeepsTheCount()
    {
        Level19 level = Game.Level<Level19>(19);
        // Two sights, then one girl, whose tap errs with the shown text. The video keeps the
        // count, so the level in place afterwards shows 2/ 20.
        int sights = 2, girls = 1;
        Game.RunUntil(() => TapFalling(level, "美景", ref sights));
        Game.RunUntil(() => TapFalling(level, "美女", ref girls));
        Assert.Equal("还想看美女？？", Game.Error);
        Game.Tap(level.vedioBtn);
        Scene.Run(0.04f);
        level = Game.Reloaded<Level19>();
        Assert.Equal("2/ 20", level.ShowNumText.text);
        // A second girl without the video leaves the level to restart after 5.1 seconds with the
        // count back at 0/ 20.
        girls = 1;
        Game.RunUntil(() => TapFalling(level, "美女", ref girls));
        Scene.Run(5.1f);
        level = Game.Reloaded<Level19>();
        Assert.Equal("0/ 20", level.ShowNumText.text);
        // Twenty sights from zero then pass, polled with 60 given to RunUntil instead of its
        // default.
        sights = 20;
        Game.RunUntil(() => TapFalling(level, "美景", ref sights), 60);
        Game.Won();
    }

    // Rubbing out the text is one stage: it hides, so further rubs count nothing.
    [Theory]
    [InlineData(0, 3)]
    [InlineData(46, 2)]
    public void Level20ThreeThingsPutInTheirPlacesOrTheTextRubbedOutAndTwoPass(int rubs, int things)
    {
        Level20 level = Game.Level<Level20>(20);
        Level20Item[] items = level.GetComponentsInChildren<Level20Item>();
        Game.Times(rubs, level.ClearText);
        // With 0 rubs the text stays and all three things must be placed. With 46 rubs it hides
        // and counts as a stage, so two things are enough.
        Assert.Equal(rubs == 0, level.TextRec.gameObject.activeSelf);
        for (int i = 0; i < things; i++)
        {
            Game.Playing();
            // Each thing is dropped at its own target by putting the finger on that target's
            // anchored position before MoveObj.
            Game.Finger(items[i].Target.anchoredPosition.x, items[i].Target.anchoredPosition.y);
            items[i].MoveObj();
        }
        Game.Won();
    }

    [Fact]
    public void Level21ChoiceOneAlonePassesNoChoiceErrs()
    {
        Level21 level = Game.Level<Level21>(21);
        // Checking with nothing chosen errs. Choice one alone then passes.
        Game.Tap(level.ButtonResult);
        Assert.NotNull(Game.Error);
        Game.Tap(level.Button01);
        Game.Tap(level.ButtonResult);
        Game.Won();
    }
}
