/// <summary>
/// Every screen UIManager can open. UIScreen.GetEnumData turns a member into its prefab's Resources
/// path, the member name where it has no Description.
/// </summary>
public enum UIScreenEnum
{
    StartUI,
    MainUI,
    ChooseLevelUI,
    LevelUI,
    ResultUI,
    StoryUI,
    DiaryUI,
    TeaUI,
    ShopUI,
    ProposeUI,
    MoneyUI
}
