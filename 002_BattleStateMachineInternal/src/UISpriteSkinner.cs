using UnityEngine;

public abstract class UISpriteSkinnerBase : MonoBehaviour
{
	public abstract int value { set; }
}

/// <summary>
/// Shows the sprite of the index it is given on its UISprite.
/// </summary>
public class UISpriteSkinner : UISpriteSkinnerBase
{
	[SerializeField]
	private string[] spriteNames;

	public override int value
	{
		set { GetComponent<UISprite>().spriteName = spriteNames[value]; }
	}
}
