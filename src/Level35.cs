/*
 * Lane-dodging minigame: the player's car snaps between four fixed lanes when the screen is
 * clicked on its left or right half. Meanwhile a coroutine spawns waves of enemy cars that drive
 * downward under Level35Car. Thirty waves arrive 1.2 seconds apart, and if no car has hit the
 * player by then the level passes. The cars read this controller's speed and game-over flag; a
 * collision sets the flag, which freezes input and all cars and shows the lose window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level35 : LevelBase
{
    public Transform MyCar;
    public GameObject[] enemyCars;
    public RectTransform enemyMove;
    public Transform loseWindow;
    RectTransform rectCar;

    public Button leftBtn;
    public Button rightBtn;
    public Button restBtn;

    
    /// <summary>
    /// Anchored x of each lane, left to right; index picks the current lane and starts at 2 (x =
    /// 80).
    /// </summary>
    float[] ItemLength = { -240, -80, 80, 240 };
    int index = 2;
    [HideInInspector]
    float speed = 30;

    float ScreenWidth;
    bool gameOver;

    int curTime = 1;
    int timeIndex;

    int creatTime = 1;

    int enemyIndex;
    // Use this for initialization
    void Start()
    {
        rectCar = MyCar.GetComponent<RectTransform>();

        rectCar.anchoredPosition = new Vector2(ItemLength[index], rectCar.anchoredPosition.y);
        // Read once in Start, so the left/right split uses the screen width at load time.
        ScreenWidth = Screen.width;
        loseWindow.gameObject.SetActive(false);

        leftBtn.onClick.AddListener(OnClickLeft);
        rightBtn.onClick.AddListener(OnClickRight);
        restBtn.onClick.AddListener(OnClickRest);
        StartCoroutine(StartCreate());
    }

    void OnClickLeft()
    {
        
    }

    void OnClickRight()
    {
       
    }

    void OnClickRest()
    {
        RestLevel();
    }
    public float GetSpeed()
    {
        return speed;
    }


    void Update()
    {
        if (gameOver)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A click on the right half moves one lane right, any other one lane left; index stays
            // within 0 to 3.
            if (Input.mousePosition.x > ScreenWidth / 2)
            {
                if (index < 3)
                {
                    index += 1;
                    rectCar.anchoredPosition = new Vector2(ItemLength[index], rectCar.anchoredPosition.y);
                }
            }
            else
            {
                if (index > 0)
                {
                    index -= 1;
                    rectCar.anchoredPosition = new Vector2(ItemLength[index], rectCar.anchoredPosition.y);
                }
            }
        }
    }

    IEnumerator StartCreate()
    {
        // 30 waves at 1.2 s each, so a run lasts about 36 seconds.
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(1.2f);
            CreatEnemy();
        }

        // A collision sets gameOver earlier, so a crashed run never passes here.
        if (!gameOver)
        {
            PassLevel();
            gameOver = true;
        }
    }

    public void CreatEnemy()
    {
        int rand = 0;
        for (int i = 0; i < enemyCars.Length; i++)
        {
            // Integer Random.Range(0, 99) yields 0 to 98, so each prefab spawns with chance 51/99.
            int randIndex = Random.Range(0, 99);
            if (randIndex <= 50)
            {
                rand++;
                // The fourth success ends the loop, capping a wave at three cars.
                if (rand > 3)
                {
                    break;
                }
                int enemyIndex = RandomEnemyIndex();
                GameObject obj = GameObject.Instantiate(enemyCars[i]);
                RectTransform rect = obj.GetComponent<RectTransform>();
                obj.transform.parent = enemyMove;
                obj.transform.localScale = Vector3.one;
                // Each spawn copies its prefab's local position, so lanes and start heights come
                // from how enemyCars are laid out.
                obj.transform.localPosition = enemyCars[i].transform.localPosition;

                // Set right after instantiation, before the car's first Update reads it.
                obj.GetComponent<Level35Car>().levelController = this;
                obj.SetActive(true);
            }
        }

        creatTime++;
    }

    public int RandomEnemyIndex()
    {
        // Picks 0 to 3 and retries until it differs from the last pick, so two calls in a row
        // never match; since the field starts at 0, the first result is 1, 2 or 3.
        int rand = Random.Range(0, 4);
        if (rand != enemyIndex)
        {
            enemyIndex = rand;
            return enemyIndex;
        }
        return RandomEnemyIndex();
    }
    /// <summary>
    /// 游戏失败
    /// </summary>
    public void GameOver()
    {
        loseWindow.gameObject.SetActive(true);
    }

    public void SetGameState()
    {
        // The flag is set first, halting every car and the player's input before the lose window
        // appears.
        gameOver = true;
        GameOver();
    }

    public bool GetGameState()
    {
        return gameOver;
    }

    
    public override void PassLevel()
    {

        base.PassLevel();
    }
}
