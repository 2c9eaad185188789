using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FrontEnd.Tests
{
	/// <summary>
	/// Runs a window on its own thread under Xvfb while a script acts on it as a person would:
	/// pressing its buttons and answering the dialogs it opens.
	/// </summary>
	public class Person
	{
		private Form main;

		public static void Use(Func<Form> window, Action<Person> script)
		{
			Person person = new Person();
			Exception failure = null;
			Thread ui = new Thread(() =>
			{
				person.main = window();
				Application.Run(person.main);
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			try
			{
				person.WaitFor(() => person.main != null && person.main.IsHandleCreated);
				script(person);
			}
			catch (Exception e)
			{
				failure = e;
			}
			if (!ui.Join(20000) || failure != null)
			{
				try
				{
					person.main.BeginInvoke((MethodInvoker) (() => Application.ExitThread()));
				}
				catch (Exception)
				{
				}
				ui.Join(5000);
			}
			if (failure != null)
				throw new Exception("The script failed", failure);
		}

		public void WaitFor(Func<bool> condition, int seconds = 30)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					throw new TimeoutException("Waited in vain");
				Thread.Sleep(50);
			}
		}

		public T OnWindow<T>(Func<T> read)
		{
			return (T) main.Invoke(read);
		}

		private Form Dialog(string title, Func<Form, bool> holds)
		{
			return OnWindow(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != main && f.Visible && f.Text.Contains(title) && holds(f)));
		}

		private static Control Find(Control parent, Func<Control, bool> match)
		{
			foreach (Control child in parent.Controls)
			{
				if (match(child))
					return child;
				Control found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Presses the button of that caption in the window, or in the dialog of that title.</summary>
		public void Press(string caption, string dialogTitle = null)
		{
			Button button = null;
			Func<Form, bool> holds = f => (button = (Button) Find(f, c => c is Button && c.Text == caption && c.Enabled)) != null;
			if (dialogTitle == null)
				WaitFor(() => OnWindow(() => holds(main)));
			else
				WaitFor(() => Dialog(dialogTitle, holds) != null);
			button.BeginInvoke((MethodInvoker) (() => button.PerformClick()));
		}

		/// <summary>Types a file name into the open file dialog of that title and accepts it.</summary>
		public void ChooseFile(string dialogTitle, string path, string accept)
		{
			Form dialog = null;
			WaitFor(() => (dialog = Dialog(dialogTitle, f => true)) != null);
			OnWindow(() =>
			{
				ComboBox name = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First();
				name.Text = path;
				return name;
			});
			Press(accept, dialogTitle);
		}

		/// <summary>Picks the folder in the folder dialog that is open and accepts it.</summary>
		public void ChooseFolder(string path)
		{
			Form dialog = null;
			System.Reflection.FieldInfo owner = typeof(CommonDialog).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm")
				.GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			WaitFor(() => (dialog = Dialog("", f => owner.GetValue(f) is FolderBrowserDialog)) != null);
			OnWindow(() => ((FolderBrowserDialog) owner.GetValue(dialog)).SelectedPath = path);
			Press("OK", "");
		}

		/// <summary>Types the text into the control of that name.</summary>
		public void Type(string controlName, string text)
		{
			OnWindow(() => Find(main, c => c.Name == controlName).Text = text);
		}

		/// <summary>Checks the check box or radio button of that name.</summary>
		public void Check(string controlName, bool check = true)
		{
			OnWindow(() =>
			{
				Control box = Find(main, c => c.Name == controlName);
				if (box is CheckBox)
					((CheckBox) box).Checked = check;
				else
					((RadioButton) box).Checked = check;
				return box;
			});
		}

		public T Read<T>(string controlName, Func<Control, T> read)
		{
			return OnWindow(() => read(Find(main, c => c.Name == controlName)));
		}

		public string Text(string controlName)
		{
			return OnWindow(() => Find(main, c => c.Name == controlName).Text);
		}

		public bool Closed
		{
			get { return main.IsDisposed || !OnWindowSafe(() => main.Visible); }
		}

		private bool OnWindowSafe(Func<bool> read)
		{
			try
			{
				return OnWindow(read);
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
