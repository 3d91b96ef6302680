/*
 * Sets one local coordinate of a transform by copying its position struct, changing it and
 * assigning it back.
 */
using UnityEngine;

public static class Util
{
	public static void SetLocalZ(Transform tr, float z)
	{
		Vector3 pos = tr.localPosition;
		pos.z = z;
		tr.localPosition = pos;
	}

	public static void SetY(Transform tr, float y)
	{
		Vector3 pos = tr.localPosition;
		pos.y = y;
		tr.localPosition = pos;
	}
}
