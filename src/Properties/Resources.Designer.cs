namespace TalvoVik.Properties
{
	/// <summary>
	/// Typed access to Properties/Resources.resx; every image there is a blank placeholder.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("TalvoVik.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static System.Drawing.Bitmap Folderthumb
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Folderthumb", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _t_files
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_t_files", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _tab_calendar
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_tab_calendar", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _tab_dashboard
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_tab_dashboard", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _tab_desk
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_tab_desk", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _tab_info
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_tab_info", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _tab_install
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_tab_install", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _tab_pic
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_tab_pic", resourceCulture); }
		}

		internal static System.Drawing.Bitmap _tab_sms
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_tab_sms", resourceCulture); }
		}

		internal static System.Drawing.Bitmap adownt
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("adownt", resourceCulture); }
		}

		internal static System.Drawing.Bitmap arrowdown
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrowdown", resourceCulture); }
		}

		internal static System.Drawing.Bitmap arrowleft
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrowleft", resourceCulture); }
		}

		internal static System.Drawing.Bitmap arrowright
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrowright", resourceCulture); }
		}

		internal static System.Drawing.Bitmap arrowup
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrowup", resourceCulture); }
		}

		internal static System.Drawing.Bitmap aupt
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aupt", resourceCulture); }
		}

		internal static System.Drawing.Bitmap battery2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("battery2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap battery3
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("battery3", resourceCulture); }
		}

		internal static System.Drawing.Bitmap camera_test
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("camera_test", resourceCulture); }
		}

		internal static System.Drawing.Bitmap clock
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clock", resourceCulture); }
		}

		internal static System.Drawing.Bitmap close_hover
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_hover", resourceCulture); }
		}

		internal static System.Drawing.Bitmap close_normal
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap delete
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete", resourceCulture); }
		}

		internal static System.Drawing.Bitmap down_dis
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("down_dis", resourceCulture); }
		}

		internal static System.Drawing.Bitmap edit
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edit", resourceCulture); }
		}

		internal static System.Drawing.Bitmap folderup
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folderup", resourceCulture); }
		}

		internal static System.Drawing.Bitmap hdd_mount
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hdd_mount", resourceCulture); }
		}

		internal static System.Drawing.Bitmap i_animated_loading_32_2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("i_animated_loading_32_2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap install1
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("install1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap ledgreen
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ledgreen", resourceCulture); }
		}

		internal static System.Drawing.Bitmap ledgreen2
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ledgreen2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap ledorange
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ledorange", resourceCulture); }
		}

		internal static System.Drawing.Bitmap mDesktop_phonedial
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mDesktop_phonedial", resourceCulture); }
		}

		internal static System.Drawing.Bitmap mail_reply
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mail_reply", resourceCulture); }
		}

		internal static System.Drawing.Bitmap max_hover
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("max_hover", resourceCulture); }
		}

		internal static System.Drawing.Bitmap max_normal
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("max_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap min_hover
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("min_hover", resourceCulture); }
		}

		internal static System.Drawing.Bitmap min_normal
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("min_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap mlogo
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mlogo", resourceCulture); }
		}

		internal static System.Drawing.Bitmap new_tab_sms
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("new_tab_sms", resourceCulture); }
		}

		internal static System.Drawing.Bitmap newsms
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newsms", resourceCulture); }
		}

		internal static System.Drawing.Bitmap notify_close
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("notify_close", resourceCulture); }
		}

		internal static System.Drawing.Bitmap notifyskin
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("notifyskin", resourceCulture); }
		}

		internal static System.Drawing.Bitmap pda_blue
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pda_blue", resourceCulture); }
		}

		internal static System.Drawing.Bitmap pockepctrans
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pockepctrans", resourceCulture); }
		}

		internal static System.Drawing.Bitmap refresh
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh", resourceCulture); }
		}

		internal static System.Drawing.Bitmap restore_hover
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("restore_hover", resourceCulture); }
		}

		internal static System.Drawing.Bitmap restore_normal
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("restore_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap sdcard
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sdcard", resourceCulture); }
		}

		internal static System.Drawing.Bitmap task
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("task", resourceCulture); }
		}

		internal static System.Drawing.Bitmap tbback
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tbback", resourceCulture); }
		}

		internal static System.Drawing.Bitmap tbback1
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tbback1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap thumbnail
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("thumbnail", resourceCulture); }
		}

		internal static System.Drawing.Bitmap up_dis
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("up_dis", resourceCulture); }
		}
	}
}
