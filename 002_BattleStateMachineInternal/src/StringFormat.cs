/// <summary>
/// Amounts of the cluster currency, with thousands separators: 12000 is "12,000".
/// </summary>
public static class StringFormat
{
	public static string Cluster(int num)
	{
		return num.ToString("#,0");
	}

	public static string Cluster(string num)
	{
		return Cluster(int.Parse(num));
	}
}
