using Xamarin.Forms;

namespace BELVODOR.Forms.Helpers
{
    /// <summary>
    /// Named font sizes.
    /// </summary>
    public static class FontSize
    {
        /// <summary>
        /// The default size of body text.
        /// </summary>
        public static double Body = Device.GetNamedSize(NamedSize.Body, typeof(FontImageSource));

        /// <summary>
        /// The default size of caption (smallest) text.
        /// </summary>
        public static double Caption = Device.GetNamedSize(NamedSize.Caption, typeof(FontImageSource));

        /// <summary>
        /// The default size, based on the current platform.
        /// </summary>
        public static double Default = Device.GetNamedSize(NamedSize.Default, typeof(FontImageSource));

        /// <summary>
        /// The default size of header text.
        /// </summary>
        public static double Header = Device.GetNamedSize(NamedSize.Header, typeof(FontImageSource));

        /// <summary>
        /// The default large size.
        /// </summary>
        public static double Large = Device.GetNamedSize(NamedSize.Large, typeof(Button));

        /// <summary>
        /// The default medium size.
        /// </summary>
        public static double Medium = Device.GetNamedSize(NamedSize.Medium, typeof(FontImageSource));

        /// <summary>
        /// The default size for micro.
        /// </summary>
        public static double Micro = Device.GetNamedSize(NamedSize.Micro, typeof(FontImageSource));

        /// <summary>
        /// The default small size.
        /// </summary>
        public static double Small = Device.GetNamedSize(NamedSize.Small, typeof(FontImageSource));

        /// <summary>
        /// The default size for subtitle text.
        /// </summary>
        public static double Subtitle = Device.GetNamedSize(NamedSize.Subtitle, typeof(FontImageSource));

        /// <summary>
        /// The default size for title text.
        /// </summary>
        public static double Title = Device.GetNamedSize(NamedSize.Title, typeof(FontImageSource));


        /// <summary>
        /// Measured from the Button's Large size, unlike the other sizes; for example a Large of 20
        /// gives an icon size of 30.
        /// </summary>
        public static double tabIconSize = Large * 1.5;
    }
}
