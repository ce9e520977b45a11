/*
 * Checks behaviour shared across the game. Each test calls Game.Start, then taps, advances
 * simulated time with Scene.Run and asserts on singleton managers. The tests cover start-screen
 * placement, table lookups and money rules, the one-at-a-time error message, sound clean-up, ad
 * callbacks and the real-name panel.
 */
using System.Collections.Generic;
using Framework.Data;
using Together;
using UnityEngine;
using Xunit;

public class SharedTests
{
    [Fact]
    public void StartOpensStartUIOnTheRootThatFitsTheScreen()
    {
        Game.Start();
        UIManager ui = UIManager.Instance;
        Assert.Equal(UIScreenEnum.StartUI, Game.Showing);
        Assert.True(ui.ContentObj.gameObject.activeSelf);
        Assert.Same(ui.ContentObj, Game.Current<StartUI>().transform.parent);

        // After a 1536x2048 window and a scene rebuild, StartUI moves onto the second root, which
        // is scaled by 0.75 (1536/2048).
        Screen.SetResolution(1536, 2048, false);
        Scene.Build();
        Scene.Run(0.1f);
        Assert.False(UIManager.Instance.ContentObj.gameObject.activeSelf);
        Assert.Equal(0.75f, UIManager.Instance.ContentObj1.localScale.x, 4);
        Assert.Same(UIManager.Instance.ContentObj1, Game.Current<StartUI>().transform.parent);
    }

    [Fact]
    public void TablesLoadAndDataManagerLooksUpAndKeepsTheMoneyRules()
    {
        Game.Start();
        DataManager data = DataManager.Instance;
        Assert.Equal(62, DataTable._level.Length);
        // Story 1 holds levels 1 to 10 in order. An unknown story or level yields null, but an
        // unknown talk yields an empty list.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, data.GetLevelListByStory(1).ConvertAll(l => l.id));
        Assert.Null(data.GetLevelListByStory(99));
        Assert.Equal(100, data.GetLevelById(62).nextId);
        Assert.Null(data.GetLevelById(63));
        List<TalkTemplate> talk = data.GetTalkByTalk(1);
        Assert.Equal(new[] { 1, 0 }, talk.ConvertAll(t => t.role));
        Assert.Empty(data.GetTalkByTalk(999));
        Assert.Equal("小美", data.GetRoleById(1).name);
        Assert.Null(data.GetRoleById(9));
        // The parser gets a leading BOM and CRLF line endings and must still read the name of the
        // single row.
        Assert.Equal("abc", CsvImporter.Parser<RoleTemplate>(System.Text.Encoding.UTF8.GetBytes("\uFEFFid,name\r\n7,abc\r\n"))[0].name);

        int events = 0;
        EventManager.Instance.ChangeMoney += () => events++;
        Assert.Equal(1000, data.GetMoney());
        // From 1000, the changes +2500, 0 and -700 leave 2800. The all-time total counts only the
        // 2500 gain, and the zero change raises no event, hence two events.
        data.ChangeMoney(2500);
        data.ChangeMoney(0);
        data.ChangeMoney(-700);
        Assert.Equal(2800, data.GetMoney());
        Assert.Equal(2500, data.GetAllMoney());
        Assert.Equal(2, events);

        int seen = -1;
        // Assigned rather than added, and both handlers are nulled at the end because EventManager
        // is a shared instance.
        EventManager.Instance.ChangeTalkId = () => seen = data.GetCurTalkId();
        data.SetCurTalkId(4);
        Assert.Equal(4, seen);
        Assert.Equal(4, data.GetCurTalkId());
        // The buy id reads 1001 before any is set.
        Assert.Equal(1001, data.GetCurBuyId());
        data.SetCurBuyId(1007);
        Assert.Equal(1007, data.GetCurBuyId());
        EventManager.Instance.ChangeMoney = null;
        EventManager.Instance.ChangeTalkId = null;
    }

    [Fact]
    public void ErrorPlaysTheSoundAndShowsOneMessageForASecond()
    {
        Game.Start();
        Level2 level = Game.Level<Level2>(2);
        Game.Tap(level.ZhaoButton);
        Assert.Same(MusicManager.Instance.ErrorClip, GameObject.Find("OnClickObj(Clone)").GetComponent<AudioSource>().clip);
        Assert.Contains(Game.Error, new[] { "加油，你行的。", "搞错了，再来。", "再想想。", "搞错了哦。" });
        string first = Game.Error;
        // While a message shows, a second call is ignored. After just over a second it clears and
        // the next call shows.
        level.Error("第二条");
        Assert.Equal(first, Game.Error);
        Scene.Run(1.02f);
        Assert.Null(Game.Error);
        level.Error("第三条");
        Assert.Equal("第三条", Game.Error);
    }

    [Fact]
    public void APressPlaysTheClickSoundAndEachSoundGoesAfterASecond()
    {
        Game.Start();
        // A short press plays the click clip. The spawned sound object is gone after just over a
        // second.
        Engine.Press();
        Scene.Run(0.02f);
        Engine.Release();
        AudioSource sound = GameObject.Find("OnClickObj(Clone)").GetComponent<AudioSource>();
        Assert.Same(MusicManager.Instance.OnClickClip, sound.clip);
        Assert.True(sound.isPlaying);
        Scene.Run(1.02f);
        Assert.Null(GameObject.Find("OnClickObj(Clone)"));
        MusicManager.Instance.PlayRightMusic();
        Assert.Same(MusicManager.Instance.RightClip, GameObject.Find("OnClickObj(Clone)").GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void AnAdCallsBackAfterItEndsAndNotAtAllWhenNoneIsReady()
    {
        Game.Start();
        List<bool> results = new List<bool>();
        // The callback is not called synchronously but after a frame, with true for a shown ad and
        // false when FailNextAd forces a failure.
        AdManager.Instance.ShowAd(results.Add);
        Assert.Empty(results);
        Scene.Run(0.02f);
        TGSDK.FailNextAd = true;
        AdManager.Instance.ShowAd(results.Add);
        Scene.Run(0.02f);
        Assert.Equal(new[] { true, false }, results);

        // With nothing preloaded, no video is ready and ShowAd never calls back, so the count
        // stays at two.
        TGSDK.Initialize("not preloaded");
        Assert.False(AdManager.Instance.GetVideoReady());
        AdManager.Instance.ShowAd(results.Add);
        Scene.Run(0.1f);
        Assert.Equal(2, results.Count);
    }

    /// <summary>
    /// Two cards pass and two fail. Either way the answer arrives as the error message, the panel
    /// stays inactive, and a restart removes it.
    /// </summary>
    [Theory]
    [InlineData("11010519491231002X", "验证成功")]
    [InlineData("320106850718213", "验证成功")]
    [InlineData("110105194912310021", "验证失败")]
    [InlineData("110105200103040011", "验证失败")]
    public void TheRealNameCheckAnswersAndThePanelStaysHidden(string card, string answer)
    {
        Game.Start();
        RealNameMgr panel = GameObject.Find("RealNameMgr").GetComponent<RealNameMgr>();
        panel.cardFidld.text = card;
        Game.Tap(panel.checkBtn);
        Assert.Equal(answer, Game.Error);
        Assert.False(panel.gameObject.activeSelf);
        Game.Restart();
        Assert.Null(GameObject.Find("RealNameMgr"));
    }
}
