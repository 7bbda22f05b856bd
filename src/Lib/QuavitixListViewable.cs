namespace Quavitix.Lib {
    /// <summary>
    /// An item that a list view shows as one row, with the row's checked state.
    /// </summary>
    public abstract class QuavitixListViewable {
        private bool _Checked = false;

        public bool Checked {
            get {
                return _Checked;
            }
            set {
                _Checked = value;
            }
        }

        public abstract QuavitixListViewItem ToListViewItem();
    }
}
