// Small working replacement of the NGUI widgets that the game's scripts call (not NGUI): each widget keeps its
// state (text, sprite, colour, depth, size, value) for real; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
    public int depth;
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    /// <summary>The panel that draws this widget: the nearest one on it or above it.</summary>
    public UIPanel panel
    {
        get { return GetComponentInParent<UIPanel>(); }
    }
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

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>The click that the UI camera sends to the object under the touch.</summary>
    private void OnClick()
    {
        EventDelegate.Execute(onClick);
    }
}

/// <summary>Lines its active children up in a row, cellWidth apart.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(cellWidth * i++, 0, 0);
            }
        }
    }
}
