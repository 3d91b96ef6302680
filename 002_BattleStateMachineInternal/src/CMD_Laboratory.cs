/// <summary>
/// The laboratory dialog.
/// </summary>
public class CMD_Laboratory : CMD
{
}
