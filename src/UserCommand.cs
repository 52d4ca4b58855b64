namespace TalvoVik
{
	/// <summary>
	/// The packet numbers of the protocol between the desktop and the phone's client. Every
	/// packet is an int type, an int size and that many bytes of data; structs are laid out as
	/// StructToByteArray lays them out, and arrays are consecutive structs.
	/// </summary>
	public static class UserCommand
	{
		// From the desktop to the phone.
		public const int SCREEN_IMAGE = 14;
		public const int INPUT_EVENT = 15;
		public const int DISCONNECT = 19;
		public const int KEEP_ALIVE = 24;
		public const int RUN_COMMAND = 26;
		public const int MLINK_APP = 29;
		public const int DIAL = 30;
		public const int UPDATE_SMS = 40;
		public const int NEW_TASK = 45;
		public const int NEW_APPOINTMENT = 46;
		public const int THUMBNAILS = 47;
		public const int ANSWER = 54;
		public const int IGNORE = 55;
		public const int MUTE = 58;
		public const int SPEAKER = 59;
		public const int HOLD = 60;
		public const int DROP_CALL = 61;
		public const int TITLE_BAR = 67;
		public const int SEND_SMS = 71;
		public const int GET_APPOINTMENT = 72;
		public const int GET_TASK = 73;
		public const int EDIT_TASK = 76;
		public const int EDIT_APPOINTMENT = 77;
		public const int URL_FAVORITE = 79;
		public const int NEW_CONTACT = 83;
		public const int EDIT_CONTACT = 84;
		public const int DELETE_CONTACT = 85;
		public const int DELETE_APPOINTMENT = 102;
		public const int DELETE_TASK = 103;
		public const int DELETE_SMS = 442;
		public const int TOGGLE_SMS = 443;

		// From the phone to the desktop.
		public const int PHONE_CONNECTED = 200;             // DEV_INFO
		public const int PHONE_TITLE_BAR = 201;             // TITLE_BAR_INFO
		public const int PHONE_CONTACTS = 202;              // per contact: MyContact, int n, n MyContactPhone
		public const int PHONE_SYSTEM_INFO = 203;           // MD_SYSTEM_INFO
		public const int PHONE_SCREEN = 204;                // an image file
		public const int PHONE_THUMBNAILS = 205;            // int loading, int offset, int folders, IMG_FOLDER path, IMG_FOLDERs, then per picture: IMG_FOLDER name, int n, n bytes of image
		public const int PHONE_PROGRESS = 206;              // int value, int pictures
		public const int PHONE_PICTURES_LOADED = 207;       // int: 1 loaded, 0 loading
		public const int PHONE_STATUS = 208;                // UTF-16 text
		public const int PHONE_LOCK_STATUS = 209;           // int
		public const int PHONE_SMS_LIST = 210;              // IMG_FOLDER folder type, MAPI_MSGs
		public const int PHONE_SMS = 211;                   // MAPI_MSG
		public const int PHONE_SMS_RESULT = 212;            // int: 1 sent
		public const int PHONE_SMS_ARRIVED = 213;           // NEW_SMS_ARRIVAL
		public const int PHONE_APPOINTMENTS = 214;          // MyAppointments
		public const int PHONE_TASKS = 215;                 // MyTasks
		public const int PHONE_TASK = 216;                  // MyTask, to edit
		public const int PHONE_APPOINTMENT = 217;           // MyAppointment, to edit
		public const int PHONE_INCOMING_CALL = 218;         // CALLER_ID
		public const int PHONE_INCOMING_CALL_END = 219;
		public const int PHONE_OUTGOING_CALL = 220;         // CALLER_ID
		public const int PHONE_OUTGOING_CALL_END = 221;
		public const int PHONE_TALKING = 222;               // CALLER_ID
		public const int PHONE_TALKING_END = 223;           // STOP_TALKING_INFO
		public const int PHONE_CALL_COUNT = 224;            // CALL_COUNT_CHANGED
		public const int PHONE_HOLD = 225;                  // int
		public const int PHONE_SPEAKER = 226;               // int
		public const int PHONE_MLINK_APPS = 227;            // MLINK_APPs
	}
}
