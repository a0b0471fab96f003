/*
 * Holds the string names the app shares: the twelve zodiac sign names, Firebase messaging topic
 * parts, shared-preference keys, and the database node and child names for users, device tokens
 * and lottery draw results. The zodiac names are const, so the compiler copies their values into
 * every assembly that uses them. The remaining strings are static readonly and are read at run
 * time.
 */
namespace BELVODOR.Forms
{
    public static class Constants
    {
        // Zodiac Signs
        public const string Aquarius = "Aquarius";
        public const string Aries = "Aries";
        public const string Capricorn = "Capricorn";
        public const string Cancer = "Cancer";
        public const string Gemini = "Gemini";
        public const string Leo = "Leo";
        public const string Libra = "Libra";
        public const string Pisces = "Pisces";
        public const string Scorpio = "Scorpio";
        public const string Sagittarius = "Sagittarius";
        public const string Taurus = "Taurus";
        public const string Virgo = "Virgo";

        // Firebase Constants

        public static readonly string FCMTopicPrefix = "/topics/";
        public static readonly string FCMTopicGeneral = "general";
        public static readonly string FireBaseSharedPreferencesFilename = "FireBasePreferences";
        public static readonly string FirebaseInstanceToken = "FirebaseInstanceToken";
        public static readonly string FirebaseInstanceTokenOld = "FirebaseInstanceTokenOld";

        /// <summary>
        /// These four child names go with this node.
        /// </summary>
        public static readonly string UsersNode = "users";
        public static readonly string AnonymousChild = "anonymous";
        public static readonly string EmailVerifiedChild = "emailVerified";
        public static readonly string ProviderIdChild = "providerId";
        public static readonly string UidChild = "uid";

        /// <summary>
        /// The three child names that follow go with this node.
        /// </summary>
        public static readonly string DeviceTokensNode = "deviceTokens";

        public static readonly string CreationChild = "creation";
        public static readonly string OsChild = "os";
        public static readonly string OsVersionChild = "osVersion";

        // Database nodes
        public static readonly string LotteryDrawResultWNBNode = "lotterydrawresultwnb";
        /// <summary>
        /// These four node names are all lowercase and differ only in their final suffix.
        /// </summary>
        public static readonly string LotteryDrawResultWNCNode = "lotterydrawresultwnc";
        public static readonly string LotteryDrawResultZodiacNode = "lotterydrawresultzodiac";
        public static readonly string LotteryDrawResultConfigNode = "lotterydrawresultconfig";
    }
}
