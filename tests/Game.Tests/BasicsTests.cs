/*
 * Checks that an encrypted index decrypts back, that JSON parsing works, and that the text table
 * follows the chosen language.
 */
using calvovo;
using SimpleJSON;
using Xunit;

namespace Game.Tests
{
	public class BasicsTests
	{
		public BasicsTests()
		{
			Fresh.Start();
		}

		[Theory]
		[InlineData(0, 100)]
		[InlineData(7, 100)]
		[InlineData(98, 100)]
		[InlineData(4999, 5000)]
		public void EncryptedIndexDecryptsBack(int index, int maxIndex)
		{
			// The cases include 0 and the top index, 4999 of 5000, so both ends of the range must
			// round-trip.
			Assert.Equal(index, Decrypt.Index(Encrypt.Index(index, maxIndex), maxIndex));
		}

		[Fact]
		public void JsonParseReadsASmallDocument()
		{
			JSONNode node = JSON.Parse("{\"name\":\"ball\",\"rows\":[3,5]}");
			Assert.Equal("ball", node["name"].Value);
			Assert.Equal("5", node["rows"][1].Value);
		}

		[Fact]
		public void GetTextFollowsTheLanguageAndIsEmptyPastTheRow()
		{
			var expected = new[] { "Continue", "Verder", "Weiter", "Continuar" };
			for (int i = 0; i < expected.Length; i++) {
				LanguageScript.Language = (LanguageScript.Languages)i;
				Assert.Equal(expected[i], LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, 2));
			}
			// A row past the end of the table gives an empty string rather than throwing.
			Assert.Equal(string.Empty, LanguageScript.GetText(LanguageScript.StringType.ButtonLabels, 999));
		}
	}
}
