/*
 * A screen whose single button returns to the main screen; opening and closing add nothing to the
 * UIBase behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUI : UIBase
{
    public Button button;

    // Start is called before the first frame update
    void Start()
    {
        button.onClick.AddListener(()=>OnClick());
    }

    private void OnClick()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.MainUI);
    }

    public override void OpenUI()
    {
        base.OpenUI();
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }
}
