using System.Collections;

namespace Quavitix.Lib {
    /// <summary>
    /// Orders list view items by the column and direction that the caller sets.
    /// </summary>
    public abstract class QuavitixListViewItemComparer : IComparer {
        protected int column = 0;
        protected bool ascending = true;

        public int Column {
            get {
                return column;
            }
            set {
                column = value;
            }
        }

        public bool Ascending {
            get {
                return ascending;
            }
            set {
                ascending = value;
            }
        }

        public abstract int Compare(object x, object y);
    }
}
