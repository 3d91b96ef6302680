/// <summary>
/// The one instance of a plain class, made on first use.
/// </summary>
public class ClassSingleton<T> where T : class, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}
}
