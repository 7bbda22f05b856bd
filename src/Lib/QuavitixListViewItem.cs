using System.Windows.Forms;

namespace Quavitix.Lib {
    /// <summary>
    /// A list view row made from its column texts, keeping the item that it shows.
    /// </summary>
    public class QuavitixListViewItem : ListViewItem {
        private QuavitixListViewable _QuavitixParent;

        public QuavitixListViewItem(string[] items) : base(items) {
        }

        public QuavitixListViewable QuavitixParent {
            get {
                return _QuavitixParent;
            }
            set {
                _QuavitixParent = value;
            }
        }
    }
}
