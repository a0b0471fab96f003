/*
 * Holds twelve fixed one-character strings, one per sign, which Result.UniCodeZodiac returns when
 * a Sign text matches.
 */
namespace BELVODOR.Forms.Helpers
{
    public static class FlaticonZodiac
    {
        public const string Aquarius = "\uf100";   
        public const string Aries = "\uf101";
        public const string Cancer = "\uf102";
        /// <summary>
        /// Result.UniCodeZodiac returns this for the Sign text "Capricorn", and Scorpius for
        /// "Scorpio", so the text differs from the constant name.
        /// </summary>
        public const string Capricornius = "\uf103";
        public const string Gemini = "\uf104";
        public const string Leo = "\uf105";
        public const string Libra = "\uf106";
        public const string Pisces = "\uf107";
        public const string Sagittarius = "\uf108";
        public const string Scorpius = "\uf109";
        public const string Taurus = "\uf10a";
        public const string Virgo = "\uf10b";
    }
}
