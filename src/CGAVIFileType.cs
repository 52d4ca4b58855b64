/*
 * Values are explicit and declared out of numeric order, so each name keeps its fixed number.
 */
namespace TalvoVik
{
	public enum CGAVIFileType
	{
		ExternalFile = 0,
		Search4Folder = 150,
		Search4Computer = 152,
		Search4File = 151,
		SearchWeb = 166,
		CopySettings = 165,
		CopyFile = 161,
		DeleteFile = 164,
		MoveFile = 160,
		Delete2RecycleBin = 162,
		CleanRecycleBin = 163
	}
}
