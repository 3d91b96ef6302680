using UnityEngine;

public static class NGUIUtil
{
	/// <summary>
	/// Puts the texture at path under Resources on the widget.
	/// </summary>
	public static void ChangeUITextureFromFile(UITexture uiTexture, string path)
	{
		uiTexture.mainTexture = Resources.Load(path) as Texture;
	}
}
