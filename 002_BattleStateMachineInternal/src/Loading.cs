/// <summary>
/// The loading indicator over the screen.
/// </summary>
public static class Loading
{
	private static bool isShow;

	public static bool IsShow()
	{
		return isShow;
	}

	public static void Display()
	{
		isShow = true;
	}

	public static void Invisible()
	{
		isShow = false;
	}
}
