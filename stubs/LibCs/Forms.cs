/*
 * Stands in for the Windows Forms helpers of the maker's shared C# library (LibCs), which can't be
 * had: plain forms written in code, with only what NDDU calls.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SpringCard.LibCs.Windows;

namespace SpringCard.LibCs
{
	/// <summary>
	/// The product name, version and copyright of the entry assembly.
	/// </summary>
	public static class AppInfo
	{
		static Assembly Entry
		{
			get { return Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly; }
		}

		public static string Product
		{
			get
			{
				AssemblyProductAttribute attribute = Entry.GetCustomAttribute<AssemblyProductAttribute>();
				return attribute != null ? attribute.Product : Entry.GetName().Name;
			}
		}

		public static string Version
		{
			get { return Entry.GetName().Version.ToString(); }
		}

		public static string Copyright
		{
			get
			{
				AssemblyCopyrightAttribute attribute = Entry.GetCustomAttribute<AssemblyCopyrightAttribute>();
				return attribute != null ? attribute.Copyright : "";
			}
		}
	}
}

namespace SpringCard.LibCs.Windows
{
	public enum FormStyle
	{
		Modern
	};
}

namespace SpringCard.LibCs.Windows.Forms
{
	public static class Forms
	{
		public static readonly Color DarkClassicColor = Color.FromArgb(0x30, 0x30, 0x38);
	}

	/// <summary>
	/// A modal splash with the product name and version, that closes by itself.
	/// </summary>
	public class SplashForm : Form
	{
		public static void DoShowDialog(Form owner, FormStyle style)
		{
			using (SplashForm form = new SplashForm())
			{
				form.ShowDialog(owner);
			}
		}

		SplashForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 120);
			BackColor = Forms.DarkClassicColor;
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.ForeColor = Color.White;
			label.Font = new Font(Font.FontFamily, 16F);
			label.Text = AppInfo.Product + "\n" + AppInfo.Version;
			Controls.Add(label);

			Timer timer = new Timer();
			timer.Interval = 1500;
			timer.Tick += delegate { timer.Stop(); Close(); };
			Shown += delegate { timer.Start(); };
			Disposed += delegate { timer.Dispose(); };
		}
	}

	/// <summary>
	/// A modal About box with the product name, version and copyright, closed by its OK button.
	/// </summary>
	public class AboutForm : Form
	{
		public static void DoShowDialog(Form owner, FormStyle style)
		{
			using (AboutForm form = new AboutForm())
			{
				form.ShowDialog(owner);
			}
		}

		AboutForm()
		{
			Text = "About " + AppInfo.Product;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 130);
			Label label = new Label();
			label.Location = new Point(12, 12);
			label.Size = new Size(296, 70);
			label.Text = AppInfo.Product + "\nVersion " + AppInfo.Version + "\n" + AppInfo.Copyright;
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(233, 95);
			btnOK.DialogResult = DialogResult.OK;
			Controls.Add(label);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			CancelButton = btnOK;
		}
	}
}
