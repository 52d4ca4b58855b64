/*
 * Shows the phone's SMS folders as a list above an embedded browser pane that renders the selected
 * conversation or message as HTML. CreateThreadedSms groups inbox and sent messages into
 * threaded_sms_dict, keyed by the last seven digits of the other party's number, and sorts each
 * thread oldest first. It then re-runs the folder handler so the list is rebuilt.
 * FolderCombo_SelectedIndexChanged fills the list with one row per thread for Inbox, or one row
 * per message for any other folder, and SMSListView_SelectedIndexChanged turns the selection into
 * HTML from embedded templates. Links in that HTML use custom schemes that chatBrowser_Navigating
 * intercepts to dial, delete or toggle read state; these links rely on thread indexes written into
 * them when the page was built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalvoVik
{
    public partial class SMSView : UserControl
    {
        /// <summary>
        /// Win32 vertical scroll message and its scroll-to-the-end code, values meant for the
        /// SendMessage import below.
        /// </summary>
        public static int WM_VSCROLL = 0x115;
        public static int SB_BOTTOM = 7;

        /// <summary>
        /// When false, an inbox thread renders only its last ten messages; both the menu item and
        /// chkBox_CheckedChanged set it and then re-render the current selection.
        /// </summary>
        public bool b_ShowAllChat;
        
        /// <summary>
        /// Latest new-message dialog; it is disposed right after ShowDialog returns, but the field
        /// still refers to it.
        /// </summary>
        public NewSmsDialog dlg_newsms;

        /// <summary>
        /// Phone number and display name of the thread last rendered by
        /// SMSListView_SelectedIndexChanged; reply, Enter-to-send and call all read these, so they
        /// keep the previous thread's values until another inbox row is rendered.
        /// </summary>
        public string selected_item_phonenum;
        public string selected_item_name;

        #region Message Lists
        /// <summary>
        /// One list per folder. CreateThreadedSms reads only the inbox and sent lists, while
        /// FolderCombo_SelectedIndexChanged shows the deleted, drafts, outbox and sent lists
        /// directly as flat rows.
        /// </summary>
        public List<MAPI_MSG> InboxMsgList = new List<MAPI_MSG>();
        public List<MAPI_MSG> SentMsgList = new List<MAPI_MSG>();
        public List<MAPI_MSG> DeletedMsgList = new List<MAPI_MSG>();
        public List<MAPI_MSG> OutboxMsgList = new List<MAPI_MSG>();
        public List<MAPI_MSG> DraftsMsgList = new List<MAPI_MSG>();
        #endregion

        /// <summary>
        /// Inbox threads keyed by the last seven digits of the other party's number.
        /// CreateThreadedSms gives every list at least one message and sorts it oldest first, and
        /// list row Tags carry the key back here.
        /// </summary>
        public Dictionary<string, List<MAPI_MSG>> threaded_sms_dict = new Dictionary<string, List<MAPI_MSG>>();

        /// <summary>
        /// Win32 SendMessage, paired with the scroll constants above.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr window, int message, int wparam, int lparam);

 

        #region Color Conversion

        /// <summary>
        /// Upper-case nibble lookup used by ColorToHexString.
        /// </summary>
        static char[] hexDigits = {
     '0', '1', '2', '3', '4', '5', '6', '7',
     '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};

        /// <summary>
        /// Writes R, G and B as six hex digits, with no '#' and no alpha; an RGB of 255, 128, 0
        /// gives FF8000. The result is substituted for the colour markers in the chat page.
        /// </summary>
        public static string ColorToHexString(Color color)
        {
            byte[] bytes = new byte[3];
            bytes[0] = color.R;
            bytes[1] = color.G;
            bytes[2] = color.B;
            char[] chars = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // High nibble first, then low nibble: for 128, 128 >> 4 is 8 and 128 & 0xF is 0,
                // giving the characters '8' and '0'.
                int b = bytes[i];
                chars[i * 2] = hexDigits[b >> 4];
                chars[i * 2 + 1] = hexDigits[b & 0xF];
            }
            return new string(chars);
        }

        #endregion


        public SMSView()
        {

            Logger.log.Trace("Entering");

            // InitializeComponent creates chatBrowser, so it has to run before the browser
            // property read below.
            InitializeComponent();

            // Mono's stand-in browser engine unloads whenever any browser is disposed, and gives no
            // navigation to a browser that first asks for one while it is unloaded; Mono's ShowDialog
            // refreshes every browser it disables, and that refresh throws without a navigation.
            // Asking here, while this browser's construction has the engine loaded, keeps one.
            bool canGoBack = chatBrowser.CanGoBack;

            Logger.log.Trace("Leaving");
        }

        /// <summary>
        /// Sets the show-all flag from a CheckBox. When a row is selected, it re-renders the chat
        /// by calling the selection handler directly with null arguments, which that handler does
        /// not read.
        /// </summary>
        private void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = sender as CheckBox;

            if (c.Checked)
            {
                b_ShowAllChat = true;
            }
            else
            {
                b_ShowAllChat = false;
            }

            // Invalidate the chat view
            if (SMSListView.SelectedItems.Count > 0)
            {
                SMSListView_SelectedIndexChanged(null, null);
            }
        }
        /// <summary>
        /// Rebuilds threaded_sms_dict from InboxMsgList and SentMsgList, then refreshes the list
        /// view and chat pane. The dictionary is cleared first, so no thread from an earlier load
        /// survives; call it again whenever those lists change.
        /// </summary>
        public void CreateThreadedSms()
        {
            Logger.log.Trace("Entering");

            threaded_sms_dict.Clear();

            // Create the threaded sms dictionary which will serve as our inbox.
            foreach (MAPI_MSG m in InboxMsgList)
            {
                string sms_phonenum;

                // Extract the core number, Last 7 digit or so will work.
                if (m.from_phone.EndsWith(">"))
                {
                    sms_phonenum = m.from_phone.Remove(m.from_phone.Length - 1);
                    sms_phonenum = sms_phonenum.Substring(m.from_phone.Length - 8, 7);
                }
                else if (m.from_phone.Length > 7)
                {
                    // Bare numbers longer than seven characters keep their last seven characters;
                    // shorter ones are used whole as the key.
                    sms_phonenum = m.from_phone.Substring(m.from_phone.Length - 7, 7);
                }
                else
                {
                    sms_phonenum = m.from_phone;
                }

                // The first message for a key starts a new thread and later ones are appended;
                // their final order is set by the sort below.
                if (threaded_sms_dict.ContainsKey(sms_phonenum))
                {
                    threaded_sms_dict[sms_phonenum].Add(m);
                }
                else
                {
                    List<MAPI_MSG> l = new List<MAPI_MSG>();
                    l.Add(m);
                    threaded_sms_dict.Add(sms_phonenum, l);
                }
            }

            // Add sent items to the list
            foreach (MAPI_MSG m in SentMsgList)
            {
                string sms_phonenum;

                // Sent messages are keyed by the recipient's number, cut the same way, so a reply
                // joins that contact's inbox thread.
                if (m.to_phone.EndsWith(">"))
                {
                    sms_phonenum = m.to_phone.Remove(m.to_phone.Length - 1);
                    sms_phonenum = sms_phonenum.Substring(m.to_phone.Length - 8, 7);
                }
                else if (m.to_phone.Length > 7)
                {
                    sms_phonenum = m.to_phone.Substring(m.to_phone.Length - 7, 7);
                }
                else
                {
                    sms_phonenum = m.to_phone;
                }

                if (threaded_sms_dict.ContainsKey(sms_phonenum))
                {
                    if (threaded_sms_dict[sms_phonenum].Count > 0)
                    {
                        threaded_sms_dict[sms_phonenum].Add(m);
                    }
                }
                else
                {
                    // A contact reached only by sent messages gets a placeholder inbox entry ahead
                    // of the sent message. Its year of 1800 marks it as a placeholder: it sorts
                    // before real messages and renders as a 'no messages from' line, with no
                    // timestamp and no links. Its Inbox folder name lets GetChatInboxPhone and
                    // GetChatInboxName take the number and name from it.
                    MAPI_MSG t = default(MAPI_MSG);
                    t.from_phone = m.to_phone;
                    t.from_name = m.to_name;
                    t.delivery_time = m.delivery_time;
                    t.delivery_time.Year = 1800;
                    t.folder_name = "Inbox";
                    t.msgtext = " ";
                    t.unread = 0;

                    List<MAPI_MSG> l = new List<MAPI_MSG>();
                    l.Add(t);
                    l.Add(m);
                    threaded_sms_dict.Add(sms_phonenum, l);
                }
            }

            // Sort sms in each thread
            foreach (KeyValuePair<string, List<MAPI_MSG>> kp in threaded_sms_dict)
            {
                // Each thread is sorted oldest first, so its last element is the newest message;
                // AddAndSortInboxMessages and CompareThreadedMsgList rely on this.
                kp.Value.Sort(CompareThreadedSmsDate);
            }

            // With a folder chosen, the list is rebuilt and its first row is selected, which for
            // Inbox is the newest thread. The final call then renders the chat, or clears the pane
            // when nothing is selected.
            if(FolderCombo.SelectedItem != null)
            {
                FolderCombo_SelectedIndexChanged(null, null);

                if (SMSListView.Items.Count > 0)
                {
                    SMSListView.Items[0].Selected = true;
                }
            }

            SMSListView_SelectedIndexChanged(null, null);

            Logger.log.Trace("Leaving");
        }

        /// <summary>
        /// Ascending comparison by delivery time, to the second. The fields are rebuilt into text
        /// and parsed back, so a timestamp that fails to parse, such as one with a zero day or
        /// month, compares as the current time.
        /// </summary>
        private static int CompareThreadedSmsDate(MAPI_MSG x, MAPI_MSG y)
        {
            string dtStr_x = x.delivery_time.Day + "/" + x.delivery_time.Month + "/" + x.delivery_time.Year +
                " " + x.delivery_time.Hour + ":" + x.delivery_time.Minute + ":" + x.delivery_time.Second;

            string dtStr_y = y.delivery_time.Day + "/" + y.delivery_time.Month + "/" + y.delivery_time.Year +
                " " + y.delivery_time.Hour + ":" + y.delivery_time.Minute + ":" + y.delivery_time.Second;

            DateTime dt_x = maParseExact(dtStr_x, "d/M/yyyy H:m:s", CultureInfo.InvariantCulture);
            DateTime dt_y = maParseExact(dtStr_y, "d/M/yyyy H:m:s", CultureInfo.InvariantCulture);

            return DateTime.Compare(dt_x, dt_y);
        }

        /// <summary>
        /// Same as CompareThreadedSmsDate with the sign flipped, so the newest messages come first.
        /// </summary>
        private static int CompareThreadedSmsDateDescending(MAPI_MSG x, MAPI_MSG y)
        {
            string dtStr_x = x.delivery_time.Day + "/" + x.delivery_time.Month + "/" + x.delivery_time.Year +
                " " + x.delivery_time.Hour + ":" + x.delivery_time.Minute + ":" + x.delivery_time.Second;

            string dtStr_y = y.delivery_time.Day + "/" + y.delivery_time.Month + "/" + y.delivery_time.Year +
                " " + y.delivery_time.Hour + ":" + y.delivery_time.Minute + ":" + y.delivery_time.Second;

            DateTime dt_x = maParseExact(dtStr_x, "d/M/yyyy H:m:s", CultureInfo.InvariantCulture);
            DateTime dt_y = maParseExact(dtStr_y, "d/M/yyyy H:m:s", CultureInfo.InvariantCulture);  

            return  - DateTime.Compare(dt_x, dt_y);
        }
        /// <summary>
        /// Newest-edited first, by last_edit_time; AddMessagesToList uses it for Drafts.
        /// </summary>
        private static int CompareThreadedSmsLastEditDateDescending(MAPI_MSG x, MAPI_MSG y)
        {
            string dtStr_x = x.last_edit_time.Day + "/" + x.last_edit_time.Month + "/" + x.last_edit_time.Year +
                " " + x.last_edit_time.Hour + ":" + x.last_edit_time.Minute + ":" + x.last_edit_time.Second;

            string dtStr_y = y.last_edit_time.Day + "/" + y.last_edit_time.Month + "/" + y.last_edit_time.Year +
                " " + y.last_edit_time.Hour + ":" + y.last_edit_time.Minute + ":" + y.last_edit_time.Second;

            DateTime dt_x = maParseExact(dtStr_x, "d/M/yyyy H:m:s", CultureInfo.InvariantCulture);
            DateTime dt_y = maParseExact(dtStr_y, "d/M/yyyy H:m:s", CultureInfo.InvariantCulture);  

            return  - DateTime.Compare(dt_x, dt_y);
        }

        /// <summary>
        /// ParseExact that returns the current local time instead of throwing; with the format
        /// d/M/yyyy H:m:s, the input 0/0/0 0:0:0 fails and yields DateTime.Now.
        /// </summary>
        public static DateTime maParseExact(string s, string format, IFormatProvider provider)
        {
            DateTime t;
            try
            {
                t = DateTime.ParseExact(s, format, provider);
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
            return t;
        }

        /// <summary>
        /// Sorts the given folder list in place, newest first, and appends one row per message
        /// showing a name, the full text and a short time. These rows get no Tag, so the selection
        /// handler renders them from the row text alone.
        /// </summary>
        public void AddMessagesToList(List<MAPI_MSG> msg_list)
        {
            // Drafts are ordered by last edit time; all other folders by delivery time.
            if (FolderCombo.Text == "Drafts")
            {
                msg_list.Sort(CompareThreadedSmsLastEditDateDescending);
            }
            else
            {
                msg_list.Sort(CompareThreadedSmsDateDescending);
            }

            foreach (MAPI_MSG m in msg_list)
            {
                MAPI_MSG msg = m;

                string shortTime = "";
                string dateStr = "";

                // A message with any zero date part is shown by its last edit time instead, to the
                // minute.
                if (msg.delivery_time.Year == 0 || msg.delivery_time.Month == 0 || msg.delivery_time.Day == 0)
                {
                    dateStr = msg.last_edit_time.Day + "/" + msg.last_edit_time.Month + "/" + msg.last_edit_time.Year +
                    " " + msg.last_edit_time.Hour + ":" + msg.last_edit_time.Minute;
                }
                else
                {
                    dateStr = msg.delivery_time.Day + "/" + msg.delivery_time.Month + "/" + msg.delivery_time.Year +
                    " " + msg.delivery_time.Hour + ":" + msg.delivery_time.Minute;
                }

                DateTime dt = maParseExact(dateStr, "d/M/yyyy H:m", CultureInfo.InvariantCulture);
                DateTime Now = DateTime.Now.Date;
                DateTime Now_1WeekAgo = Now.Date;
                Now_1WeekAgo.AddDays(-1 * (int)Now_1WeekAgo.DayOfWeek);
                Now_1WeekAgo.AddDays(-1 * Now_1WeekAgo.Day);

                // The date is checked against the base date in Now_1WeekAgo and each of the six
                // days before it. The base date gives a 12-hour clock time, one day earlier gives
                // Yesterday, two to six days earlier give the weekday name, and anything else
                // gives the short date in the current culture.
                if (Now_1WeekAgo == dt.Date)
                {
                    //Today
                    shortTime = dt.ToString("h:mm tt");
                }
                else if (Now_1WeekAgo.AddDays(-1) == dt.Date)
                {
                    //Yesterday
                    shortTime = "Yesterday";
                }
                else if (Now_1WeekAgo.AddDays(-2) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-2);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-3) == dt.Date)
                {
                    // For example, a date three days before the base date matches here and shows
                    // its weekday, such as Monday when the base date is a Thursday.
                    DateTime d = Now_1WeekAgo.AddDays(-3);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-4) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-4);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-5) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-5);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-6) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-6);
                    shortTime = d.DayOfWeek.ToString();
                }
                else
                {
                    shortTime = dt.ToShortDateString();
                }


                // Sent Items rows name the recipient; every other folder shows the sender's name.
                if (FolderCombo.Text == "Sent Items")
                {
                    SMSListView.Items.Add(new ListViewItem(new string[] { msg.to_name, msg.msgtext, shortTime }));
                }
                else
                {
                    SMSListView.Items.Add(new ListViewItem(new string[] { msg.from_name, msg.msgtext, shortTime}));
                }
            }
        }


        /// <summary>
        /// Returns the phone number of the thread's first Inbox-folder message with its angle
        /// brackets stripped, or the first message's number if there is none. The list must not be
        /// empty, because the fallback reads element 0.
        /// </summary>
        public string GetChatInboxPhone(List<MAPI_MSG> chat_list)
        {
            string s;
            foreach (MAPI_MSG m in chat_list)
            {
                if (m.folder_name == "Inbox")
                {
                    s = StripPhoneChars(m.from_phone);
                    return s;
                }
            }

            return StripPhoneChars(chat_list[0].from_phone);
        }
        /// <summary>
        /// Name counterpart of GetChatInboxPhone: the first Inbox-folder message's from_name,
        /// otherwise the first message's.
        /// </summary>
        public string GetChatInboxName(List<MAPI_MSG> chat_list)
        {
            string s;
            foreach (MAPI_MSG m in chat_list)
            {
                if (m.folder_name == "Inbox")
                {
                    s = m.from_name;
                    return s;
                }
            }

            return chat_list[0].from_name;
        }
        /// <summary>
        /// Returns the text between the last '&lt;' and the last '&gt;', so A &lt;1234&gt; gives
        /// 1234; input with no '&lt;' comes back unchanged. When a '&lt;' is present, a '&gt;' must
        /// follow it.
        /// </summary>
        public string StripPhoneChars(string input)
        {
            int left_index = input.LastIndexOf('<');
            int right_index = input.LastIndexOf('>');

            if (left_index == -1)
            {
                return input;
            }

            string output = input.Substring(left_index + 1, right_index - left_index - 1);
            return output;
        }

        /// <summary>
        /// Builds one list row per thread, newest thread first. Each row shows the contact name and
        /// the text and short time of the thread's newest message. Tag holds the dictionary key, so
        /// the selection and navigation handlers can find the thread again.
        /// </summary>
        public void AddAndSortInboxMessages(Dictionary<string, List<MAPI_MSG>> inbox_msg)
        {
            // Arrange all message lists in a container we can then sort.
            var container = new List<InboxListItem>();

            // Populate the container
            foreach (KeyValuePair<string, List<MAPI_MSG>> kp in inbox_msg)
            {
                InboxListItem li = new InboxListItem(kp.Key, kp.Value);
                container.Add(li);
            }

            // Sort
            container.Sort(CompareThreadedMsgList);

            // Add the sorted list to the listview
            foreach (InboxListItem li in container)
            {
                // Threads are sorted oldest first, so the last element is the newest message.
                int last_pos = li.message_list.Count - 1;

                MAPI_MSG msg = li.message_list[last_pos];
                string name = GetChatInboxName(li.message_list);
                string shortTime = "";
                string dateStr = msg.delivery_time.Day + "/" + msg.delivery_time.Month + "/" + msg.delivery_time.Year +
                    " " + msg.delivery_time.Hour + ":" + msg.delivery_time.Minute;

                DateTime dt = maParseExact(dateStr, "d/M/yyyy H:m", CultureInfo.InvariantCulture);
                DateTime Now = DateTime.Now.Date;
                DateTime Now_1WeekAgo = Now.Date;
                Now_1WeekAgo.AddDays(-1 * (int)Now_1WeekAgo.DayOfWeek);
                Now_1WeekAgo.AddDays(-1 * Now_1WeekAgo.Day);

                if (Now_1WeekAgo == dt.Date)
                {
                    //Today
                    shortTime = dt.ToString("h:mm tt");
                }
                else if (Now_1WeekAgo.AddDays(-1) == dt.Date)
                {
                    //Yesterday
                    shortTime = "Yesterday";
                }
                else if (Now_1WeekAgo.AddDays(-2) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-2);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-3) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-3);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-4) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-4);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-5) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-5);
                    shortTime = d.DayOfWeek.ToString();
                }
                else if (Now_1WeekAgo.AddDays(-6) == dt.Date)
                {
                    DateTime d = Now_1WeekAgo.AddDays(-6);
                    shortTime = d.DayOfWeek.ToString();
                }
                else
                {
                    shortTime = dt.ToShortDateString();
                }

                ListViewItem item = (SMSListView.Items.Add(new ListViewItem(new string[] { name, msg.msgtext, shortTime })));
                item.Tag = li.key;

                // Any unread message in the thread makes the whole row bold.
                if (IsUnread(li.message_list))
                {
                    item.Font = new Font(item.Font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one message has unread equal to 1; any other value counts as
        /// read.
        /// </summary>
        private bool IsUnread(List<MAPI_MSG> msg_list)
        {
            bool Unread = false;
            foreach (MAPI_MSG msg in msg_list)
            {
                if (msg.unread == 1)
                {
                    return true;
                }
            }

            return Unread;
        }

        /// <summary>
        /// Pairs a dictionary key with its thread, so threads can be sorted without losing their
        /// key.
        /// </summary>
        private struct InboxListItem
        {
            public string key;
            public List<MAPI_MSG> message_list;

            public InboxListItem(string _key, List<MAPI_MSG> _message_list)
            {
                key = _key;
                message_list = _message_list;
            }
        }

        /// <summary>
        /// Descending by the delivery time of each thread's last message, to the minute; each list
        /// needs at least one element.
        /// </summary>
        private static int CompareThreadedMsgList(InboxListItem item_x, InboxListItem item_y)
        {
            int sms_x = item_x.message_list.Count - 1;  // Last message
            int sms_y = item_y.message_list.Count - 1;

            string dtStr_x = item_x.message_list[sms_x].delivery_time.Day + "/" + item_x.message_list[sms_x].delivery_time.Month + "/" + item_x.message_list[sms_x].delivery_time.Year +
                " " + item_x.message_list[sms_x].delivery_time.Hour + ":" + item_x.message_list[sms_x].delivery_time.Minute;

            string dtStr_y = item_y.message_list[sms_y].delivery_time.Day + "/" + item_y.message_list[sms_y].delivery_time.Month + "/" + item_y.message_list[sms_y].delivery_time.Year +
                " " + item_y.message_list[sms_y].delivery_time.Hour + ":" + item_y.message_list[sms_y].delivery_time.Minute;

            DateTime dt_x = maParseExact(dtStr_x, "d/M/yyyy H:m", CultureInfo.InvariantCulture);
            DateTime dt_y = maParseExact(dtStr_y, "d/M/yyyy H:m", CultureInfo.InvariantCulture);

            int result = DateTime.Compare(dt_x, dt_y);
            result = -result;   // Descending
            return result;
        }

        /// <summary>
        /// Reads a text resource from this assembly. Any failure, including a missing resource
        /// name, gives an empty string, so callers then substitute markers into an empty page.
        /// </summary>
        private string GetEmbeddedResourceString(string ResourceName)
        {
            string t = "";
            try
            {
                using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName)))
                {
                    t = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
            }
            return t;
        }


        /// <summary>
        /// Selects the last n characters and sets their font and colour; with 20 characters of text
        /// and n of 5, the selection starts at 15 and is 5 long. Does nothing when the text is
        /// empty.
        /// </summary>
        private void ColorString(int num_of_last_n_char_to_color, Font text_font, Color text_color, RichTextBox control)
        {
            if (control.Text.Length > 0)
            {
                int startpos = control.Text.Length - num_of_last_n_char_to_color;
                int len = num_of_last_n_char_to_color;

                control.SelectionStart = startpos;
                control.SelectionLength = len;
                control.SelectionFont = text_font;
                control.SelectionColor = text_color;
            }
        }
        /// <summary>
        /// Applies a ColorPosition computed earlier and leaves that range selected in the control.
        /// </summary>
        private void ColorString(ColorPosition color_pos, RichTextBox control)
        {
            if (control.Text.Length > 0)
            {
                control.SelectionStart = color_pos.selection_start_index;
                control.SelectionLength = color_pos.selection_length;
                control.SelectionFont = color_pos.font;
                control.SelectionColor = color_pos.sel_color;
            }
        }

        /// <summary>
        /// Records a selection range and style for later use with ColorString, computed from a text
        /// snapshot rather than from the control.
        /// </summary>
        public struct ColorPosition
        {
            public int selection_start_index;
            public int selection_length;
            public Font font;
            public Color sel_color;

            /// <summary>
            /// The start is the text length minus n, so for 'Hello' with n of 2 it starts at 3 and
            /// covers 'lo'.
            /// </summary>
            public ColorPosition(int num_of_last_n_char_to_color, Font text_font, Color text_color, string f_text)
            {
                this.selection_start_index = f_text.Length - num_of_last_n_char_to_color;
                this.selection_length = num_of_last_n_char_to_color;
                this.font = text_font;
                this.sel_color = text_color;
            }
        };


        /// <summary>
        /// Renders the selected row into chatBrowser, and other methods call it with null arguments
        /// to force a re-render. For Inbox, it looks up the thread by the row's Tag and builds a
        /// page from the smschat.html resource, with one smstemplate.htm fragment per message. For
        /// other folders it inserts only the row's text. When nothing is selected, it clears the
        /// pane and disables replying.
        /// </summary>
        public void SMSListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SMSListView.SelectedItems.Count == 0)
            {
                chatBrowser.DocumentText = "";
                btnReply.Enabled = false;
                inputBox.Enabled = false;
                return;
            }
            else
            {
                btnReply.Enabled = true;
                inputBox.Enabled = true;
            }

            string htmltext = "";
            string t = "";

            // Inbox rows map to threads; every other folder falls through to the single-message
            // view at the end.
            if (FolderCombo.SelectedItem.ToString() == "Inbox")
            {
                ListViewItem item = (ListViewItem)SMSListView.SelectedItems[0];

                // For some unknown reason, this can be null
                if (item.Tag == null)
                {
                    // An Inbox row with no Tag has no thread to look up, so the pane is cleared as
                    // if nothing were selected.
                    chatBrowser.DocumentText = "";
                    btnReply.Enabled = false;
                    inputBox.Enabled = false;
                    return;
                }

                // The thread is found by the key that AddAndSortInboxMessages stored in Tag. The
                // phone number and name saved here are what the reply and call actions use.
                List<MAPI_MSG> chat_list = threaded_sms_dict[item.Tag as string];
                List<ColorPosition> colors_to_apply = new List<ColorPosition>();
                selected_item_phonenum = GetChatInboxPhone(chat_list);
                selected_item_name = GetChatInboxName(chat_list);

                chatBrowser.DocumentText = "";
                string text = string.Empty;

                htmltext = GetEmbeddedResourceString("TalvoVik.Resources.smschat.html");
                // The preference colour names are converted with Color.FromName and then to hex
                // for the own-message and other-party markers.
                htmltext = htmltext.Replace("<!--colorme-->", ColorToHexString(Color.FromName(ApplicationState.m_prefsMsgSent)));
                htmltext = htmltext.Replace("<!--colorshe-->", ColorToHexString(Color.FromName(ApplicationState.m_prefsMsgRecv)));


                int startidx;

                // Unless the whole chat is requested, only the last ten messages are shown: a
                // 25-message thread starts at 15, while a 6-message one would start at -4 and is
                // clamped to 0.
                if (b_ShowAllChat)
                {
                    startidx = 0;
                }
                else
                {
                    startidx = chat_list.Count - 10;

                    if (chat_list.Count < 10)
                    {
                        startidx = 0;
                    }
                }

                for (int i = startidx; i < chat_list.Count; i++)
                {
                    MAPI_MSG m = chat_list[i];
                    string who = "";
                    // Each message gets a fresh copy of the fragment template, so its markers can
                    // be filled.
                    t = GetEmbeddedResourceString("TalvoVik.Resources.smstemplate.htm");

                    // Action links carry i, the message's index in chat_list, and
                    // chatBrowser_Navigating uses that index on the same list; the thread must not
                    // change between rendering and the click. Placeholders, marked by year 1800,
                    // get no links.
                    if (m.folder_name == "Sent Items")
                    {
                        who = "Me";
                        if (m.delivery_time.Year != 1800)
                        {
                            t = t.Replace("<!--msgid-->", "<a class='stylecmd' href='del:" + i + "' alt='Delete '>&lt;Delete Message&gt;</a>");
                        }
                    }
                    else if (m.folder_name == "Inbox")
                    {
                        // The toggle link's label follows the current state: an unread message
                        // offers Mark as Read and a read one offers Mark as Unread.
                        who = m.from_name;
                        if (m.delivery_time.Year != 1800)
                        {
                            string unreadstr = "&lt;Mark as Unread&gt;";
                            if (m.unread == 1)
                            {
                                unreadstr = "&lt;Mark as Read&gt;";
                            }
                            t = t.Replace("<!--msgid-->", "<a class='stylecmd' href='del:" + i + "' alt='Delete '>&lt;Delete Message&gt;</a>&nbsp; &nbsp;" +
                                "<a class='stylecmd' href='tog:" + i + "' alt=''>" + unreadstr + "</a>&nbsp;");
                        }
                    }
                    t = t.Replace("<!--who-->", WebUtility.HtmlEncode(who));

                    // Own messages get the styleme class and no link; all others get styleshe and
                    // a dial link around the name.
                    if (who == "Me")
                    {     // From Me
                        t = t.Replace("<!--class-->", "styleme");
                        t = t.Replace("<!--linkb-->", "");
                        t = t.Replace("<!--linke-->", "");
                    }
                    else
                    {     // From friend
                        // A sender shown by name contains some character other than digits, *, #
                        // or +, and gets a madial link. One shown only as a number, or with an
                        // empty name, gets madial2, whose menu also offers adding a contact.
                        Regex regex = new Regex("[^0-9*#+]");
                        t = t.Replace("<!--class-->", "styleshe");
                        string phoneAttr = WebUtility.HtmlEncode(selected_item_phonenum);

                        if (regex.IsMatch(who))
                        {
                            t = t.Replace("<!--linkb-->", "<a href='madial:" + phoneAttr + "' alt='Dial " + phoneAttr + "'>");
                        }
                        else
                        {
                            t = t.Replace("<!--linkb-->", "<a href='madial2:" + phoneAttr + "' alt='Dial " + phoneAttr + "'>");
                        }

                        t = t.Replace("<!--linke-->", "</a>");
                    }

                    // Uses the same relative-date rules as the list, with the clock time appended,
                    // for example Yesterday at 3:05 PM, Monday at 3:05 PM, or the short date
                    // followed by the time.
                    string dateStr = m.delivery_time.Day + "/" + m.delivery_time.Month + "/" + m.delivery_time.Year +
                                " " + m.delivery_time.Hour + ":" + m.delivery_time.Minute;

                    DateTime dt = maParseExact(dateStr, "d/M/yyyy H:m", CultureInfo.InvariantCulture);
                    DateTime Now = DateTime.Now.Date;
                    DateTime Now_1WeekAgo = Now.Date;

                    Now_1WeekAgo.AddDays(-1 * (int)Now_1WeekAgo.DayOfWeek);
                    Now_1WeekAgo.AddDays(-1 * Now_1WeekAgo.Day);

                    string dateShort = string.Empty;

                    if (Now_1WeekAgo == dt.Date)
                    {
                        //Today
                        dateShort = dt.ToString("h:mm tt");
                    }
                    else if (Now_1WeekAgo.AddDays(-1) == dt.Date)
                    {
                        //Yesterday
                        dateShort = "Yesterday at " + dt.ToString("h:mm tt");
                    }
                    else if (Now_1WeekAgo.AddDays(-2) == dt.Date)
                    {
                        DateTime d = Now_1WeekAgo.AddDays(-2);
                        dateShort = d.DayOfWeek.ToString() + " at " + dt.ToString("h:mm tt");
                    }
                    else if (Now_1WeekAgo.AddDays(-3) == dt.Date)
                    {
                        DateTime d = Now_1WeekAgo.AddDays(-3);
                        dateShort = d.DayOfWeek.ToString() + " at " + dt.ToString("h:mm tt");
                    }
                    else if (Now_1WeekAgo.AddDays(-4) == dt.Date)
                    {
                        DateTime d = Now_1WeekAgo.AddDays(-4);
                        dateShort = d.DayOfWeek.ToString() + " at " + dt.ToString("h:mm tt");
                    }
                    else if (Now_1WeekAgo.AddDays(-5) == dt.Date)
                    {
                        DateTime d = Now_1WeekAgo.AddDays(-5);
                        dateShort = d.DayOfWeek.ToString() + " at " + dt.ToString("h:mm tt");
                    }
                    else if (Now_1WeekAgo.AddDays(-6) == dt.Date)
                    {
                        DateTime d = Now_1WeekAgo.AddDays(-6);
                        dateShort = d.DayOfWeek.ToString() + " at " + dt.ToString("h:mm tt");
                    }
                    else
                    {
                        dateShort = dt.ToShortDateString() + " at " + dt.ToString("h:mm tt");
                    }

                    string shortDateStr = string.Empty;

                    shortDateStr = " (" + dateShort + "):";

                    // Placeholders show no timestamp.
                    if (m.delivery_time.Year == 1800)
                    {
                        shortDateStr = "";
                    }

                    t = t.Replace("<!--when-->", shortDateStr);

                    // Only angle brackets are escaped, which keeps message text from forming tags;
                    // unread text is then wrapped in bold.
                    string msg = m.msgtext;
                    msg = msg.Replace("<", "&lt;");
                    msg = msg.Replace(">", "&gt;");
                    if (m.unread == 1)
                    {
                        msg = "<b>" + msg + "</b>";
                    }

                    if (m.delivery_time.Year == 1800)
                    {
                        // Placeholder entries replace their blank text with a note naming the
                        // contact.
                        msg = "<I>There are no messages from " + WebUtility.HtmlEncode(who) + "</I>";
                    }

                    t = t.Replace("<!--msg-->", msg);

                    // String.Replace fills every remaining <!--item--> marker in the page with
                    // this message's fragment.
                    htmltext = htmltext.Replace("<!--item-->", t);
                }

                chatBrowser.DocumentText = htmltext;

                return;
            }

            // This is for the other folders
            ListViewItem listitem = (ListViewItem)SMSListView.SelectedItems[0];
            // Other folders render the row's Text column, which AddMessagesToList filled with the
            // full message text, escaped the same way. No colour or fragment markers are filled
            // here.
            string msg_text = listitem.SubItems[1].Text;
            msg_text = msg_text.Replace("<", "&lt;");
            msg_text = msg_text.Replace(">", "&gt;");

            htmltext = GetEmbeddedResourceString("TalvoVik.Resources.smschat.html");
            htmltext = htmltext.Replace("<!--item-->", msg_text);
            chatBrowser.DocumentText = htmltext;

        }

        /// <summary>
        /// The counter shows the length and the number of message parts: up to 160 characters is
        /// one part, 161 to 306 (2 × 153) is two, and 307 to 459 (3 × 153) is three, so 200
        /// characters shows '200 (2 msg)'. 459 is also the box's MaxLength, so input never goes
        /// past the last branch.
        /// </summary>
        private void inputBox_TextChanged(object sender, EventArgs e)
        {
            if (inputBox.Text.Length <= 160)
            {
                this.lblCharNum.Text = inputBox.Text.Length.ToString();
            }
            else if ((inputBox.Text.Length > 160) && (inputBox.Text.Length <= 306))
            {
                this.lblCharNum.Text = inputBox.Text.Length.ToString() + " (2 msg)";
            }
            else if ((inputBox.Text.Length > 306) && (inputBox.Text.Length <= 459))
            {
                this.lblCharNum.Text = inputBox.Text.Length.ToString() + " (3 msg)";
            }
        }

        /// <summary>
        /// Opens the new-message dialog modally with the shared contact list, then disposes it.
        /// </summary>
        private void btnNewSms_Click(object sender, EventArgs e)
        {
            MainWin mw = MainWin.Instance;
            dlg_newsms = new NewSmsDialog(PhoneWindow.contact_list, mw);
            dlg_newsms.ShowDialog();
            dlg_newsms.Dispose();

            // Focus returns to the reply box after the dialog closes.
            inputBox.Focus();
        }

        /// <summary>
        /// Requests a reload by queueing an UPDATE_SMS command on the main window instead of
        /// reading messages here.
        /// </summary>
        private void btn_RefreshMsgs_Click(object sender, EventArgs e)
        {
            MainWin mw = MainWin.Instance;
            mw.PutUserCommandInQueue(UserCommand.UPDATE_SMS, null, 0);
        }

        /// <summary>
        /// Clears the list and the chat and hides the reply controls, then refills the list for the
        /// chosen folder. Only Inbox shows the reply box, button and counter, and only Inbox uses
        /// the threaded dictionary. The first column header switches between From and To.
        /// </summary>
        private void FolderCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SMSListView.Items.Clear();
            inputBox.Enabled = false;
            btnReply.Enabled = false;
            chatBrowser.DocumentText = "";

            btnReply.Visible = false;
            lblCharNum.Visible = false;
            inputBox.Visible = false;

            switch (FolderCombo.SelectedItem.ToString())
            {
                case "Deleted Items":
                    SMSListView.Columns[0].Text = "From";
                    AddMessagesToList(DeletedMsgList);
                    break;
                case "Drafts":
                    SMSListView.Columns[0].Text = "To";
                    AddMessagesToList(DraftsMsgList);
                    break;
                case "Inbox":
                    btnReply.Visible = true;
                    lblCharNum.Visible = true;
                    inputBox.Visible = true;
                    SMSListView.Columns[0].Text = "From";
                    AddAndSortInboxMessages(threaded_sms_dict);
                    break;
                case "Outbox":
                    SMSListView.Columns[0].Text = "To";
                    AddMessagesToList(OutboxMsgList);
                    break;
                case "Sent Items":
                    SMSListView.Columns[0].Text = "To";
                    AddMessagesToList(SentMsgList);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Sends the box text to the selected thread's number through MainWin.ProcessSms, cutting
        /// the name to its first 99 characters, then empties the box.
        /// </summary>
        private void btnReply_Click(object sender, EventArgs e)
        {
            MainWin mw = MainWin.Instance;

            MySms sms;
            sms.phone_num = selected_item_phonenum;
            sms.sms_message = inputBox.Text;

            if (selected_item_name.Length > 99)
            {
                sms.to_name = selected_item_name.Substring(0, 99);
            }
            else
            {
                sms.to_name = selected_item_name;
            }

            mw.ProcessSms(sms);

            inputBox.Clear();
        }

        private void inputBox_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData equals Return only when no modifier is held, so Shift+Enter falls through
            // and the multiline box inserts a line break.
            if (e.KeyData == Keys.Return)
            {
                MainWin mw = MainWin.Instance;

                MySms sms;
                sms.phone_num = selected_item_phonenum;
                sms.sms_message = inputBox.Text;

                if (selected_item_name.Length > 99)
                {
                    sms.to_name = selected_item_name.Substring(0, 99);
                }
                else
                {
                    sms.to_name = selected_item_name;
                }

                // The text is already copied into sms, so the box is cleared before sending.
                // SuppressKeyPress keeps the Enter key from adding a line break.
                inputBox.Clear();
                SMSListView.Focus();
                mw.ProcessSms(sms);

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Dials the number of the thread last rendered.
        /// </summary>
        private void btnCall_Click(object sender, EventArgs e)
        {
            MainWin mw = MainWin.Instance;
            mw.ProcessDial(selected_item_phonenum);
        }
        /// <summary>
        /// Shows the newest inbox thread, ready for a reply. Index 2 is Inbox in the combo's item
        /// order, and setting it rebuilds the list only when the index actually changes. The first
        /// row is therefore selected and rendered explicitly, since assigning the same index raises
        /// no change event.
        /// </summary>
        public void ShowReplyEvent()
        {
            FolderCombo.SelectedIndex = 2;

            if (SMSListView.Items.Count > 0)
            {
                SMSListView.Items[0].Selected = true;
            }

            SMSListView_SelectedIndexChanged(null, null);

            inputBox.Focus();
        }

        /// <summary>
        /// Menu counterpart of chkBox_CheckedChanged, driven by the check-on-click item.
        /// </summary>
        private void showEntireChatToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem s = sender as ToolStripMenuItem;

            if (showEntireChatToolStripMenuItem.Checked)
            {
                b_ShowAllChat = true;
            }
            else
            {
                b_ShowAllChat = false;
            }

            // Invalidate the chat view
            if (SMSListView.SelectedItems.Count > 0)
            {
                SMSListView_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Intercepts link clicks in the rendered chat. The madial and madial2 schemes open a dial
        /// menu at the cursor, while del and tog act on a message by its index in the selected
        /// thread. Any other URL is allowed to load.
        /// </summary>
        private void chatBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // madial2 also starts with madial, so both schemes are handled here and told apart
            // below.
            if (e.Url.AbsoluteUri.StartsWith("madial"))
            {
                e.Cancel = true;               
                MainWin mw = MainWin.Instance;

                Point pt;
                MainWin.GetCursorPos(out pt);

                // For madial:123 the path is 123; an empty path is shown as <no number>.
                string num = e.Url.AbsolutePath;

                if (num.Length == 0)
                {
                    num = "<no number>";
                }

                // The menu is rebuilt on every click, and its click handler reads the number back
                // from the item text.
                madialMenuStrip.Items.Clear();

                if (e.Url.AbsoluteUri.StartsWith("madial2"))
                {
                    // Only numbers shown without a name get the Add to contacts entry, followed by
                    // a separator.
                    var addto_item = madialMenuStrip.Items.Add("Add to contacts: " + num);
                    addto_item.Click += new EventHandler(madialMenuStrip_Click);
                    madialMenuStrip.Items.Add("-");
                }
                
                var dial_item = madialMenuStrip.Items.Add("Call: " + num);
                dial_item.Click += new EventHandler(madialMenuStrip_Click);
                var send_item = madialMenuStrip.Items.Add("Send text message to: " + num);
                send_item.Click += new EventHandler(madialMenuStrip_Click);
                // The menu opens at the screen cursor position read above.
                madialMenuStrip.Show(pt);
            }
             else if (e.Url.AbsoluteUri.StartsWith("del"))
            {
                e.Cancel = true;
                // The index from the del: link is looked up in the selected row's thread. A
                // non-numeric index does nothing, and an out-of-range one ends in the catch
                // without action.
                ListViewItem item = (ListViewItem)SMSListView.SelectedItems[0];
                List<MAPI_MSG> chat_list = threaded_sms_dict[item.Tag as string];
                MainWin mw = MainWin.Instance;


                int answer = -1;
                bool success = false;
                try
                {
                    success = int.TryParse(e.Url.AbsolutePath, out answer);
                }
                catch (Exception)
                {
                    success = false;
                }

                if (success)
                {
                    try
                    {
                        if (answer >= 0)
                        {
                            // Asks for confirmation with No as the default; DeleteSMS identifies
                            // the message only by its delivery time.
                            if (MessageBox.Show("Are you sure you want to delete this message?", "Delete Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                MAPI_MSG m = chat_list[answer];

                                mw.UpdateStatusBar("deleting message");
                                mw.DeleteSMS(m.delivery_time);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }
            else if (e.Url.AbsoluteUri.StartsWith("tog"))
            {
                e.Cancel = true;

                // Same index lookup as delete, without confirmation; ToggleSMS also receives only
                // the delivery time.
                ListViewItem item = (ListViewItem)SMSListView.SelectedItems[0];
                List<MAPI_MSG> chat_list = threaded_sms_dict[item.Tag as string];
                MainWin mw = MainWin.Instance;
                mw.UpdateStatusBar("updating message");

                int answer = -1;
                bool success = false;
                try
                {
                    success = int.TryParse(e.Url.AbsolutePath, out answer);
                }
                catch (Exception)
                {
                    success = false;
                }

                if (success)
                {
                    try
                    {
                        if (answer >= 0)
                        {

                            MAPI_MSG m = chat_list[answer];

                            mw.ToggleSMS(m.delivery_time);
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }
            else
            {
                e.Cancel = false;
            }

        }

        private void toolPanel_Paint(object sender, PaintEventArgs e)
        {
            // Paints a gradient background over the whole toolbar panel.
            ExtendedPrimitives.PaintGradientBack(toolPanel.Width, toolPanel.Height, e);
        }

        private void SMSListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Columns cannot be narrowed below 50 pixels; dragging one to 30 snaps it back to 50.
            if (SMSListView.Columns[e.ColumnIndex].Width < 50)
            {
                SMSListView.Columns[e.ColumnIndex].Width = 50;
            }
        }

        /// <summary>
        /// Acts on the clicked item's text prefix. The number is recovered by deleting everything
        /// except digits, *, # and +, so 'Call: +12 34' yields +1234 and '&lt;no number&gt;' yields
        /// an empty string.
        /// </summary>
        private void madialMenuStrip_Click(object sender, EventArgs e)
        {
            ToolStripItem mi = sender as ToolStripItem;
            MainWin mw = MainWin.Instance;

            Regex regex = new Regex("[^0-9*#+]");
            string phoneNumber = regex.Replace(mi.Text, "");

            if (mi.Text.StartsWith("Call"))
            {
                mw.ProcessDial(phoneNumber.Trim());
            }
            else if (mi.Text.StartsWith("Send"))
            {
                // Send opens a new-message dialog with the recovered number already filled in.
                dlg_newsms = new NewSmsDialog(PhoneWindow.contact_list, mw);

                dlg_newsms.phoneBox.Text = phoneNumber.Trim();
                dlg_newsms.ShowDialog();
                dlg_newsms.Dispose();
            }
            else if (mi.Text.StartsWith("Add"))
            {
                // Add opens a new-contact dialog owned by this control, with the number in the
                // mobile field.
                NewContactDialog d = new NewContactDialog(NewContactDialog.NEW_CONTACT_DIALOG_NEW_MODE);
                d.mobile_phone_textbox.Text = phoneNumber.Trim();
                d.ShowDialog(this);
                d.Dispose();
            }
        }

        /// <summary>
        /// Converts HTML to plain text with a fixed chain of regex passes. Whitespace is collapsed,
        /// head, script and style blocks are removed, and layout tags are turned into tabs and line
        /// breaks before all other tags are dropped. A few entities are then decoded, the rest
        /// deleted, and runs of breaks and tabs are trimmed. Any exception shows an Error box and
        /// returns the input unchanged.
        /// </summary>
        private string StripHTML(string source)
        {
            try
            {
                string result;

                // Remove HTML Development formatting
                // Replace line breaks with space
                // because browsers inserts space
                result = source.Replace("\r", " ");
                // Replace line breaks with space
                // because browsers inserts space
                result = result.Replace("\n", " ");
                // Replace tabs with space
                // because browsers inserts space
                result = result.Replace("\t", string.Empty);
                // Remove step-formatting
                result = System.Text.RegularExpressions.Regex.Replace(result, "( )+", " ");
                // Remove repeating speces becuase browsers ignore them

                // Remove the header (prepare first by clearing attributes)
                result = System.Text.RegularExpressions.Regex.Replace(result,
                       "<( )*head([^>])*>", "<head>",
                       System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                       "(<( )*(/)( )*head( )*>)", "</head>",
                       System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // The block patterns use '.', which does not match line breaks. Because \r and \n
                // were already replaced with spaces, a head, script or style block that spans
                // several lines is still removed whole.
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(<head>).*(</head>)", string.Empty,
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // remove all scripts (prepare first by clearing attributes)
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<( )*script([^>])*>", "<script>",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(<( )*(/)( )*script( )*>)", "</script>",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(<script>).*(</script>)", string.Empty,
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // remove all styles (prepare first by clearing attributes)
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<( )*style([^>])*>", "<style>",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(<( )*(/)( )*style( )*>)", "</style>",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(<style>).*(</style>)", string.Empty,
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // insert tabs in spaces of <td> tags
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<( )*td([^>])*>", "\t",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // insert line breaks in places of <BR> and <LI> tags
                result = result.Replace("<br/>", "\r");
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<( )*br( )*>", "\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                        "<( )*li( )*>", "\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // insert line paragraphs (double line breaks) in place
                // if <P>, <DIV> and <TR> tags
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<( )*div([^>])*>", "\r\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<( )*tr([^>])*>", "\r\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<( )*p([^>])*>", "\r\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // Remove remaining tags like <a>, links, images,
                // comments etc - anything that's enclosed inside < >
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "<[^>]*>", string.Empty,
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // replace special characters:
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         " ", " ",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&bull;", " * ",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&lsaquo;", "<",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&rsaquo;", ">",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&trade;", "(tm)",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&frasl;", "/",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // &lt; and &gt; are decoded only after every tag has been stripped, so escaped
                // message text such as &lt;b&gt; survives as literal text instead of being taken
                // for a tag.
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&lt;", "<",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&gt;", ">",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&copy;", "(c)",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "&reg;", "(r)",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Remove all others
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         @"&(.{2,6});", string.Empty,
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // make line breaking consistent
                result = result.Replace("\n", "\r");

                // Remove extra line breaks and tabs:
                // replace over 2 breaks with 2 and over 4 tabs with 4.
                // Prepare first to remove any whitespaces in between
                // the escaped characters and remove redundant tabs in between line breaks
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(\r)( )+(\r)", "\r\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(\t)( )+(\t)", "\t\t",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(\t)( )+(\r)", "\t\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(\r)( )+(\t)", "\r\t",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(\r)(\t)+(\r)", "\r\r",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result,
                         "(\r)(\t)+", "\r\t",
                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // Remove redundant tags
                string breaks = "\r\r\r";
                // Each pass cuts runs of three or more breaks down to two and runs of five or more
                // tabs down to four, and each pass makes the pattern one longer. For example, five
                // breaks become four on the first pass and two on the second.
                string tabs = "\t\t\t\t\t";
                for (int index = 0; index < result.Length; index++)
                {
                    result = result.Replace(breaks, "\r\r");
                    result = result.Replace(tabs, "\t\t\t\t");
                    breaks = breaks + "\r";
                    tabs = tabs + "\t";
                }
                return result;
            }
            catch
            {
                MessageBox.Show("Error");
                return source;
            }
        }

        /// <summary>
        /// Copies the rendered page for export. Script openings are normalised, body attributes are
        /// dropped, and every anchor tag is removed, so dial, delete and toggle links become plain
        /// text. The Delete Message and Mark as Unread labels are deleted outright.
        /// </summary>
        private string GetChatHTML()
        {
            // Remove scripts, links and commands from the chat.
            string s = chatBrowser.DocumentText;
            s = System.Text.RegularExpressions.Regex.Replace(s,
                     "<( )*script([^>])*>", "<script>",
                     System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = System.Text.RegularExpressions.Regex.Replace(s,
                     "(<( )*(/)( )*script( )*>)", "</script>",
                     System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Deletes from a normalised <script> to the next '>', which is the end of its closing
            // tag when the script body contains no '>'.
            s = System.Text.RegularExpressions.Regex.Replace(s,
                     "<script>[^>]*>", string.Empty,
                     System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            s = System.Text.RegularExpressions.Regex.Replace(s,
                     "<body[^>]*>", "<BODY>",
                     System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            s = System.Text.RegularExpressions.Regex.Replace(s,
                     "<a[^>]*>", string.Empty,
                     System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            s = s.Replace("</a>", string.Empty);
            s = s.Replace("&lt;Delete Message&gt;", string.Empty);
            s = s.Replace("&lt;Mark as Unread&gt;", string.Empty);
            return s;
        }

        /// <summary>
        /// Plain-text export is the cleaned HTML passed through StripHTML.
        /// </summary>
        private string GetChatText()
        {
            string s = GetChatHTML();
            return (StripHTML(s));
        }

        private void plainTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string s = GetChatText();
            // Empty output leaves the clipboard untouched, since Clipboard.SetText rejects an
            // empty string.
            if (s == null || s.Length == 0)
            {
                return;
            }

            Clipboard.SetText(s);
        }

        private void formattedHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Puts the cleaned markup on the clipboard as ordinary text, not in an HTML clipboard
            // format.
            string s = GetChatHTML();
            if (s == null || s.Length == 0)
            {
                return;
            }
            Clipboard.SetText(GetChatHTML());
        }

        /// <summary>
        /// Opens the browser's own print preview for the chat currently shown.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chatBrowser.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// The chat actions act on the rendered chat, so they are enabled only while a row is
        /// selected.
        /// </summary>
        private void msOptions_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool c = SMSListView.SelectedItems.Count > 0;

            this.showEntireChatToolStripMenuItem.Enabled = c;
            printToolStripMenuItem.Enabled = c;
            plainTextToolStripMenuItem.Enabled = c;
            formattedHTMLToolStripMenuItem.Enabled = c;
            copyChatToClipboardplainTextToolStripMenuItem.Enabled = c;
        }

        /// <summary>
        /// Hint text; inputBox_Click compares against this exact string, so the two must match.
        /// </summary>
        private void SMSView_Load(object sender, EventArgs e)
        {
            inputBox.Text = "Press \"Enter\" to send text message / Press \"Shift Enter\" for a new line.";
        }

        /// <summary>
        /// Clears the box only while it still holds the hint, leaving typed text alone.
        /// </summary>
        private void inputBox_Click(object sender, EventArgs e)
        {
            if (inputBox.Text == "Press \"Enter\" to send text message / Press \"Shift Enter\" for a new line.")
            {
                inputBox.Clear();
            }
        }
    }
}
