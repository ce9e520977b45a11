/*
 * A brick-pushing screen that earns money. Each tap moves zTrans 0.2 units right, and a successful
 * ad starts a coroutine that pushes it 5 units ten times. When x passes 20, LevelManager's money
 * rises by one and zTrans returns to the position saved in Start. The ad button only shows while a
 * video is ready, and closing the screen stops any running push.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoneyUI : UIBase
{
    public Button dsBtn;
    public Button gfsBtn;
    public Transform zTrans;
    public Text zNumText;
    public Button returnBtn;

    private Vector3 f_pos;
    // Start is called before the first frame update
    void Start()
    {
        dsBtn.onClick.AddListener(() => DSEvent());
        gfsBtn.onClick.AddListener(() => GFSEvent());
        returnBtn.onClick.AddListener(() => ReturnEvent());
        f_pos = zTrans.position;
    }

    public override void OpenUI()
    {
        base.OpenUI();
        zNumText.text = "砖数：" + LevelManager.Instance.money;
        gfsBtn.gameObject.SetActive(AdManager.Instance.GetVideoReady());
        // A zero f_pos is taken to mean Start has not saved a position yet, so the reset is
        // skipped then.
        if (f_pos != Vector3.zero)
        {
            zTrans.position = f_pos;
        }
    }

    private void DSEvent()
    {
        zTrans.position = new Vector3(zTrans.position.x + 0.2f, zTrans.position.y, zTrans.position.z);
        CheckZPos();
    }

    private void GFSEvent()
    {
        AdManager.Instance.ShowAd((result) =>
        {
            if (result)
            {
                StartCoroutine(MoveZ());
            }
        });
    }

    IEnumerator MoveZ()
    {
        // Ten steps of 5 units, 0.1 s apart, move the brick 50 units. The check runs only once, at
        // the end, so one ad earns at most one brick.
        for(int i =0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.1f);
            zTrans.position = new Vector3(zTrans.position.x + 5f, zTrans.position.y, zTrans.position.z);
        }
        CheckZPos();
    }

    private void CheckZPos()
    {
        if (zTrans.position.x > 20)
        {
            LevelManager.Instance.money += 1;
            zTrans.position = f_pos;
            zNumText.text = "砖数：" + LevelManager.Instance.money;
            Debug.LogError(LevelManager.Instance.money);
        }
    }

    public override void CloseUI()
    {
        base.CloseUI();
        StopAllCoroutines();
    }

    private void ReturnEvent()
    {
        UIManager.Instance.OpenUI(UIScreenEnum.MainUI);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
