/*
 * Chat-scene level needing two sent packets: the player opens a packet page and sends packets, or
 * picks from four preset replies, and each action clones a hidden template into a list that grows
 * downward. CreateRedPacket handles both entry kinds, placing clones 100 units apart, moving
 * Content and counting packets only. When the packet count hits MAX_PACKET_NUM, isPassLevel stops
 * the reply and open-packet buttons. PassResult then reveals a received packet and a reply beneath
 * the latest entry, a second apart, and passes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Level27 : LevelBase
{
    public Button RedPacket;
    public RectTransform PacketFrom;
    public Button SendPacket;
    public GameObject RedPacketObj;
    public GameObject SendRedPacketObj;
    public RectTransform Content;
    /// <summary>
    /// With 2, the first sent packet only adds an entry; the second starts PassResult.
    /// </summary>
    public const int MAX_PACKET_NUM = 2;
    public GameObject ReplyObj;
    public GameObject GetPacket;
    public Button ShowMsgBtn;
    public GameObject MsgObj;

    public Button Button01;
    public Button Button02;
    public Button Button03;
    public Button Button04;

    /// <summary>
    /// Counts every clone, replies included, and sets the vertical slot of the next one;
    /// redPacketNum is the counter that ends the level.
    /// </summary>
    private int index;//红包数

    private bool isPassLevel;
    private int redPacketNum;
    public string CurrentMsg;//留言是什么
    public GameObject showMsgObj;

    public float CurrentMsgY;//当前留语的Y值

    /// <summary>
    /// Heights of PacketFrom: FristPos when the send page opens, LastPos after sending.
    /// </summary>
    private float FristPos = -134;
    private float LastPos = -269;

    private void Start()
    {
        RedPacket.onClick.AddListener(OpenRrdPacket);
        SendPacket.onClick.AddListener(SendRedPacket);
        ShowMsgBtn.onClick.AddListener(ShowMsgFrom);

        Button01.onClick.AddListener(ErrorPass1);
        Button02.onClick.AddListener(ErrorPass2);
        Button03.onClick.AddListener(ErrorPass3);
        Button04.onClick.AddListener(ErrorPass4);

        MsgObj.SetActive(false);
        RedPacketObj.SetActive(false);
        SendRedPacketObj.SetActive(false);
        ReplyObj.SetActive(false);
        GetPacket.SetActive(false);

        showMsgObj.SetActive(false);
    }

    /// <summary>
    /// Reply buttons share one pattern: ignore input after passing, set CurrentMsg, close the reply
    /// panel, and add a mirrored text entry.
    /// </summary>
    void ErrorPass1()
    {
        if (isPassLevel)
        {
            return;
        }
        CurrentMsg = "对不起";
        MsgObj.SetActive(false);
        CreateRedPacket(showMsgObj, true);
    }

    void ErrorPass2()
    {
        if (isPassLevel)
        {
            return;
        }
        CurrentMsg = "原谅我";
        MsgObj.SetActive(false);
        CreateRedPacket(showMsgObj, true);
    }

    void ErrorPass3()
    {
        if (isPassLevel)
        {
            return;
        }
        CurrentMsg = "不会有下次了";
        MsgObj.SetActive(false);
        CreateRedPacket(showMsgObj, true);
    }

    void ErrorPass4()
    {
        if (isPassLevel)
        {
            return;
        }
        CurrentMsg = "来亲一个";
        MsgObj.SetActive(false);
        CreateRedPacket(showMsgObj, true);
    }

    private void ShowMsgFrom()
    {
        MsgObj.SetActive(true);
        SendRedPacketObj.SetActive(false);
    }

    void OpenRrdPacket()
    {
        if (isPassLevel)
        {
            return;
        }
        PacketFrom.anchoredPosition = new Vector2(PacketFrom.anchoredPosition.x, FristPos);
        SendRedPacketObj.SetActive(true);//显示红包页
        MsgObj.SetActive(false);
    }

    void SendRedPacket()
    {
        PacketFrom.anchoredPosition = new Vector2(PacketFrom.anchoredPosition.x, LastPos);
        SendRedPacketObj.SetActive(false);
        CreateRedPacket(RedPacketObj);
    }

    public void CreateRedPacket(GameObject obj, bool isMsg = false)
    {
        // The templates are hidden in Start, so each clone is activated explicitly below.
        var red = Instantiate(obj);
        red.transform.parent = obj.transform.parent;
        // Example: after one reply and one packet, index is 2, so the next clone sits 200 units
        // under the template.
        red.transform.localPosition = obj.transform.localPosition + new Vector3(0, -index * 100, 0);
        red.transform.localEulerAngles = Vector3.zero;
        red.transform.localScale = Vector3.one;
        if (isMsg)
        {
            red.transform.localScale = new Vector3(-1, 1, 1);
            red.GetComponentInChildren<Text>().text = CurrentMsg;
        }
        else
        {
            redPacketNum++;
        }

        // Taken after positioning so PassResult can set GetPacket 68 and ReplyObj 120 units below
        // the newest entry.
        CurrentMsgY = red.GetComponent<RectTransform>().anchoredPosition.y;
        red.gameObject.SetActive(true);
        Content.anchoredPosition += new Vector2(0, 100);
        index++;
        if (redPacketNum == MAX_PACKET_NUM)
        {
            isPassLevel = true;
            StartCoroutine(PassResult());
        }
    }

    IEnumerator PassResult()
    {
        yield return new WaitForSeconds(1f);
        GetPacket.SetActive(true);
        GetPacket.GetComponent<RectTransform>().anchoredPosition = new Vector2(GetPacket.GetComponent<RectTransform>().anchoredPosition.x, CurrentMsgY - 68);
        yield return new WaitForSeconds(1f);
        ReplyObj.SetActive(true);
        ReplyObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(ReplyObj.GetComponent<RectTransform>().anchoredPosition.x, CurrentMsgY - 120);

        yield return new WaitForSeconds(1f);
        PassLevel();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
