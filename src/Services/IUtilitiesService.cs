/*
 * Declares a single operation that shows an Alert model.
 */
using BELVODOR.Forms.Models;

namespace BELVODOR.Forms.Services
{
    public interface IUtilitiesService
    {
        void ShowAlert(Alert alert);
    }
}
