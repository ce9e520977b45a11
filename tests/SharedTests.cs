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

        Screen.SetResolution(1536, 2048, false);
        Scene.Build();
        Scene.Run(0.1f);
        Assert.False(UIManager.Instance.ContentObj.gameObject.activeSelf);
        Assert.Equal(0.75f, UIManager.Instance.ContentObj1.localScale.x, 4);
        Assert.Same(UIManager.Instance.ContentObj1, Game.Current<StartUI>().transform.parent);
    }
}
