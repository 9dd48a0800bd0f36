/*
 * Keeps parked sales in a static dictionary that outlives each dialog, keyed by a running counter,
 * and lets the cashier browse, resume or discard them. Constructing the form parks the sale passed
 * in if it has any rows, then builds the summary columns and fills one row per parked sale. Each
 * selection change copies the chosen sale's medicine and herbal grids into the lower panel, laid
 * out by how many of the two hold rows. Resuming removes the entry and leaves it in the field
 * behind CurDelayPay, and removing the last entry resets the counter and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    public class DelayedPayFrm : Form
    {
        #region 变量

        /// <summary>
        /// Shared by every instance, so parked sales survive between openings of the dialog; keys
        /// come from No and start at 1, so 0 is never a key.
        /// </summary>
        public static Dictionary<int, DelayPay> DelayPayList = new Dictionary<int, DelayPay>();
        /// <summary>
        /// 当前挂单
        /// </summary>
        public DelayPay CurDelayPay
        {
            get
            {
                return delayPay;
            }
        }
        /// <summary>
        /// Written by DelayPaySelect through its out argument, so it holds the sale last shown or
        /// resumed; TryGetValue sets it to null when the looked-up key is absent.
        /// </summary>
        DelayPay delayPay = new DelayPay();
        /// <summary>
        /// 药品datagridview位置
        /// </summary>
        private System.Drawing.Point mdcPoint;
        /// <summary>
        /// 药品lable位置
        /// </summary>
        private System.Drawing.Point mdcChsPoint;
        /// <summary>
        /// 数据datagridvie大小
        /// </summary>
        private System.Drawing.Size sellDataSize;
        private System.Windows.Forms.DataGridView dgvDelayPay;
        private System.Windows.Forms.Button btnGetPay;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        public DataGridView dgvSellList;
        public DataGridView dgvSellChsList;
        private Label lblMdc;
        private Label lblMdcChs;
        private Panel pnlData;
        private GroupBox gpbDelayPay;
        /// <summary>
        /// Last key handed out; incremented before each add, so the first parked sale gets key 1,
        /// and reset to 0 only when the dictionary empties.
        /// </summary>
        private static int No = 0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// A sale with no medicine and no herbal rows is not parked, so passing an empty DelayPay
        /// just opens the list of existing ones.
        /// </summary>
        public DelayedPayFrm(DelayPay delayPay)
        {
            InitializeComponent();

            this.dgvDelayPay.BackgroundColor = GBMMSColor.Info;

            // Designer positions and size are saved before any layout change, because
            // dgvDelayPay_SelectionChanged moves and resizes these grids and restores them from
            // these values.
            mdcPoint = dgvSellList.Location;
            mdcChsPoint = dgvSellChsList.Location;
            sellDataSize = dgvSellList.Size;

            if (delayPay.DataMdc.RowCount > 0 | delayPay.DataMdcChs.RowCount > 0)
            {
                DelayPayAdd(delayPay);
            }
            // Runs after the add so the sale just parked appears in the list.
            Init();
        }
        #region 方法
        private void Init()
        {
            InitDelayPay();
            ShowData();
        }
        /// <summary>
        /// Columns are rebuilt from scratch; there is no data source, and ShowData fills the cells
        /// directly.
        /// </summary>
        private void InitDelayPay()
        {
            dgvDelayPay.Columns.Clear();

            DataGridViewTextBoxColumn textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "序号";
            textCol.DataPropertyName = "ID";
            textCol.Name = "ID";
            textCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvDelayPay.Columns.Add(textCol);

            DataGridViewTextBoxColumn timeCol = new DataGridViewTextBoxColumn();
            timeCol.HeaderText = "挂单时间";
            timeCol.DataPropertyName = "Time";
            timeCol.Name = "Time";
            timeCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvDelayPay.Columns.Add(timeCol);

            DataGridViewCheckBoxColumn inputCol = new DataGridViewCheckBoxColumn();
            inputCol.HeaderText = "是否会员";
            inputCol.DataPropertyName = "IsMember";
            inputCol.Name = "IsMember";
            dgvDelayPay.Columns.Add(inputCol);

            DataGridViewTextBoxColumn nameCol = new DataGridViewTextBoxColumn();
            nameCol.HeaderText = "会员姓名";
            nameCol.DataPropertyName = "Name";
            nameCol.Name = "Name";
            nameCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvDelayPay.Columns.Add(nameCol);

            DataGridViewTextBoxColumn identfyCol = new DataGridViewTextBoxColumn();
            identfyCol.HeaderText = "会员身份证号";
            identfyCol.DataPropertyName = "Identfy";
            identfyCol.Name = "Identfy";
            identfyCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvDelayPay.Columns.Add(identfyCol);

            DataGridViewCheckBoxColumn prescribeCol = new DataGridViewCheckBoxColumn();
            prescribeCol.HeaderText = "是否处方";
            prescribeCol.DataPropertyName = "IsPrescribe";
            prescribeCol.Name = "IsPrescribe";
            dgvDelayPay.Columns.Add(prescribeCol);
            ColumnDelaySort();
        }
        /// <summary>
        /// Identfy and IsPrescribe stay in the grid but hidden, so their cells can still hold
        /// values, as ShowData does for Identfy.
        /// </summary>
        private void ColumnDelaySort()
        {
            dgvDelayPay.Columns["ID"].DisplayIndex = 0;
            dgvDelayPay.Columns["Time"].DisplayIndex = 1;
            dgvDelayPay.Columns["IsMember"].DisplayIndex = 2;
            dgvDelayPay.Columns["Name"].DisplayIndex = 3;
            dgvDelayPay.Columns["Identfy"].Visible = false;
            dgvDelayPay.Columns["IsPrescribe"].Visible = false;

            dgvDelayPay.RowHeadersWidth = 25;

            dgvDelayPay.Columns["ID"].Width = 40;
            dgvDelayPay.Columns["IsMember"].Width = 60;
        }
        /// <summary>
        /// The designer gives the detail grids no columns, so these lookups by name only work after
        /// Tool.CopyDataGrid has run; SUM and Discount are hidden in the preview.
        /// </summary>
        private void ColumnChsSort()
        {
            this.dgvSellChsList.RowHeadersVisible = false;
            this.dgvSellChsList.Columns["Discount"].Visible = false;
            this.dgvSellChsList.Columns["SUM"].Visible = false;
        }
        private void ColumnSort()
        {
            this.dgvSellList.Columns["SUM"].Visible = false;
            this.dgvSellList.Columns["Discount"].Visible = false;
            this.dgvSellList.RowHeadersVisible = false;
        }
        /// <summary>
        /// 挂单暂存
        /// </summary>
        /// <param name="delayPay"></param>
        public void DelayPayAdd(DelayPay delayPay)
        {
            // Dictionary.Add throws on a duplicate key; No only grows while the dictionary holds
            // entries and is reset only when it is empty, so each add gets an unused key.
            No++;
            DelayPayList.Add(No, delayPay);
        }
        /// <summary>
        /// 挂单删除
        /// </summary>
        /// <param name="key"></param>
        private void DelayPayRemove(int key)
        {
            DelayPayList.Remove(key);
            // When the last sale is removed, the counter restarts so the next park gets key 1, and
            // the dialog closes itself, so callers may find the form already closed.
            if (DelayPayList.Count <= 0)
            {
                No = 0;
                this.Close();
            }
        }
        /// <summary>
        /// 挂单搜索
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private DelayPay DelayPaySelect(int key)
        {
            // Key 0 never exists, so it stands for the first key in enumeration order; with an
            // empty dictionary key stays 0 and the lookup yields null.
            if (key == 0)
            {
                foreach (int t in DelayPayList.Keys)
                {
                    key = t;
                    break;
                }
            }
            // Writes the delayPay field, not a local, which is how CurDelayPay reflects the last
            // selection.
            DelayPayList.TryGetValue(key, out delayPay);
            return delayPay;
        }
        /// <summary>
        /// 挂单导出
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DelayPay DelayPayOut(int key)
        {
            // The same key-0 rule is resolved here too, so the remove below targets the entry that
            // was read.
            if (key == 0)
            {
                foreach (int t in DelayPayList.Keys)
                {
                    key = t;
                    break;
                }
            }
            // Select comes before remove: the record is read and stored in the field first,
            // because DelayPayRemove may close the form once the dictionary is empty.
            DelayPay delayPay = DelayPaySelect(key);
            DelayPayRemove(key);
            return delayPay;
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // Setting RowCount creates one blank row per parked sale; row j is paired with the
            // j-th key, and the key goes into the ID cell so later handlers can find the sale.
            dgvDelayPay.RowCount = DelayPayList.Keys.Count;
            int j = 0;
            foreach (int i in DelayPayList.Keys)
            {
                DelayPay p = new DelayPay();
                DelayPayList.TryGetValue(i, out p);
                dgvDelayPay.Rows[j].Cells["ID"].Value = i;
                dgvDelayPay.Rows[j].Cells["Time"].Value = p.Time;
                dgvDelayPay.Rows[j].Cells["IsMember"].Value = p.IsMember;
                dgvDelayPay.Rows[j].Cells["Name"].Value = p.Name;
                dgvDelayPay.Rows[j].Cells["Identfy"].Value = p.Identfy;
                j++;
            }
            // Called directly so the preview panel shows the sale of whichever row is selected
            // once the rows are filled.
            dgvDelayPay_SelectionChanged(null, null);
        }
        #endregion
        #region 快捷键
        /// <summary>
        /// Handles shortcut keys at form level before the focused control sees them: Delete
        /// discards, Home resumes and End closes, matching the button captions.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                switch (keyData)
                {
                    case Keys.Delete:
                        btnDelete_Click(null, null);
                        return true;
                    case Keys.Home:
                        btnGetPay_Click(null, null);
                        return true;
                    case Keys.End:
                        this.Close();
                        return true;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch
            {
                // If a handler throws, the key is passed on to normal processing instead of the
                // exception escaping.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion
        private void btnGetPay_Click(object sender, EventArgs e)
        {
            // Resuming needs a selected row with an ID; with nothing selected the dialog stays
            // open and nothing changes.
            if (this.dgvDelayPay.SelectedRows.Count > 0)
            {
                if (this.dgvDelayPay.SelectedRows[0].Cells["ID"].Value != null)
                {
                    int key = Convert.ToInt32(dgvDelayPay.SelectedRows[0].Cells["ID"].Value.ToString());
                    // The return value is dropped; the resumed sale stays reachable through
                    // CurDelayPay, since DelayPaySelect stored it in the field.
                    DelayPayOut(key);
                    // Setting DialogResult on a modal form closes it with Yes, which tells the
                    // caller a sale was resumed rather than cancelled.
                    this.DialogResult = DialogResult.Yes;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.dgvDelayPay.SelectedRows.Count > 0)
            {
                if (this.dgvDelayPay.SelectedRows[0].Cells["ID"].Value != null)
                {
                    int key = Convert.ToInt32(dgvDelayPay.SelectedRows[0].Cells["ID"].Value.ToString());
                    // The dictionary entry goes first; if it was the last one, DelayPayRemove
                    // closes the form before the grid row is dropped.
                    DelayPayRemove(key);
                    this.dgvDelayPay.Rows.Remove(dgvDelayPay.SelectedRows[0]);

                }
            }
        }
        private void dgvDelayPay_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvDelayPay.SelectedRows.Count > 0)
            {
                if (dgvDelayPay.SelectedRows[0].Cells["ID"].Value != null)
                {
                    int key = Convert.ToInt32(dgvDelayPay.SelectedRows[0].Cells["ID"].Value.ToString());
                    DelayPay delayPay = DelayPaySelect(key);
                    // Both detail grids are emptied each time so no rows of the previously shown
                    // sale remain.
                    this.dgvSellList.Rows.Clear();
                    dgvSellList.AllowUserToAddRows = false;
                    this.dgvSellChsList.Rows.Clear();
                    dgvSellChsList.AllowUserToAddRows = false;
                    // Both kinds present: the two grids are stacked at their saved designer
                    // positions and size, with the herbal label placed 2 pixels above the herbal
                    // grid.
                    if (delayPay.DataMdc.RowCount > 0 & delayPay.DataMdcChs.RowCount > 0)
                    {
                        // Clearing the panel and re-adding only the needed controls is what hides
                        // the unused grid and label.
                        pnlData.Controls.Clear();
                        pnlData.Controls.Add(lblMdc);
                        pnlData.Controls.Add(dgvSellList);
                        pnlData.Controls.Add(lblMdcChs);
                        pnlData.Controls.Add(dgvSellChsList);
                        dgvSellList.Size = sellDataSize;
                        dgvSellChsList.Size = sellDataSize;
                        dgvSellChsList.Location = mdcChsPoint;
                        lblMdcChs.Location = new System.Drawing.Point(mdcChsPoint.X, mdcChsPoint.Y - lblMdcChs.Height-2);
                        Tool.CopyDataGrid(delayPay.DataMdc, dgvSellList);
                        ColumnSort();
                        Tool.CopyDataGrid(delayPay.DataMdcChs, dgvSellChsList);
                        ColumnChsSort();
                    }
                    else
                    {
                        // Only one kind present: its grid moves to the top slot and stretches down
                        // the panel, leaving three label heights free; with the designer's
                        // 358-pixel panel and 12-pixel label that is 358 − 36 = 322 pixels. If
                        // neither kind holds rows, the panel keeps its previous controls, now
                        // empty.
                        if (delayPay.DataMdc.RowCount > 0)
                        {
                            pnlData.Controls.Clear();
                            pnlData.Controls.Add(lblMdc);
                            pnlData.Controls.Add(dgvSellList);
                            dgvSellList.Location = mdcPoint;
                            dgvSellList.Height = pnlData.Height - lblMdc.Height * 3;
                            Tool.CopyDataGrid(delayPay.DataMdc, dgvSellList);
                            ColumnSort();
                        }
                        if (delayPay.DataMdcChs.RowCount > 0)
                        {
                            pnlData.Controls.Clear();
                            pnlData.Controls.Add(lblMdcChs);
                            pnlData.Controls.Add(dgvSellChsList);
                            // The herbal grid and label take over the medicine grid's top slot and
                            // label position.
                            dgvSellChsList.Location = mdcPoint;
                            lblMdcChs.Location = lblMdc.Location;
                            dgvSellChsList.Height = pnlData.Height - lblMdc.Height * 3;
                            Tool.CopyDataGrid(delayPay.DataMdcChs, dgvSellChsList);
                            ColumnChsSort();
                        }
                    }
                }
            }
        }

        private void dgvDelayPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the summary grid resumes the sale; marking it handled stops the grid from
            // moving the selection down a row first.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                btnGetPay_Click(null, null);
            }
        }
        #region 自动生成
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DelayedPayFrm));
            this.dgvDelayPay = new System.Windows.Forms.DataGridView();
            this.btnGetPay = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvSellList = new System.Windows.Forms.DataGridView();
            this.dgvSellChsList = new System.Windows.Forms.DataGridView();
            this.lblMdc = new System.Windows.Forms.Label();
            this.lblMdcChs = new System.Windows.Forms.Label();
            this.pnlData = new System.Windows.Forms.Panel();
            this.gpbDelayPay = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDelayPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellChsList)).BeginInit();
            this.pnlData.SuspendLayout();
            this.gpbDelayPay.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDelayPay
            // 
            this.dgvDelayPay.AllowUserToAddRows = false;
            this.dgvDelayPay.AllowUserToDeleteRows = false;
            this.dgvDelayPay.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dgvDelayPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDelayPay.Location = new System.Drawing.Point(21, 20);
            this.dgvDelayPay.Name = "dgvDelayPay";
            this.dgvDelayPay.ReadOnly = true;
            this.dgvDelayPay.RowTemplate.Height = 23;
            this.dgvDelayPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDelayPay.Size = new System.Drawing.Size(393, 131);
            this.dgvDelayPay.TabIndex = 0;
            this.dgvDelayPay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDelayPay_KeyDown);
            this.dgvDelayPay.SelectionChanged += new System.EventHandler(this.dgvDelayPay_SelectionChanged);
            // 
            // btnGetPay
            // 
            this.btnGetPay.Location = new System.Drawing.Point(434, 20);
            this.btnGetPay.Name = "btnGetPay";
            this.btnGetPay.Size = new System.Drawing.Size(75, 30);
            this.btnGetPay.TabIndex = 1;
            this.btnGetPay.Text = "取单(Home)";
            this.btnGetPay.UseVisualStyleBackColor = true;
            this.btnGetPay.Click += new System.EventHandler(this.btnGetPay_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(434, 121);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 30);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除(Del)";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(434, 71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "退出(End)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgvSellList
            // 
            this.dgvSellList.AllowUserToAddRows = false;
            this.dgvSellList.AllowUserToDeleteRows = false;
            this.dgvSellList.BackgroundColor = System.Drawing.Color.White;
            this.dgvSellList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSellList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSellList.Enabled = false;
            this.dgvSellList.Location = new System.Drawing.Point(12, 27);
            this.dgvSellList.Name = "dgvSellList";
            this.dgvSellList.ReadOnly = true;
            this.dgvSellList.RowTemplate.Height = 23;
            this.dgvSellList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.dgvSellList.Size = new System.Drawing.Size(531, 150);
            this.dgvSellList.TabIndex = 4;
            // 
            // dgvSellChsList
            // 
            this.dgvSellChsList.AllowUserToAddRows = false;
            this.dgvSellChsList.AllowUserToDeleteRows = false;
            this.dgvSellChsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvSellChsList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSellChsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSellChsList.Enabled = false;
            this.dgvSellChsList.Location = new System.Drawing.Point(12, 196);
            this.dgvSellChsList.Name = "dgvSellChsList";
            this.dgvSellChsList.ReadOnly = true;
            this.dgvSellChsList.RowTemplate.Height = 23;
            this.dgvSellChsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.dgvSellChsList.Size = new System.Drawing.Size(531, 150);
            this.dgvSellChsList.TabIndex = 5;
            // 
            // lblMdc
            // 
            this.lblMdc.AutoSize = true;
            this.lblMdc.Location = new System.Drawing.Point(12, 12);
            this.lblMdc.Name = "lblMdc";
            this.lblMdc.Size = new System.Drawing.Size(29, 12);
            this.lblMdc.TabIndex = 6;
            this.lblMdc.Text = "药品";
            // 
            // lblMdcChs
            // 
            this.lblMdcChs.AutoSize = true;
            this.lblMdcChs.Location = new System.Drawing.Point(10, 181);
            this.lblMdcChs.Name = "lblMdcChs";
            this.lblMdcChs.Size = new System.Drawing.Size(29, 12);
            this.lblMdcChs.TabIndex = 7;
            this.lblMdcChs.Text = "中药";
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.lblMdc);
            this.pnlData.Controls.Add(this.dgvSellList);
            this.pnlData.Controls.Add(this.dgvSellChsList);
            this.pnlData.Controls.Add(this.lblMdcChs);
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlData.Location = new System.Drawing.Point(0, 187);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(555, 358);
            this.pnlData.TabIndex = 9;
            // 
            // gpbDelayPay
            // 
            this.gpbDelayPay.Controls.Add(this.dgvDelayPay);
            this.gpbDelayPay.Controls.Add(this.btnGetPay);
            this.gpbDelayPay.Controls.Add(this.btnDelete);
            this.gpbDelayPay.Controls.Add(this.btnCancel);
            this.gpbDelayPay.Location = new System.Drawing.Point(12, 10);
            this.gpbDelayPay.Name = "gpbDelayPay";
            this.gpbDelayPay.Size = new System.Drawing.Size(531, 171);
            this.gpbDelayPay.TabIndex = 10;
            this.gpbDelayPay.TabStop = false;
            this.gpbDelayPay.Text = "当前挂单";
            // 
            // DelayedPayFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 545);
            this.Controls.Add(this.gpbDelayPay);
            this.Controls.Add(this.pnlData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DelayedPayFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "挂单";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDelayPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellChsList)).EndInit();
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            this.gpbDelayPay.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
    /// <summary>
    /// One parked sale: its medicine and herbal grids plus the customer details listed in the
    /// summary grid.
    /// </summary>
    public class DelayPay
    {
        /// <summary>
        /// Each instance creates its own empty grids, so a new DelayPay counts as having no rows.
        /// </summary>
        public DataGridView DataMdc = new DataGridView();
        public DataGridView DataMdcChs = new DataGridView();
        public string Identfy;
        public string Name;
        public string Time;
        public bool IsMember;
        public bool IsPrescribe;
        public string PayWay;
    }
}
