/*
 * Holds memory counters as eight unsigned 32-bit fields, embedded by value in device-info structs.
 */
namespace TalvoVik 
{
	public struct MEMORYSTATUS 
	{
		public uint dwLength ;
		public uint dwMemoryLoad  ;
		public uint dwTotalPhys  ;
		public uint dwAvailPhys  ;
		public uint dwTotalPageFile  ;
		public uint dwAvailPageFile  ;
		public uint dwTotalVirtual;
		public uint dwAvailVirtual  ;
	}
}
