using UnityEngine;

// 这是一个基础关
public class BasePass : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
