using UnityEngine;

/// <summary>
/// Moves its object to one of its preset positions.
/// </summary>
public class UIScreenPosition : MonoBehaviour
{
	[SerializeField]
	private Vector3[] positions;

	public void SetScreenPosition(int index)
	{
		transform.localPosition = positions[index];
	}
}
