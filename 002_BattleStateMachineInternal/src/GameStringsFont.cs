using UnityEngine;

/// <summary>
/// A text drawn with the game's font.
/// </summary>
public class GameStringsFont : MonoBehaviour
{
	public string text { get; set; }
}
