using System;
using System.Runtime.InteropServices;

namespace TalvoVik
{
	/// <summary>
	/// Sequential layout keeps the Win32 SYSTEMTIME field order: eight ushorts, 16 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SYSTEMTIME
	{
		public ushort Year;
		public ushort Month;
		public ushort DayOfWeek;
		public ushort Day;
		public ushort Hour;
		public ushort Minute;
		public ushort Second;
		public ushort Milliseconds;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct URLLINK
	{
		/// <summary>
		/// This is an inline buffer of 260 UTF-16 characters (520 bytes), and longer text is cut.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string link;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct STOP_TALKING_INFO
	{
		public int call_count;
		public int is_onhold;
	}

	/// <summary>
	/// The IntPtr fields make this struct's size depend on the bitness of the process, so cb must
	/// hold Marshal.SizeOf of it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct STARTUPINFO
	{
		public int cb;
		public IntPtr lpReserved;
		public IntPtr lpDesktop;
		public IntPtr lpTitle;
		public int dwX;
		public int dwY;
		public int dwXSize;
		public int dwYSize;
		public int dwXCountChars;
		public int dwYCountChars;
		public int dwFillAttribute;
		public int dwFlags;
		public short wShowWindow;
		public short cbReserved2;
		public IntPtr lpReserved2;
		public IntPtr hStdInput;
		public IntPtr hStdOutput;
		public IntPtr hStdError;
	}

	/// <summary>
	/// The Windows CE layouts: pointers are 32-bit on the phone, so they are uint here.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
	public struct OSVERSIONINFO
	{
		public uint dwOSVersionInfoSize;
		public uint dwMajorVersion;
		public uint dwMinorVersion;
		public uint dwBuildNumber;
		public uint dwPlatformId;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string szCSDVersion;
	}

	/// <summary>
	/// With Pack = 1 and uint pointers, this struct is 36 bytes on every host.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SYSTEM_INFO
	{
		public ushort wProcessorArchitecture;
		public ushort wReserved;
		public uint dwPageSize;
		public uint lpMinimumApplicationAddress;
		public uint lpMaximumApplicationAddress;
		public uint dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public ushort wProcessorLevel;
		public ushort wProcessorRevision;
	}

	/// <summary>
	/// Pack = 1 makes this struct 53 bytes. Default packing would pad the last byte out to 56.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SYSTEM_POWER_STATUS_EX2
	{
		public byte ACLineStatus;
		public byte BatteryFlag;
		public byte BatteryLifePercent;
		public byte Reserved1;
		public uint BatteryLifeTime;
		public uint BatteryFullLifeTime;
		public byte Reserved2;
		public byte BackupBatteryFlag;
		public byte BackupBatteryLifePercent;
		public byte Reserved3;
		public uint BackupBatteryLifeTime;
		public uint BackupBatteryFullLifeTime;
		public uint BatteryVoltage;
		public uint BatteryCurrent;
		public uint BatteryAverageCurrent;
		public uint BatteryAverageInterval;
		public uint BatterymAHourConsumed;
		public uint BatteryTemperature;
		public uint BackupBatteryVoltage;
		public byte BatteryChemistry;
	}

	/// <summary>
	/// Fixed width of 50 + 100 UTF-16 characters, which is 300 bytes per phone.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
	public struct MyContactPhone
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
		public string phone_type;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
		public string phone_number;
	}

	/// <summary>
	/// The array makes this a managed holder, not a fixed binary layout like the structs above.
	/// </summary>
	public struct MyContactPhoneList
	{
		public MyContact contact;
		public MyContactPhone[] phones;
	}
}
