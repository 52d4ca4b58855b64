/*
 * Lists the contacts from the shared static contact_list: favourites first, starred and in bold,
 * then by display name. The mode set at construction decides what a double-click does. In mode 0
 * it opens the contact, and New creates one; in the other modes it raises PhoneNumberPicked with
 * one of the contact's numbers. Favourite uids are kept in the current user's registry under
 * ApplicationState.m_regPath, and toggling one saves them and then calls
 * MainWin.RefreshAllFavorites. The list is rebuilt whenever the control becomes visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TalvoVik
{
	/// <summary>
	/// The contacts list: the Contacts tab (mode 0), and the contact picker beside the dial pad
	/// (mode 1) and in New SMS (mode 2), where picking a contact hands on its number.
	/// Favourites are kept with the program's preferences and listed first.
	/// </summary>
	public class PhoneWindow : UserControl
	{
		/// <summary>
		/// Shared by every PhoneWindow; ShowAllContacts sorts a copy, so this order is left
		/// unchanged.
		/// </summary>
		public static List<MyContactPhoneList> contact_list = new List<MyContactPhoneList>();

		public event EventHandler<PhoneNumberEventArgs> PhoneNumberPicked;

		private MainWin mainWin;

		private int mode;

		private ListView listView;

		private Button newButton;

		private Button favoriteButton;

		public PhoneWindow(int mode, MainWin mainWin)
		{
			this.mode = mode;
			this.mainWin = mainWin;
			this.listView = new ListView();
			this.listView.View = View.Details;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.MultiSelect = false;
			this.listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.listView.Columns.Add("Name", 180);
			this.listView.Columns.Add("Phone", 120);
			this.listView.Dock = DockStyle.Fill;
			this.listView.DoubleClick += new EventHandler(this.listView_DoubleClick);
			Panel toolPanel = new Panel();
			toolPanel.Dock = DockStyle.Top;
			toolPanel.Height = 30;
			this.newButton = new Button();
			this.newButton.Text = "New";
			this.newButton.Location = new Point(4, 3);
			this.newButton.Click += new EventHandler(this.newButton_Click);
			// New is shown only in mode 0; in the pickers Favorite moves into its place at x 4.
			this.newButton.Visible = mode == 0;
			this.favoriteButton = new Button();
			this.favoriteButton.Text = "Favorite";
			this.favoriteButton.Location = new Point(mode == 0 ? 84 : 4, 3);
			this.favoriteButton.Click += new EventHandler(this.favoriteButton_Click);
			toolPanel.Controls.Add(this.newButton);
			toolPanel.Controls.Add(this.favoriteButton);
			this.Controls.Add(this.listView);
			this.Controls.Add(toolPanel);
		}

		public class PhoneNumberEventArgs : EventArgs
		{
			public readonly string PhoneNumber;

			public PhoneNumberEventArgs(string phoneNumber)
			{
				this.PhoneNumber = phoneNumber;
			}
		}

		public static List<int> LoadFavorites()
		{
			List<int> favorites = new List<int>();
			// CreateSubKey opens the key or creates it, so when nothing is stored the default
			// empty array is read.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationState.m_regPath))
			{
				foreach (string uid in (string[])key.GetValue("p_Favorites", new string[0]))
				{
					// Each entry must be a decimal int, the contact uid in the form SaveFavorites
					// writes.
					favorites.Add(int.Parse(uid));
				}
			}
			return favorites;
		}

		private static void SaveFavorites(List<int> favorites)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationState.m_regPath))
			{
				// Stored as a multi-string of decimal uids, the form LoadFavorites reads back.
				key.SetValue("p_Favorites", favorites.ConvertAll(uid => uid.ToString()).ToArray(), RegistryValueKind.MultiString);
			}
		}

		public static string ContactName(MyContactPhoneList contact)
		{
			// With only a last name X, " X" trims to "X"; with neither name, the company name or
			// "" is used.
			string name = ((contact.contact.first_name ?? "") + " " + (contact.contact.last_name ?? "")).Trim();
			return name.Length > 0 ? name : contact.contact.company_name ?? "";
		}

		public void ShowAllContacts()
		{
			List<int> favorites = LoadFavorites();
			List<MyContactPhoneList> sorted = new List<MyContactPhoneList>(contact_list);
			sorted.Sort(delegate(MyContactPhoneList a, MyContactPhoneList b)
			{
				// A bool sorts false before true, so comparing b's flag with a's puts favourites
				// first: a favourite a and a plain b give false.CompareTo(true) = -1.
				int byFavorite = favorites.Contains(b.contact.uid).CompareTo(favorites.Contains(a.contact.uid));
				// Within each group, names are ordered by the current culture, ignoring case.
				return byFavorite != 0 ? byFavorite : string.Compare(ContactName(a), ContactName(b), StringComparison.CurrentCultureIgnoreCase);
			});
			// BeginUpdate holds back repainting until the whole list is rebuilt.
			this.listView.BeginUpdate();
			this.listView.Items.Clear();
			foreach (MyContactPhoneList contact in sorted)
			{
				bool favorite = favorites.Contains(contact.contact.uid);
				ListViewItem item = new ListViewItem((favorite ? "\u2605 " : "") + ContactName(contact));
				// Only the first number is shown, and a contact without numbers shows an empty
				// cell.
				item.SubItems.Add(contact.phones != null && contact.phones.Length > 0 ? contact.phones[0].phone_number : "");
				item.Tag = contact;
				if (favorite)
				{
					item.Font = new Font(this.listView.Font, FontStyle.Bold);
				}
				this.listView.Items.Add(item);
			}
			this.listView.EndUpdate();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Reloading here picks up contacts and favourites that changed while the control was
			// hidden.
			if (this.Visible)
			{
				this.ShowAllContacts();
			}
		}

		public void RefreshFavorites()
		{
			this.ShowAllContacts();
		}

		private void favoriteButton_Click(object sender, EventArgs e)
		{
			if (this.listView.SelectedItems.Count == 0)
			{
				return;
			}
			int uid = ((MyContactPhoneList)this.listView.SelectedItems[0].Tag).contact.uid;
			List<int> favorites = LoadFavorites();
			// Remove returns false when the uid was not a favourite, so each click toggles it.
			if (!favorites.Remove(uid))
			{
				favorites.Add(uid);
			}
			SaveFavorites(favorites);
			this.mainWin.RefreshAllFavorites();
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			NewContactDialog dialog = new NewContactDialog(NewContactDialog.NEW_CONTACT_DIALOG_NEW_MODE);
			dialog.ShowDialog(this);
			dialog.Dispose();
		}

		/// <summary>
		/// Views the contact; in the pickers, hands on its number, asking which one where it has several.
		/// </summary>
		private void listView_DoubleClick(object sender, EventArgs e)
		{
			if (this.listView.SelectedItems.Count == 0)
			{
				return;
			}
			MyContactPhoneList contact = (MyContactPhoneList)this.listView.SelectedItems[0].Tag;
			if (this.mode == 0)
			{
				NewContactDialog view = new NewContactDialog(NewContactDialog.NEW_CONTACT_DIALOG_VIEW_MODE, contact);
				view.ShowDialog(this);
				view.Dispose();
				return;
			}
			string number = "";
			// A single number is used at once and several go through the select dialog; with none,
			// the number stays empty and no event is raised.
			if (contact.phones != null && contact.phones.Length == 1)
			{
				number = contact.phones[0].phone_number;
			}
			else if (contact.phones != null && contact.phones.Length > 1)
			{
				NewContactDialog select = new NewContactDialog(NewContactDialog.NEW_CONTACT_DIALOG_SELECTPHONE_MODE, contact);
				select.ShowDialog(this);
				// The picker ends the number with the ";" that separates recipients.
				number = select.selectedPhoneNumber.TrimEnd(';');
				select.Dispose();
			}
			if (number.Length > 0 && this.PhoneNumberPicked != null)
			{
				this.PhoneNumberPicked(this, new PhoneNumberEventArgs(number));
			}
		}
	}
}
