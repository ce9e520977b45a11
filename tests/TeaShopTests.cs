/*
 * Drives the tea-shop loop end to end: start-button routing, TeaUI payouts and navigation, tea
 * grades, customers who pay cost then price, talks that hold a customer, and the shop and propose
 * purchase rules. Each test starts a fresh game, opens screens with Game.Open, advances time with
 * Scene.Run or Game.RunUntil, and reads results back through DataManager and TeaManager.
 */
using System;
using UnityEngine;
using Xunit;

public class TeaShopTests
{
    static DataManager Data => DataManager.Instance;

    [Fact]
    public void StartGoesToTheShopFirstThenTheStoryAndBackToTheShopAfterTheLastLevel()
    {
        Game.Start();
        // Saturation stays 0 until PassLevel reaches 62, the last level in the table, and then
        // reads 1.
        Assert.Equal(0, Prefabs.FixColor.GetFloat("_Saturation"));
        // The first start goes to the shop and the next to the story. Once every level is passed,
        // it goes to the shop again.
        Game.Tap("StartBtn");
        Assert.Equal(UIScreenEnum.TeaUI, Game.Showing);
        Game.Restart();
        Game.Tap("StartBtn");
        Assert.Equal(UIScreenEnum.StoryUI, Game.Showing);
        LevelManager.Instance.PassLevel = 62;
        Game.Restart();
        Assert.Equal(1, Prefabs.FixColor.GetFloat("_Saturation"));
        Game.Tap("StartBtn");
        Assert.Equal(UIScreenEnum.TeaUI, Game.Showing);
    }

    [Fact]
    public void TeaUIPaysTheFirstStartAndTimeAwayAndOpensTheStoryTheGirlAndTheShop()
    {
        Game.Start();
        TeaUI tea = Game.Open<TeaUI>(UIScreenEnum.TeaUI);
        Assert.True(tea.fingers[2].activeSelf);
        // The first-start reward lifts money from 1000 to 11000 and hides the button.
        Game.Tap(tea.moneyBtn);
        Assert.Equal(11000, Data.GetMoney());
        Assert.Equal("11000", tea.moneyText.text);
        Assert.False(tea.moneyBtn.gameObject.activeSelf);
        Game.Tap(tea.storyBtn);
        Assert.Equal(UIScreenEnum.StoryUI, Game.Showing);

        // A saved time one day and ten minutes back makes the reopened TeaUI pay 24100 for time
        // away.
        PlayerPrefs.SetString("CurTimeKey", DateTime.Now.AddDays(-1).AddMinutes(-10).ToString());
        tea = Game.Open<TeaUI>(UIScreenEnum.TeaUI);
        Game.Tap(tea.moneyBtn);
        Assert.Equal(11000 + 24100, Data.GetMoney());
        Assert.False(tea.gRoles[0].activeSelf);
        // Three steps of talk 25 reveal the first girl and finger 0. The girl's button later opens
        // ProposeUI.
        tea.talkCrl.InitShowTalk(Data.GetTalkByTalk(25));
        Game.Times(3, tea.talkCrl.ShowTalk);
        Assert.True(tea.gRoles[0].activeSelf);
        Assert.True(tea.fingers[0].activeSelf);
        // Start and the collection both set up the story button, and one tap opens one StoryUI.
        Game.Tap(tea.storyBtn);
        Assert.Single(Game.Current<StoryUi>().transform.parent.GetComponentsInChildren<StoryUi>());
        Game.Tap(Game.Open<TeaUI>(UIScreenEnum.TeaUI).gRoles[0].GetComponent<UnityEngine.UI.Button>());
        Assert.Equal(UIScreenEnum.ProposeUI, Game.Showing);
        Game.Tap(Game.Open<TeaUI>(UIScreenEnum.TeaUI).shopBtn);
        Assert.Equal(UIScreenEnum.ShopUI, Game.Showing);
    }

    [Fact]
    public void TheMenuShowsEachTeaAtItsGradeAndUpgradesAfterEnoughSales()
    {
        Game.Start();
        TeaUI tea = Game.Open<TeaUI>(UIScreenEnum.TeaUI);
        // Three teas are listed. Only the first is unlocked, at cost 10 and price 30, and it
        // cannot be upgraded yet.
        TeaItem[] items = tea.teaCrl.content.GetComponentsInChildren<TeaItem>();
        Assert.Equal(3, items.Length);
        Assert.Equal("成本：10", items[0].costText.text);
        Assert.Equal("售价：30", items[0].priceText.text);
        Assert.False(items[0].mask.activeSelf);
        Assert.True(items[1].mask.activeSelf);
        Assert.False(items[0].gradButton.gameObject.activeSelf);

        // Five sales of tea 1 unlock the second tea and allow grade 2, which doubles the cost to
        // 20 and leaves the bar half full.
        Data.ChangeMoney(50000);
        for (int i = 0; i < 5; i++)
        {
            TeaManager.Instance.ChangeTeaNum(1);
        }
        EventManager.Instance.RefreshTea();
        Assert.False(items[1].mask.activeSelf);
        Game.Tap(items[0].gradButton);
        Assert.Equal("LV2", items[0].levelText.text);
        Assert.Equal("成本：20", items[0].costText.text);
        Assert.Equal(0.5f, items[0].expBar.fillAmount);

        // A sale count of 100 lets tea 1 climb to grade 5, where the upgrade button hides.
        TeaManager.Instance.SetBuyTeaNum(1, 100);
        EventManager.Instance.RefreshTea();
        for (int grade = 3; grade <= 5; grade++)
        {
            Game.Tap(items[0].gradButton);
            Assert.Equal("LV" + grade, items[0].levelText.text);
        }
        Assert.False(items[0].gradButton.gameObject.activeSelf);
        Assert.Equal(5, TeaManager.Instance.GetTeaLevel(1));
    }

    [Fact]
    public void ACustomerPaysTheCostThenThePriceWalksOutAndTheBuyIdIsSaved()
    {
        Game.Start();
        // With the talk id at 100, the customer runs the buy cycle without waiting on a talk.
        Data.SetCurTalkId(100);
        TeaUI tea = Game.Open<TeaUI>(UIScreenEnum.TeaUI);
        RoleController role = tea.roleMgr.roles[0];
        // At the counter, buying charges the cost of 10. The god button then collects the price of
        // 30 and counts one sale.
        Game.RunUntil(() => role.buyBtn.gameObject.activeSelf);
        Assert.InRange(role.transform.localPosition.x, 0, 3);
        int money = Data.GetMoney();
        Game.Tap(role.buyBtn);
        Assert.Equal(money - 10, Data.GetMoney());
        Game.RunUntil(() => role.godBtn.gameObject.activeSelf);
        money = Data.GetMoney();
        Game.Tap(role.godBtn);
        Assert.Equal(money + 30, Data.GetMoney());
        Assert.Equal(1, TeaManager.Instance.GetBuyTeaNum(1));
        // The customer walks out to about x 47–50 as the buy id reads 1000. Eleven more seconds
        // bring two more sales.
        Game.RunUntil(() => Data.GetCurBuyId() == 1000);
        Assert.InRange(role.transform.localPosition.x, 47, 50);
        Scene.Run(11);
        Assert.Equal(3, TeaManager.Instance.GetBuyTeaNum(1));

        // After the last level the queue resumes at the saved buy and wraps to buy 1020.
        LevelManager.Instance.PassLevel = 62;
        Data.SetCurBuyId(1028);
        Game.Open<TeaUI>(UIScreenEnum.TeaUI);
        Game.RunUntil(() => Data.GetCurBuyId() == 1020, 60);
    }

    [Fact]
    public void ANewTalkOpensOnArrivalAndTheCustomerLeavesOnlyAfterItEnds()
    {
        Game.Start();
        TeaUI tea = Game.Open<TeaUI>(UIScreenEnum.TeaUI);
        TalkController talk = tea.talkCrl;
        RoleController role = tea.roleMgr.roles[0];
        // On arrival the talk opens with the customer's line on the right side.
        Game.RunUntil(() => talk.BackBtn.gameObject.activeSelf);
        Assert.Equal("小美", talk.RightName.text);
        Assert.Equal("老板，来杯奶茶！", talk.RightContent.text);
        Scene.Run(15);
        // This customer and the next have paid by their timeouts; this one waits for the talk.
        Assert.Equal(2, TeaManager.Instance.GetBuyTeaNum(1));
        Assert.InRange(role.transform.localPosition.x, 0, 3);
        // Each tap advances the talk. The talk id stays 0 until the last tap closes the talk and
        // sets it to 1, and only then does the customer leave.
        Game.Tap(talk.BackBtn);
        Assert.Equal("小星", talk.LeftName.text);
        Assert.True(talk.LeftRoot.gameObject.activeSelf);
        Assert.Equal(0, Data.GetCurTalkId());
        Game.Tap(talk.BackBtn);
        Assert.False(talk.BackBtn.gameObject.activeSelf);
        Assert.Equal(1, Data.GetCurTalkId());
        Game.RunUntil(() => Data.GetCurBuyId() == 1000);
        Assert.InRange(role.transform.localPosition.x, 47, 50);
    }

    [Fact]
    public void TheShopSwitchesTabsAndSellsOnlyWhatLeavesTheMakingCost()
    {
        Game.Start();
        ShopUI shop = Game.Open<ShopUI>(UIScreenEnum.ShopUI);
        // The car tab shows first, and the tab buttons swap which root is active.
        Assert.True(shop.carRoot.activeSelf);
        Game.Tap(shop.houseBtn);
        Assert.False(shop.carRoot.activeSelf);
        Assert.True(shop.houseRoot.activeSelf);
        Game.Tap(shop.carBtn);
        ShopItem car = shop.carRoot.GetComponentInChildren<ShopItem>();
        // With 1000 the car cannot be bought. With 6000 it can, leaving 1000. After a reopen its
        // icon is white and another tap spends nothing.
        Game.Tap(car.itemBuy);
        Assert.Equal("暂时买不起，需要预留制作成本哦！", Game.Error);
        Data.ChangeMoney(5000);
        Game.Tap(car.itemBuy);
        Assert.Equal(1000, Data.GetMoney());
        shop = Game.Open<ShopUI>(UIScreenEnum.ShopUI);
        car = shop.carRoot.GetComponentInChildren<ShopItem>();
        Assert.Equal(Color.white, car.itemIcon.color);
        Data.ChangeMoney(5000);
        Game.Tap(car.itemBuy);
        Assert.Equal(6000, Data.GetMoney());
    }

    [Fact]
    public void ProposingCostsAHundredThousandAndTheWayBackOpensAfterTheRoles()
    {
        Game.Start();
        ProposeUI propose = Game.Open<ProposeUI>(UIScreenEnum.ProposeUI);
        Assert.False(propose.roleBtn01.gameObject.activeInHierarchy);
        Assert.False(propose.roleBtn02.gameObject.activeInHierarchy);
        // Before proposing, the shop button only shows a message. The one-second wait clears it so
        // the next message can show.
        Game.Tap(propose.shopBtn);
        Assert.Equal("咱还是个解谜游戏哦！", Game.Error);
        Data.ChangeMoney(99999);
        Scene.Run(1.02f);
        // 100999 is one short. At 101000 the buy succeeds and leaves 1000, so proposing costs
        // 100000 while keeping 1000 back.
        Game.Tap(propose.buyBtn);
        Assert.Equal("暂时买不起，需要预留制作成本哦！", Game.Error);
        Data.ChangeMoney(1);
        Game.Tap(propose.buyBtn);
        Assert.Equal(1000, Data.GetMoney());
        // Each role button reveals the next role. After the third, the shop button returns to
        // TeaUI.
        Assert.True(propose.Role01.activeSelf);
        Game.Tap(propose.roleBtn01);
        Assert.True(propose.Role02.activeSelf);
        Game.Tap(propose.roleBtn02);
        Assert.True(propose.Role03.activeSelf);
        Game.Tap(propose.shopBtn);
        Assert.Equal(UIScreenEnum.TeaUI, Game.Showing);
    }
}
