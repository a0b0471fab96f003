/*
 * Holds one result row and derives display values from it. A Rank of 1, 2 or 3 picks a medal image
 * address, a rank string and a prize colour, and Sign picks a FlaticonZodiac string. Each
 * constructor fills a different subset, so unset properties make the derived values fall back to
 * an empty string or black.
 */
using Xamarin.Forms;

namespace BELVODOR.Forms.Models
{
    public class Result
    {
        public string Number { get; set; }
        public int Rank { get; set; }
        public string First { get; set; }
        public string Second { get; set; }
        public string Third { get; set; }
        public string Sign { get; set; }


        /// <summary>
        /// Leaves Rank at 0 and every string null, so all derived properties return their defaults.
        /// </summary>
        public Result()
        {
        }

        /// <summary>
        /// Sign stays null, so UniCodeZodiac returns an empty string for rows built this way.
        /// </summary>
        public Result(string number, int rank)
        {
            Number = number;
            Rank = rank;
        }

        /// <summary>
        /// Rank stays 0, so ImageSource and UniCodeRank give empty strings and PrizeColor gives
        /// black. ToString joins these three parts.
        /// </summary>
        public Result(string first, string second, string third)
        {
            First = first;
            Second = second;
            Third = third;
        }
        public Result(string number, string sign, int rank)
        {
            Number = number;
            Sign = sign;
            Rank = rank;
        }


        /// <summary>
        /// Only ranks 1 to 3 map to a medal image address; any other rank, including the default 0,
        /// yields an empty string.
        /// </summary>
        public string ImageSource
        {
            get
            {
                switch (Rank)
                {
                    case 1:
                        return "http://sample-draws.example/appicons/MedalFirstPlace-96.png";
                    case 2:
                        return "http://sample-draws.example/appicons/MedalSecondPlace-96.png";
                    case 3:
                        return "http://sample-draws.example/appicons/MedalThirdPlace-96.png";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Maps ranks 1 to 3 to fixed one-character strings and every other rank to an empty
        /// string, matching the ranks that ImageSource accepts.
        /// </summary>
        public string UniCodeRank
        {
            get
            {
                switch (Rank)
                {
                    case 1:
                        return "\ue400";
                    case 2:
                        return "\ue401";
                    case 3:
                        return "\ue3fb";
                    default:
                        return string.Empty;
                }
            }
        }

        public string UniCodeZodiac
        {
            get
            {
                // Matching is exact and case-sensitive, so "aries" or a null Sign falls through to
                // the empty default.
                switch (Sign)
                {
                    case "Aquarius":
                        return Helpers.FlaticonZodiac.Aquarius;

                    case "Aries":
                        return Helpers.FlaticonZodiac.Aries;

                    case "Cancer":
                        return Helpers.FlaticonZodiac.Cancer;

                    case "Capricorn":
                        return Helpers.FlaticonZodiac.Capricornius;

                    case "Gemini":
                        return Helpers.FlaticonZodiac.Gemini;

                    case "Leo":
                        return Helpers.FlaticonZodiac.Leo;

                    case "Libra":
                        return Helpers.FlaticonZodiac.Libra;

                    case "Pisces":
                        return Helpers.FlaticonZodiac.Pisces;

                    case "Sagittarius":
                        return Helpers.FlaticonZodiac.Sagittarius;

                    case "Scorpio":
                        return Helpers.FlaticonZodiac.Scorpius;

                    case "Taurus":
                        return Helpers.FlaticonZodiac.Taurus;

                    case "Virgo":
                        return Helpers.FlaticonZodiac.Virgo;

                    default:
                        return string.Empty;
                }
            }
        }

        public Color PrizeColor
        {
            get
            {
                // Ranks 1 to 3 get fixed hex colours; any other rank, such as 0 from the
                // three-string constructor, is black.
                switch (Rank)
                {
                    case 1:
                        return Color.FromHex("#C181C1");
                    case 2:
                        return Color.FromHex("#D09C56");
                    case 3:
                        return Color.FromHex("#01BABB");
                    default:
                        return Color.Black;
                }
            }
        }

        public override string ToString()
        {
            // Concatenation treats null parts as empty. For example, First "1", Second null and
            // Third "3" give "13", and rank-only rows give an empty string.
            return First + Second + Third;
        }
    }
}
