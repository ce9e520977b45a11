using UnityEngine;

/// <summary>
/// PassLevel1
/// 1-1关卡PASS
/// </summary>
public class PassLevel1 : BasePass
{
    // 构造函数
    // ============================================================================================================
    /// <summary>
    /// PassLevel1
    /// </summary>
    public PassLevel1() {
    }
    // 基础函数
    // ============================================================================================================
    
    private void Start() {
    }
    
    // Update is called once per frame
    private void Update() {
    }
    
}
