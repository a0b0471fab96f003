/*
 * A bindable group of Result rows with two names. Its ToString joins ShortName then LongName with
 * no separator, and null parts count as empty.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace BELVODOR.Forms.Models
{
    public class GroupedResult : ObservableCollection<Result>
    {
        public string LongName { get; set; }
        public string ShortName { get; set; }

        public GroupedResult() : base()
        {
        }

        public override string ToString()
        {
            return ShortName + LongName;
        }
    }
}
