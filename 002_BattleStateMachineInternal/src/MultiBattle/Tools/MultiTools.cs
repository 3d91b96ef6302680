/*
 * Shows the loading indicator when the flag is true and hides it otherwise.
 */
namespace MultiBattle.Tools
{
	public static class MultiTools
	{
		public static void DispLoading(bool isShow)
		{
			if (isShow)
			{
				Loading.Display();
			}
			else
			{
				Loading.Invisible();
			}
		}
	}
}
