// Stand-in for the phone's own storage: its state kept in plain text files under the device
// folder's "phone" folder, which a user can seed and which are written back on every change.
//   state.txt         key=value lines: operator, signal, battery, bluetooth, missed_calls, ...
//   contacts.txt      uid|first|last|company|email|mobile|home|work
//   messages.txt      folder|unread|yyyy-MM-dd HH:mm:ss|from name|from phone|to name|to phone|text
//   appointments.txt  oid|start yyyy-MM-dd HH:mm|end|all day|subject|location|reminder|status|sensitivity|occurs
//   tasks.txt         oid|subject|due yyyy-MM-dd or empty|start or empty|status|priority|reminder|sensitivity|occurs
//   favorites.txt, installed.txt   one entry a line
//   events.txt        lines appended from outside: "call <number> [name]", "sms <number> <text>", "hangup"
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TalvoVik;

namespace PhoneClient
{
	/// <summary>
	/// Loads the key=value state and the four lists from the text files when constructed and on
	/// each Load, replacing what was held before. Save rewrites those five files together, and Set
	/// calls it after every change. Rows skips blank and # lines and splits each line into at most
	/// the given number of fields, so the last field may contain '|' and short lines are padded
	/// with empty strings. Numbers that do not parse read as 0, dates that do not parse read as the
	/// current time, and an invalid stored time is written out as DateTime.MinValue.
	/// </summary>
	public class PhoneStore
	{
		public readonly string Root;

		public readonly string Folder;

		public Dictionary<string, string> State = new Dictionary<string, string>();

		public List<NewContact> Contacts = new List<NewContact>();

		public List<MAPI_MSG> Messages = new List<MAPI_MSG>();

		public List<MyAppointment> Appointments = new List<MyAppointment>();

		public List<MyTask> Tasks = new List<MyTask>();

		private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

		public PhoneStore(string root)
		{
			this.Root = root;
			this.Folder = Path.Combine(root, "phone");
			Directory.CreateDirectory(this.Folder);
			this.Load();
		}

		private string FilePath(string name)
		{
			return Path.Combine(this.Folder, name);
		}

		private IEnumerable<string[]> Rows(string name, int fields)
		{
			string path = this.FilePath(name);
			if (!File.Exists(path))
			{
				yield break;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] parts = line.Split(new char[] { '|' }, fields);
				Array.Resize(ref parts, fields);
				yield return parts.Select(p => p ?? "").ToArray();
			}
		}

		public void Load()
		{
			this.State.Clear();
			if (File.Exists(this.FilePath("state.txt")))
			{
				foreach (string line in File.ReadAllLines(this.FilePath("state.txt")))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
					{
						this.State[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
					}
				}
			}
			this.Contacts = this.Rows("contacts.txt", 8).Select(r => new NewContact
			{
				uid = Int(r[0]), first_name = r[1], last_name = r[2], company_name = r[3], email_address = r[4],
				mobile_phone_number = r[5], home_phone_number = r[6], work_phone_number = r[7]
			}).ToList();
			this.Messages = this.Rows("messages.txt", 8).Select(r => new MAPI_MSG
			{
				folder_name = r[0], unread = Int(r[1]), delivery_time = ToSystemTime(Date(r[2])), last_edit_time = ToSystemTime(Date(r[2])),
				from_name = r[3], from_phone = r[4], to_name = r[5], to_phone = r[6], msg_type = "SMS", msgtext = r[7]
			}).ToList();
			this.Appointments = this.Rows("appointments.txt", 10).Select(r => new MyAppointment
			{
				OID = Int(r[0]), Starts = ToSystemTime(Date(r[1])), Ends = ToSystemTime(Date(r[2])), AllDayEvent = Int(r[3]),
				subject = r[4], location = r[5], Reminder = Int(r[6]), Status = Int(r[7]), Sensitivity = Int(r[8]), Occurs = Int(r[9])
			}).ToList();
			this.Tasks = this.Rows("tasks.txt", 9).Select(r => new MyTask
			{
				OID = Int(r[0]), subject = r[1], duecheked = r[2].Length > 0 ? 1 : 0, duedate = r[2].Length > 0 ? ToSystemTime(Date(r[2])) : new SYSTEMTIME(),
				startcheked = r[3].Length > 0 ? 1 : 0, startdate = r[3].Length > 0 ? ToSystemTime(Date(r[3])) : new SYSTEMTIME(),
				status = Int(r[4]), priority = Int(r[5]), reminder = Int(r[6]), sensitivity = Int(r[7]), occurs = Int(r[8])
			}).ToList();
		}

		public void Save()
		{
			File.WriteAllLines(this.FilePath("state.txt"), this.State.Select(p => p.Key + "=" + p.Value));
			File.WriteAllLines(this.FilePath("contacts.txt"), this.Contacts.Select(c => string.Join("|", c.uid, c.first_name, c.last_name, c.company_name, c.email_address, c.mobile_phone_number, c.home_phone_number, c.work_phone_number)));
			File.WriteAllLines(this.FilePath("messages.txt"), this.Messages.Select(m => string.Join("|", m.folder_name, m.unread, Text(m.delivery_time), m.from_name, m.from_phone, m.to_name, m.to_phone, m.msgtext.Replace("\n", " "))));
			File.WriteAllLines(this.FilePath("appointments.txt"), this.Appointments.Select(a => string.Join("|", a.OID, Text(a.Starts), Text(a.Ends), a.AllDayEvent, a.subject, a.location, a.Reminder, a.Status, a.Sensitivity, a.Occurs)));
			File.WriteAllLines(this.FilePath("tasks.txt"), this.Tasks.Select(t => string.Join("|", t.OID, t.subject, t.duecheked == 1 ? Text(t.duedate).Substring(0, 10) : "", t.startcheked == 1 ? Text(t.startdate).Substring(0, 10) : "", t.status, t.priority, t.reminder, t.sensitivity, t.occurs)));
		}

		public string Get(string key, string fallback)
		{
			string value;
			return this.State.TryGetValue(key, out value) ? value : fallback;
		}

		public int GetInt(string key, int fallback)
		{
			return Int(this.Get(key, fallback.ToString()));
		}

		public void Set(string key, object value)
		{
			this.State[key] = value.ToString();
			this.Save();
		}

		public void AppendLine(string file, string line)
		{
			File.AppendAllText(this.FilePath(file), line + Environment.NewLine);
		}

		public string[] Lines(string file)
		{
			return File.Exists(this.FilePath(file)) ? File.ReadAllLines(this.FilePath(file)) : new string[0];
		}

		public static int Int(string text)
		{
			int value;
			return int.TryParse(text, out value) ? value : 0;
		}

		public static DateTime Date(string text)
		{
			DateTime value;
			string[] formats = { TimeFormat, "yyyy-MM-dd HH:mm", "yyyy-MM-dd" };
			return DateTime.TryParseExact(text.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.Now;
		}

		public static SYSTEMTIME ToSystemTime(DateTime t)
		{
			return new SYSTEMTIME
			{
				Year = (ushort)t.Year, Month = (ushort)t.Month, DayOfWeek = (ushort)t.DayOfWeek, Day = (ushort)t.Day,
				Hour = (ushort)t.Hour, Minute = (ushort)t.Minute, Second = (ushort)t.Second, Milliseconds = (ushort)t.Millisecond
			};
		}

		public static DateTime ToDateTime(SYSTEMTIME t)
		{
			try
			{
				return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
			}
			catch (ArgumentException)
			{
				return DateTime.MinValue;
			}
		}

		public static string Text(SYSTEMTIME t)
		{
			return ToDateTime(t).ToString(TimeFormat, CultureInfo.InvariantCulture);
		}
	}
}
