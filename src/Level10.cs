/*
 * Level that plays seven film lines two seconds apart, then reveals a title and an end message. It
 * passes when the typed answer contains either of two accepted phrases. Any other answer calls
 * Error with an empty message. The check does not wait for the film to end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level10 : LevelBase
{
    public Text FilmText;
    public Text PlayText;
    public GameObject TitleObj;
    public InputField inputField;
    public Button okButton;
    private List<string> FilmContent;

    /// <summary>
    /// The lines are filled in the constructor, so StartContent has them when Start runs.
    /// </summary>
    public Level10()
    {
        List<string> content = new List<string>();
        content.Add("你跳我就跳");
        content.Add("要让每一天都有所值。");
        content.Add("生活本来就全靠运气。");
        content.Add("我觉得生命是一份礼物,我不想浪费它,你不会知道下一手牌会是什么,要学会接受生活。");
        content.Add("是我一生最幸运的事, 让我可认识你,认识你真荣幸,万分荣幸, 你一定要帮我,答应我活下去。");
        content.Add("答应我,你不会放弃...无论发生什么事,无论环境怎样...");
        content.Add("我答应你。");
        FilmContent = content;
    }

    void Start()
    {
        okButton.onClick.AddListener(OnPassLevel);
        TitleObj.SetActive(false);
        PlayFilm();
    }

    void OnPassLevel()
    {
        // Uses Contains rather than equality, so extra text around an accepted phrase still
        // passes.
        if (inputField.text.Contains("你漂亮") || inputField.text.Contains("你最漂亮"))
        {
            PassLevel();
        }
        else
        {
            Error(string.Empty);
        }
    }

    public void PlayFilm()
    {
        StartCoroutine(StartContent());
    }

    IEnumerator StartContent()
    {
        // Seven lines at two seconds each reveal the title about 14 seconds after Start.
        for (int i = 0; i < FilmContent.Count; i++)
        {
            FilmText.text = FilmContent[i];
            yield return new WaitForSeconds(2f);
        }
        TitleObj.SetActive(true);
        PlayText.text = "放映结束。";
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
