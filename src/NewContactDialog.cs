/*
 * Builds one contact dialog whose behaviour depends on the mode passed to its constructor. In view
 * and select-phone modes it fills an embedded HTML template with the contact's values and shows it
 * in a browser control; in new and edit modes it shows text fields instead. Button handlers read
 * those fields into a NewContact and pass it to MainWin.Instance to add, edit or delete. In
 * select-phone mode, clicking a link containing "madial" stores the number in selectedPhoneNumber
 * and closes the dialog, so the caller reads that property afterwards.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace TalvoVik
{
    public partial class NewContactDialog : Form
    {
        /// <summary>
        /// Mode values passed to the constructors. Select-phone mode is handled only by the
        /// constructor that takes a contact; the one-argument constructor falls to its default case
        /// for it and changes no controls.
        /// </summary>
        public const int NEW_CONTACT_DIALOG_VIEW_MODE = 0;
        public const int NEW_CONTACT_DIALOG_EDIT_MODE = 1;
        public const int NEW_CONTACT_DIALOG_NEW_MODE = 2;
        public const int NEW_CONTACT_DIALOG_SELECTPHONE_MODE = 3;

        /// <summary>
        /// Markers that CreateWebBrowserContact looks for in the template text and replaces with
        /// the contact's values. A marker left unreplaced is still an HTML comment, so the browser
        /// shows nothing in its place.
        /// </summary>
        private const string CONTACT_NAME = "<!--NAME-->";
        private const string COMPANY = "<!--COMP-->";
        private const string EMAIL = "<!--EMAIL-->";
        private const string PHONE1 = "<!--M-->";
        private const string PHONE2 = "<!--W-->";
        private const string PHONE3 = "<!--H-->";
        private const string PHONE4 = "<!--W2-->";
        private const string PHONE5 = "<!--H2-->";
        private const string PHONE6 = "<!--CAR-->";
        private const string PHONE7 = "<!--ASSIS-->";
        private const string PHONE8 = "<!--RAD-->";
        
        /// <summary>
        /// Colour markers inside the template. A marker becomes #888888 when its field has a value,
        /// and some of them are later set to #FFFFFF when it does not.
        /// </summary>
        private const string EMAILcolor = "<!--colorEMAIL-->";
        private const string PHONE1color = "<!--colorM-->";
        private const string PHONE2color = "<!--colorW-->";
        private const string PHONE3color = "<!--colorH-->";
        private const string PHONE4color = "<!--colorW2-->";
        private const string PHONE5color = "<!--colorH2-->";
        private const string PHONE6color = "<!--colorCAR-->";
        private const string PHONE7color = "<!--colorASSIS-->";
        private const string PHONE8color = "<!--colorRAD-->";
               
        /// <summary>
        /// Any navigation URI containing this text is taken as a click on a phone link.
        /// </summary>
        private const string MADIAL = "madial";

        /* For edit mode */
        NewContact editing_contact;

        /// <summary>
        /// Set once by the constructor; it decides which template is loaded and which controls are
        /// shown.
        /// </summary>
        private int mode;

        /// <summary>
        /// Constructor for when no contact exists yet. Edit mode here leaves the fields empty, and
        /// editing_contact keeps whatever uid a new NewContact starts with.
        /// </summary>
        public NewContactDialog(int mode)
        {
            this.mode = mode;
            editing_contact = new NewContact();

            InitializeComponent();
            switch (mode)
            {
                case NEW_CONTACT_DIALOG_VIEW_MODE:
                    // Sending the outer panel back leaves the browser panel showing on top.
                    panel1.SendToBack();
                    AcceptButton = edit_contact_button;
                    this.Text = "View Contact";

                    selectedPhoneNumber = "";

                    break;
                case NEW_CONTACT_DIALOG_NEW_MODE:
                case NEW_CONTACT_DIALOG_EDIT_MODE:
                    // Hiding the browser and its panel uncovers the text fields that sit in
                    // panel1.
                    view_contact_webbrowser.Hide();
                    panel2.Hide();
                    first_name_textbox.Focus();

                    if (mode == NEW_CONTACT_DIALOG_NEW_MODE)
                    {
                        this.Text = "New Contact";
                        add_button.Show();
                        add_new_button.Show();
                        ok_onedit_button.Hide();
                        delete_contact_button.Hide();
                        // A uid of 0 marks the contact as not yet stored; getContactInfo copies
                        // this uid into what is saved, and delete_contact_Click does nothing while
                        // it is 0.
                        editing_contact.uid = 0;
                    }
                    else if (mode == NEW_CONTACT_DIALOG_EDIT_MODE)
                    {
                        this.Text = "Edit Contact";
                        add_button.Hide();
                        add_new_button.Hide();
                        ok_onedit_button.Show();
                    }
                    panel1.Show();
                    panel1.Focus();

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies names, email and uid, then looks at each phone's type string. Only "MobilePhone",
        /// "HomePhone" and "BusinessPhone" are kept, and other types are dropped. If two phones
        /// share a type, the later one in the array overwrites the earlier. A null phones array
        /// leaves the phone fields unchanged.
        /// </summary>
        private void MyContactPhoneListToNewContact(MyContactPhoneList contact, ref NewContact newContact)
        {
            newContact.first_name = contact.contact.first_name;
            newContact.last_name = contact.contact.last_name;
            newContact.company_name = contact.contact.company_name;
            newContact.email_address = contact.contact.email_address;
            newContact.uid = contact.contact.uid;

            if (null != contact.phones)
            {
                for (int i = 0; i < contact.phones.Length; i++)
                {
                    switch (contact.phones[i].phone_type)
                    {
                        case "MobilePhone":
                            newContact.mobile_phone_number = contact.phones[i].phone_number;
                            break;
                        case "HomePhone":
                            newContact.home_phone_number = contact.phones[i].phone_number;
                            break;
                        case "BusinessPhone":
                            newContact.work_phone_number = contact.phones[i].phone_number;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A null field leaves its text box as it was instead of clearing it. That matters when the
        /// same dialog switches from view to edit mode.
        /// </summary>
        private void setEditValuesInForm(NewContact contact)
        {
            if (null != contact.first_name)
            {
                first_name_textbox.Text = contact.first_name;
            }
            if (null != contact.last_name)
            {
                last_name_textbox.Text = contact.last_name;
            }
            if (null != contact.company_name)
            {
                company_textbox.Text = contact.company_name;
            }
            if (null != contact.email_address)
            {
                email1_textbox.Text = contact.email_address;
            }
            if (null != contact.mobile_phone_number)
            {
                mobile_phone_textbox.Text = contact.mobile_phone_number;
            }
            if (null != contact.home_phone_number)
            {
                home_phone_textbox.Text = contact.home_phone_number;
            }
            if (null != contact.work_phone_number)
            {
                work_phone_textbox.Text = contact.work_phone_number;
            }
        }

        /// <summary>
        /// Reads a whole manifest resource as text. The name must match the embedded resource
        /// exactly; if it does not, the stream is null and the StreamReader constructor throws
        /// ArgumentNullException.
        /// </summary>
        private string GetEmbeddedResourceString(string ResourceName)
        {
            Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName);
            using (StreamReader r = new StreamReader(s))
            {
                return r.ReadToEnd();
            }
        }

        /// <summary>
        /// Turns angle brackets into entities, so a value such as "&lt;b&gt;" shows as the text
        /// "&lt;b&gt;" rather than as markup. Other characters pass through unchanged.
        /// </summary>
        private void HtmlProofString(ref string s)
        {
            s = s.Replace("<", "&lt;");
            s = s.Replace(">", "&gt;");
        }

        /// <summary>
        /// Fills the template by replacing markers one after another in a string. The template file
        /// depends on the mode, so the select-phone view can lay out phones as links. A field is
        /// inserted only if it is non-null and non-empty, and it is escaped first.
        /// </summary>
        private string CreateWebBrowserContact(MyContactPhoneList contact)
        {
            string htmlOutput = "";
            string temp = "";

            if (this.mode == NEW_CONTACT_DIALOG_SELECTPHONE_MODE)
            {
                htmlOutput = GetEmbeddedResourceString("TalvoVik.Resources.contact_view_phones.htm");
            }
            else
            {
                htmlOutput = GetEmbeddedResourceString("TalvoVik.Resources.contact_view.htm");
            }

            // The name is first name, a space, then last name. For example, "Ann" and "Lee" give
            // "Ann Lee", "Ann" alone gives "Ann " and "Lee" alone gives "Lee". With both missing
            // the marker is replaced by an empty string.
            if (null != contact.contact.first_name && "" != contact.contact.first_name)
            {
                temp += contact.contact.first_name;
                temp += " ";
            }
            if (null != contact.contact.last_name && "" != contact.contact.last_name)
            {
                temp += contact.contact.last_name;
            }
            HtmlProofString(ref temp);
            htmlOutput = htmlOutput.Replace(CONTACT_NAME, temp);


            temp = "";
            if (null != contact.contact.company_name && "" != contact.contact.company_name)
            {
                temp += contact.contact.company_name;
                HtmlProofString(ref temp);
                htmlOutput = htmlOutput.Replace(COMPANY, temp);
            }

            temp = "";
            if (null != contact.contact.email_address && "" != contact.contact.email_address)
            {
                temp += contact.contact.email_address;
                HtmlProofString(ref temp);
                htmlOutput = htmlOutput.Replace(EMAIL, temp);
                if (temp != "")
                {
                    htmlOutput = htmlOutput.Replace(EMAILcolor, "#888888");
                }
            }

            // Runs after the email step, so it only finds the colour marker when no email was
            // inserted.
            htmlOutput = htmlOutput.Replace(EMAILcolor, "#FFFFFF"); // reset


            if (null != contact.phones)
            {
                for (int i = 0; i < contact.phones.Length; i++)
                {
                    if (null != contact.phones[i].phone_number && "" != contact.phones[i].phone_number)
                    {
                        temp = contact.phones[i].phone_number;
                        HtmlProofString(ref temp);
                        // Only five phone types reach the template. If two phones share a type,
                        // the first one replaces the marker and the second finds no marker left,
                        // so the first number is shown.
                        switch (contact.phones[i].phone_type)
                        {
                            case "MobilePhone":
                                htmlOutput = htmlOutput.Replace(PHONE1, temp);
                                if (temp != "")
                                {
                                    htmlOutput = htmlOutput.Replace(PHONE1color, "#888888");
                                }
                                break;
                            case "HomePhone":
                                htmlOutput = htmlOutput.Replace(PHONE3, temp);
                                if (temp != "")
                                {
                                    htmlOutput = htmlOutput.Replace(PHONE3color, "#888888");
                                }
                                break;
                            case "BusinessPhone":
                                htmlOutput = htmlOutput.Replace(PHONE2, temp);
                                if (temp != "")
                                {
                                    htmlOutput = htmlOutput.Replace(PHONE2color, "#888888");
                                }
                                break;
                            case "Business2Phone":
                                htmlOutput = htmlOutput.Replace(PHONE4, temp);
                                if (temp != "")
                                {
                                    htmlOutput = htmlOutput.Replace(PHONE4color, "#888888");
                                }
                                break;
                            case "Home2Phone":
                                htmlOutput = htmlOutput.Replace(PHONE5, temp);
                                if (temp != "")
                                {
                                    htmlOutput = htmlOutput.Replace(PHONE5color, "#888888");
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // Gives the default colour to every phone slot that was not filled above.
            htmlOutput = htmlOutput.Replace(PHONE1color, "#FFFFFF"); // reset
            htmlOutput = htmlOutput.Replace(PHONE2color, "#FFFFFF");
            htmlOutput = htmlOutput.Replace(PHONE3color, "#FFFFFF");
            htmlOutput = htmlOutput.Replace(PHONE4color, "#FFFFFF");
            htmlOutput = htmlOutput.Replace(PHONE5color, "#FFFFFF");

            return htmlOutput;
        }

        /// <summary>
        /// Constructor for an existing contact. The contact is converted into editing_contact
        /// before the controls are built. In view and select-phone modes it renders the HTML; in
        /// edit mode it copies the values into the text fields.
        /// </summary>
        public NewContactDialog(int mode, MyContactPhoneList contact)
        {
            this.mode = mode;
            editing_contact = new NewContact();
            MyContactPhoneListToNewContact(contact, ref editing_contact);

            InitializeComponent();
            switch (mode)
            {
                // Select-phone mode keeps only the cancel button under the browser, so the dialog
                // closes either by picking a number or by cancelling.
                case NEW_CONTACT_DIALOG_SELECTPHONE_MODE:
                    panel1.SendToBack();

                    cancel_button1.Show();
                    close_button.Hide();
                    edit_contact_button.Hide();
                    this.Text = "Select Phone";

                    // The uid is assigned again here, although the conversion above already copied
                    // the same value.
                    editing_contact.uid = contact.contact.uid;
                    view_contact_webbrowser.DocumentText = CreateWebBrowserContact(contact);

                    selectedPhoneNumber = "";

                    break;
                case NEW_CONTACT_DIALOG_VIEW_MODE:
                    panel1.SendToBack();
                    AcceptButton = edit_contact_button;
                    this.Text = "View Contact";

                    editing_contact.uid = contact.contact.uid;
                    view_contact_webbrowser.DocumentText = CreateWebBrowserContact(contact);

                    selectedPhoneNumber = "";

                    break;
                case NEW_CONTACT_DIALOG_NEW_MODE:
                case NEW_CONTACT_DIALOG_EDIT_MODE:
                    view_contact_webbrowser.Hide();
                    panel2.Hide();
                    first_name_textbox.Focus();

                    if (mode == NEW_CONTACT_DIALOG_NEW_MODE)
                    {
                        this.Text = "New Contact";
                        // Unlike the one-argument constructor, only Add + New is shown here, and
                        // the hidden Add button stays the form's AcceptButton.
                        add_button.Hide();
                        add_new_button.Show();
                        ok_onedit_button.Hide();
                        delete_contact_button.Hide();
                        editing_contact.uid = 0;
                    }
                    else if (mode == NEW_CONTACT_DIALOG_EDIT_MODE)
                    {
                        this.Text = "Edit Contact";
                        add_button.Hide();
                        add_new_button.Hide();
                        ok_onedit_button.Show();
                        setEditValuesInForm(editing_contact);
                    }
                    panel1.Show();
                    panel1.Focus();

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Switches an open view dialog into edit mode in place, without a new dialog.
        /// editing_contact still holds the viewed contact's uid, so OK edits that contact and the
        /// Delete button stays usable.
        /// </summary>
        private void edit_contact_button_Click(object sender, EventArgs e)
        {
            view_contact_webbrowser.Hide();
            panel2.Hide();
            add_button.Hide();
            add_new_button.Hide();
            ok_onedit_button.Show();
            first_name_textbox.Focus();

            this.Text = "Edit Contact";

            AcceptButton = ok_onedit_button;

            panel1.Show();
            setEditValuesInForm(editing_contact);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves a new contact and closes the dialog. If no name or company is given, it shows a
        /// message and stays open.
        /// </summary>
        private void add_contact_button_Click(object sender, EventArgs e)
        {
            NewContact contactinfo = new NewContact();
            if (getContactInfo(ref contactinfo) != 0)
            {
                MessageBox.Show("You have not provided enough information for a contact.\n" +
                    "Please enter at least first, last or company name.", "Contact update",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            MainWin main = MainWin.Instance;
            main.ProcessContact(contactinfo);
            Close();
        }

        /// <summary>
        /// Returns -1 when first name, last name and company are all empty strings; by then s has
        /// its names set but nothing else. Text made only of spaces counts as given. On success,
        /// returns 0 and copies the uid from editing_contact, so saving in edit mode updates the
        /// stored contact.
        /// </summary>
        private int getContactInfo(ref NewContact s)
        {
            s.first_name = first_name_textbox.Text;
            s.last_name = last_name_textbox.Text;
            s.company_name = company_textbox.Text;
            if (s.first_name == "" && s.last_name == "" && s.company_name == "")
            {
                return -1;
            }
            s.email_address = email1_textbox.Text;
            s.mobile_phone_number = mobile_phone_textbox.Text;
            s.work_phone_number = work_phone_textbox.Text;
            s.home_phone_number = home_phone_textbox.Text;
            s.uid = editing_contact.uid;

            return 0;
        }

        /// <summary>
        /// Like Add, but keeps the dialog open: after saving, it sets the uid back to 0 and clears
        /// the fields so the next entry is again a new contact.
        /// </summary>
        private void add_and_new_Click(object sender, EventArgs e)
        {
            NewContact contactinfo = new NewContact();
            if (getContactInfo(ref contactinfo) != 0)
            {
                MessageBox.Show("You have not provided enough information to create a contact.\n" +
                    "Please enter at least first, last or company name.", "Could not create contact",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            MainWin main = MainWin.Instance;
            main.ProcessContact(contactinfo);
            editing_contact.uid = 0;
            resetForm();
        }

        /// <summary>
        /// Clears every input and puts the cursor back in the first-name field; uid is not touched
        /// here.
        /// </summary>
        private void resetForm()
        {
            first_name_textbox.Text = "";
            last_name_textbox.Text = "";
            company_textbox.Text = "";
            email1_textbox.Text = "";
            mobile_phone_textbox.Text = "";
            work_phone_textbox.Text = "";
            home_phone_textbox.Text = "";
            first_name_textbox.Focus();
        }

        /// <summary>
        /// Asks before deleting, with No as the default button. When uid is 0 the click does
        /// nothing and no prompt appears.
        /// </summary>
        private void delete_contact_Click(object sender, EventArgs e)
        {
            if (0 != editing_contact.uid)
            {
                DialogResult result = MessageBox.Show("Are you sure you want to delete this contact?", "Delete contact",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    MainWin main = MainWin.Instance;
                    main.ProcessContactDelete(editing_contact.uid);
                    Close();
                }
            }
        }

        /// <summary>
        /// Saves the changes under editing_contact's uid. The dialog closes even if
        /// MainWin.Instance is null and nothing could be saved.
        /// </summary>
        private void ok_edit_contact_Click(object sender, EventArgs e)
        {
            NewContact contactinfo = new NewContact();
            if (getContactInfo(ref contactinfo) != 0)
            {
                MessageBox.Show("You have not provided enough information for a contact.\n" +
                    "Please enter at least first, last or company name.", "Could not update contact",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            MainWin main = MainWin.Instance;
            if (null != main)
            {
                main.ProcessContactEdit(contactinfo);
            }
            Close();
        }

        /// <summary>
        /// A URI without the marker is not cancelled and loads normally.
        /// </summary>
        private void view_contact_webbrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string s = e.Url.AbsoluteUri;

            //Just the fact that we are here indicates user clicked a telephony link
            if (s.Contains(MADIAL))
            {
                e.Cancel = true;
                // The number is the percent-decoded URI path followed by a semicolon. For example,
                // a path "555%201234" gives "555 1234;".
                selectedPhoneNumber = Uri.UnescapeDataString(e.Url.AbsolutePath + ";");
                Close();
            }
        }

        /// <summary>
        /// Stays empty unless a phone link was clicked, so an empty value after the dialog closes
        /// means no number was chosen.
        /// </summary>
        private string _selectedPhoneNumber = "";
        public string selectedPhoneNumber
        {
            get
            {
                return this._selectedPhoneNumber;
            }
            set
            {
                this._selectedPhoneNumber = value;
            }
        }

        /// <summary>
        /// Wired to both the Close and Cancel buttons under the browser; neither changes
        /// selectedPhoneNumber.
        /// </summary>
        private void close_button_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
