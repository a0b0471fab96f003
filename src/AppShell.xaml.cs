/*
 * Builds the Shell's content from its XAML, and this page becomes App.MainPage.
 */
using BELVODOR.Forms.Views;
using Xamarin.Forms;
using BELVODOR.Forms.Services;
using Xamarin.Forms.Xaml;
using BELVODOR.Forms.Helpers;

namespace BELVODOR.Forms
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
