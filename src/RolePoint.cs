using UnityEngine;

/// <summary>
/// 角色站位
/// </summary>
public class RolePoint : MonoBehaviour
{
    public bool isRole;
}
