/*
 * Drives the menu, story, diary, brick and level screens through the Game, Scene and Engine
 * helpers, checking which screen shows, the text it reads and how the passed-level count moves.
 * Each test sets a passed count with Game.Start, opens a screen with Game.Open and taps its
 * buttons with Game.Tap. Scene.Run then advances scene time before the next tap or check. Level
 * numbers in titles are one-based while row and item arrays are zero-based, so items[3] is level 4
 * and a story row's levels[2] is the third level of that story.
 */
using Together;
using UnityEngine;
using Xunit;

public class LevelScreensTests
{
    /// <summary>
    /// An expression-bodied property is evaluated on every read, so each use sees the level screen
    /// current at that moment. This matters because restarts and level changes put new objects in
    /// place of those read before.
    /// </summary>
    static LevelUI LevelScreen => Game.Current<LevelUI>();

    [Fact]
    public void StoryListsEachStoryWithItsLevelsLockedPastTheNextAndOpensOne()
    {
        // With 3 passed, story row one shows three different states. Level 3 is open. Level 4
        // keeps its lock but not its grey cover. Level 5 and later are greyed.
        Game.Start(3);
        // Six story rows are expected, with ten level items in each, so row one holds levels 1 to
        // 10.
        StoryItem[] rows = Game.Open<StoryUi>(UIScreenEnum.StoryUI).storyCrl.content.GetComponentsInChildren<StoryItem>();
        Assert.Equal(6, rows.Length);
        Assert.Equal("初遇", rows[0].storyName.text);
        StoryLvItem[] levels = rows[0].content.GetComponentsInChildren<StoryLvItem>();
        Assert.Equal(10, levels.Length);
        Assert.False(levels[2].lvLock.activeSelf);
        Assert.True(levels[3].lvLock.activeSelf);
        Assert.False(levels[3].lvGray.activeSelf);
        Assert.True(levels[4].lvGray.activeSelf);
        // Tapping the second button of row one opens the level screen on level 2 with Level2 built
        // under CenterLevel.
        Game.Tap(levels[1].lvBtn);
        Assert.Equal("关卡：2", LevelScreen.LevelTitle.text);
        Assert.NotNull(LevelScreen.CenterLevel.GetComponentInChildren<Level2>());
        // The story screen's back button is expected to lead to TeaUI rather than MainUI.
        Game.Tap(Game.Open<StoryUi>(UIScreenEnum.StoryUI).backBtn);
        Assert.Equal(UIScreenEnum.TeaUI, Game.Showing);
    }

    [Fact]
    public void ADiaryUnlocksWithItsStorysLastLevelAndShowsItsText()
    {
        // With 10 passed, the first story's last level is reached, so its diary is open while the
        // second story's diary stays locked.
        Game.Start(10);
        StoryItem[] rows = Game.Open<StoryUi>(UIScreenEnum.StoryUI).storyCrl.content.GetComponentsInChildren<StoryItem>();
        Assert.False(rows[0].diaryLock.activeSelf);
        Assert.True(rows[1].diaryLock.activeSelf);
        // The ad callback is cleared first so the test can tell whether a diary tap asked for a
        // video. The open diary leaves it null and the locked one sets it.
        TGSDK.AdShowSuccessCallback = null;
        Game.Tap(rows[0].diaryBtn);
        DiaryUI diary = Game.Current<DiaryUI>();
        Assert.Equal("第一次见到她", diary.titleText.text);
        Assert.Equal("那天在街角遇见她，我鼓起勇气加了她的微信。", diary.contentText.text);
        Assert.Null(TGSDK.AdShowSuccessCallback);
        Game.Tap(diary.backBtn);
        Assert.Equal(UIScreenEnum.StoryUI, Game.Showing);
        // A short run of scene time comes before the story list is read again and its second row's
        // diary is tapped.
        Scene.Run(0.02f);
        Game.Tap(Game.Current<StoryUi>().storyCrl.content.GetComponentsInChildren<StoryItem>()[1].diaryBtn);
        Assert.NotNull(TGSDK.AdShowSuccessCallback);
    }

    [Fact]
    public void TheLevelScreenHintsRestartsGoesBackAndOnCountingOnlyNewPasses()
    {
        // With 5 passed, ChooseLevel's items[3] opens level 4.
        Game.Start(5);
        LevelItem[] items = Game.Open<ChooseLevelUI>(UIScreenEnum.ChooseLevelUI).Content.GetComponentsInChildren<LevelItem>();
        Game.Tap(items[3].LevelButton);
        Scene.Run(0.02f);
        Assert.Equal("关卡：4", LevelScreen.LevelTitle.text);
        Game.Tap(LevelScreen.HintButton);
        Scene.Run(0.02f);
        Assert.True(LevelScreen.helpUi.gameObject.activeSelf);
        // The help panel shows the hint held for level 4 by DataManager.
        Assert.Equal(DataManager.Instance.GetLevelById(4).hint, LevelScreen.helpUi.helpText.text);
        Level4 first = LevelScreen.CenterLevel.GetComponentInChildren<Level4>();
        // Restart must build a new Level4, so the instance read before the tap must not be the one
        // found after it.
        Game.Tap(LevelScreen.RestartButton);
        Scene.Run(0.02f);
        Assert.NotSame(first, LevelScreen.CenterLevel.GetComponentInChildren<Level4>());

        Game.Tap(LevelScreen.LastButton);
        Scene.Run(0.02f);
        Assert.Equal("关卡：3", LevelScreen.LevelTitle.text);
        Assert.NotNull(LevelScreen.CenterLevel.GetComponentInChildren<Level3>());
        // Three Next taps move the screen from level 3 to 4, 5 and 6. Over these three moves the
        // count goes from 5 only to 6.
        for (int id = 4; id <= 6; id++)
        {
            Game.Tap(LevelScreen.NextButton);
            Scene.Run(0.02f);
            Assert.Equal("关卡：" + id, LevelScreen.LevelTitle.text);
        }
        Assert.Equal(6, Game.Passed);
        // Level 10 ends the first story, so Next there leaves for StoryUI instead of level 11.
        // This pass raises the count from 6 to 7.
        Game.Level<Level10>(10);
        Game.Tap(LevelScreen.NextButton);
        Assert.Equal(UIScreenEnum.StoryUI, Game.Showing);
        Assert.Equal(7, Game.Passed);
        Game.Level<Level10>(10);
        Game.Tap(LevelScreen.ReturnButton);
        Assert.Equal(UIScreenEnum.StoryUI, Game.Showing);
        Scene.Run(0.02f);
        // Row two, zero-based button 2, is level 13, since that row starts at 11.
        Game.Tap(Game.Current<StoryUi>().storyCrl.content.GetComponentsInChildren<StoryItem>()[1].content.GetComponentsInChildren<StoryLvItem>()[2].lvBtn);
        Assert.Equal("关卡：13", LevelScreen.LevelTitle.text);
        Scene.Run(0.02f);
        // Last from 13 gives 12, stepping back by one within the second story.
        Game.Tap(LevelScreen.LastButton);
        Assert.Equal("关卡：12", LevelScreen.LevelTitle.text);
    }

    [Fact]
    public void TheResultShowsTheLevelsTextCountsANewPassAndLeadsOn()
    {
        // With 3 passed, winning level 1 leaves the count at 3, while winning level 3 later raises
        // it to 4.
        Game.Start(3);
        Game.Tap(Game.Level<Level1>(1).wxBtn);
        ResultUI result = Game.Current<ResultUI>();
        Assert.Equal("她通过了你的好友申请。", result.WinText.text);
        Assert.Equal(3, Game.Passed);
        // The right-answer clip is expected on the AudioSource of the spawned OnClickObj clone.
        Assert.Same(MusicManager.Instance.RightClip, GameObject.Find("OnClickObj(Clone)").GetComponent<AudioSource>().clip);
        Scene.Run(0.02f);
        // Next on the level 1 result opens level 2. Restart on the level 3 result opens level 3
        // again.
        Game.Tap(result.NexButton);
        Assert.Equal("关卡：2", LevelScreen.LevelTitle.text);

        Game.Tap(Game.Level<Level3>(3).RightButton);
        Assert.Equal(4, Game.Passed);
        Scene.Run(0.02f);
        Game.Tap(Game.Current<ResultUI>().RestartButton);
        Assert.Equal("关卡：3", LevelScreen.LevelTitle.text);
        // After passing level 10, Next leads to StoryUI. After passing level 62, the last of the
        // 62 levels ChooseLevel lists, it leads to TeaUI.
        Game.Level<Level10>(10).PassLevel();
        Scene.Run(0.02f);
        Game.Tap(Game.Current<ResultUI>().NexButton);
        Assert.Equal(UIScreenEnum.StoryUI, Game.Showing);
        Game.Level<Level62>(62).PassLevel();
        Scene.Run(0.02f);
        Game.Tap(Game.Current<ResultUI>().NexButton);
        Assert.Equal(UIScreenEnum.TeaUI, Game.Showing);
    }

    [Fact]
    public void MainShowsThePassCountAndOpensItsScreens()
    {
        // The pass count of 7 is shown in the main screen's label.
        Game.Start(7);
        MainUI main = Game.Open<MainUI>(UIScreenEnum.MainUI);
        Assert.Equal("已过：7关", main.CurrentLevel.text);
        // StartGame opens the brick screen, MoneyUI, rather than a level.
        Game.Tap(main.StartGame);
        Assert.Equal(UIScreenEnum.MoneyUI, Game.Showing);
        Game.Tap(Game.Open<MainUI>(UIScreenEnum.MainUI).ChooseLevel);
        Assert.Equal(UIScreenEnum.ChooseLevelUI, Game.Showing);
        // LoveDiary opens the first story's diary directly, yet the diary's back button still
        // returns to StoryUI.
        Game.Tap(Game.Open<MainUI>(UIScreenEnum.MainUI).LoveDiary);
        DiaryUI diary = Game.Current<DiaryUI>();
        Assert.Equal("第一次见到她", diary.titleText.text);
        Game.Tap(diary.backBtn);
        Assert.Equal(UIScreenEnum.StoryUI, Game.Showing);
    }

    [Fact]
    public void ChooseLevelOpensTheLevelsUpToTheNextOne()
    {
        // With 4 passed, all 62 items are listed. items[4], level 5, is the last one unlocked.
        Game.Start(4);
        ChooseLevelUI choose = Game.Open<ChooseLevelUI>(UIScreenEnum.ChooseLevelUI);
        LevelItem[] items = choose.Content.GetComponentsInChildren<LevelItem>();
        Assert.Equal(62, items.Length);
        Assert.False(items[4].LevelLock.activeSelf);
        Assert.True(items[5].LevelLock.activeSelf);
        // Tapping a locked item leaves ChooseLevelUI showing.
        Game.Tap(items[5].LevelButton);
        Assert.Equal(UIScreenEnum.ChooseLevelUI, Game.Showing);
        Game.Tap(items[4].LevelButton);
        Assert.Equal("关卡：5", LevelScreen.LevelTitle.text);
        Assert.NotNull(LevelScreen.CenterLevel.GetComponentInChildren<Level5>());
        Game.Tap(Game.Open<ChooseLevelUI>(UIScreenEnum.ChooseLevelUI).ReturnButton);
        Assert.Equal(UIScreenEnum.MainUI, Game.Showing);
    }

    [Fact]
    public void BricksMoveByTapsOrTheVideoAndEachPastTwentyEarnsOne()
    {
        // Only the brick count in LevelManager and the brick's x position are checked here.
        Game.Start();
        MoneyUI money = Game.Open<MoneyUI>(UIScreenEnum.MoneyUI);
        // One tap moves the brick to x 0.2. After 100 more taps, 101 in all, one brick is counted
        // and the brick sits between x 0 and 0.3 again.
        Game.Tap(money.dsBtn);
        Assert.Equal(0.2f, money.zTrans.position.x, 3);
        for (int i = 0; i < 100; i++)
        {
            Game.Tap(money.dsBtn);
        }
        Assert.Equal(1, LevelManager.Instance.money);
        Assert.Equal("砖数：1", money.zNumText.text);
        Assert.InRange(money.zTrans.position.x, 0, 0.3f);
        // The video button adds a brick after 1.2 seconds of scene time, raising the count from 1
        // to 2.
        Game.Tap(money.gfsBtn);
        Scene.Run(1.2f);
        Assert.Equal(2, LevelManager.Instance.money);
        // The brick screen's return button leads to MainUI.
        Game.Tap(money.returnBtn);
        Assert.Equal(UIScreenEnum.MainUI, Game.Showing);
    }
}
