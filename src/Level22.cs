/*
 * Turn-based duel between two Level22Item instances: the player picks an action from a skill
 * panel, and FightButton makes Item01 perform it against Item02. Start triggers Item02's attack on
 * Item01 once. The outcome comes back through the static SuccessLevel and FailLevel events of
 * Level22Item, which pass the level or report an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level22 : LevelBase
{
    public const float MAX_HP = 100;
    public const float TakeHpSelf = 1;
    public const float TakeHpOther = 3;

    public Level22Item Item01;
    public Level22Item Item02;
    public Button SelfButton;

    public GameObject SkillObj;
    public Button Skill01;
    public Button Skill02;
    public Button Skill03;
    public Text SelfSkillText;
    public Button FightButton;

    /// <summary>
    /// Selected action: 1 attack, 2 guard, 3 coax; it starts at 1, so fighting without opening the
    /// panel attacks.
    /// </summary>
    private int SelfSkillId = 1;
    private void Start()
    {
        SkillObj.SetActive(false);
        SelfButton.onClick.AddListener(ShowSkillPanel);
        FightButton.onClick.AddListener(PlayFight);

        TogetherAttack();
        Skill01.onClick.AddListener(UseSkill01);
        Skill02.onClick.AddListener(UseSkill02);
        Skill03.onClick.AddListener(UseSkill03);
    }

    /// <summary>
    /// Any other id would do nothing, but the three skill buttons only assign 1, 2 or 3.
    /// </summary>
    void PlayFight()
    {
        if (SelfSkillId == 1)
        {
            Item01.AttackByHand(Item02);
        }
        else if (SelfSkillId == 2)
        {
            Item01.AutoGuard();
        }
        else if (SelfSkillId == 3)
        {
            Item01.AutoCoax(Item02);
        }
    }

    void UseSkill01()
    {
        SelfSkillText.text = "攻";
        SelfSkillId = 1;
        SkillObj.SetActive(false);
    }

    void UseSkill02()
    {
        SelfSkillText.text = "防";
        SelfSkillId = 2;
        SkillObj.SetActive(false);
    }

    void UseSkill03()
    {
        SelfSkillText.text = "哄";
        SelfSkillId = 3;
        SkillObj.SetActive(false);
    }

    void ShowSkillPanel()
    {
        SkillObj.SetActive(true);
    }


    public void TogetherAttack()
    {
        Item02.Attack(Item01);
    }




    public override void PassLevel()
    {
        base.PassLevel();
    }


    private void OnEnable()
    {
        Level22Item.SuccessLevel += PassLevel;
        Level22Item.FailLevel += ErrorEvent;
    }

    /// <summary>
    /// The events are static and would keep calling into this instance after it is disabled, so
    /// they are removed here.
    /// </summary>
    private void OnDisable()
    {
        Level22Item.FailLevel -= ErrorEvent;
        Level22Item.SuccessLevel -= PassLevel;
    }

    public void ErrorEvent()
    {
        Error();
    }
}
