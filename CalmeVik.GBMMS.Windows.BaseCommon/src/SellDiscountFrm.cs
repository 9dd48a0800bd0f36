/*
 * Asks for a discount percentage and its scope: the selected line, all medicines or all herbal
 * items, with only the matching "all" option shown. OK checks the value against
 * SysDispositionFCD.MinDiscount, then stores the choice in DiscountType and DiscountValue and
 * closes with OK, so the caller can read both.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    public class SellDiscountFrm : Form
    {
        #region 变量
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private NumericUpDown numDiscount;
        private RadioButton rdoSelected;
        private RadioButton rdoMdc;
        private RadioButton rdoMdcChs;
        private Button btnOK;
        private Button btnCancel;
        private Label label2;
        private GroupBox groupBox1;
        private ErrorProvider error;
        /// <summary>
        /// 折扣类型
        /// </summary>
        /// <remarks>
        /// 0.当前选中药品
        /// 1.全部药品
        /// 2.全部中药
        /// </remarks>
        public int DiscountType
        {
            get { return intDiscountType; }
            set { intDiscountType = value; }
        }
        /// <summary>
        /// 折扣值
        /// </summary>
        public int DiscountValue
        {
            get { return intDiscountValue; }
            set { intDiscountValue = value; }
        }
        private int intDiscountType = 0;
        /// <summary>
        /// 100 means full price, which is also what an entered 0 becomes.
        /// </summary>
        private int intDiscountValue = 100;
        private bool ismdc = false;
        #endregion
        public SellDiscountFrm(bool isMdc, int value)
        {
            InitializeComponent();
            // True hides the herbal option and false hides the medicine option, so only the
            // selected line and one "all" choice are offered.
            if (isMdc)
            {
                this.rdoMdcChs.Visible = false;
            }
            else
            {
                this.rdoMdc.Visible = false;
            }
            ismdc = isMdc;
            // The spinner keeps its default range of 0 to 100, so a value outside it makes this
            // assignment throw ArgumentOutOfRangeException.
            this.numDiscount.Value = Convert.ToDecimal(value);
        }

        public bool IsMdc
        {
            get { return ismdc; }
            set { ismdc = value; }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void numDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits get through; every other key, Backspace included, is dropped.
            if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                // Above 10, the first three characters are selected so the typed digit replaces
                // the shown value instead of being appended; with 100 shown, typing 8 leaves 8.
                // The text is read, not Value: reading Value here makes Mono's spinner keep the
                // first digit typed as its value.
                decimal shown;
                if (decimal.TryParse(numDiscount.Text, out shown) && shown > 10)
                {
                    numDiscount.Select(0, 3);
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            error.Clear();
            // Below the minimum, the error icon appears and the dialog stays open with both
            // properties unchanged.
            if ((decimal)SysDispositionFCD.MinDiscount > this.numDiscount.Value)
            {
                error.SetError(this.numDiscount, "已经超出允许的最低折扣：" + SysDispositionFCD.MinDiscount + "%");
                return;
            }
            // The radio buttons share one group, so only one is checked and the type becomes 0, 1
            // or 2.
            if (this.rdoMdc.Checked)
            {
                this.intDiscountType = 1;
            }
            if (this.rdoSelected.Checked)
            {
                this.intDiscountType = 0;
            }
            if (this.rdoMdcChs.Checked)
            {
                this.intDiscountType = 2;
            }
            // A discount of 0 is treated as no discount and stored as 100.
            if (this.numDiscount.Value == 0)
            {
                this.intDiscountValue = 100;
            }
            else
            {
                this.intDiscountValue = Convert.ToInt32(this.numDiscount.Value);
            }
            this.DialogResult = DialogResult.OK;
        }

        #region 资源释放
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 自动生成
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SellDiscountFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.numDiscount = new System.Windows.Forms.NumericUpDown();
            this.rdoSelected = new System.Windows.Forms.RadioButton();
            this.rdoMdc = new System.Windows.Forms.RadioButton();
            this.rdoMdcChs = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numDiscount)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(7, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "打折";
            // 
            // numDiscount
            // 
            this.numDiscount.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numDiscount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numDiscount.Location = new System.Drawing.Point(62, 71);
            this.numDiscount.Name = "numDiscount";
            this.numDiscount.Size = new System.Drawing.Size(76, 29);
            this.numDiscount.TabIndex = 1;
            this.numDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numDiscount_KeyPress);
            // 
            // rdoSelected
            // 
            this.rdoSelected.AutoSize = true;
            this.rdoSelected.Checked = true;
            this.rdoSelected.Location = new System.Drawing.Point(6, 20);
            this.rdoSelected.Name = "rdoSelected";
            this.rdoSelected.Size = new System.Drawing.Size(95, 16);
            this.rdoSelected.TabIndex = 2;
            this.rdoSelected.TabStop = true;
            this.rdoSelected.Text = "当前选中药品";
            this.rdoSelected.UseVisualStyleBackColor = true;
            // 
            // rdoMdc
            // 
            this.rdoMdc.AutoSize = true;
            this.rdoMdc.Location = new System.Drawing.Point(107, 20);
            this.rdoMdc.Name = "rdoMdc";
            this.rdoMdc.Size = new System.Drawing.Size(71, 16);
            this.rdoMdc.TabIndex = 3;
            this.rdoMdc.TabStop = true;
            this.rdoMdc.Text = "全部药品";
            this.rdoMdc.UseVisualStyleBackColor = true;
            // 
            // rdoMdcChs
            // 
            this.rdoMdcChs.AutoSize = true;
            this.rdoMdcChs.Location = new System.Drawing.Point(199, 20);
            this.rdoMdcChs.Name = "rdoMdcChs";
            this.rdoMdcChs.Size = new System.Drawing.Size(71, 16);
            this.rdoMdcChs.TabIndex = 4;
            this.rdoMdcChs.TabStop = true;
            this.rdoMdcChs.Text = "全部中药";
            this.rdoMdcChs.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(206, 71);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(206, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(144, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = "%";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoSelected);
            this.groupBox1.Controls.Add(this.rdoMdc);
            this.groupBox1.Controls.Add(this.rdoMdcChs);
            this.groupBox1.Location = new System.Drawing.Point(7, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 48);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // SellDiscountFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 136);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numDiscount);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SellDiscountFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打折";
            ((System.ComponentModel.ISupportInitialize)(this.numDiscount)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
