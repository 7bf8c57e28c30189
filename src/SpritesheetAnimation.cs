using UnityEngine;

/// <summary>
/// Sprite sheet player; GamePlayScript keeps a field of this type but never uses it.
/// </summary>
public class SpritesheetAnimation : MonoBehaviour
{
}
