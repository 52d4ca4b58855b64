/*
 * Composes one text message for several recipients, whose numbers are typed into the To box or
 * added from the embedded contact picker (PhoneWindow in mode 2), all kept as one ";"-separated
 * string. On Send the string is split, and each number becomes its own MySms, which is handed to
 * MainWin.ProcessSms before the dialog closes. The recipient name is the matching contact's name,
 * or the number itself when no contact matches. Cancel closes the dialog through CancelButton
 * without sending.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Writes a new text message to the numbers typed in phoneBox or picked from the contacts.
	/// </summary>
	public class NewSmsDialog : Form
	{
		public TextBox phoneBox;

		public PhoneWindow contactsControl;

		private TextBox messageBox;

		private MainWin mainWin;

		/// <summary>
		/// Used only to look up recipient names; the picker fills its list from PhoneWindow's
		/// static contact_list instead.
		/// </summary>
		private List<MyContactPhoneList> contacts;

		public NewSmsDialog(List<MyContactPhoneList> contacts, MainWin mainWin)
		{
			this.contacts = contacts;
			this.mainWin = mainWin;
			this.Text = "New SMS";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(520, 300);
			Label toLabel = new Label();
			toLabel.Text = "To:";
			toLabel.Location = new Point(10, 13);
			toLabel.AutoSize = true;
			this.phoneBox = new TextBox();
			this.phoneBox.Location = new Point(40, 10);
			this.phoneBox.Width = 220;
			this.messageBox = new TextBox();
			this.messageBox.Multiline = true;
			this.messageBox.MaxLength = 459;
			this.messageBox.ScrollBars = ScrollBars.Vertical;
			this.messageBox.Bounds = new Rectangle(10, 40, 250, 210);
			Button send = new Button();
			send.Text = "&Send";
			send.Location = new Point(104, 262);
			send.Click += new EventHandler(this.send_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(185, 262);
			this.CancelButton = cancel;
			// Mode 2 makes the list a picker, so a double-click raises PhoneNumberPicked instead
			// of opening the contact.
			this.contactsControl = new PhoneWindow(2, mainWin);
			this.contactsControl.Bounds = new Rectangle(270, 10, 240, 280);
			this.contactsControl.PhoneNumberPicked += new EventHandler<PhoneWindow.PhoneNumberEventArgs>(this.contactsControl_PhoneNumberPicked);
			this.contactsControl.ShowAllContacts();
			this.Controls.AddRange(new Control[] { toLabel, this.phoneBox, this.messageBox, send, cancel, this.contactsControl });
		}

		/// <summary>
		/// phoneBox is a list of numbers separated by ";": a picked number is added to it.
		/// </summary>
		private void contactsControl_PhoneNumberPicked(object sender, PhoneWindow.PhoneNumberEventArgs e)
		{
			string to = this.phoneBox.Text.Trim();
			// A separator is added only when needed: for a picked number N, an empty box becomes
			// "N", "A;" becomes "A;N" and "A" becomes "A;N".
			this.phoneBox.Text = to.Length == 0 || to.EndsWith(";") ? to + e.PhoneNumber : to + ";" + e.PhoneNumber;
			this.messageBox.Focus();
		}

		/// <summary>
		/// The name of the contact with this number, for the message's recipient.
		/// </summary>
		private string RecipientName(string number)
		{
			foreach (MyContactPhoneList contact in this.contacts)
			{
				// A contact without phones has a null array, which is read here as empty.
				foreach (MyContactPhone phone in contact.phones ?? new MyContactPhone[0])
				{
					if (phone.phone_number == number)
					{
						return PhoneWindow.ContactName(contact);
					}
				}
			}
			// No contact holds exactly this string as a number, so the number itself stands as the
			// name.
			return number;
		}

		/// <summary>
		/// Sends the text to each number of phoneBox.
		/// </summary>
		private void send_Click(object sender, EventArgs e)
		{
			List<string> numbers = new List<string>();
			// Blank entries, such as those from "A;;B" or a trailing ";", are dropped, and the
			// rest are trimmed.
			foreach (string number in this.phoneBox.Text.Split(';'))
			{
				if (number.Trim().Length > 0)
				{
					numbers.Add(number.Trim());
				}
			}
			// With no recipient or an empty message nothing is sent, and the dialog stays open.
			if (numbers.Count == 0 || this.messageBox.Text.Length == 0)
			{
				return;
			}
			foreach (string number in numbers)
			{
				// A new MySms is made for each number, with every field set before it is handed
				// on.
				MySms sms;
				sms.phone_num = number;
				sms.to_name = this.RecipientName(number);
				sms.sms_message = this.messageBox.Text;
				this.mainWin.ProcessSms(sms);
			}
			this.Close();
		}
	}
}
