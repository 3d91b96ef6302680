// Small working replacement of NGUI's tweens and of iTween's MoveTo (not NGUI, not iTween): a tween runs its factor
// from 0 to 1 (or back) over its duration in real time and stops at its end; MoveTo moves an object to a point.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float factor;
    private int direction = 1;

    public float tweenFactor
    {
        get { return factor; }
        set
        {
            factor = Mathf.Clamp01(value);
            OnUpdate(factor, false);
        }
    }

    public void ResetToBeginning()
    {
        tweenFactor = (direction > 0) ? 0 : 1;
    }

    public void PlayForward()
    {
        direction = 1;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = -1;
        enabled = true;
    }

    /// <summary>UI tweens ignore the time scale, so they still play while the battle is paused.</summary>
    private void Update()
    {
        factor = Mathf.Clamp01(factor + ((duration > 0) ? Time.unscaledDeltaTime / duration : 1) * direction);
        bool isFinished = (direction > 0) ? factor >= 1 : factor <= 0;
        OnUpdate(factor, isFinished);
        if (isFinished)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected virtual void OnUpdate(float factor, bool isFinished)
    {
    }
}

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
    }

    private Vector3 from;
    private Vector3 to;
    private float time;
    private float elapsed;
    private EaseType easeType;

    /// <summary>Moves the object to args["position"] in args["time"] seconds, eased by args["easetype"].</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween move = target.AddComponent<iTween>();
        move.from = target.transform.position;
        move.to = (Vector3)args["position"];
        move.time = (float)args["time"];
        move.easeType = (EaseType)args["easetype"];
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = (time > 0) ? Mathf.Clamp01(elapsed / time) : 1;
        switch (easeType)
        {
            case EaseType.easeInQuad:
                t = t * t;
                break;
            case EaseType.easeOutQuad:
                t = t * (2 - t);
                break;
            case EaseType.easeInOutQuad:
                t = (t < 0.5f) ? 2 * t * t : -1 + (4 - 2 * t) * t;
                break;
        }
        transform.position = Vector3.Lerp(from, to, t);
        if (elapsed >= time)
        {
            Destroy(this);
        }
    }
}
