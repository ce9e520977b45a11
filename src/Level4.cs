/*
 * Runs a clock whose second hand turns 6 degrees clockwise each second and whose minute hand turns
 * 6 degrees every 60 seconds, while horizontal mouse drags turn the minute hand 1 degree per
 * frame. Both paths show overObj once the minute hand's z rotation is just under 360; passing
 * itself is left to PassLevelButton.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class Level4 : LevelBase
{
    public Transform secondIndex;
    public Transform minuteIndex;
    public GameObject overObj;
    public Button PassLevelButton;

    Vector2 FirstPos;

    void Start()
    {
        this.overObj.SetActive(false);
        this.PassLevelButton.onClick.AddListener(OnPassLevel);
        StartCoroutine(StartClick());
    }

    private void OnPassLevel()
    {
        this.PassLevel();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A press records the pointer position; while the button is held, only the sign of the
            // horizontal change since the previous frame matters, not its size.
            FirstPos = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            var current = (Vector2)Input.mousePosition;
            if (FirstPos.x - current.x > 0)
            {
                this.minuteIndex.localEulerAngles = new Vector3(0, 0, minuteIndex.localEulerAngles.z + 1);
            }
            else if (FirstPos.x - current.x < 0)
            {
                this.minuteIndex.localEulerAngles = new Vector3(0, 0, minuteIndex.localEulerAngles.z - 1);
            }
            FirstPos = current;

            // localEulerAngles.z is reported in [0, 360), so angle < 3 means z above 357; for
            // example z = 358 gives 2 and shows overObj, while z = 0 gives 360 and does not.
            var angle = 360 - this.minuteIndex.localEulerAngles.z;
            if (angle < 3)
            {
                this.overObj.SetActive(true);
            }
        }
    }

    IEnumerator StartClick()
    {
        var index = 0;
        while (true)
        {
            ++index;
            yield return new WaitForSeconds(1);
            this.secondIndex.localEulerAngles = new Vector3(0, 0, this.secondIndex.localEulerAngles.z - 6);
            // index counts elapsed ticks, so ticks 60, 120 and so on also move the minute hand.
            if (index % 60 == 0)
            {
                this.minuteIndex.localEulerAngles = new Vector3(0, 0, this.minuteIndex.localEulerAngles.z - 6);
            }

            var angle = 360 - this.minuteIndex.localEulerAngles.z;
            if (angle < 3)
            {
                this.overObj.SetActive(true);
            }
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
