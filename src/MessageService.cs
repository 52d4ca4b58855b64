/*
 * Declares value types that carry messages, call events, image data, device details and caller
 * data across a native boundary. Most strings are inline fixed-length Unicode buffers sized by
 * SizeConst, so marshaling copies text in place. Only IMG_FOLDER and DEV_INFO use Pack=1, and the
 * rest keep default alignment.
 */
using System.Runtime.InteropServices;

namespace TalvoVik
{
	#region Structs

	#region PIM API

	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode)]
    public struct MAPI_MSG
    {
		/// <summary>
		/// Seven inline buffers precede the int: 30+500+100+70+70+100+10 = 880 characters, 1760
		/// bytes, so any SizeConst change moves the fields after them.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=30)] 
		public	string  	folder_name ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=500)]
		public	string		msgtext ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public	string		from_name ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=70)] 
		public	string		from_phone ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=70)] 
		public	string		to_phone ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public	string		to_name ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=10)] 
		public	string		msg_type;
		/// <summary>
		/// Under default packing this int needs a 4-byte boundary; 1760 is already a multiple of 4,
		/// so no padding is inserted.
		/// </summary>
		public	int		    unread;
		public	SYSTEMTIME	delivery_time ;
        public  SYSTEMTIME  last_edit_time ;
	} ;

	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode)]
	public struct CALL_COUNT_CHANGED
	{
		public	int   call_count;
		public	int	  hcall_disconnected;
	} ;

	/// <summary>
	/// Values are implicit: CopyStart 0, CopyInProgress 1, CopyEnd 2, so inserting a member
	/// renumbers later ones.
	/// </summary>
	public enum CeCopyEvent
	{
		CopyStart,
		CopyInProgress,
		CopyEnd
	} ;
	#endregion

	#region IMG

	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode)]
    public struct BMP_THUMBNAIL
    {
        /// <summary>
        /// Holds a managed Bitmap reference and an unsized string, unlike the inline buffers
        /// elsewhere.
        /// </summary>
        public  System.Drawing.Bitmap   thumbnail_bmp;
        public  string                  filename;
    } ;

	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode,Pack=1)]
    public struct IMG_FOLDER
    {
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=260)] 
        public	string						folder ;
    } ;
	#endregion	// IMG

	#region DEV_INFO
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode,Pack=1)]
	public struct DEV_INFO 
	{
		/// <summary>
		/// These four buffers repeat MD_SYSTEM_INFO's sizes: 100, 100, 50 and 100 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public		string			model_name ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public		string			os_name ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=50)] 
		public		string			phone ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=100)] 
		public		string			owner_name ;
		public		SYSTEMTIME		time ;
		public		int				battery_life ;
		public		MEMORYSTATUS	mem_status ;
		public		STORE_INFORMATION	storei;
	}
	#endregion	// DEVINFO

	#region CALLER_ID

	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode)]
	public struct CALLER_ID
	{
		/// <summary>
		/// Two 256-character buffers take 1024 bytes before the int fields.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=256)] 
		public string phone_num ;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=256)] 
		public string caller_name ;
		public  int   already_call_active ;
		public  int   hcall ;
	};

	#endregion

	#endregion

}
