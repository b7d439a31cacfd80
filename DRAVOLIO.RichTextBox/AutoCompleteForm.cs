/*
 * Popup list of completion candidates that the editor fills with InsertItem, narrows with
 * SelectBestItem while a word is typed, and steps through with the Key methods, all of which clamp
 * through MoveSelection. Each change of selection looks up help text for the selected item and
 * shows it in a tooltip along the popup's right edge, and hiding the popup hides the tip. A click
 * in the list sends focus back to the control behind MainHandle. ShowWithoutActivation keeps the
 * popup from becoming the active window when it is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// The completion popup: a sorted list without duplicates, shown without taking activation,
    /// and the help text of the selected item beside it.
    /// </summary>
    public class AutoCompleteForm : Form
    {
        private ListBox mList;
        private ToolTip mHelp;
        private IntPtr mMainHandle = IntPtr.Zero;

        /// <summary>
        /// The entries whose help texts are shown for the selected item.
        /// </summary>
        public SpecialACTextDescriptorCollection mSpecialTextDescriptorCollectoin = null;

        public AutoCompleteForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The editor's handle. A click in the list hands focus back to it.
        /// </summary>
        public IntPtr MainHandle {
            get {
                return this.mMainHandle;
            }
            set {
                this.mMainHandle = value;
            }
        }

        protected override bool ShowWithoutActivation {
            get {
                return true;
            }
        }

        public void InsertItem(string item)
        {
            // Contains keeps each string once, so inserting "OnFwd" twice leaves one entry, and
            // the sorted ListBox puts new items in order.
            if (!this.mList.Items.Contains(item)) {
                this.mList.Items.Add(item);
            }
        }

        public void ClearList()
        {
            this.mList.Items.Clear();
        }

        public int ItemsCount()
        {
            return this.mList.Items.Count;
        }

        /// <summary>
        /// Selects the first item that starts with token; "" or no match selects nothing.
        /// </summary>
        public void SelectBestItem(string token, bool caseSensitive)
        {
            // Stays -1 for an empty token or when nothing matches, and SelectedIndex = -1 clears
            // the selection, so IsSelected then returns false.
            int best = -1;
            if (token.Length > 0) {
                for (int i = 0; i < this.mList.Items.Count; i++) {
                    string item = (string) this.mList.Items[i];
                    // The list is sorted, so the first hit is the lowest match: with Off, OnFwd
                    // and OnRev, "ON" ignoring case skips Off and stops at OnFwd.
                    if (item.StartsWith(token, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)) {
                        best = i;
                        break;
                    }
                }
            }
            this.mList.SelectedIndex = best;
        }

        public bool IsSelected()
        {
            return this.mList.SelectedIndex >= 0;
        }

        public string SelectedItem {
            get {
                return (string) this.mList.SelectedItem;
            }
        }

        public void KeyUpArrow()
        {
            this.MoveSelection(-1);
        }

        public void KeyDownArrow()
        {
            this.MoveSelection(1);
        }

        public void KeyPageUp()
        {
            this.MoveSelection(-this.RowsShown());
        }

        public void KeyPageDown()
        {
            this.MoveSelection(this.RowsShown());
        }

        public void KeyHome()
        {
            this.MoveSelection(-this.mList.Items.Count);
        }

        public void KeyEnd()
        {
            this.MoveSelection(this.mList.Items.Count);
        }

        private int RowsShown()
        {
            // Counts the whole rows that fit, at least 1, so a 100 px list with 13 px items pages
            // by 7.
            return Math.Max(1, this.mList.ClientSize.Height / this.mList.ItemHeight);
        }

        private void MoveSelection(int rows)
        {
            // Without this return an empty list would clamp to Max(0, -1) = 0 and set an index
            // that does not exist.
            if (this.mList.Items.Count == 0) return;
            // Home and End pass the item count so the clamp lands on the first or last item, and
            // from no selection (-1) Down gives 0.
            this.mList.SelectedIndex = Math.Max(0, Math.Min(this.mList.Items.Count - 1, this.mList.SelectedIndex + rows));
        }

        private void mList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string help = null;
            if (this.mSpecialTextDescriptorCollectoin != null && this.SelectedItem != null) {
                help = this.mSpecialTextDescriptorCollectoin.GetHelpText(this.SelectedItem);
            }
            // The tip sits at x = Width, just right of the popup, and only while the popup is
            // visible.
            if (help != null && this.Visible) {
                this.mHelp.Show(help, this, this.Width, 0);
            } else {
                this.mHelp.Hide(this);
            }
        }

        private void mList_Click(object sender, EventArgs e)
        {
            Control main = Control.FromHandle(this.mMainHandle);
            if (main != null) {
                main.Focus();
            }
        }

        private void AutoCompleteForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) {
                this.mHelp.Hide(this);
            }
        }

        private void InitializeComponent()
        {
            this.mList = new ListBox();
            this.mHelp = new ToolTip();
            this.SuspendLayout();
            //
            // mList
            //
            this.mList.Dock = DockStyle.Fill;
            this.mList.IntegralHeight = false;
            this.mList.Sorted = true;
            this.mList.TabStop = false;
            this.mList.SelectedIndexChanged += new EventHandler(this.mList_SelectedIndexChanged);
            this.mList.Click += new EventHandler(this.mList_Click);
            //
            // mHelp
            //
            this.mHelp.ShowAlways = true;
            //
            // AutoCompleteForm
            //
            this.Controls.Add(this.mList);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.VisibleChanged += new EventHandler(this.AutoCompleteForm_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
