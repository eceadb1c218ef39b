using System.Collections.Generic;

namespace calvovo
{
	/// <summary>
	/// Writes and splits the saved records. A record is wrapped in braces and may hold other records,
	/// for example {id;score;{2014,1,1,0}}.
	/// </summary>
	public class Serialize
	{
		/// <summary>
		/// Splits text at the separators that are not inside inner braces. One pair of braces around
		/// the whole text is dropped first, so {a;b;{c,d}} gives a, b and {c,d}. Empty text gives no
		/// parts.
		/// </summary>
		public static string[] GetParts(string text, char separator)
		{
			List<string> parts = new List<string>();
			if (string.IsNullOrEmpty(text)) {
				return parts.ToArray();
			}
			if (text[0] == '{' && ClosingBrace(text) == text.Length - 1) {
				text = text.Substring(1, text.Length - 2);
			}
			int depth = 0;
			int start = 0;
			for (int i = 0; i < text.Length; i++) {
				if (text[i] == '{') {
					depth++;
				} else if (text[i] == '}') {
					depth--;
				} else if (text[i] == separator && depth == 0) {
					parts.Add(text.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(text.Substring(start));
			return parts.ToArray();
		}

		/// <summary>
		/// Writes {1,2,3}. The text holds no ';' or '>', so it can sit inside the records that
		/// aSession and AccStatus join with them.
		/// </summary>
		public static string IntArray(int[] values)
		{
			return "{" + string.Join(",", values) + "}";
		}

		// Index of the brace that closes the one at the start of text, or -1.
		static int ClosingBrace(string text)
		{
			int depth = 0;
			for (int i = 0; i < text.Length; i++) {
				if (text[i] == '{') {
					depth++;
				} else if (text[i] == '}' && --depth == 0) {
					return i;
				}
			}
			return -1;
		}
	}
}
