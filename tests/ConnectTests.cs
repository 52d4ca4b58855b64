/*
 * Covers the link to the phone. An end-to-end test reads the phone's state.txt into the title bar,
 * rereads it on request, then disconnects and reconnects. Unit tests check how ClientHandler
 * frames packets and lays out struct arrays and contacts, and which signal picture UpdateTitleBar
 * shows. Bytes and Concat build the raw input from the structs' marshalled layout.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class ConnectTests
	{
		[Fact]
		public void ConnectCopiesTheClientToThePhoneAndShowsItsStateUntilDisconnectAndAgain()
		{
			using (TestPhone phone = new TestPhone("state.txt", "operator=Test Net\nbattery=42\nmissed_calls=3\nsignal=50\n"))
			using (MainWin mainWin = phone.Connect())
			{
				// Connecting first copies the client program into the phone's Windows folder.
				Assert.True(File.Exists(Path.Combine(phone.Root, "Windows", "mDesktop client.exe")));
				Assert.True(TestPhone.WaitFor(() => mainWin.lbl_Operater.Text == "Test Net"));
				Assert.Equal("42%", MainWinTests.Field<Label>(mainWin, "lblBat").Text);
				Assert.Equal("3", MainWinTests.Field<Label>(mainWin, "lblMissed").Text);
				mainWin.PressButton(9);
				Assert.IsType<SystemInfoWindow>(MainWinTests.Field<Panel>(mainWin, "panel3").Controls[0]);

				File.WriteAllText(Path.Combine(phone.Root, "phone", "state.txt"), "operator=Test Net\nbattery=17\n");
				// The file changes behind the live connection, and the battery label is expected
				// to follow once command 67 is queued with no data.
				mainWin.PutUserCommandInQueue(67, null, 0);
				Assert.True(TestPhone.WaitFor(() => MainWinTests.Field<Label>(mainWin, "lblBat").Text == "17%"));

				MainWinTests.Field<ToolStripMenuItem>(mainWin, "disconnectToolStripMenuItem").PerformClick();
				// The label reads Disconnected at once, while ConnectedState drops only later, so
				// it is waited for.
				Assert.Equal("Disconnected", mainWin.lbl_Operater.Text);
				Assert.True(TestPhone.WaitFor(() => !MainWin.ConnectedState));
				mainWin.btn_Connect_Click(null, null);
				Assert.True(TestPhone.WaitFor(() => MainWin.ConnectedState && mainWin.lbl_Operater.Text == "Test Net"));
				mainWin.Close();
			}
		}

		[Fact]
		public void PacketsKeepTheirTypeAndDataAcrossTheFraming()
		{
			MemoryStream stream = new MemoryStream();
			byte[] first = ClientHandler.Frame(UserCommand.PHONE_HOLD, BitConverter.GetBytes(1));
			byte[] second = ClientHandler.Frame(UserCommand.DROP_CALL, new byte[0]);
			stream.Write(first, 0, first.Length);
			stream.Write(second, 0, second.Length);
			// The stream holds two whole packets and the first 5 bytes of a third. ReadPacket
			// gives each payload with its type, an empty array for an empty payload, and null for
			// the cut-off packet.
			stream.Write(first, 0, 5);
			stream.Position = 0;
			int type;
			Assert.Equal(BitConverter.GetBytes(1), ClientHandler.ReadPacket(stream, out type));
			Assert.Equal(UserCommand.PHONE_HOLD, type);
			Assert.Empty(ClientHandler.ReadPacket(stream, out type));
			Assert.Equal(UserCommand.DROP_CALL, type);
			Assert.Null(ClientHandler.ReadPacket(stream, out type));
		}

		[Fact]
		public void StructArraysAndContactsReadBackAsTheyWereLaidOut()
		{
			MyTask[] tasks = { new MyTask { subject = "one", OID = 1 }, new MyTask { subject = "two", OID = 2 } };
			byte[] data = Concat(Bytes(tasks[0]), Bytes(tasks[1]));
			MyTask[] read = ClientHandler.ToStructArray<MyTask>(data, 0);
			Assert.Equal(new[] { "one", "two" }, Array.ConvertAll(read, t => t.subject));
			Assert.Equal(2, read[1].OID);

			// Contact layout: each MyContact is followed by a 4-byte phone count and then that
			// many MyContactPhone records, so a count of 0 gives an empty phones array.
			byte[] contacts = Concat(Bytes(new MyContact { first_name = "Ann", uid = 7 }), BitConverter.GetBytes(2),
				Bytes(new MyContactPhone { phone_type = "MobilePhone", phone_number = "1" }), Bytes(new MyContactPhone { phone_type = "HomePhone", phone_number = "2" }),
				Bytes(new MyContact { first_name = "Ben", uid = 8 }), BitConverter.GetBytes(0));
			MyContactPhoneList[] list = ClientHandler.ReadContacts(contacts);
			Assert.Equal(2, list.Length);
			Assert.Equal("HomePhone", list[0].phones[1].phone_type);
			Assert.Equal("2", list[0].phones[1].phone_number);
			Assert.Equal("Ben", list[1].contact.first_name);
			Assert.Empty(list[1].phones);
		}

		[Fact]
		public void SignalStrengthPicksOneBarPictureByItsThresholds()
		{
			Logger.InitLogger();
			using (MainWin mainWin = new MainWin())
			{
				mainWin.Show();
				// Each signal is paired with the only bar picture, pbCov1 to pbCov6, that may be
				// visible. 1 shows none, and the steps fall at 2, 16, 32, 48, 64 and 80, so 47
				// gives bar 3 and 48 gives bar 4.
				int[] signals = { 1, 2, 15, 16, 31, 32, 47, 48, 63, 64, 79, 80, 100 };
				int[] bars = { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 };
				for (int i = 0; i < signals.Length; i++)
				{
					mainWin.UpdateTitleBar(new TITLE_BAR_INFO { operator_name = "x", phone_signal_percent = signals[i] });
					for (int bar = 1; bar <= 6; bar++)
					{
						Assert.Equal(bar == bars[i], MainWinTests.Field<PictureBox>(mainWin, "pbCov" + bar).Visible);
					}
				}
				// Without a SIM the label says No SIM and the bar for 90 percent stays hidden.
				mainWin.UpdateTitleBar(new TITLE_BAR_INFO { operator_name = "x", phone_signal_percent = 90, no_sim = 1 });
				Assert.Equal("No SIM", mainWin.lbl_Operater.Text);
				Assert.False(MainWinTests.Field<PictureBox>(mainWin, "pbCov6").Visible);
				mainWin.Close();
			}
		}

		internal static byte[] Bytes(object item)
		{
			// Marshals the struct into a pinned array so the bytes follow its interop layout. The
			// handle is freed as soon as the copy is made.
			byte[] data = new byte[Marshal.SizeOf(item)];
			GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
			Marshal.StructureToPtr(item, handle.AddrOfPinnedObject(), false);
			handle.Free();
			return data;
		}

		internal static byte[] Concat(params byte[][] parts)
		{
			return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.SelectMany(parts, p => p));
		}
	}
}
