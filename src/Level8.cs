/*
 * An ordering puzzle. Each click on a numbered button places a new marker, labelled with the next
 * count, under tagPos. The pass button then checks the result.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using cfg;
using DG.Tweening;
using cfg.instrument;

public class Level8 : LevelBase {
    private Canvas canvas;//画布
    private RectTransform rectTransform;//画布的rect

    public GameObject TargetObj;
    public Button PassLevelButton;

    public int index;

    public bool IsPassLevel;

    private List<GameObject> textObjs = new List<GameObject>(); 
	void Start () {
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        rectTransform = canvas.GetComponent<RectTransform>();
        PassLevelButton.onClick.AddListener(OverOnclick);
	}
	
	 
    public void CreateTarget(GameObject ButtonObj,Transform tagPos)
    {
        // A fifth call, made while four markers are out, destroys them all and resets the count
        // instead of placing a marker.
        if (index==4)
        {
            index = 0;
            for(int i=0;i<textObjs.Count;i++)
            {
                Destroy(textObjs[i]);
            }
            textObjs.Clear();
          
            return;

        }
        GameObject tarObj = Instantiate(TargetObj);
        Text tarText = tarObj.GetComponentInChildren<Text>();
        tarText.text = (index+1).ToString();
        // Button names must be integers, or int.Parse throws. IsPassLevel is overwritten on each
        // placement, so it only tells whether the latest marker matched its button.
        int butNum = int.Parse(ButtonObj.name);
        IsPassLevel = (index + 1) == butNum;
        // Assigning transform.parent keeps the world position, which is why scale, rotation and
        // position are reset right after.
        tarObj.transform.parent = tagPos;
        tarObj.transform.localScale = Vector3.one;
        tarObj.transform.localEulerAngles = Vector3.zero;
        tarObj.transform.localPosition = Vector3.zero;
        tarObj.transform.gameObject.SetActive(true);

        textObjs.Add(tarObj);
        index++;
    }

    private void OverOnclick()
    {
        // Passing needs exactly three markers out, with the third one placed from the button named
        // "3".
        if (IsPassLevel&&index==3)
            PassLevel();
        else
            Error();
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }

}
