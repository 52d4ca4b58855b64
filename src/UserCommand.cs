namespace TalvoVik
{
	/// <summary>
	/// The packet numbers of the protocol between the desktop and the phone's client.
	/// </summary>
	public static class UserCommand
	{
		public const int UPDATE_SMS = 0;
	}
}
