// The host's part of the engine data: what the game's prefabs hold beyond the blank placeholders
// that the engine stand-in loads (children found by path, components on array elements, names,
// shared references). Authored once on the loaded assets, before the game instantiates them.
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Prefabs
{
    // The material that StartUI, TeaUI and Level62 share.
    public static readonly Material FixColor = new Material();

    public static void Author()
    {
        UIManager ui = Load<UIManager>("UIManager");
        ui.ErrorObj.gameObject.AddComponent<Text>();
        ui.ErrorObj.gameObject.SetActive(false);
        MusicManager music = Load<MusicManager>("MusicManager");
        music.OnClickObj.AddComponent<AudioSource>();
        music.OnClickObj.AddComponent<DestoryMusic>();
        music.OnClickObj.SetActive(false);

        Load<StartUI>("StartUI").fixColor = FixColor;
        AuthorTeaUI(Load<TeaUI>("TeaUI"));
        ShopUI shop = Load<ShopUI>("ShopUI");
        ShopItems(shop.carRoot, 1, 5000, 30000);
        ShopItems(shop.houseRoot, 3, 100000, 500000);
        // Each role's button stands on its role.
        ProposeUI propose = Load<ProposeUI>("ProposeUI");
        propose.roleBtn01.transform.parent = propose.Role01.transform;
        propose.roleBtn02.transform.parent = propose.Role02.transform;
        StoryItem story = Fill<StoryItem>(Load<StoryUi>("StoryUI").storyCrl.itemObj);
        Fill<StoryLvItem>(story.levelObj);
        Fill<LevelItem>(Load<ChooseLevelUI>("ChooseLevelUI").LevelItem);
        AuthorLevels();
    }

    static void AuthorTeaUI(TeaUI tea)
    {
        tea.storyBtn.gameObject.AddComponent<Animator>();
        tea.gRoles = new[] { Button(tea.gameObject, "girl").gameObject };
        tea.fingers = new[] { Child(tea.gameObject, "finger1"), Child(tea.gameObject, "finger2"), Child(tea.gameObject, "finger3") };
        tea.FixColor = FixColor;
        Fill<TeaItem>(tea.teaCrl.itemObj);
        // Customers walk left from x 50 to the three points on the same line.
        RoleManager roles = tea.roleMgr;
        roles.points = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            roles.points[i] = At(Child(roles.gameObject, "point" + (i + 1)), -20 * i, 0).transform;
            roles.points[i].gameObject.AddComponent<RolePoint>();
        }
        roles.roles = new RoleController[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject role = At(Child(roles.gameObject, "role" + i), 50, 0);
            role.AddComponent<Animator>();
            roles.roles[i] = Fill<RoleController>(role);
        }
        Object.DestroyImmediate(roles.talkCrl.gameObject);
        roles.talkCrl = tea.talkCrl;
    }

    static void ShopItems(GameObject root, int firstId, params int[] prices)
    {
        for (int i = 0; i < prices.Length; i++)
        {
            ShopItem item = Fill<ShopItem>(Child(root, "item" + (firstId + i)));
            item.itemId = firstId + i;
            item.itemPrice = prices[i];
            item.itemIcon.color = new Color(0.3f, 0.3f, 0.3f);
        }
    }

    static void AuthorLevels()
    {
        Level4 l4 = Load<Level4>("Level/Level4");
        l4.PassLevelButton.transform.parent = l4.overObj.transform;

        Level7 l7 = Load<Level7>("Level/Level7");
        for (int i = 1; i <= 2; i++)
        {
            GameObject item = Button(l7.gameObject, "item" + i).gameObject;
            Child(Child(item, "Image"), "point");
            item.AddComponent<Level7Item>();
        }

        Level8 l8 = Load<Level8>("Level/Level8");
        for (int i = 1; i <= 4; i++)
        {
            GameObject item = Button(l8.gameObject, i.ToString()).gameObject;
            Child(item, "point");
            item.AddComponent<Level8Item>();
        }
        l8.TargetObj.AddComponent<Text>();
        l8.TargetObj.SetActive(false);

        Level11 l11 = Load<Level11>("Level/Level11");
        l11.RightCars.Add(Button(l11.gameObject, "Taxicar").transform);
        l11.LeftCars.Add(Button(l11.gameObject, "Car").transform);

        Level12 l12 = Load<Level12>("Level/Level12");
        l12.Point01.parent = l12.PointIndex;
        At(l12.Point01.gameObject, 0, 100);
        l12.Point02.parent = l12.TurnTable;
        At(l12.Point02.gameObject, 100, 0);

        Level13 l13 = Load<Level13>("Level/Level13");
        At(Child(l13.gameObject, "you"), -200, 0).AddComponent<Level13Item>();
        At(Child(l13.gameObject, "stranger"), 200, 0).AddComponent<Level13Item>();
        At(Child(l13.gameObject, "target"), 0, -200);

        Level14 l14 = Load<Level14>("Level/Level14");
        foreach (Button goods in new[] { l14.goods01, l14.goods02, l14.goods03, l14.goods04 })
        {
            Child(goods.gameObject, "Image");
        }

        Level15 l15 = Load<Level15>("Level/Level15");
        At(Child(l15.streetObj.gameObject, "home"), 600, 0).AddComponent<Collider2D>();
        At(Child(l15.streetObj.gameObject, "wall"), 300, 200).AddComponent<Collider2D>();

        Load<Level17>("Level/Level17").showMsgObj.AddComponent<Text>();
        Load<Level27>("Level/Level27").showMsgObj.AddComponent<Text>();
        Load<Level41>("Level/Level41").showMsgObj.AddComponent<Text>();
        Load<Level42>("Level/Level42").showMsgObj.AddComponent<Text>();

        Level19 l19 = Load<Level19>("Level/Level19");
        Level19Item falling = l19.ItemObj.AddComponent<Level19Item>();
        for (int i = 0; i < 3; i++)
        {
            Button item = Button(l19.ItemObj, "item" + i);
            item.gameObject.AddComponent<Level19Item01>();
            falling.ItemList.Add(item.transform);
        }
        l19.ItemObj.SetActive(false);

        Level20 l20 = Load<Level20>("Level/Level20");
        for (int i = 0; i < 3; i++)
        {
            Level20Item item = At(Child(l20.gameObject, "thing" + i), 200 * i - 200, 300).AddComponent<Level20Item>();
            item.Target = (RectTransform)At(Child(l20.gameObject, "place" + i), 200 * i - 200, -300).transform;
        }

        Level26 l26 = Load<Level26>("Level/Level26");
        for (int i = 1; i <= 3; i++)
        {
            Level26Item bottle = Fill<Level26Item>(Child(l26.gameObject, "bottle" + i));
            bottle.ItemID = i;
            l26.CapList.Add(bottle.ItemCap);
        }

        Level30 l30 = Load<Level30>("Level/Level30");
        l30.groupItem.AddComponent<Image>();
        Child(l30.groupItem, "Text").AddComponent<Text>();
        l30.groupItem.SetActive(false);
        At(l30.TimeBall.gameObject, -180, 0);

        Level32 l32 = Load<Level32>("Level/Level32");
        for (int i = 0; i < 4; i++)
        {
            l32.ItemImage.Add(Child(l32.gameObject, "cell" + i).AddComponent<Image>());
        }
        for (int i = 0; i <= 9; i++)
        {
            Button(l32.gameObject, i.ToString()).gameObject.AddComponent<Level32Item>().level32 = l32;
        }

        Level35 l35 = Load<Level35>("Level/Level35");
        l35.MyCar.gameObject.name = "car";
        l35.MyCar.gameObject.AddComponent<Collider2D>();
        l35.enemyCars = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject enemy = At(Child(l35.gameObject, "enemy" + i), 160 * i - 240, 600);
            Level35Car car = enemy.AddComponent<Level35Car>();
            car.objs = new[] { Child(enemy, "look") };
            enemy.SetActive(false);
            l35.enemyCars[i] = enemy;
        }

        Level36 l36 = Load<Level36>("Level/Level36");
        Button(Child(Child(l36.gameObject, "Image"), "Image"), "Button");
        foreach (string text in new[] { "name", "sex", "price" })
        {
            Child(l36.item, text).AddComponent<Text>();
        }
        Child(Child(Button(l36.item, "btn1").gameObject, "chosebg"), "chose");
        l36.item.SetActive(false);

        Level38 l38 = Load<Level38>("Level/Level38");
        for (int i = 0; i < 13; i++)
        {
            Child(l38.candleRoot.gameObject, "candle" + i).AddComponent<Image>();
        }

        Level40 l40 = Load<Level40>("Level/Level40");
        l40.items = new[] { Child(l40.gameObject, "item1").transform, Child(l40.gameObject, "item2").transform, Child(l40.gameObject, "item3").transform };

        Level46 l46 = Load<Level46>("Level/Level46");
        l46.zhua.gameObject.AddComponent<Animator>();
        l46.zhuaPoint.parent = l46.zhua;
        At(l46.zhuaPoint.gameObject, 0, -300);
        l46.diamons = new[] { At(Child(l46.gameObject, "diamond"), 0, -300).transform };

        Level47 l47 = Load<Level47>("Level/Level47");
        l47.rings = new RectTransform[4];
        for (int i = 0; i < 4; i++)
        {
            l47.rings[i] = (RectTransform)Button(At(Child(l47.gameObject, "ring" + i), 160 * i - 240, -200), null).transform;
        }
        At(l47.yard.gameObject, 0, 300);

        Level49 l49 = Load<Level49>("Level/Level49");
        l49.diamonds = new RectTransform[4];
        l49.breakDias = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject diamond = At(Child(l49.gameObject, "diamond" + i), 160 * i - 240, 0);
            diamond.AddComponent<Image>();
            l49.diamonds[i] = (RectTransform)diamond.transform;
            l49.breakDias[i] = Child(diamond, "broken");
        }

        Level50 l50 = Load<Level50>("Level/Level50");
        l50.flowers = new RectTransform[4];
        l50.points = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            l50.flowers[i] = (RectTransform)At(Child(l50.gameObject, "flower" + i), 160 * i - 240, 300).transform;
            l50.points[i] = At(Child(l50.gameObject, "point" + i), 240 - 160 * i, -300).transform;
        }

        // The arrow's tip points at the star where it starts its swing.
        Level52 l52 = Load<Level52>("Level/Level52");
        l52.star.gameObject.AddComponent<Animator>();
        l52.point.parent = l52.jianObj.transform;
        At(l52.point.gameObject, 0, 300);
        At(l52.star.gameObject, 0, 300);

        Load<Level56>("Level/Level56").moveTrans02.gameObject.AddComponent<Image>();

        Level59 l59 = Load<Level59>("Level/Level59");
        RectTransform[] pieces = { l59.moveTrans01, l59.moveTrans02, l59.moveTrans03, l59.moveTrans04, l59.moveTrans05 };
        for (int i = 0; i < pieces.Length; i++)
        {
            Button(At(pieces[i].gameObject, 120 * i - 240, -300), null);
        }
        Button(At(l59.point.gameObject, 0, 300), null);

        Load<Level62>("Level/Level62").fixShader = FixColor;
    }

    static T Load<T>(string path) where T : Component => ((GameObject)Resources.Load(path)).GetComponent<T>();

    static T Fill<T>(GameObject g) where T : Component => (T)Resources.Fill(g, typeof(T));

    static GameObject Child(GameObject parent, string name) => Resources.Child(parent, name);

    // A button on a new child, or on the object itself when no name is given.
    static Button Button(GameObject parent, string name) => Resources.Button(name == null ? parent : Child(parent, name));

    static GameObject At(GameObject g, float x, float y)
    {
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }
}
