using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelneLia.Ethylene.MpsConverter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelneLia.Ethylene.MpsConverter.Tests
{
	/// <summary>
	/// Drives the main form as a user does: its controls, its buttons and the message boxes they open.
	/// </summary>
	internal sealed class FormDriver : IDisposable
	{
		internal readonly MainForm Form = new MainForm();
		private string folder;

		internal FormDriver()
		{
			Form.Show();
			Application.DoEvents();
		}

		internal T Control<T>(string name)
		{
			return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		/// <summary>
		/// Clicks the button, answering each message box it opens with the answer where the box
		/// offers it, else with its first button; returns the texts of the boxes in order.
		/// </summary>
		internal List<string> Click(string button, DialogResult answer = DialogResult.OK)
		{
			List<string> texts = new List<string>();
			HashSet<Form> answered = new HashSet<Form>();
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (sender, e) =>
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && answered.Add(f)).ToList())
					{
						// Mono's message box keeps its text in a private field.
						texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						List<Button> buttons = box.Controls.OfType<Button>().ToList();
						(buttons.FirstOrDefault(b => b.DialogResult == answer) ?? buttons[0]).PerformClick();
					}
				};
				timer.Start();
				Control<Button>(button).PerformClick();
			}
			return texts;
		}

		/// <summary>
		/// Copies a regression file into a new folder and names it in the form's file box.
		/// </summary>
		internal string UseCopyOf(string regressionFile)
		{
			folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, Path.GetFileName(regressionFile));
			File.Copy(regressionFile, file);
			Control<TextBox>("tbInput").Text = file;
			return file;
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
			if (folder != null) Directory.Delete(folder, true);
		}
	}
}
