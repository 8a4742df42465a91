using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NDDU.Tests
{
	/// <summary>
	/// Runs MainForm on a UI thread of its own. Each other form that opens on that thread (the
	/// splash, a message box, a dialog) has its caption recorded, then is handed to Answer,
	/// which by default closes it.
	/// </summary>
	class Ui
	{
		public MainForm Form;
		public Action<Form> Answer = dialog => dialog.Close();
		readonly List<string> captions = new List<string>();
		readonly Thread thread;
		Exception error;

		/// <summary>
		/// With no body, runs the form as Program does; else runs the body with the form unshown.
		/// </summary>
		public Ui(bool singleInstance, Action<Ui> body = null)
		{
			thread = new Thread(() =>
			{
				try
				{
					Form = new MainForm(singleInstance);
					HashSet<Form> seen = new HashSet<Form>();
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = 100;
					timer.Tick += delegate
					{
						foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
						{
							if (dialog != Form && dialog.Visible && !dialog.InvokeRequired && seen.Add(dialog))
							{
								lock (captions)
									captions.Add(dialog.Text);
								Answer(dialog);
							}
						}
					};
					timer.Start();
					if (body == null)
					{
						Application.Run(Form);
					}
					else
					{
						// Only the tests' own ticks run here: lookups need the started program.
						Get<System.Windows.Forms.Timer>(Form, "timerLookup").Interval = 60000;
						body(this);
						Form.Dispose();
					}
					timer.Dispose();
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action<Ui> body)
		{
			new Ui(true, body).Ended();
		}

		/// <summary>
		/// Fails unless the UI thread ends in time without an error.
		/// </summary>
		public void Ended()
		{
			Assert.True(thread.Join(20000), "The UI thread did not end");
			if (error != null)
				throw new Exception("On the UI thread", error);
		}

		public string[] Captions
		{
			get { lock (captions) return captions.ToArray(); }
		}

		public DataGridView Grid
		{
			get { return Get<DataGridView>(Form, "dataGridView"); }
		}

		public T Do<T>(Func<T> action)
		{
			return (T)Form.Invoke(action);
		}

		public static void WaitUntil(Func<bool> condition, string what)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "Timed out waiting for " + what);
				Thread.Sleep(50);
			}
		}

		public static object Call(object target, string method, params object[] args)
		{
			Type type = target as Type ?? target.GetType();
			return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).Invoke(target is Type ? null : target, args);
		}

		public static T Get<T>(object target, string field)
		{
			Type type = target as Type ?? target.GetType();
			return (T)type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(target is Type ? null : target);
		}
	}
}
