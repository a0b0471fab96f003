using System;
using Xamarin.Forms;
using BELVODOR.Forms.ViewModels;
using Xamarin.Essentials;

namespace BELVODOR.Forms.Views
{
    public partial class NewResultsPage : ContentPage
    {
        ResultsPageViewModel vm;

        public NewResultsPage()
        {
            InitializeComponent();
            vm = new ResultsPageViewModel();
            BindingContext = vm;
            this.SetBinding(TitleProperty, "Title");
            // Two-way, so a date picked here writes back to ResultDateTime.
            resultDatePicker.SetBinding(DatePicker.DateProperty, "ResultDateTime", BindingMode.TwoWay);
        }

        /// <summary>
        /// async void so the page does not wait; the wave grows to twice its height over 3 seconds,
        /// then shrinks back over 3 seconds, each step awaited so they run in order on the UI thread.
        /// </summary>
        protected override async void OnAppearing()
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                await wavePath.ScaleYTo(2.0, 3000, Easing.Linear);
                await wavePath.ScaleYTo(1.0, 3000, Easing.Linear);
            });
        }
    }
}
