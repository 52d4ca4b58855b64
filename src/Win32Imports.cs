/*
 * Declares C# structs and enums for calls into unmanaged code; only the types are defined here.
 * Each string field is marshaled as an inline fixed-length UTF-16 buffer, so a struct's byte size
 * is set by its SizeConst values, field order and packing, and these must match what the native
 * side reads or writes. The enums are plain managed values used in sorting and progress-bar
 * options.
 */
using System;
using System.Runtime.InteropServices;

namespace  TalvoVik
{
    /// <summary>
    /// Pack = 1 removes padding between fields, so the six buffers sit back to back:
    /// (260+260+100+300+260+100) chars × 2 bytes = 2560 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Unicode)]
	public struct MLINK_APP
	{
		/// <summary>
		/// With ByValTStr, SizeConst counts characters and includes the terminating null, so at
		/// most 259 characters fit here; longer strings are cut off when marshaled.
		/// </summary>
		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 260)]
		public string app_path;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 260)]
		public string app_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string app_version;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 300)]
		public string app_description;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 260)]
		public string app_url;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string app_vendor;
	};

    /// <summary>
    /// This struct has no Pack setting, so default alignment applies and padding may follow the
    /// SYSTEMTIME fields before the ints; the field order must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct MyAppointment
	{
		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 300)]
		public string subject;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 300)]
		public string location;

		public SYSTEMTIME Starts;
		public SYSTEMTIME Ends;

		public int AllDayEvent;
        public int IsToday;
		public int IsNext;
		public int Occurs;
		public int occurs_dayweek_index;
		public int occurs_day_index;
		public int occurs_month_index;
		public int Reminder;
		public int ReminderValueLength;
		public int ReminderLengthType;
		public int Status;
		public int Sensitivity;
		public int OID;
	};

    /// <summary>
    /// With Pack = 1 the four names take (150+150+100+100) × 2 = 1000 bytes, so uid starts at byte
    /// offset 1000 and the struct is 1004 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct MyContact
	{
		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 150)]
		public string first_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 150)]
		public string last_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string email_address;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string company_name;

        public int uid;
    };

    /// <summary>
    /// (100+50+512) chars × 2 = 1324 bytes with no padding; sms_message holds at most 511
    /// characters plus the null.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct MySms
	{
		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string to_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 50)]
		public string phone_num;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 512)]
		public string sms_message;
	};

    /// <summary>
    /// subject fills 600 bytes, so priority starts at offset 600, which is already 4-byte aligned
    /// under the default packing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct MyTask
	{
		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 300)]
		public string subject;

        public int priority;

		public int duecheked;
		public int startcheked;

		public SYSTEMTIME duedate;
		public SYSTEMTIME startdate;

		public int status;

		public int occurs;
		public int occurs_dayweek_index;
		public int occurs_day_index;
		public int occurs_month_index;

		public int reminder;
		public SYSTEMTIME reminder_time;
        public int sensitivity;
		public int OID;
    };

    /// <summary>
    /// The three buffers give (50+100+322) × 2 = 944 bytes; msg_text keeps at most 321 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct NEW_SMS_ARRIVAL
	{
		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 50)]
		public string phone_num;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string caller_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 322)]
		public string msg_text;
	};

    /// <summary>
    /// Seven buffers of (150+150+100+100+100+100+100) chars take 1600 bytes, so uid sits at offset
    /// 1600 under Pack = 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct NewContact
	{
		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 150)]
		public string first_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 150)]
		public string last_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string company_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string mobile_phone_number;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string email_address;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string work_phone_number;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string home_phone_number;

        public int uid;
    };

    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Default packing aligns mixed fields here: wVersion at 0, szProcessCore at 2, wCoreRevision
    /// at 82, szProcessorName at 84, wProcessorRevision at 164, szCatalogNumber at 166, szVendor at
    /// 366, then two padding bytes so dwInstructionSet sits at 568, giving 576 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct PROCESSOR_INFO
	{
		public ushort wVersion;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 40)]
		public string szProcessCore;

		public ushort wCoreRevision;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 40)]
		public string szProcessorName;

		public ushort wProcessorRevision;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string szCatalogNumber;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 100)]
		public string szVendor;

		public uint dwInstructionSet;
		public uint dwClockSpeed;
    };

    /// <summary>
    /// No StructLayout attribute is given, but C# structs default to sequential layout, so fields
    /// keep this order: two handles, then two ints.
    /// </summary>
    public struct PROCESS_INFORMATION
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public int dwProcessID;
        public int dwThreadID;
    };

    public enum ProgressBarDirection
    {
        Horizontal,
        Vertical
    }

    public enum ProgressBarEdge
    {
        None,
        Rectangle,
        Rounded
    }

    public enum ProgressCaptionMode
    {
        None,
        Percent,
        Value,
        Custom
    }

    public enum ProgressFloodStyle
    {
        Standard,
        Horizontal,
    }

    public enum ProgressStyle
    {
        Dashed,
        Solid
    }

    public struct RAPIINIT
    {
        public int cbsize;
        public IntPtr heRapiInit;
        public uint hrRapiInit;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct STORE_INFORMATION
    {
        public uint dwStoreSize;
        public uint dwFreeSize;
    }

    /// <summary>
    /// Members start at 1, so default(SortColumnTypes), which is 0, is not a named member.
    /// </summary>
    public enum SortColumnTypes
    {
		StringType = 1,
		NumberType = 2,
		DateType = 3,
		StringInvertType = 4,
		NumberStringMix = 5,
		ByteSize = 6,
		FileBrowserType = 7
    }

    /// <summary>
    /// Five 256-character buffers take 2560 bytes; the 13 ints that follow add 52, for 2612 bytes
    /// in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    public struct TITLE_BAR_INFO
    {
        [MarshalAs (UnmanagedType.ByValTStr, SizeConst = 256)]
        public string operator_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 256)]
		public string owner_name;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 256)]
		public string owner_phone;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 256)]
		public string owner_mail;

		[MarshalAs (UnmanagedType.ByValTStr, SizeConst = 256)]
		public string cell_info;

        public int phone_signal_percent;
        public int battery_percent;
        public int bluetooth_enabled;
        public int wifi_enabled;
        public int missed_calls_num;
        public int unreaded_sms;
        public int unreaded_mms;
        public int unreaded_mail;
        public int active_call_count;
        public int roaming_on;
        public int gprs_coverage;
        public int rtt_coverage;
        public int no_sim;
    };

    public enum TaskType
    {
        TaskCompleted,
        TaskNotCompleted,
        TaskAll
    };
}
