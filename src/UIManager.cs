/*
 * Acts as the screen switcher and error popup host. Start picks one of two content roots by aspect
 * ratio and opens StartUI. OpenUI destroys whatever is open, loads the requested prefab from
 * Resources by the path UIScreen gives, parents it under the chosen root and calls its OpenUI
 * hook. ShowError spawns a copy of ErrorObj that removes itself after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Transform ContentObj;
    public Transform ContentObj1;
    public Transform ErrorObj;
    public UIScreenEnum CurrentUI;

    public static UIManager Instance;

    public Dictionary<UIScreenEnum, UIBase> UIList = new Dictionary<UIScreenEnum, UIBase>();

    private Transform curRoot;

    private float screenHeight;
    private float screenWidth;
    private bool isShow;
    private string[] errorStr = new string[] { "加油，你行的。", "搞错了，再来。", "再想想。", "搞错了哦。" };

    void Start()
    {
        screenHeight = Screen.height;
        screenWidth = Screen.width;

        ContentObj.gameObject.SetActive(false);
        ContentObj1.gameObject.SetActive(false);
        // Screens wider than 720:1280 use ContentObj1 scaled down to fit the height. For 1080x1440
        // the ratio is 0.75, which is above 0.5625, and wScale = 720*1440/1280/1080 = 0.75. A
        // 1080x1920 screen is not wider and uses ContentObj unscaled.
        float standScale = 720/1280f;
        float curScale = screenWidth / screenHeight;
        if (curScale > standScale)
        {
            float wScale = 720 * Screen.height / 1280f / Screen.width;
            float hScale = 1280f * Screen.width / 720 / Screen.height;
            ContentObj1.transform.localScale = new Vector3(wScale, wScale, 1);
            curRoot = ContentObj1;
        }
        else
        {
            curRoot = ContentObj;
        }
        curRoot.gameObject.SetActive(true);
        // Instance is assigned only here, so it is null until this Start has run.
        Instance = this;
        OpenUI(UIScreenEnum.StartUI);
    }

    public UIBase OpenUI(UIScreenEnum uiScreen)
    {
        // CloseAllUI empties UIList, so the lookup below never finds an entry. Every call
        // instantiates a fresh prefab, at most one screen stays open, and that screen's Start runs
        // again.
        CloseAllUI();
        GameObject ob = null;
        UIBase ui = null;
        if (UIList.ContainsKey(uiScreen))
        {
            ob = UIList[uiScreen].gameObject;
            ui = UIList[uiScreen];
        }
        else
        {
            ob = Instantiate(Resources.Load(UIScreen.GetEnumData(uiScreen))) as GameObject;
            ui = ob.GetComponent<UIBase>();
            UIList.Add(uiScreen, ui);
        }
        ob.gameObject.SetActive(true);
        ob.transform.parent = curRoot;
        ob.transform.localPosition = Vector3.zero;
        ob.transform.localScale = Vector3.one;
        RectTransform rect = ob.GetComponent<RectTransform>();
        rect.sizeDelta = Vector3.zero;

        ui.uiScreenName = uiScreen;
        // OpenUI runs right after instantiation, before the new object's Start, so listeners added
        // in Start are not yet attached here.
        ui.OpenUI();
        CurrentUI = uiScreen;
        return ui;
    }

    public void CloseAllUI()
    {
        foreach (UIBase ui in UIList.Values)
        {
            ui.CloseUI();
            // Destroy is deferred to frame end and the dictionary is cleared only after the loop,
            // so iterating Values is not disturbed.
            Destroy(ui.gameObject);
        }
        UIList.Clear();
    }

    public void CloseUI(UIScreenEnum uiScreen)
    {
        if (UIList.ContainsKey(uiScreen))
        {
            UIList[uiScreen].CloseUI();
            Destroy(UIList[uiScreen].gameObject);
            UIList.Remove(uiScreen);
        }
    }

    public void ShowError(string erStr = "")
    {
        // Only one popup can exist per second; calls during that time are dropped, not queued.
        if (isShow)
        {
            return;
        }
        GameObject ob = Instantiate(ErrorObj.gameObject);
        Text des = ob.GetComponentInChildren<Text>();
        int ran = Random.Range(0, errorStr.Length);
        // An empty or omitted message picks one of the four built-in phrases at random.
        if (erStr == string.Empty)
        {
            des.text = errorStr[ran];
        }
        else
        {
            des.text = erStr;
        }
        ob.transform.parent = transform;
        ob.transform.localEulerAngles = Vector3.zero;
        ob.transform.localPosition = Vector3.zero;
        ob.transform.localScale = Vector3.one;
        ob.SetActive(true);
        StartCoroutine(ErrorDes(ob));
    }

    IEnumerator ErrorDes(GameObject error)
    {
        isShow = true;
        yield return new WaitForSeconds(1);
        isShow = false;
        Destroy(error);
    }
}
