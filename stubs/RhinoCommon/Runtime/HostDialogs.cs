// Stand-in for the host program's side: answering the modal dialogs a command opens, as a user
// would, from the words typed after the command name. Written for the stand-in host.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Rhino.Runtime
{
	public static partial class HostUtils
	{
		/// <summary>
		/// Starts answering dialogs on a timer: a file dialog gets the next word of the command line
		/// (cancelled when none is left), a message box is printed and its first button pressed.
		/// Only the topmost dialog is answered. The file dialog's Open/Save button is pressed after
		/// the tick, so the box the framework shows for a missing file is answered on the next tick
		/// and the dialog, still open, then takes the next word. Stop the timer to end.
		/// </summary>
		public static Timer AnswerDialogs() { return AnswerDialogs(NextWord); }

		/// <summary>The same, a file dialog getting the next file name fileName gives (null cancels).</summary>
		public static Timer AnswerDialogs(Func<string> fileName)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += (sender, e) => AnswerDialog(fileName);
			timer.Start();
			return timer;
		}

		static void AnswerDialog(Func<string> fileName)
		{
			Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (form == null) return;
			FileDialog dialog = Field(form, "owner") as FileDialog;
			if (dialog != null)
			{
				string f = fileName();
				RhinoApp.WriteLine("  file dialog: " + (f ?? "cancelled"));
				if (f == null)
				{
					form.DialogResult = DialogResult.Cancel;
					return;
				}
				OpenFolder(dialog, Path.GetDirectoryName(Path.GetFullPath(f)));
				((ComboBox)Field(dialog, "fileNameComboBox")).Text = Path.GetFullPath(f);
				Button open = (Button)Field(dialog, "openSaveButton");
				form.BeginInvoke((Action)open.PerformClick);
				return;
			}
			Button[] buttons = Field(form, "buttons") as Button[];
			RhinoApp.WriteLine("  message: " + (Field(form, "msgbox_text") ?? form.Text));
			if (buttons != null && buttons.Length > 0 && buttons[0] != null)
				buttons[0].PerformClick();
			else
				form.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Goes to the file's folder first, as a user does: the framework checks that the folder
		/// the dialog shows exists (it opens in the last one used, which may be gone).
		/// </summary>
		public static void OpenFolder(FileDialog dialog, string folder)
		{
			if (!Directory.Exists(folder)) return;
			object view = Field(dialog, "mwfFileView");
			view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, folder });
		}

		static object Field(object obj, string name)
		{
			for (Type type = obj.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (field != null)
					return field.GetValue(obj);
			}
			return null;
		}
	}
}
