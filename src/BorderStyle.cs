/*
 * Enum of border looks; None is zero, and the values run 0 to 4.
 */
namespace TalvoVik
{
	public enum BorderStyle
	{
		None = 0,
		Single = 1,
		Raised3D = 2,
		Sunken3D = 3,
		Shadow = 4
	}
}
