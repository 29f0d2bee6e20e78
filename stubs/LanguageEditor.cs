// Stand-in for the screen runtime's language editor: the table of the active language.
using System.Collections.Generic;

namespace LanguageEditor
{
	#region LanguageRuntime
	public static class LanguageRuntime
	{
		/// <summary>
		/// Each text with its translation in the active language, filled by the host or a test.
		/// </summary>
		public static Dictionary<string, string> ActiveLanguage = new Dictionary<string, string>();

		public static string GetValue(string text)
		{
			string translation;
			// A text the table does not hold is shown untranslated.
			return ActiveLanguage.TryGetValue(text, out translation) ? translation : text;
		}
	}
	#endregion
}
