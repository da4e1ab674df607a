// Stand-in for the outside library BelneLia.Common.Library, which cannot be had: only the members
// that MpsConverter calls, written from its callers.
using System.Reflection;
using System.Windows.Forms;

namespace BelneLia.Common.Library
{
	/// <summary>
	/// General support for forms and assemblies.
	/// </summary>
	public static class Support
	{
		/// <summary>
		/// Shows a message box with an OK button over the owner.
		/// </summary>
		public static DialogResult MessageBoxShow(IWin32Window owner, string text, string caption)
		{
			return MessageBoxShow(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		/// <summary>
		/// Shows a message box over the owner and returns the button chosen.
		/// </summary>
		public static DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		/// <summary>
		/// The path of the file that the assembly was loaded from.
		/// </summary>
		public static string Location(Assembly assembly)
		{
			return assembly.Location;
		}
	}

	/// <summary>
	/// Functions on text.
	/// </summary>
	public static class StringFunctions
	{
		/// <summary>
		/// Returns the text before the first separator and leaves the text after it; with no
		/// separator, returns all the text and leaves it empty.
		/// </summary>
		public static string Token(ref string text, char separator)
		{
			int pos = text.IndexOf(separator);
			string token = pos < 0 ? text : text.Substring(0, pos);
			text = pos < 0 ? string.Empty : text.Substring(pos + 1);
			return token;
		}
	}
}
