using static GameWebAPI;

/// <summary>
/// Opens the alert dialog of an alert code, with its title and text from the message master when it has the code.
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
		RespDataMA_MessageM master = MasterDataMng.Instance().RespDataMA_MessageM;
		RespDataMA_MessageM.MessageM message = (master != null) ? System.Array.Find(master.messageM, m => m.messageCode == alertCode) : null;
		if (message != null)
		{
			alert.Title = message.title;
			alert.Info = message.messageText;
		}
		return alert;
	}
}
