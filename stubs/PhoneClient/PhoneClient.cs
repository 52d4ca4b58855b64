// Stand-in for the phone's client program ("mDesktop client.exe"), which the desktop copies to
// the phone's \Windows and starts there with "connect:<port>". It connects back to the desktop
// on this machine and speaks its protocol (UserCommand), answering every command from the
// phone's state in PhoneStore; events.txt there tells it of incoming calls and texts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using TalvoVik;

namespace PhoneClient
{
	public class Call
	{
		public string Number;
		public string Name;
		public int Handle;
		public bool OnHold;
	}

	public class Phone
	{
		private PhoneStore store;
		private Stream stream;
		private object sendLock = new object();
		private List<Call> calls = new List<Call>();
		private Call ringing;
		private int nextHandle = 1;
		private int eventsRead;
		private List<string> log = new List<string>();
		private string typed = "";
		private Point tap = new Point(-1, -1);
		private bool speaker;
		private bool muted;

		public Phone(PhoneStore store, Stream stream)
		{
			this.store = store;
			this.stream = stream;
			this.eventsRead = store.Lines("events.txt").Length;
		}

		public static int Main(string[] args)
		{
			int port = int.Parse(args[0].Substring(args[0].IndexOf(':') + 1));
			string root = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Phone).Assembly.Location)));
			using (TcpClient client = new TcpClient("127.0.0.1", port))
			{
				Phone phone = new Phone(new PhoneStore(root), client.GetStream());
				phone.Run();
			}
			return 0;
		}

		public static byte[] Bytes(object item)
		{
			byte[] data = new byte[Marshal.SizeOf(item)];
			GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
			Marshal.StructureToPtr(item, handle.AddrOfPinnedObject(), false);
			handle.Free();
			return data;
		}

		public static T Struct<T>(byte[] data)
		{
			GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
			T item = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
			handle.Free();
			return item;
		}

		private static byte[] Join(IEnumerable<byte[]> parts)
		{
			return parts.SelectMany(p => p).ToArray();
		}

		private void Send(int type, byte[] data)
		{
			data = data ?? new byte[0];
			lock (this.sendLock)
			{
				this.stream.Write(BitConverter.GetBytes(type), 0, 4);
				this.stream.Write(BitConverter.GetBytes(data.Length), 0, 4);
				this.stream.Write(data, 0, data.Length);
			}
		}

		private void Send(int type, int value)
		{
			this.Send(type, BitConverter.GetBytes(value));
		}

		private void Note(string what)
		{
			this.log.Add(DateTime.Now.ToString("HH:mm") + " " + what);
			if (this.log.Count > 8)
			{
				this.log.RemoveAt(0);
			}
		}

		public void Run()
		{
			this.SendSystemInfo();
			this.SendContacts();
			this.SendMessages("All");
			this.SendAppointments();
			this.SendTasks();
			this.Send(UserCommand.PHONE_CONNECTED, Bytes(new DEV_INFO
			{
				model_name = this.store.Get("model", "Stand-in Phone"), os_name = this.store.Get("os", "Windows Mobile 6.5"),
				phone = this.store.Get("phone", ""), owner_name = this.store.Get("owner", ""), time = PhoneStore.ToSystemTime(DateTime.Now),
				battery_life = this.store.GetInt("battery", 100)
			}));
			this.SendTitleBar();
			this.Send(UserCommand.PHONE_STATUS, Encoding.Unicode.GetBytes("idle"));
			Thread events = new Thread(this.WatchEvents);
			events.IsBackground = true;
			events.Start();
			while (true)
			{
				byte[] header = Read(this.stream, 8);
				if (header == null)
				{
					return;
				}
				byte[] data = Read(this.stream, BitConverter.ToInt32(header, 4));
				int type = BitConverter.ToInt32(header, 0);
				if (data == null || type == UserCommand.DISCONNECT)
				{
					return;
				}
				lock (this)
				{
					this.Handle(type, data);
				}
			}
		}

		private static byte[] Read(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			for (int done = 0; done < count; )
			{
				int n = stream.Read(buffer, done, count - done);
				if (n <= 0)
				{
					return null;
				}
				done += n;
			}
			return buffer;
		}

		private void WatchEvents()
		{
			while (true)
			{
				Thread.Sleep(300);
				string[] lines = this.store.Lines("events.txt");
				for (; this.eventsRead < lines.Length; this.eventsRead++)
				{
					lock (this)
					{
						this.Event(lines[this.eventsRead].Trim());
					}
				}
			}
		}

		private void Event(string line)
		{
			string[] parts = line.Split(new char[] { ' ' }, 3);
			if (parts[0] == "call" && parts.Length > 1)
			{
				this.ringing = new Call { Number = parts[1], Name = parts.Length > 2 ? parts[2] : this.ContactName(parts[1]), Handle = this.nextHandle++ };
				this.Note("Call from " + parts[1]);
				this.Send(UserCommand.PHONE_INCOMING_CALL, Bytes(this.CallerId(this.ringing, this.calls.Count > 0)));
			}
			else if (parts[0] == "sms" && parts.Length > 2)
			{
				// A sender in no contact is named by the number.
				string sender = this.ContactName(parts[1]);
				MAPI_MSG message = new MAPI_MSG
				{
					folder_name = "Inbox", unread = 1, from_phone = parts[1], from_name = sender.Length > 0 ? sender : parts[1], to_phone = this.store.Get("phone", ""),
					to_name = this.store.Get("owner", ""), msg_type = "SMS", msgtext = parts[2],
					delivery_time = PhoneStore.ToSystemTime(DateTime.Now), last_edit_time = PhoneStore.ToSystemTime(DateTime.Now)
				};
				this.store.Messages.Add(message);
				this.store.Save();
				this.Note("Text from " + parts[1]);
				this.Send(UserCommand.PHONE_SMS, Bytes(message));
				this.SendTitleBar();
			}
			else if (parts[0] == "hangup" && this.calls.Count > 0)
			{
				this.EndCall(this.calls.FirstOrDefault(c => !c.OnHold) ?? this.calls[0]);
			}
			else if (parts[0] == "hangup")
			{
				// A caller who hangs up before an answer leaves a missed call, as a declined one does.
				this.Ignore();
			}
		}

		private string ContactName(string number)
		{
			foreach (NewContact c in this.store.Contacts)
			{
				if (number == c.mobile_phone_number || number == c.home_phone_number || number == c.work_phone_number)
				{
					return (c.first_name + " " + c.last_name).Trim();
				}
			}
			return "";
		}

		private CALLER_ID CallerId(Call call, bool alreadyActive)
		{
			return new CALLER_ID { phone_num = call.Number, caller_name = call.Name, already_call_active = alreadyActive ? 1 : 0, hcall = call.Handle };
		}

		private void Handle(int type, byte[] data)
		{
			string text = Encoding.ASCII.GetString(data);
			switch (type)
			{
				case UserCommand.SCREEN_IMAGE:
					this.Send(UserCommand.PHONE_SCREEN, this.Screen());
					break;
				case UserCommand.INPUT_EVENT:
					this.Input(BitConverter.ToInt32(data, 0), BitConverter.ToInt32(data, 4), BitConverter.ToInt32(data, 8));
					break;
				case UserCommand.KEEP_ALIVE:
					this.Send(UserCommand.PHONE_STATUS, Encoding.Unicode.GetBytes("idle"));
					break;
				case UserCommand.TITLE_BAR:
					this.store.Load();
					this.SendTitleBar();
					break;
				case UserCommand.RUN_COMMAND:
					this.RunCommand(text);
					break;
				case UserCommand.MLINK_APP:
					this.Note("Started " + text);
					break;
				case UserCommand.DIAL:
					this.Dial(text);
					break;
				case UserCommand.UPDATE_SMS:
					this.store.Load();
					this.SendMessages("All");
					break;
				case UserCommand.NEW_TASK:
					MyTask task = Phone.Struct<MyTask>(data);
					task.OID = this.store.Tasks.Select(t => t.OID).DefaultIfEmpty(0).Max() + 1;
					this.store.Tasks.Add(task);
					this.AgendaChanged("Task added: " + task.subject);
					break;
				case UserCommand.NEW_APPOINTMENT:
					MyAppointment appointment = Phone.Struct<MyAppointment>(data);
					appointment.OID = this.store.Appointments.Select(a => a.OID).DefaultIfEmpty(0).Max() + 1;
					this.store.Appointments.Add(appointment);
					this.AgendaChanged("Appointment added: " + appointment.subject);
					break;
				case UserCommand.THUMBNAILS:
					this.SendThumbnails(text);
					break;
				case UserCommand.ANSWER:
					this.Answer();
					break;
				case UserCommand.IGNORE:
					this.Ignore();
					break;
				case UserCommand.MUTE:
					this.muted = BitConverter.ToInt32(data, 0) == 1;
					this.Note(this.muted ? "Muted" : "Unmuted");
					break;
				case UserCommand.SPEAKER:
					this.speaker = BitConverter.ToInt32(data, 0) == 1;
					this.Note(this.speaker ? "Speaker on" : "Speaker off");
					this.Send(UserCommand.PHONE_SPEAKER, this.speaker ? 1 : 0);
					break;
				case UserCommand.HOLD:
					this.Hold(BitConverter.ToInt32(data, 0) == 1);
					break;
				case UserCommand.DROP_CALL:
					if (this.calls.Count > 0)
					{
						this.EndCall(this.calls.FirstOrDefault(c => !c.OnHold) ?? this.calls[0]);
					}
					break;
				case UserCommand.SEND_SMS:
					this.SendSms(Phone.Struct<MySms>(data));
					break;
				case UserCommand.GET_APPOINTMENT:
					int appointmentId = BitConverter.ToInt32(data, 0);
					foreach (MyAppointment a in this.store.Appointments.Where(a => a.OID == appointmentId))
					{
						this.Send(UserCommand.PHONE_APPOINTMENT, Bytes(a));
					}
					break;
				case UserCommand.GET_TASK:
					int taskId = BitConverter.ToInt32(data, 0);
					foreach (MyTask t in this.store.Tasks.Where(t => t.OID == taskId))
					{
						this.Send(UserCommand.PHONE_TASK, Bytes(t));
					}
					break;
				case UserCommand.EDIT_TASK:
					MyTask edited = Phone.Struct<MyTask>(data);
					this.store.Tasks = this.store.Tasks.Select(t => t.OID == edited.OID ? edited : t).ToList();
					this.AgendaChanged("Task changed: " + edited.subject);
					break;
				case UserCommand.EDIT_APPOINTMENT:
					MyAppointment changed = Phone.Struct<MyAppointment>(data);
					this.store.Appointments = this.store.Appointments.Select(a => a.OID == changed.OID ? changed : a).ToList();
					this.AgendaChanged("Appointment changed: " + changed.subject);
					break;
				case UserCommand.DELETE_TASK:
					MyTask deletedTask = Phone.Struct<MyTask>(data);
					this.store.Tasks.RemoveAll(t => t.OID == deletedTask.OID);
					this.AgendaChanged("Task deleted: " + deletedTask.subject);
					break;
				case UserCommand.DELETE_APPOINTMENT:
					MyAppointment deletedAppointment = Phone.Struct<MyAppointment>(data);
					this.store.Appointments.RemoveAll(a => a.OID == deletedAppointment.OID);
					this.AgendaChanged("Appointment deleted: " + deletedAppointment.subject);
					break;
				case UserCommand.URL_FAVORITE:
					string link = Phone.Struct<URLLINK>(data).link;
					this.store.AppendLine("favorites.txt", link);
					this.Note("Favorite " + link);
					break;
				case UserCommand.NEW_CONTACT:
					NewContact contact = Phone.Struct<NewContact>(data);
					contact.uid = this.store.Contacts.Select(c => c.uid).DefaultIfEmpty(0).Max() + 1;
					this.store.Contacts.Add(contact);
					this.ContactsChanged("Contact added: " + contact.first_name);
					break;
				case UserCommand.EDIT_CONTACT:
					NewContact editedContact = Phone.Struct<NewContact>(data);
					this.store.Contacts = this.store.Contacts.Select(c => c.uid == editedContact.uid ? editedContact : c).ToList();
					this.ContactsChanged("Contact changed: " + editedContact.first_name);
					break;
				case UserCommand.DELETE_CONTACT:
					int uid = BitConverter.ToInt32(data, 0);
					this.store.Contacts.RemoveAll(c => c.uid == uid);
					this.ContactsChanged("Contact deleted");
					break;
				case UserCommand.DELETE_SMS:
				case UserCommand.TOGGLE_SMS:
					this.ChangeSms(type, Phone.Struct<SYSTEMTIME>(data));
					break;
			}
		}

		private void SendTitleBar()
		{
			this.Send(UserCommand.PHONE_TITLE_BAR, Bytes(new TITLE_BAR_INFO
			{
				operator_name = this.store.Get("operator", "Stand-in Mobile"), owner_name = this.store.Get("owner", ""),
				owner_phone = this.store.Get("phone", ""), owner_mail = this.store.Get("mail", ""), cell_info = this.store.Get("cell", ""),
				phone_signal_percent = this.store.GetInt("signal", 100), battery_percent = this.store.GetInt("battery", 100),
				bluetooth_enabled = this.store.GetInt("bluetooth", 0), wifi_enabled = this.store.GetInt("wifi", 0),
				missed_calls_num = this.store.GetInt("missed_calls", 0),
				unreaded_sms = this.store.Messages.Count(m => m.folder_name == "Inbox" && m.unread == 1),
				unreaded_mail = this.store.GetInt("unread_mail", 0), active_call_count = this.calls.Count,
				roaming_on = this.store.GetInt("roaming", 0), no_sim = this.store.GetInt("no_sim", 0)
			}));
		}

		private void SendSystemInfo()
		{
			MD_SYSTEM_INFO info = new MD_SYSTEM_INFO();
			info.model_name = this.store.Get("model", "Stand-in Phone");
			info.os_name = this.store.Get("os", "Windows Mobile 6.5");
			info.phone = this.store.Get("phone", "");
			info.owner_name = this.store.Get("owner", "");
			info.imei = this.store.Get("imei", "");
			info.screen_width = this.store.GetInt("screen_width", 240);
			info.screen_height = this.store.GetInt("screen_height", 320);
			info.screen_bits = 16;
			info.osi = new OSVERSIONINFO { dwMajorVersion = 5, dwMinorVersion = 2, dwBuildNumber = 21234, dwPlatformId = 3, szCSDVersion = "" };
			info.pi = new PROCESSOR_INFO { szProcessorName = this.store.Get("processor", "ARM"), szProcessCore = "ARM", szVendor = "", szCatalogNumber = "", dwClockSpeed = 528 };
			info.sysi = new SYSTEM_INFO { dwNumberOfProcessors = 1, dwPageSize = 4096, dwProcessorType = 2577 };
			ulong total = 0, free = 0;
			foreach (string line in File.Exists("/proc/meminfo") ? File.ReadAllLines("/proc/meminfo") : new string[0])
			{
				string[] parts = line.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts[0] == "MemTotal") total = ulong.Parse(parts[1]) * 1024;
				if (parts[0] == "MemAvailable") free = ulong.Parse(parts[1]) * 1024;
			}
			info.memi = new MEMORYSTATUS { dwLength = 32, dwTotalPhys = Clamp(total), dwAvailPhys = Free(total, free), dwMemoryLoad = total == 0 ? 0 : (uint)(100 - free * 100 / total) };
			DriveInfo drive = new DriveInfo(Path.GetPathRoot(this.store.Root));
			foreach (DriveInfo d in DriveInfo.GetDrives().Where(d => this.store.Root.StartsWith(d.Name) && d.Name.Length > drive.Name.Length))
			{
				drive = d;
			}
			info.storei = new STORE_INFORMATION { dwStoreSize = Clamp((ulong)drive.TotalSize), dwFreeSize = Free((ulong)drive.TotalSize, (ulong)drive.AvailableFreeSpace) };
			int battery = this.store.GetInt("battery", 100);
			info.powi = new SYSTEM_POWER_STATUS_EX2 { ACLineStatus = (byte)this.store.GetInt("ac_power", 0), BatteryLifePercent = (byte)battery, BatteryFlag = (byte)(battery > 66 ? 1 : battery > 20 ? 0 : battery > 5 ? 2 : 4), BackupBatteryLifePercent = 100 };
			this.Send(UserCommand.PHONE_SYSTEM_INFO, Bytes(info));
		}

		private static uint Clamp(ulong value)
		{
			return (uint)Math.Min(value, uint.MaxValue);
		}

		/// <summary>
		/// The free part of a size cut to 32 bits, so that the part in use stays true.
		/// </summary>
		private static uint Free(ulong total, ulong free)
		{
			ulong used = total - free;
			return used >= Clamp(total) ? 0 : (uint)(Clamp(total) - used);
		}

		private void SendContacts()
		{
			List<byte[]> parts = new List<byte[]>();
			foreach (NewContact c in this.store.Contacts)
			{
				MyContactPhone[] phones = new MyContactPhone[]
				{
					new MyContactPhone { phone_type = "MobilePhone", phone_number = c.mobile_phone_number },
					new MyContactPhone { phone_type = "HomePhone", phone_number = c.home_phone_number },
					new MyContactPhone { phone_type = "BusinessPhone", phone_number = c.work_phone_number }
				}.Where(p => !string.IsNullOrEmpty(p.phone_number)).ToArray();
				parts.Add(Bytes(new MyContact { first_name = c.first_name, last_name = c.last_name, email_address = c.email_address, company_name = c.company_name, uid = c.uid }));
				parts.Add(BitConverter.GetBytes(phones.Length));
				parts.AddRange(phones.Select(p => Bytes(p)));
			}
			this.Send(UserCommand.PHONE_CONTACTS, Join(parts));
		}

		private void SendMessages(string folder)
		{
			IEnumerable<MAPI_MSG> messages = this.store.Messages.Where(m => folder == "All" || m.folder_name.StartsWith(folder));
			this.Send(UserCommand.PHONE_SMS_LIST, Join(new byte[][] { Bytes(new IMG_FOLDER { folder = folder }) }.Concat(messages.Select(m => Bytes(m)))));
		}

		private void SendAppointments()
		{
			DateTime today = DateTime.Today;
			this.Send(UserCommand.PHONE_APPOINTMENTS, Join(this.store.Appointments.OrderBy(a => PhoneStore.ToDateTime(a.Starts)).Select(a =>
			{
				a.IsToday = PhoneStore.ToDateTime(a.Starts).Date == today ? 1 : 0;
				return Bytes(a);
			})));
		}

		private void SendTasks()
		{
			this.Send(UserCommand.PHONE_TASKS, Join(this.store.Tasks.Select(t => Bytes(t))));
		}

		private void AgendaChanged(string what)
		{
			this.store.Save();
			this.Note(what);
			this.SendAppointments();
			this.SendTasks();
		}

		private void ContactsChanged(string what)
		{
			this.store.Save();
			this.Note(what);
			this.SendContacts();
		}

		private void SendSms(MySms sms)
		{
			MAPI_MSG message = new MAPI_MSG
			{
				folder_name = "Sent Items", unread = 0, to_phone = sms.phone_num, to_name = sms.to_name, from_phone = this.store.Get("phone", ""),
				from_name = this.store.Get("owner", ""), msg_type = "SMS", msgtext = sms.sms_message,
				delivery_time = PhoneStore.ToSystemTime(DateTime.Now), last_edit_time = PhoneStore.ToSystemTime(DateTime.Now)
			};
			this.store.Messages.Add(message);
			this.store.Save();
			this.Note("Text sent to " + sms.phone_num);
			this.Send(UserCommand.PHONE_SMS_RESULT, 1);
			this.Send(UserCommand.PHONE_SMS, Bytes(message));
		}

		private void ChangeSms(int type, SYSTEMTIME delivery)
		{
			string when = PhoneStore.Text(delivery);
			string folder = null;
			for (int i = 0; i < this.store.Messages.Count; i++)
			{
				MAPI_MSG m = this.store.Messages[i];
				if (PhoneStore.Text(m.delivery_time) == when)
				{
					folder = m.folder_name;
					if (type == UserCommand.DELETE_SMS)
					{
						m.folder_name = "Deleted Items";
					}
					else
					{
						m.unread = m.unread == 1 ? 0 : 1;
					}
					this.store.Messages[i] = m;
				}
			}
			if (folder != null)
			{
				this.store.Save();
				this.SendMessages("All");
				this.SendTitleBar();
			}
		}

		private void RunCommand(string command)
		{
			this.Note("Ran " + command);
			int quote = command.IndexOf('"');
			if (command.ToLowerInvariant().Contains("wceload") && quote >= 0)
			{
				string cab = command.Substring(quote + 1).TrimEnd('"', ' ');
				string name = Path.GetFileNameWithoutExtension(cab.Replace('\\', '/'));
				this.store.AppendLine("installed.txt", name);
				this.Send(UserCommand.PHONE_STATUS, Encoding.Unicode.GetBytes(name + " installed"));
			}
		}

		private void Dial(string number)
		{
			Call call = new Call { Number = number, Name = this.ContactName(number), Handle = this.nextHandle++ };
			this.Note("Calling " + number);
			this.Send(UserCommand.PHONE_OUTGOING_CALL, Bytes(this.CallerId(call, false)));
			foreach (Call other in this.calls)
			{
				other.OnHold = true;
			}
			this.calls.Add(call);
			this.Send(UserCommand.PHONE_OUTGOING_CALL_END, null);
			this.Send(UserCommand.PHONE_TALKING, Bytes(this.CallerId(call, this.calls.Count > 1)));
		}

		private void Answer()
		{
			if (this.ringing == null)
			{
				return;
			}
			Call call = this.ringing;
			this.ringing = null;
			foreach (Call other in this.calls)
			{
				other.OnHold = true;
			}
			this.calls.Add(call);
			this.Note("Answered " + call.Number);
			this.Send(UserCommand.PHONE_INCOMING_CALL_END, null);
			this.Send(UserCommand.PHONE_TALKING, Bytes(this.CallerId(call, this.calls.Count > 1)));
		}

		/// <summary>
		/// Declines a ringing call; with none ringing, the talking dialog's End Call ends the call on.
		/// </summary>
		private void Ignore()
		{
			if (this.ringing != null)
			{
				this.Note("Missed " + this.ringing.Number);
				this.ringing = null;
				this.store.Set("missed_calls", this.store.GetInt("missed_calls", 0) + 1);
				this.Send(UserCommand.PHONE_INCOMING_CALL_END, null);
				this.SendTitleBar();
			}
			else if (this.calls.Count > 0)
			{
				this.EndCall(this.calls.FirstOrDefault(c => !c.OnHold) ?? this.calls[0]);
			}
		}

		private void Hold(bool on)
		{
			if (this.calls.Count > 1)
			{
				if (on)
				{
					foreach (Call call in this.calls)
					{
						call.OnHold = !call.OnHold;
					}
					this.Note("Switched lines");
				}
				return;
			}
			if (this.calls.Count == 1)
			{
				this.calls[0].OnHold = on;
				this.Note(on ? "Call on hold" : "Call resumed");
				this.Send(UserCommand.PHONE_HOLD, on ? 1 : 0);
			}
		}

		/// <summary>
		/// Reports the end with the number of calls there were; a call left on goes back to Line1.
		/// </summary>
		private void EndCall(Call call)
		{
			int before = this.calls.Count;
			this.calls.Remove(call);
			this.Note("Call ended " + call.Number);
			this.Send(UserCommand.PHONE_TALKING_END, Bytes(new STOP_TALKING_INFO { call_count = before, is_onhold = 0 }));
			this.Send(UserCommand.PHONE_CALL_COUNT, Bytes(new CALL_COUNT_CHANGED { call_count = this.calls.Count, hcall_disconnected = call.Handle }));
			if (this.calls.Count == 1)
			{
				this.calls[0].OnHold = false;
				this.Send(UserCommand.PHONE_TALKING, Bytes(this.CallerId(this.calls[0], false)));
			}
		}

		private void Input(int message, int wParam, int lParam)
		{
			switch (message)
			{
				case 0x201: // WM_LBUTTONDOWN
					this.tap = new Point(lParam & 0xFFFF, (lParam >> 16) & 0xFFFF);
					this.Note("Tapped at " + this.tap.X + "," + this.tap.Y);
					break;
				case 0x102: // WM_CHAR
					this.typed = wParam == 8 ? (this.typed.Length > 0 ? this.typed.Substring(0, this.typed.Length - 1) : "") : this.typed + (char)wParam;
					break;
			}
		}

		/// <summary>
		/// The phone's screen, drawn from its state, as a PNG file.
		/// </summary>
		private byte[] Screen()
		{
			int width = this.store.GetInt("screen_width", 240), height = this.store.GetInt("screen_height", 320);
			using (Bitmap bitmap = new Bitmap(width, height))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = new Font(FontFamily.GenericSansSerif, 8))
			{
				g.Clear(Color.White);
				g.FillRectangle(Brushes.Navy, 0, 0, width, 18);
				g.DrawString(this.store.Get("operator", "Stand-in Mobile") + "  " + this.store.GetInt("battery", 100) + "%  " + DateTime.Now.ToString("HH:mm"), font, Brushes.White, 2, 2);
				int y = 24;
				foreach (Call call in this.calls)
				{
					g.DrawString((call.OnHold ? "On hold: " : "Talking: ") + call.Number, font, Brushes.DarkGreen, 4, y);
					y += 14;
				}
				foreach (string line in this.log)
				{
					g.DrawString(line, font, Brushes.Black, 4, y);
					y += 14;
				}
				g.DrawRectangle(Pens.Gray, 2, height - 22, width - 5, 18);
				g.DrawString(this.typed, font, Brushes.Black, 4, height - 20);
				if (this.tap.X >= 0)
				{
					g.DrawEllipse(Pens.Red, this.tap.X - 4, this.tap.Y - 4, 8, 8);
				}
				MemoryStream png = new MemoryStream();
				bitmap.Save(png, ImageFormat.Png);
				return png.ToArray();
			}
		}

		/// <summary>
		/// The pictures of a folder (the picture folder when none is named), with the folder's
		/// path: its subfolders, then a scaled thumbnail of each picture, with progress.
		/// </summary>
		private void SendThumbnails(string devicePath)
		{
			if (devicePath.Trim().Length == 0)
			{
				devicePath = "\\My Documents\\My Pictures";
			}
			string folder = Path.Combine(this.store.Root, devicePath.Replace('\\', '/').TrimStart('/'));
			string[] pictures = Directory.Exists(folder) ? Directory.GetFiles(folder).Where(f => new string[] { ".jpg", ".jpeg", ".png", ".bmp", ".gif" }.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f).ToArray() : new string[0];
			string[] folders = Directory.Exists(folder) ? Directory.GetDirectories(folder).OrderBy(f => f).ToArray() : new string[0];
			this.Send(UserCommand.PHONE_PICTURES_LOADED, 0);
			List<byte[]> parts = new List<byte[]>();
			parts.Add(BitConverter.GetBytes(1));
			parts.Add(BitConverter.GetBytes(0));
			parts.Add(BitConverter.GetBytes(folders.Length));
			parts.Add(Bytes(new IMG_FOLDER { folder = devicePath }));
			parts.AddRange(folders.Select(f => Bytes(new IMG_FOLDER { folder = Path.GetFileName(f) })));
			for (int i = 0; i < pictures.Length; i++)
			{
				try
				{
					using (Image image = Image.FromFile(pictures[i]))
					using (Bitmap thumb = new Bitmap(image, 96, Math.Max(1, 96 * image.Height / Math.Max(1, image.Width))))
					{
						MemoryStream png = new MemoryStream();
						thumb.Save(png, ImageFormat.Png);
						parts.Add(Bytes(new IMG_FOLDER { folder = Path.GetFileName(pictures[i]) }));
						parts.Add(BitConverter.GetBytes((int)png.Length));
						parts.Add(png.ToArray());
					}
				}
				catch (Exception)
				{
				}
				this.Send(UserCommand.PHONE_PROGRESS, Join(new byte[][] { BitConverter.GetBytes(i + 1), BitConverter.GetBytes(pictures.Length) }));
			}
			byte[] data = Join(parts);
			Buffer.BlockCopy(BitConverter.GetBytes(0), 0, data, 0, 4);
			this.Send(UserCommand.PHONE_THUMBNAILS, data);
			this.Send(UserCommand.PHONE_PICTURES_LOADED, 1);
		}
	}
}
