/*
 * Carries the title, message and cancel text of an alert that UtilitiesService.ShowAlert publishes
 * through MessagingCenter.
 */
namespace BELVODOR.Forms.Models
{
    public class Alert
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Cancel { get; set; }

        public Alert(string title, string message, string cancel)
        {
            Title = title;
            Message = message;
            Cancel = cancel;
        }
    }
}
