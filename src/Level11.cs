/*
 * Level with a player object, a bus and two rows of cars moving in opposite directions. Start
 * attaches a Level11Item to every car. The level passes through Level11Item's static PassLevel
 * event when the car named Taxicar is clicked. Update moves the bus once the player is right of x
 * 0 and resets the level once the bus passes x 40.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level11 : LevelBase
{
    public Transform SelfObj;
    public Transform BusObj;
    public Button StartRun;

    public List<Transform> RightCars = new List<Transform>();

    public List<Transform> LeftCars = new List<Transform>();

    public Level11()
    {
       
    }


    void Start()
    {
        for (int i = 0; i < RightCars.Count; i++)
        {
            RightCars[i].gameObject.AddComponent<Level11Item>();
        }

        for (int i = 0; i < LeftCars.Count; i++)
        {
            LeftCars[i].gameObject.AddComponent<Level11Item>();
        }

        StartRun.onClick.AddListener(Run);
    }

    void Run()
    {
        // Each click moves the player by a single frame's step, at 20 units per second times the
        // frame time.
        SelfObj.Translate(Vector3.right * Time.deltaTime * 20);
    }



    /// <summary>
    /// The static event outlives this object, so the handler is removed in OnDisable to keep a
    /// disabled level from being passed.
    /// </summary>
    private void OnEnable()
    {
        Level11Item.PassLevel += PassLevel;
    }

    private void OnDisable()
    {
        Level11Item.PassLevel -= PassLevel;
    }

    void Update()
    {
        if (SelfObj.position.x > 0)
        {
            BusObj.Translate(Vector3.right * Time.deltaTime * 5);
        }

        // Cars move only while the player is right of x -23; each row moves 8 units per second.
        if (SelfObj.position.x > -23)
        {
            for (int i = 0; i < RightCars.Count; i++)
            {
                RightCars[i].Translate(Vector3.left * Time.deltaTime * 8);
            }
            for (int i = 0; i < LeftCars.Count; i++)
            {
                LeftCars[i].Translate(Vector3.right * Time.deltaTime * 8);
            }
        }

        if (BusObj.position.x > 40)
        {
            RestLevel();
        }
    }


}
