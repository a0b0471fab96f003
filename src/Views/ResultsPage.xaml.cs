/*
 * Sets up the results screen: a new view model becomes the binding context, the title, date
 * picker, list and refresh state bind to it, and list selections are cleared at once.
 */
using BELVODOR.Forms.Helpers;
using BELVODOR.Forms.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BELVODOR.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResultsPage : ContentPage
    {
        ResultsPageViewModel vm;

        public ResultsPage()
        {
            InitializeComponent();

            vm = new ResultsPageViewModel();

            BindingContext = vm;

            this.SetBinding(Page.TitleProperty, "Title");
            // Two-way, so a date picked here is written back to the view model.
            resultDatePicker.SetBinding(DatePicker.DateProperty, "ResultDateTime", BindingMode.TwoWay);
            resultsListView.SetBinding(ListView.ItemsSourceProperty, "GroupedResults");
            resultsListView.ItemSelected += ItemSelectedEventHandler;
            resultsListView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            // Pixels divided by density give device-independent units, so a 1080-pixel screen at
            // density 3 is 360 wide and the picker asks for 120.
            resultDatePicker.WidthRequest = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density / 3;
        }

        private void ItemSelectedEventHandler(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
