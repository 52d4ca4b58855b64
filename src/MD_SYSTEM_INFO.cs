/*
 * Mirrors a native device-information block so it marshals as one sequential, byte-packed unit.
 * Six nested structs come first, then fixed Unicode text buffers, three screen integers and a
 * final 200-character buffer.
 */
using System.Runtime.InteropServices;

namespace TalvoVik 
{
	// CE라이브러리에서 기기정보를 가져오려면 다음 구조체의 변수가 과한다(SystemInfo.CPP를 참고하시기 바랍니다.)
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode,Pack=1)]
	public struct MD_SYSTEM_INFO 
	{
		/// <summary>
		/// With Pack=1, declaration order alone sets every byte offset, so reordering or resizing
		/// any field shifts all later ones.
		/// </summary>
		public OSVERSIONINFO        osi ;
		public PROCESSOR_INFO       pi ;
		public SYSTEM_INFO          sysi ;
		public MEMORYSTATUS         memi ;
		public STORE_INFORMATION    storei ;
		public SYSTEM_POWER_STATUS_EX2  powi ;
		
		/// <summary>
		/// ByValTStr embeds a buffer of SizeConst UTF-16 characters inline, not a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public string               model_name ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public string               os_name ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=50)] 
		public string               phone ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public string               owner_name ;
		public int                  screen_width ;
		public int                  screen_height ;
		public int                  screen_bits ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=200)] 
		public string               imei ;
	}	
}
