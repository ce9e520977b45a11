/*
 * Level with a spinning turntable and a pointer the player rotates by dragging. OnStartTurn spins
 * the table for a random 100 to 299 frames. When the spin ends, the level passes if Point01 and
 * Point02 are under 1.5 units apart and shows an error otherwise. Dragging can also pass at any
 * moment when the points come that close.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level12 : LevelBase
{

    public Transform TurnTable;

    public bool IsStop;

    public Button StrtTurnButton;

    private int index;

    private int TurnIndex;

    public Transform PointIndex;

    public Transform Point01;

    public Transform Point02;

    void Start()
    {
        StrtTurnButton.onClick.AddListener(OnStartTurn);
    }

    void OnStartTurn()
    {
        IsStop = true;
        TurnIndex = 0;
        // Range with int bounds excludes the upper one, giving 100 to 299. TurnIndex counts
        // frames, so the spin time depends on frame rate.
        index = UnityEngine.Random.Range(100, 300);
    }

    private Vector2 FirstPos;

    void Update()
    {
        if (IsStop)
        {
            TurnIndex += 1;
            // Turns clockwise at 500 degrees per second; for example, 200 frames at 60 fps turn
            // about 1667 degrees.
            TurnTable.transform.localEulerAngles += new Vector3(0, 0, Time.deltaTime * -500);
            if (TurnIndex >= index)
            {
                IsStop = false;
                float distance = Vector3.Distance(Point01.position, Point02.position);
                if (distance < 1.5f)
                {
                    PassLevel();
                }
                else
                {
                    Error("表白失败，继续加油。");
                }
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            FirstPos = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            Vector2 currentPos = Input.mousePosition;
            // Dragging left rotates the pointer by +1 degree per frame and dragging right by -1;
            // no horizontal movement leaves it still.
            if ((FirstPos.x - currentPos.x) > 0)
            {
                PointIndex.localEulerAngles = new Vector3(0, 0, PointIndex.localEulerAngles.z + 1f);
            }
            else if (FirstPos.x - currentPos.x < 0)
            {
                PointIndex.localEulerAngles = new Vector3(0, 0, PointIndex.localEulerAngles.z - 1f);
            }

            FirstPos = currentPos;
            float distance = Vector3.Distance(Point01.position, Point02.position);
            if (distance < 1.5f)
            {
                // Ends any running spin, so the spin check above cannot judge the result a second
                // time.
                IsStop = false;
                PassLevel();
            }
        }
    }

    public override void PassLevel()
    {
        base.PassLevel();
    }
}
