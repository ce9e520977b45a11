/*
 * Enemy car that shows one random look from objs, moves down at the controller's speed until game
 * over, destroys itself below y = -1000, and ends the game when its trigger touches an object
 * named "car".
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Level35Car : MonoBehaviour
{
    [HideInInspector]
    public Transform carTrans;
    /// <summary>
    /// 控制器
    /// </summary>
    [HideInInspector]
    public Level35 levelController;

    public GameObject[] objs;
	// Use this for initialization
	void Start ()
    {
        carTrans = transform;
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(false);
        }
        objs[Random.Range(0, objs.Length)].SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (levelController.GetGameState())
        {
            return;
        }
        carTrans.Translate(Vector3.down * Time.deltaTime * levelController.GetSpeed(), Space.Self);
        if (carTrans.localPosition.y < -1000)
        {
            Destroy(this.gameObject);
        }
	}

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name.Equals("car"))
        {
            levelController.SetGameState();
        }
    }
}
