/*
 * Checks how a Result maps its zodiac sign and prize rank to icon glyphs and prize colours,
 * including inputs that map to nothing.
 */
using BELVODOR.Forms.Helpers;
using BELVODOR.Forms.Models;
using Xamarin.Forms;
using Xunit;

namespace BELVODOR.Forms.Tests
{
    public class ResultTests
    {
        [Fact]
        public void SignsAndRanksGiveTheirGlyphsAndColours()
        {
            Assert.Equal(FlaticonZodiac.Capricornius, new Result("1", Constants.Capricorn, 1).UniCodeZodiac);
            Assert.Equal(FlaticonZodiac.Scorpius, new Result("1", Constants.Scorpio, 1).UniCodeZodiac);
            // A lowercase "leo" gives no glyph, and neither does a result made without a sign.
            Assert.Equal(string.Empty, new Result("1", "leo", 1).UniCodeZodiac);
            Assert.Equal(string.Empty, new Result("1", 1).UniCodeZodiac);

            Assert.Equal("\ue3fb", new Result("1", 3).UniCodeRank);
            Assert.Equal(Color.FromHex("#01BABB"), new Result("1", 3).PrizeColor);
            // Rank 4 gives no rank glyph, and rank 0 falls back to black.
            Assert.Equal(string.Empty, new Result("1", 4).UniCodeRank);
            Assert.Equal(Color.Black, new Result("1", 0).PrizeColor);
        }
    }
}
