/// <summary>
/// The history dialog.
/// </summary>
public class CMD_History : CMD
{
	public MstDataUtilSoul MduSO
	{
		get { return MstDataUtilBase<MstDataUtilSoul>.Instance; }
	}
}
