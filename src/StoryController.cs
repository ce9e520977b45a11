/*
 * Fills the story list. For each entry in DataManager's story data, it reuses the row already made
 * for that key or instantiates a copy of the template under content. It then passes the story and
 * its levels to that row's StoryItem. Rows are cached by story key, so calling InitStory again
 * refreshes the existing rows instead of adding new ones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryController : MonoBehaviour
{
    public GameObject itemObj;
    public Transform content;

    private Dictionary<int, StoryTemplate> storyData = new Dictionary<int, StoryTemplate>();

    private Dictionary<int, GameObject> storyObjs = new Dictionary<int, GameObject>();
    public void InitStory ()
    {
        // The template itself stays hidden, and only its copies are shown.
        itemObj.SetActive(false);
        storyData = DataManager.Instance.GetStoryData();
        foreach (KeyValuePair<int, StoryTemplate> kp in storyData)
        { 
            GameObject itemObjTemp = null;
            if (storyObjs.ContainsKey(kp.Key))
            {
                itemObjTemp = storyObjs[kp.Key];
            }
            else
            {
                itemObjTemp = GameObject.Instantiate(itemObj);
                itemObjTemp.transform.parent = content;
                itemObjTemp.transform.localEulerAngles = Vector3.zero;
                itemObjTemp.transform.localPosition = Vector3.zero;
                itemObjTemp.transform.localScale = Vector3.one;
                storyObjs.Add(kp.Key, itemObjTemp);
            }
            itemObjTemp.SetActive(true);
            StoryItem storyItem = itemObjTemp.GetComponent<StoryItem>();
            List<LevelTemplate> levels = DataManager.Instance.GetLevelListByStory(kp.Value.id);
            storyItem.InitItem(kp.Value, levels);
        }

    }

    void Update()
    {
    }
}
