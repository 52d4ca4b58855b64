using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// One connection from the phone's client: reads its packets and hands each to MainWin on the
	/// UI thread, and sends MainWin's command_queue and input_queue to the phone.
	/// </summary>
	public class ClientHandler
	{
		private TcpClient client;

		private NetworkStream stream;

		private MainWin mainWin;

		private Thread readThread;

		private Thread writeThread;

		private volatile bool alive;

		private object writeLock = new object();

		public ClientHandler(TcpClient client, MainWin mainWin)
		{
			this.client = client;
			this.mainWin = mainWin;
		}

		public bool Alive
		{
			get { return this.alive; }
		}

		public void Start()
		{
			this.stream = this.client.GetStream();
			this.alive = true;
			this.readThread = new Thread(new ThreadStart(this.ReadLoop));
			this.readThread.IsBackground = true;
			this.readThread.Start();
			this.writeThread = new Thread(new ThreadStart(this.WriteLoop));
			this.writeThread.IsBackground = true;
			this.writeThread.Start();
		}

		/// <summary>
		/// Sends what is still queued, such as the disconnect command, then closes the connection.
		/// </summary>
		public void Stop()
		{
			try
			{
				this.SendQueued();
			}
			catch (Exception)
			{
			}
			this.alive = false;
			this.client.Close();
		}

		private void WriteLoop()
		{
			try
			{
				while (this.alive)
				{
					this.SendQueued();
					Thread.Sleep(20);
				}
			}
			catch (Exception ex)
			{
				Logger.log.ErrorException("Send failed", ex);
				this.client.Close();
			}
		}

		private void SendQueued()
		{
			lock (this.writeLock)
			{
				while (true)
				{
					byte[] packet = null;
					lock (((ICollection)this.mainWin.command_queue).SyncRoot)
					{
						int last = this.mainWin.command_queue.Count - 1;
						if (last >= 0)
						{
							packet = this.mainWin.command_queue[last];
							this.mainWin.command_queue.RemoveAt(last);
						}
					}
					if (packet == null)
					{
						lock (((ICollection)this.mainWin.input_queue).SyncRoot)
						{
							if (this.mainWin.input_queue.Count > 0)
							{
								packet = Frame(UserCommand.INPUT_EVENT, this.mainWin.input_queue.Dequeue());
							}
						}
					}
					if (packet == null)
					{
						return;
					}
					this.stream.Write(packet, 0, packet.Length);
				}
			}
		}

		public static byte[] Frame(int type, byte[] data)
		{
			byte[] packet = new byte[8 + data.Length];
			Buffer.BlockCopy(BitConverter.GetBytes(type), 0, packet, 0, 4);
			Buffer.BlockCopy(BitConverter.GetBytes(data.Length), 0, packet, 4, 4);
			Buffer.BlockCopy(data, 0, packet, 8, data.Length);
			return packet;
		}

		/// <summary>
		/// Reads one packet; null at the end of the stream.
		/// </summary>
		public static byte[] ReadPacket(Stream stream, out int type)
		{
			byte[] header = ReadExactly(stream, 8);
			type = header == null ? -1 : BitConverter.ToInt32(header, 0);
			return header == null ? null : ReadExactly(stream, BitConverter.ToInt32(header, 4));
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			int done = 0;
			while (done < count)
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

		public static T ToStruct<T>(byte[] data, int offset)
		{
			GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
			try
			{
				return (T)Marshal.PtrToStructure(new IntPtr(handle.AddrOfPinnedObject().ToInt64() + offset), typeof(T));
			}
			finally
			{
				handle.Free();
			}
		}

		public static T[] ToStructArray<T>(byte[] data, int offset)
		{
			int size = Marshal.SizeOf(typeof(T));
			T[] items = new T[(data.Length - offset) / size];
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = ToStruct<T>(data, offset + i * size);
			}
			return items;
		}

		private void ReadLoop()
		{
			try
			{
				while (true)
				{
					int type;
					byte[] data = ReadPacket(this.stream, out type);
					if (data == null)
					{
						break;
					}
					MethodInvoker handler = this.Handler(type, data);
					if (handler != null)
					{
						this.mainWin.BeginInvoke(handler);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.log.Info("Connection closed: {0}", ex.Message);
			}
			bool wasAlive = this.alive;
			this.alive = false;
			this.client.Close();
			MainWin.ConnectedState = false;
			if (wasAlive && !this.mainWin.IsDisposed)
			{
				this.mainWin.BeginInvoke(new MethodInvoker(this.mainWin.UpdateDisconnection));
			}
		}

		/// <summary>
		/// What MainWin does with a packet from the phone.
		/// </summary>
		private MethodInvoker Handler(int type, byte[] data)
		{
			MainWin m = this.mainWin;
			switch (type)
			{
				case UserCommand.PHONE_CONNECTED:
					DEV_INFO dev = ToStruct<DEV_INFO>(data, 0);
					return delegate
					{
						m.m_model_name = dev.model_name;
						m.m_os_name = dev.os_name;
						m.m_phone = dev.phone;
						m.m_owner = dev.owner_name;
						m.UpdateDevInfo(dev);
						MainWin.ConnectedState = true;
						m.OnConnectOk();
					};
				case UserCommand.PHONE_TITLE_BAR:
					TITLE_BAR_INFO title = ToStruct<TITLE_BAR_INFO>(data, 0);
					return delegate { m.UpdateTitleBar(title); };
				case UserCommand.PHONE_CONTACTS:
					MyContactPhoneList[] contacts = ReadContacts(data);
					return delegate { m.UpdateContactList(contacts); };
				case UserCommand.PHONE_SYSTEM_INFO:
					MD_SYSTEM_INFO info = ToStruct<MD_SYSTEM_INFO>(data, 0);
					return delegate { m.UpdateSystemInfo(info); };
				case UserCommand.PHONE_SCREEN:
					Bitmap screen = new Bitmap(new MemoryStream(data));
					return delegate
					{
						m.m_pic_width = screen.Width;
						m.m_pic_height = screen.Height;
						m.UpdateDeskPic(screen);
					};
				case UserCommand.PHONE_THUMBNAILS:
					return this.ThumbnailsHandler(data);
				case UserCommand.PHONE_PROGRESS:
					return delegate { m.UpdateProgressBar(BitConverter.ToInt32(data, 0), BitConverter.ToInt32(data, 4)); };
				case UserCommand.PHONE_PICTURES_LOADED:
					return delegate { m.UpdatePicTitlebar(BitConverter.ToInt32(data, 0) == 1); };
				case UserCommand.PHONE_STATUS:
					string status = Encoding.Unicode.GetString(data);
					return delegate { m.UpdateStatusBar(status); };
				case UserCommand.PHONE_LOCK_STATUS:
					return delegate { m.LockStatusBar(BitConverter.ToInt32(data, 0) == 1); };
				case UserCommand.PHONE_SMS_LIST:
					string folder = ToStruct<IMG_FOLDER>(data, 0).folder;
					MAPI_MSG[] messages = ToStructArray<MAPI_MSG>(data, Marshal.SizeOf(typeof(IMG_FOLDER)));
					return delegate { m.UpdateSMSView(messages, folder); };
				case UserCommand.PHONE_SMS:
					MAPI_MSG message = ToStruct<MAPI_MSG>(data, 0);
					return delegate { m.UpdateMapiSingleMsg(message); };
				case UserCommand.PHONE_SMS_RESULT:
					return delegate { m.UpdateSmsResult(BitConverter.ToInt32(data, 0) == 1); };
				case UserCommand.PHONE_SMS_ARRIVED:
					NEW_SMS_ARRIVAL arrival = ToStruct<NEW_SMS_ARRIVAL>(data, 0);
					return delegate { m.ShowIncomingSMSDlg(arrival); };
				case UserCommand.PHONE_APPOINTMENTS:
					MyAppointment[] appointments = ToStructArray<MyAppointment>(data, 0);
					return delegate { m.UpdateAppointments(appointments); };
				case UserCommand.PHONE_TASKS:
					MyTask[] tasks = ToStructArray<MyTask>(data, 0);
					return delegate { m.UpdateTasks(tasks); };
				case UserCommand.PHONE_TASK:
					MyTask task = ToStruct<MyTask>(data, 0);
					return delegate { m.ShowTaskEditDialog(task); };
				case UserCommand.PHONE_APPOINTMENT:
					MyAppointment appointment = ToStruct<MyAppointment>(data, 0);
					return delegate { m.ShowAppointmentEditDialog(appointment); };
				case UserCommand.PHONE_INCOMING_CALL:
					CALLER_ID incoming = ToStruct<CALLER_ID>(data, 0);
					return delegate { m.ShowIncomingCallDlg(incoming); };
				case UserCommand.PHONE_INCOMING_CALL_END:
					return new MethodInvoker(m.HideIncomingCallDlg);
				case UserCommand.PHONE_OUTGOING_CALL:
					CALLER_ID outgoing = ToStruct<CALLER_ID>(data, 0);
					return delegate { m.ShowOutgoingCallDlg(outgoing); };
				case UserCommand.PHONE_OUTGOING_CALL_END:
					return new MethodInvoker(m.HideOutgoingCallDlg);
				case UserCommand.PHONE_TALKING:
					CALLER_ID talking = ToStruct<CALLER_ID>(data, 0);
					return delegate { m.ShowTalkingDlg(talking); };
				case UserCommand.PHONE_TALKING_END:
					STOP_TALKING_INFO stop = ToStruct<STOP_TALKING_INFO>(data, 0);
					return delegate { m.HideTalkingDlg(stop); };
				case UserCommand.PHONE_CALL_COUNT:
					CALL_COUNT_CHANGED count = ToStruct<CALL_COUNT_CHANGED>(data, 0);
					return delegate { m.ActiveCallCountChanged(count); };
				case UserCommand.PHONE_HOLD:
					return delegate { m.OnHoldActivated(BitConverter.ToInt32(data, 0)); };
				case UserCommand.PHONE_SPEAKER:
					return delegate { m.OnSpeakerphoneActivated(BitConverter.ToInt32(data, 0)); };
				case UserCommand.PHONE_MLINK_APPS:
					MLINK_APP[] apps = ToStructArray<MLINK_APP>(data, 0);
					return delegate { m.CreateMLinkTabs(apps); };
			}
			Logger.log.Info("Unknown packet {0}", type);
			return null;
		}

		public static MyContactPhoneList[] ReadContacts(byte[] data)
		{
			List<MyContactPhoneList> contacts = new List<MyContactPhoneList>();
			int contactSize = Marshal.SizeOf(typeof(MyContact));
			int phoneSize = Marshal.SizeOf(typeof(MyContactPhone));
			int offset = 0;
			while (offset < data.Length)
			{
				MyContactPhoneList item = new MyContactPhoneList();
				item.contact = ToStruct<MyContact>(data, offset);
				offset += contactSize;
				item.phones = new MyContactPhone[BitConverter.ToInt32(data, offset)];
				offset += 4;
				for (int i = 0; i < item.phones.Length; i++, offset += phoneSize)
				{
					item.phones[i] = ToStruct<MyContactPhone>(data, offset);
				}
				contacts.Add(item);
			}
			return contacts.ToArray();
		}

		private MethodInvoker ThumbnailsHandler(byte[] data)
		{
			int folderSize = Marshal.SizeOf(typeof(IMG_FOLDER));
			bool loading = BitConverter.ToInt32(data, 0) == 1;
			int offset = BitConverter.ToInt32(data, 4);
			IMG_FOLDER[] folders = new IMG_FOLDER[BitConverter.ToInt32(data, 8)];
			string path = ToStruct<IMG_FOLDER>(data, 12).folder;
			int position = 12 + folderSize;
			for (int i = 0; i < folders.Length; i++, position += folderSize)
			{
				folders[i] = ToStruct<IMG_FOLDER>(data, position);
			}
			List<BMP_THUMBNAIL> thumbs = new List<BMP_THUMBNAIL>();
			while (position < data.Length)
			{
				BMP_THUMBNAIL thumb = new BMP_THUMBNAIL();
				thumb.filename = ToStruct<IMG_FOLDER>(data, position).folder;
				position += folderSize;
				int length = BitConverter.ToInt32(data, position);
				position += 4;
				thumb.thumbnail_bmp = new Bitmap(new MemoryStream(data, position, length));
				position += length;
				thumbs.Add(thumb);
			}
			BMP_THUMBNAIL[] thumbnails = thumbs.ToArray();
			return delegate
			{
				// The pictures views all show one folder: the thumbnails of a folder left, or of a
				// load cancelled, are dropped.
				PicturesView shown = (PicturesView)MainWin.picturesView[0];
				if (shown.thumbsLoading && shown.CurrentFolder == path)
				{
					this.mainWin.UpdateThumbnailsPic(thumbnails, folders, loading, offset);
				}
			};
		}
	}
}
