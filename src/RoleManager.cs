/*
 * Feeds customers to the counter in an endless coroutine. Whenever the second RolePoint is free,
 * it takes the next buy record and sends up to three roles to the three points, one second apart.
 * Any dialogue newer than the saved talk id is queued into the TalkController, and then the
 * coroutine waits 15 seconds. Until level 62 is passed, only buys 0 to 19 are used; after that,
 * buys from 20 to the end are used, starting at the saved buy id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色管理器
/// </summary>
public class RoleManager : MonoBehaviour
{
    public Transform[] points;
    public RoleController[] roles;
    public TalkController talkCrl;

    void Start()
    {
        StartCoroutine(RoleEnter());
    }

    IEnumerator RoleEnter()
    {
        BuyTemplate[] buys = DataManager.Instance.GetBuyData();
        int curBuyId = DataManager.Instance.GetCurBuyId();
        // A saved id of 1315 or more is reset to 1021.
        if(curBuyId >= 1315)
        {
            curBuyId = 1021;
        }
        // Buy ids are read as 1000 plus an array index, so a saved id of 1025 gives index 25.
        int curStartIndex = curBuyId - 1000;
        int minIndex = curStartIndex;
        int maxIndex = 20;
        if (LevelManager.Instance.PassLevel >= 62)
        {
            minIndex = 20;
            maxIndex = buys.Length;
            // A saved index below 20 belongs to the first range, so in that case the start stays
            // at 20; for example, a saved id of 1005 starts at 20, not 5.
            if(curStartIndex >= 20)
            {
                minIndex = curStartIndex;
            }
        }
        else
        {
            minIndex = 0;
            maxIndex = 20;
        }
        int index = minIndex;
        while (true)
        {
            // The second point gates each buy. While a role stands there, and until its
            // RoleController walks out and clears isRole, the loop only polls once a second.
            RolePoint point2 = points[1].GetComponent<RolePoint>();
            if (!point2.isRole)
            {
                BuyTemplate buy = buys[index];
                index++;
                // Wraps to the cycle's first buy, 0 or 20, so a queue resumed at a saved index past 20
                // still comes round to the buys before it.
                if (index == maxIndex)
                {
                    index = System.Math.Min(minIndex, 20);
                }

                int roleId1 = buy.role1;
                int talk1 = buy.talk1;
                RolePoint point1 = points[0].GetComponent<RolePoint>();
                // The first role is sent only when point1 is free as well.
                if (roleId1 > 0 && !point1.isRole)
                {
                    RoleTemplate r1 = DataManager.Instance.GetRoleById(roleId1);
                    // Dialogue is queued only when its talk id is above the last finished one
                    // stored by DataManager, so a conversation already seen is not shown again.
                    if (talk1 > DataManager.Instance.GetCurTalkId())
                    {
                        List<TalkTemplate> talk1s = DataManager.Instance.GetTalkByTalk(buy.talk1);
                        talkCrl.InitShowTalk(talk1s);
                    }
                    point1.isRole = true;
                    // r1.index picks which RoleController in roles plays this character.
                    roles[r1.index].RoleEnterMove(point1, talk1, buy.id);
                }


                yield return new WaitForSeconds(1f);
                int roleId2 = buy.role2;
                int talk2 = buy.talk2;
                if (roleId2 > 0)
                {
                    RoleTemplate r2 = DataManager.Instance.GetRoleById(roleId2);
                    if (talk2 > DataManager.Instance.GetCurTalkId())
                    {
                        List<TalkTemplate> talk2s = DataManager.Instance.GetTalkByTalk(buy.talk2);
                        talkCrl.InitShowTalk(talk2s);
                    }
                    point2.isRole = true;
                    roles[r2.index].RoleEnterMove(point2, talk2, buy.id);
                }

                yield return new WaitForSeconds(1f);
                int roleId3 = buy.role3;
                int talk3 = buy.talk3;
                RolePoint point3 = points[2].GetComponent<RolePoint>();
                if (roleId3 > 0)
                {
                    RoleTemplate r3 = DataManager.Instance.GetRoleById(roleId3);
                    if (talk3 > DataManager.Instance.GetCurTalkId())
                    {
                        List<TalkTemplate> talk3s = DataManager.Instance.GetTalkByTalk(buy.talk3);
                        talkCrl.InitShowTalk(talk3s);
                    }

                    roles[r3.index].RoleEnterMove(point3, talk3, buy.id);
                }

                yield return new WaitForSeconds(15f);
            }
            else
            {
                yield return new WaitForSeconds(1f);
            }
        }
    }

    void Update()
    {
    }
}
