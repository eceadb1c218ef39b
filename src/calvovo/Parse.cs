using System.Globalization;

namespace calvovo
{
	/// <summary>
	/// Reads numbers from saved text. Text that is not a number reads as 0, so a missing or damaged
	/// field gives zero.
	/// </summary>
	public class Parse
	{
		public static int Int(string text)
		{
			int value;
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static long Long(string text)
		{
			long value;
			return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		/// <summary>
		/// Reads back what Serialize.IntArray writes, always giving length values. Values missing
		/// from the text are 0, and values past length are dropped.
		/// </summary>
		public static int[] IntArray(string text, int length)
		{
			int[] values = new int[length];
			string[] parts = Serialize.GetParts(text, ',');
			for (int i = 0; i < length && i < parts.Length; i++) {
				values[i] = Int(parts[i]);
			}
			return values;
		}
	}
}
