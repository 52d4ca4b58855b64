/*
 * Shows one active call and passes its button actions to the shared MainWin.Instance. A one-second
 * timer counts elapsed seconds, and Hold can also switch between the two line dialogs.
 */
using System;
using System.Windows.Forms;
using TalvoVik.Properties;

namespace TalvoVik
{
    public partial class TalkingDialog : Form
    {
        /// <summary>
        /// Goes up by one on each timer tick, and the designer sets the interval to 1000 ms, so 90
        /// ticks mean 1:30 of talk time.
        /// </summary>
        public int sec_elapsed;
        public int hcall;

        public TalkingDialog()
        {
            InitializeComponent();
        }

        private void End_Call_btn_Click(object sender, EventArgs e)
        {
            // Disabling the button first keeps more clicks from calling ProcessOnIgnore again.
            End_Call_btn.Enabled = false;
            MainWin main = MainWin.Instance;
            main.ProcessOnIgnore();
        }

        private void timer_duration_Tick(object sender, EventArgs e)
        {
            sec_elapsed++;
        }

        private void btn_Speaker_CheckedChanged(object sender, EventArgs e)
        {
            MainWin main = MainWin.Instance;

            // CheckedChanged also fires when Checked is set from code, so such changes reach
            // MainWin too.
            if (btn_Speaker.Checked)
                main.ProcessEnableSpeakerphone(true);
            else
                main.ProcessEnableSpeakerphone(false);
        }

        private void Mute_btn_CheckedChanged(object sender, EventArgs e)
        {
            MainWin main = MainWin.Instance;

            if (btn_Mute.Checked)
                main.ProcessMuteLine(true);
            else
                main.ProcessMuteLine(false); 
        }

        private void btn_Hold_OnClick(object sender, EventArgs e)
        {
            MainWin main = MainWin.Instance;

            // On a button-style CheckBox, Checked has already toggled by the time Click fires, so
            // true means the user has just put the line on hold.
            if (btn_Hold.Checked == true)
            {
                main.ProcessHoldLine(true);
                if (btn_Hold.Text == "S&witch")
                {
                    if (this.Name == "First") //isLine1
                    {
                        main.EnableTalkingDialog(main.dlg_talking_second, true);
                        main.EnableTalkingDialog(main.dlg_talking, false);

                        main.phoneDialWindow1.tabControl1.SelectTab("Line2");
                    }
                    else
                    {
                        main.EnableTalkingDialog(main.dlg_talking, true);
                        main.EnableTalkingDialog(main.dlg_talking_second, false);

                        main.phoneDialWindow1.tabControl1.SelectTab("Line1");
                    }
                }
            }
            else main.ProcessHoldLine(false); 
        }
    }
}
