namespace CalmeVik.GBMMS.Windows.Member
{
    partial class RetailList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetailList));
            this.dgvRetailList = new System.Windows.Forms.DataGridView();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetailList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvRetailList
            // 
            this.dgvRetailList.AllowUserToAddRows = false;
            this.dgvRetailList.AllowUserToDeleteRows = false;
            this.dgvRetailList.BackgroundColor = System.Drawing.Color.White;
            this.dgvRetailList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRetailList.Location = new System.Drawing.Point(4, 69);
            this.dgvRetailList.MultiSelect = false;
            this.dgvRetailList.Name = "dgvRetailList";
            this.dgvRetailList.ReadOnly = true;
            this.dgvRetailList.RowTemplate.Height = 23;
            this.dgvRetailList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRetailList.Size = new System.Drawing.Size(637, 261);
            this.dgvRetailList.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExit.Image = global::CalmeVik.GBMMS.Windows.Member.Properties.Resources.back;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExit.Location = new System.Drawing.Point(39, 12);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 36);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "退出";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // RetailList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 342);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.dgvRetailList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RetailList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消费清单";
            this.Load += new System.EventHandler(this.RetailList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetailList)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvRetailList;
        private System.Windows.Forms.Button btnExit;
    }
}
