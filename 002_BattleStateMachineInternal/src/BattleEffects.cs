using UnityEngine;

/// <summary>
/// An effect played where something is hit, with its sound.
/// </summary>
public class HitEffectParams : MonoBehaviour
{
	public string seId = string.Empty;

	public bool isPlaying { get; private set; }

	public void PlayAnimationTrigger(Vector3 position)
	{
		transform.position = position;
		gameObject.SetActive(true);
		isPlaying = true;
	}

	public void StopAnimation()
	{
		isPlaying = false;
		gameObject.SetActive(false);
	}
}

/// <summary>
/// An effect that stays on a character until it is taken away: it comes in, stays and goes out.
/// </summary>
public class AlwaysEffectParams : MonoBehaviour
{
	public string inSeId = string.Empty;
	public string outSeId = string.Empty;

	public AlwaysEffectState currentState { get; private set; }

	public void SetState(AlwaysEffectState state)
	{
		currentState = state;
		gameObject.SetActive(state != AlwaysEffectState.Out);
	}
}

/// <summary>
/// A skill's cut-in, with the camera motion it runs.
/// </summary>
public class InvocationEffectParams : MonoBehaviour
{
	public string cameraMotionId = string.Empty;
	public float playSecond = 1.0f;
}

/// <summary>
/// An effect played on the targets before an inherited skill hits.
/// </summary>
public class PassiveEffectParams : MonoBehaviour
{
	public float playSecond = 0.5f;
}

/// <summary>
/// A camera motion: the camera moves around its target while it plays, and can shake.
/// </summary>
public class CameraParams : MonoBehaviour
{
	public bool isPlaying { get; private set; }
	public bool isShaking { get; private set; }
	public Transform target { get; private set; }

	public void PlayCameraMotion(Transform motionTarget)
	{
		target = motionTarget;
		isPlaying = true;
	}

	public void StopCameraMotion()
	{
		isPlaying = false;
		isShaking = false;
	}

	public void PlayCameraShake()
	{
		isShaking = true;
	}

	public void StopCameraShake()
	{
		isShaking = false;
	}
}

/// <summary>
/// The camera rig of the win: it puts the battle camera at its own place.
/// </summary>
public class CameraSwitcher2 : MonoBehaviour
{
	public bool isFollowing;
	public Camera camera;

	public void Initialize()
	{
		if (isFollowing)
		{
			transform.position = camera.transform.position;
		}
	}

	public void SwitchCamera()
	{
		camera.transform.position = transform.position;
	}
}

/// <summary>
/// Moves the battle camera towards a target point over frames; isMoving while it is on its way.
/// </summary>
public class TweenCameraTargetFunction : MonoBehaviour
{
	private const float SPEED = 10.0f;

	public bool isFoolowUp;
	public float transitionScale = 1.0f;

	private Camera targetCamera;
	private Vector3 goal;

	public bool isMoving { get; private set; }

	public void Initialize(Camera camera)
	{
		targetCamera = camera;
		goal = camera.transform.position;
	}

	public void PlayTween(Vector3 position)
	{
		goal = position;
		isMoving = true;
	}

	public void StopTween()
	{
		isMoving = false;
	}

	private void Update()
	{
		if (!isMoving || targetCamera == null)
		{
			return;
		}
		Vector3 position = targetCamera.transform.position;
		float step = SPEED * transitionScale * Time.unscaledDeltaTime;
		Vector3 distance = goal - position;
		targetCamera.transform.position = (distance.magnitude <= step) ? goal : position + distance / distance.magnitude * step;
		isMoving = targetCamera.transform.position != goal;
	}
}
