/*
 * One permission group of the role tab in UserFrm: a root check box (RootText, RootCheck) over a
 * list of sub check boxes (SubCheckBox) filled from SubItem, the Bind entries (Name, Code) of the
 * group's permissions, laid out in as many columns as the width holds. Ticking or clearing the
 * root by hand ticks or clears every sub item; setting RootCheck from code changes the root only,
 * so UserFrm can load a role's ticks one by one. Ticking or clearing an item checks the root while
 * any item is ticked, as UserFrm saves a group's items only under a checked root.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.Login
{
    public class PermissionCheckBox : UserControl
    {
        private CheckBox chkRoot = new CheckBox();
        private CheckedListBox clbSub = new CheckedListBox();
        private Bind[] subItem = new Bind[0];
        private bool settingRoot;

        public PermissionCheckBox()
        {
            this.chkRoot.Dock = DockStyle.Top;
            this.chkRoot.CheckedChanged += new EventHandler(this.chkRoot_CheckedChanged);
            this.clbSub.Dock = DockStyle.Fill;
            this.clbSub.CheckOnClick = true;
            this.clbSub.MultiColumn = true;
            this.clbSub.DisplayMember = "Name";
            this.clbSub.ItemCheck += new ItemCheckEventHandler(this.clbSub_ItemCheck);
            this.Controls.Add(this.clbSub);
            this.Controls.Add(this.chkRoot);
            this.FitHeight();
        }

        public string RootText
        {
            get { return this.chkRoot.Text; }
            set { this.chkRoot.Text = value; }
        }

        public bool RootCheck
        {
            get { return this.chkRoot.Checked; }
            set
            {
                this.settingRoot = true;
                this.chkRoot.Checked = value;
                this.settingRoot = false;
            }
        }

        /// <summary>The group's permissions, listed unticked in SubCheckBox.</summary>
        public Bind[] SubItem
        {
            get { return this.subItem; }
            set
            {
                this.subItem = value ?? new Bind[0];
                this.clbSub.Items.Clear();
                this.clbSub.Items.AddRange(this.subItem);
                int width = 0;
                foreach (Bind item in this.subItem)
                    width = Math.Max(width, TextRenderer.MeasureText(item.Name, this.clbSub.Font).Width);
                this.clbSub.ColumnWidth = width + 24;
                this.FitHeight();
            }
        }

        public CheckedListBox SubCheckBox
        {
            get { return this.clbSub; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.FitHeight();
        }

        /// <summary>Takes the rows that the items need in the columns the width holds.</summary>
        private void FitHeight()
        {
            int columns = Math.Max(1, (this.Width - 8) / Math.Max(1, this.clbSub.ColumnWidth));
            int rows = (this.clbSub.Items.Count + columns - 1) / columns;
            this.Height = this.chkRoot.Height + this.clbSub.ItemHeight * Math.Max(rows, 1) + 8;
        }

        private void chkRoot_CheckedChanged(object sender, EventArgs e)
        {
            if (this.settingRoot)
                return;
            this.settingRoot = true;
            for (int i = 0; i < this.clbSub.Items.Count; i++)
                this.clbSub.SetItemChecked(i, this.chkRoot.Checked);
            this.settingRoot = false;
        }

        /// <summary>Runs before the item changes, so its new state is counted in place of the old.</summary>
        private void clbSub_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!this.settingRoot)
                this.RootCheck = this.clbSub.CheckedIndices.Count + (e.NewValue == CheckState.Checked ? 1 : 0)
                    - (e.CurrentValue == CheckState.Checked ? 1 : 0) > 0;
        }
    }
}
