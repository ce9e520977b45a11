/*
 * Base for every screen: UIManager sets uiScreenName and calls the OpenUI and CloseUI hooks.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
    public UIScreenEnum uiScreenName;
    public virtual void OpenUI()
    {
    }
    public virtual void CloseUI()
    {
    }
}
