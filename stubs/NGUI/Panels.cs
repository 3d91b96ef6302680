// Small working replacement of NGUI's roots, panels, anchors and UI camera (not NGUI): they keep their settings
// (depth, sorting order, clipping, anchor target, which input the camera takes); nothing is drawn or laid out.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public enum AnchorUpdate
    {
        OnUpdate,
        OnStart,
    }

    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    /// <summary>The object this rectangle is anchored to; null when it has no anchor.</summary>
    public Transform anchorTarget;

    public void SetAnchor(GameObject go)
    {
        SetAnchor((go != null) ? go.transform : null);
    }

    public void SetAnchor(Transform target)
    {
        anchorTarget = target;
    }
}

public class UIRoot : MonoBehaviour
{
}

public class UIDrawCall
{
    public enum Clipping
    {
        None,
        ConstrainButDontClip,
    }
}

public class UIPanel : UIRect
{
    public int depth;
    public int sortingOrder;
    public UIDrawCall.Clipping clipping;

    /// <summary>Redraws the panel's widgets; there is no renderer, so nothing is to do.</summary>
    public void Refresh()
    {
    }

    /// <summary>Rebuilds every panel's draw calls; there is no renderer, so nothing is to do.</summary>
    public void RebuildAllDrawCalls()
    {
    }
}

/// <summary>The camera that draws the UI and sends it the input it takes.</summary>
public class UICamera : MonoBehaviour
{
    public bool useTouch = true;
    public bool useKeyboard = true;
    public bool useController = true;

    public Camera cachedCamera
    {
        get { return GetComponent<Camera>(); }
    }
}

public static class NGUITools
{
    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go.activeSelf != state)
        {
            go.SetActive(state);
        }
    }
}
