using System;
using System.IO;
using BELVODOR.Forms.Services;
using Firebase.Analytics;
using Firebase.Database;
using Xamarin.Forms;

namespace BELVODOR.Forms.Phone
{
    /// <summary>
    /// The app's start on this machine, as a MainActivity is on a phone.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var phone = Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "database.json"));
            Console.Write(phone.Screen());
            string command;
            while ((command = Console.ReadLine()) != null)
            {
                Console.Write(phone.Execute(command));
            }
        }

        /// <summary>
        /// Starts the phone, registers the platform's services and loads the app, reading draw
        /// results from the given database file.
        /// </summary>
        public static ConsolePhone.Phone Start(string database)
        {
            var phone = new ConsolePhone.Phone();
            DependencyService.RegisterSingleton<IPlatformSpecificService>(
                new Services.PlatformSpecificService(new FirebaseDatabase(database), new FirebaseAnalytics()));
            phone.LoadApplication(new App());
            return phone;
        }
    }
}
