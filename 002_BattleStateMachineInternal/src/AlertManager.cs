/// <summary>
/// Opens the alert dialog of an alert code.
/// </summary>
public static class AlertManager
{
	/// <summary>
	/// Opens the alert; onClosed gets the button chosen (CMD_Alert.CLOSE or CMD_Alert.RETRY).
	/// </summary>
	public static CMD_Alert ShowAlertDialog(System.Action<int> onClosed, string alertCode)
	{
		CMD_Alert alert = (CMD_Alert)GUIMain.ShowCommonDialog(onClosed, "CMD_Alert");
		alert.Title = alertCode;
		return alert;
	}
}
