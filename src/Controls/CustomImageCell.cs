/*
 * Subclasses ImageCell without adding any members; its constructor only calls the base
 * constructor.
 */
using Xamarin.Forms;

namespace BELVODOR.Forms.Controls
{
    public class CustomImageCell : ImageCell
    {
        public CustomImageCell() : base()
        {
        }
    }
}
