/*
 * The assembly attribute lets DependencyService find this class. ShowAlert sends the Alert as
 * message "Alert", which Subscribe<UtilitiesService, Alert> handlers receive.
 */
using BELVODOR.Forms.Models;
using Xamarin.Forms;

[assembly: Dependency(typeof(BELVODOR.Forms.Services.UtilitiesService))]

namespace BELVODOR.Forms.Services
{
    public class UtilitiesService : IUtilitiesService
    {
        public UtilitiesService()
        {
        }

        public void ShowAlert(Alert alert)
        {
            MessagingCenter.Send(this, "Alert", alert);
        }
    }
}
