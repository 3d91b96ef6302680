/// <summary>
/// Locks the input while data loads: every collider ignores touches, and the loading indicator shows when the
/// mask is on.
/// </summary>
public static class RestrictionInput
{
	public enum LoadType
	{
		LARGE_IMAGE_MASK_ON,
		LARGE_IMAGE_MASK_OFF,
	}

	public static void StartLoad(LoadType type)
	{
		GUICollider.SetAllColliderDisable(true);
		if (type == LoadType.LARGE_IMAGE_MASK_ON)
		{
			Loading.Display();
		}
	}

	public static void EndLoad()
	{
		GUICollider.SetAllColliderDisable(false);
		Loading.Invisible();
	}
}
