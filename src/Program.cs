using System;
using System.Windows.Forms;

namespace BelneLia.Ethylene.MpsConverter
{
	/// <summary>
	/// Starts the MpsConverter tool.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Runs the main form, which reads the command line itself.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
