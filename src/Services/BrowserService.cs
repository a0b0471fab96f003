using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace BELVODOR.Forms.Services
{
    public class BrowserService
    {
        public BrowserService()
        {
        }

        /// <summary>
        /// Failures are swallowed, so callers get no signal when the link could not be opened.
        /// </summary>
        public static async Task OpenBrowser(Uri uri)
        {
            try
            {
                await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            {
                // An unexpected error occurred. No browser may be installed on the device.
            }
        }
    }
}
