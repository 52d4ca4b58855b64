namespace TalvoVik 
{
	// Filter to select from all the known colors
	public enum KnownColorFilter
	{
		/// <summary>
		/// Values are implicit: System is 0, Web is 1, All is 2.
		/// </summary>
		System, 
		Web,
		All
	}
}
