using System.Globalization;

namespace calvovo
{
	public class Functions
	{
		static readonly NumberFormatInfo scoreFormat = new NumberFormatInfo { NumberGroupSeparator = ".", NegativeSign = "-" };

		/// <summary>
		/// Score text for labels, with a point between thousands as in the game's texts: 12345 gives
		/// "12.345".
		/// </summary>
		public static string ValueToScore(int value)
		{
			return value.ToString("#,0", scoreFormat);
		}
	}
}
