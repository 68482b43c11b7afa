using UnityEngine;

/// <summary>
/// A jewel of the board; its sprite masks the shines that pass over it.
/// </summary>
public class Jewel : MonoBehaviour
{
	public SpriteRenderer jTexture;
}
