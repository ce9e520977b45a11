/*
 * Acts out a chat in which sending a red packet or choosing a reply message adds a cloned bubble
 * below the previous one and scrolls Content up by 100. Here MAX_PACKET_NUM is 1, so the first
 * packet sent sets isPassLevel, blocks further packets and messages, and starts PassResult.
 * PassResult shows the received packet and a reply under the last bubble, then passes. Messages
 * posted before that add bubbles but never count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Level42 : LevelBase
{
    public Button RedPacket;                //按钮
    public RectTransform PacketFrom;
    public Button SendPacket;
    public GameObject RedPacketObj;         //克隆的红包
    public GameObject SendRedPacketObj;
    public RectTransform Content;           //滚动条
    /// <summary>
    /// A single sent packet finishes the level, however many messages were posted before it.
    /// </summary>
    public const int MAX_PACKET_NUM = 1;

    /// <summary>
    /// Y positions for PacketFrom: FristPos while sending is offered, LastPos once the packet is
    /// sent.
    /// </summary>
    float FristPos = -134;
    float LastPos = -269;
    public GameObject ReplyObj;
    public GameObject GetPacket;

    public Button ShowMsgBtn;
    public GameObject MsgObj;
    public Button Button01;
    public Button Button02;
    public Button Button03;
    public Button Button04;
    public GameObject showMsgObj;
    /// <summary>
    /// Shared by packets and messages; each new bubble goes index * 100 units below its template.
    /// </summary>
    int index = 0;
    bool isPassLevel = false;
    private int redPacketNum = 0;
    public string CurrentMsg;
    public float CurrentMsgY;

    void Start()
    {
        this.RedPacket.onClick.AddListener(OpenRrdPacket);
        this.SendPacket.onClick.AddListener(SendRedPacket);
        this.ShowMsgBtn.onClick.AddListener(ShowMsgFrom);
        this.Button01.onClick.AddListener(ErrorPass1);
        this.Button02.onClick.AddListener(ErrorPass2);
        this.Button03.onClick.AddListener(ErrorPass3);
        this.Button04.onClick.AddListener(ErrorPass4);
        this.MsgObj.SetActive(false);
        this.RedPacketObj.SetActive(false);
        this.SendRedPacketObj.SetActive(false);
        this.ReplyObj.SetActive(false);
        this.GetPacket.SetActive(false);
        this.showMsgObj.SetActive(false);
    }

    /// <summary>
    /// CurrentMsg is set before CreateRedPacket because the clone's text is read from it.
    /// </summary>
    void ErrorPass1()
    {
        if (this.isPassLevel)
            return;
        this.CurrentMsg = "对不起";
        this.MsgObj.SetActive(false);
        this.CreateRedPacket(this.showMsgObj, true);
    }

    void ErrorPass2()
    {
        if (this.isPassLevel)
            return;
        this.CurrentMsg = "原谅我";
        this.MsgObj.SetActive(false);
        this.CreateRedPacket(this.showMsgObj, true);
    }

    void ErrorPass3()
    {
        if (this.isPassLevel)
            return;
        this.CurrentMsg = "不会有下次了";
        this.MsgObj.SetActive(false);
        this.CreateRedPacket(this.showMsgObj, true);
    }

    void ErrorPass4()
    {
        if (this.isPassLevel)
            return;
        this.CurrentMsg = "来亲一个";
        this.MsgObj.SetActive(false);
        this.CreateRedPacket(this.showMsgObj, true);
    }

    void ShowMsgFrom()
    {
        this.MsgObj.SetActive(true);
        this.SendRedPacketObj.SetActive(false);
    }

    void OpenRrdPacket()
    {
        if (this.isPassLevel)
            return;
        this.PacketFrom.anchoredPosition = new Vector2(this.PacketFrom.anchoredPosition.x, FristPos);
        this.SendRedPacketObj.SetActive(true);
        this.MsgObj.SetActive(false);
    }

    void SendRedPacket()
    {
        this.PacketFrom.anchoredPosition = new Vector2(this.PacketFrom.anchoredPosition.x, LastPos);
        this.SendRedPacketObj.SetActive(false);
        this.CreateRedPacket(this.RedPacketObj);
    }

    public void CreateRedPacket(GameObject obj, bool isMsg = false)
    {
        // Templates are inactive from Start, and their clones copy that state until activated
        // below.
        var redPacket = GameObject.Instantiate(obj);
        // Reparenting through parent keeps world transform values, so local position, rotation and
        // scale are set explicitly afterwards.
        redPacket.transform.parent = obj.transform.parent;
        // Example: after one earlier message bubble, index is 1 and the packet lands 100 units
        // below the template.
        redPacket.transform.localPosition = obj.transform.localPosition + new Vector3(0, -index * 100, 0);
        redPacket.transform.localEulerAngles = Vector3.zero;
        redPacket.transform.localScale = Vector3.one;
        if (isMsg)
        {
            // Message bubbles are flipped horizontally with x scale -1 and do not add to
            // redPacketNum.
            redPacket.transform.localScale = new Vector3(-1, 1, 1);
            redPacket.GetComponentInChildren<Text>().text = this.CurrentMsg;
        }
        else
        {
            this.redPacketNum++;
        }
        this.CurrentMsgY = redPacket.GetComponent<RectTransform>().anchoredPosition.y;
        redPacket.gameObject.SetActive(true);
        this.Content.anchoredPosition += new Vector2(0, 100);
        index++;
        // Equality means this branch runs on the packet that reaches the limit, not on later
        // calls.
        if (this.redPacketNum == MAX_PACKET_NUM)
        {
            this.isPassLevel = true;
            StartCoroutine(PassResult());
        }
    }

    IEnumerator PassResult()
    {
        yield return new WaitForSeconds(1);
        this.GetPacket.SetActive(true);
        // Offsets from the last bubble's y: GetPacket 68 below, ReplyObj 120 below a second later,
        // then PassLevel after another second.
        this.GetPacket.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.GetPacket.GetComponent<RectTransform>().anchoredPosition.x, this.CurrentMsgY - 68);
        yield return new WaitForSeconds(1);
        this.ReplyObj.SetActive(true);
        this.ReplyObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.ReplyObj.GetComponent<RectTransform>().anchoredPosition.x, this.CurrentMsgY - 120);
        yield return new WaitForSeconds(1);
        this.PassLevel();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
