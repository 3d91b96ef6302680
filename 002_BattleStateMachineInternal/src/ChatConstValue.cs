public static class ChatConstValue
{
	/// <summary>The most chat groups a player may join, groups asked to join counted.</summary>
	public const int CHAT_GROUP_JOIN_MAX_NUM = 5;
}
