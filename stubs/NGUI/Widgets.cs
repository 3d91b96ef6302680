// Small working replacement of the NGUI widgets that the game's scripts call (not NGUI): each widget keeps its
// state (text, sprite, colour, depth, size, value) for real; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
}

public class UISprite : UIWidget
{
    public string spriteName;

    /// <summary>Sizes the widget to its sprite; the replacement has no atlas, so the size stays.</summary>
    public void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}
