/*
 * Lets staff find a member card, shows its details, and turns the card's points into cash added to
 * its balance. A lookup by card number, ID-card number or phone fills a DataTable, and ShowData
 * copies its first row into the controls. ShowData also splits the points into a whole cash amount
 * and leftover points, using the configured ReturnBase. The OK button sends the new balance and
 * leftover points through the shared MemberCardFCD, then records the transaction. Arrow keys cycle
 * the three search modes, Enter searches, and Escape closes the form.
 */
using System;
namespace CalmeVik.GBMMS.Windows.Member
{
	/// <summary>
	/// A fixed-size dialog whose search area, two detail group boxes and conversion row are all
	/// built in InitializeComponent; besides its controls, its only field is the shared facade.
	/// </summary>
	public class ReturnMoneyFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container created in InitializeComponent that owns the ErrorProvider; Dispose releases
		/// everything added to it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CalmeVik.GBMMS.Ctrl.EditNumBox txtDiscount;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtCardState;
		private System.Windows.Forms.Label lblCardState;
		private System.Windows.Forms.Label lblDiscount;
		private System.Windows.Forms.Label lblFraction;
		/// <summary>
		/// Holds the card's balance before the conversion; btnOK_Click adds the converted cash to
		/// it and also stores it as the record's Surplus.
		/// </summary>
		private CalmeVik.GBMMS.Ctrl.EditNumBox txtCash;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtIdentityCard;
		private System.Windows.Forms.Label lblIdentityCard;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtAddress;
		/// <summary>
		/// Both DateEdit controls take their Value as a string, so ShowData formats dates as
		/// yyyy-MM-dd before assigning them.
		/// </summary>
		private CalmeVik.CSharp.Ctrl.DateEdit dptLoginDate;
		private CalmeVik.CSharp.Ctrl.DateEdit dtpBirthday;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
		/// <summary>
		/// Shows the card's full point total as loaded, before any conversion; the split into cash
		/// and leftover points lives in nebCash and nebFractioned.
		/// </summary>
		private CalmeVik.GBMMS.Ctrl.EditNumBox txtFraction;
		private System.Windows.Forms.Label lblBirthday;
		private System.Windows.Forms.Label lblLoginDate;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.ErrorProvider error;
		/// <summary>
		/// Cash that the points convert to; btnOK_Click reads whatever this box holds when OK is
		/// pressed, and ShowData makes it editable.
		/// </summary>
		private CalmeVik.GBMMS.Ctrl.EditNumBox nebCash;
		/// <summary>
		/// rdoID, rdoIdentityCard and rdoPhone all sit directly on the form, so WinForms treats
		/// them as one group and checking one unchecks the other two.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoID;
		private System.Windows.Forms.RadioButton rdoIdentityCard;
		/// <summary>
		/// One facade instance serves every lookup, the balance update and the transaction insert.
		/// </summary>
		private CalmeVik.GBMMS.Facade.MemberCardFCD memberCardFCD = new CalmeVik.GBMMS.Facade.MemberCardFCD();
		private System.Windows.Forms.Button btnFind;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtFindIdentityCard;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtFindID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gpbBaseInfo;
		/// <summary>
		/// rdoWoman and rdoMan sit inside gpbBaseInfo, which makes them a radio group separate from
		/// the search modes.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoWoman;
		private System.Windows.Forms.RadioButton rdoMan;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblSex;
		private System.Windows.Forms.GroupBox gpbMember;
		private System.Windows.Forms.CheckBox cboIsEffective;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtRemarks;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtID;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblCash;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblBaseReturn;
		/// <summary>
		/// Points left after conversion; this value is written back as the card's new point total.
		/// </summary>
		private CalmeVik.GBMMS.Ctrl.EditNumBox nebFractioned;
		private System.Windows.Forms.Label lblFractioned;
		private System.Windows.Forms.TextBox txtDrugName;
		private System.Windows.Forms.Label lblDrugName;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.RadioButton rdoPhone;
		/// <summary>
		/// Opens with no member loaded; ReturnMoneyFrm_Shown then selects the ID-card search mode.
		/// </summary>
		public ReturnMoneyFrm()
		{
			this.InitializeComponent();
			// The designer text holds a {0} placeholder, which is filled here with the
			// points-per-yuan base.
			this.lblBaseReturn.Text = string.Format(this.lblBaseReturn.Text, CalmeVik.GBMMS.Facade.SysDispositionFCD.ReturnBase);
		}
		/// <summary>
		/// If the lookup returns no rows, ShowData leaves OK disabled and the conversion boxes
		/// read-only, so the form opens with nothing to convert.
		/// </summary>
		public ReturnMoneyFrm(string identity)
		{
			this.InitializeComponent();
			this.lblBaseReturn.Text = string.Format(this.lblBaseReturn.Text, CalmeVik.GBMMS.Facade.SysDispositionFCD.ReturnBase);
			// Preloads the member with this ID-card number, so the form opens already filled in.
			this.ShowData(this.memberCardFCD.GetMemberCardByIdentity(identity));
		}
		/// <summary>
		/// Only row 0 is shown. An empty table makes the conversion boxes read-only and disables
		/// OK, so nothing can be converted.
		/// </summary>
		private void ShowData(System.Data.DataTable memberCard)
		{
			if (memberCard.Rows.Count > 0)
			{
				System.Data.DataRow dataRow = memberCard.Rows[0];
				this.txtName.Text = dataRow["Name"].ToString();
				// A DBNull Birthday becomes an empty string through ToString, so a missing
				// birthday skips the parse and the control keeps its current value.
				if (!dataRow["Birthday"].ToString().Equals(""))
				{
					// Convert.ToDateTime parses with the current culture, and the result is
					// rendered again as yyyy-MM-dd because DateEdit.Value is a string.
					this.dtpBirthday.Value = System.Convert.ToDateTime(dataRow["Birthday"].ToString()).ToString("yyyy-MM-dd");
				}
				// Woman is checked first as the default. Checking rdoMan when Sex equals the male
				// text unchecks rdoWoman, while setting rdoMan to false leaves rdoWoman checked.
				this.rdoWoman.Checked = true;
				this.rdoMan.Checked = dataRow["Sex"].ToString() == "男";
				this.txtAddress.Text = dataRow["Address"].ToString();
				this.txtID.Text = dataRow["ID"].ToString();
				this.txtCardState.Text = dataRow["CardState"].ToString();
				// Kept as the raw text from the row; btnOK_Click and ToUIMemberFillCash parse it
				// back with Convert.ToSingle.
				this.txtCash.Text = dataRow["Cash"].ToString();
				this.txtDiscount.Text = dataRow["Discount"].ToString();
				this.txtFraction.Text = dataRow["Fraction"].ToString();
				this.txtRemarks.Text = dataRow["Remarks"].ToString();
				// Unlike Birthday, LoginDate has no empty check, so a blank value throws from
				// Convert.ToDateTime.
				this.dptLoginDate.Value = System.Convert.ToDateTime(dataRow["LoginDate"].ToString()).ToString("yyyy-MM-dd");
				// Convert.ToBoolean on a string accepts only True or False, ignoring case and
				// surrounding spaces, so any other stored text throws FormatException.
				this.cboIsEffective.Checked = System.Convert.ToBoolean(dataRow["IsEffective"].ToString());
				this.txtIdentityCard.Text = dataRow["IdentityCard"].ToString();
				// Whole yuan from points, floored: 1250 points at a base of 100 gives 12.
				this.nebCash.Text = System.Convert.ToString(System.Math.Floor(System.Convert.ToSingle(dataRow["Fraction"].ToString()) / CalmeVik.GBMMS.Facade.SysDispositionFCD.ReturnBase));
				// Remainder of the same division: 1250 % 100 leaves 50 points on the card.
				this.nebFractioned.Text = System.Convert.ToString(System.Convert.ToSingle(dataRow["Fraction"].ToString()) % CalmeVik.GBMMS.Facade.SysDispositionFCD.ReturnBase);
				this.txtDrugName.Text = dataRow["DrugName"].ToString();
				// Unlocking these lets staff overwrite the computed cash and leftover points;
				// btnOK_Click uses whatever the boxes hold then, not the computed split.
				this.nebCash.ReadOnly = false;
				this.nebFractioned.ReadOnly = false;
				this.txtFraction.Enabled = true;
				// OK becomes available only when the card state is not the cancelled state.
				if (this.txtCardState.Text != "注销")
				{
					this.btnOK.Enabled = true;
				}
				else
				{
					this.btnOK.Enabled = false;
				}
			}
			else
			{
				this.nebCash.ReadOnly = true;
				this.nebFractioned.ReadOnly = true;
				this.txtFraction.Enabled = false;
				this.btnOK.Enabled = false;
			}
		}
		/// <summary>
		/// Empties the detail fields, resets sex to rdoWoman and unchecks the enabled box, so a
		/// search that finds nothing shows those fields blank.
		/// </summary>
		private void Clear()
		{
			this.txtName.Text = "";
			// An empty string is assigned directly because Value is a string property.
			this.dtpBirthday.Value = "";
			this.rdoWoman.Checked = true;
			this.txtAddress.Text = "";
			this.txtID.Text = "";
			this.txtCardState.Text = "";
			this.txtCash.Text = "";
			this.txtDiscount.Text = "";
			this.txtFraction.Text = "";
			this.txtRemarks.Text = "";
			this.nebCash.Text = "";
			this.cboIsEffective.Checked = false;
			this.txtIdentityCard.Text = "";
			this.txtDrugName.Text = "";
		}
		/// <summary>
		/// Builds a MemberFillCash with the same six fields that btnOK_Click fills by hand;
		/// Convert.ToSingle throws FormatException if either cash box is blank or not a number.
		/// </summary>
		private CalmeVik.GBMMS.Model.MemberFillCash ToUIMemberFillCash()
		{
			return new CalmeVik.GBMMS.Model.MemberFillCash
			{
				CardID = this.txtID.Text,
				IdentityCard = this.txtIdentityCard.Text,
				Cash = System.Convert.ToSingle(this.nebCash.Text),
				Surplus = System.Convert.ToSingle(this.txtCash.Text),
				Date = System.DateTime.Now,
				Worker = "F" + CalmeVik.GBMMS.Facade.UserLogin.UserID.ToString()
			};
		}
		/// <summary>
		/// Also runs from the Enter key in each of the three search boxes, called with null
		/// arguments that it never reads.
		/// </summary>
		private void btnFind_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing first keeps a failed search from leaving the previous member's details
				// on screen.
				this.Clear();
				// Starts empty, so if no mode is chosen or the box is blank, the search falls
				// through to the not-found message.
				System.Data.DataTable dataTable = new System.Data.DataTable();
				// Only one radio button can be checked, and unchecked search boxes are cleared, so
				// at most one of these lookups runs.
				if (this.rdoID.Checked && this.txtFindID.Text != "")
				{
					dataTable = this.memberCardFCD.GetMemberCardByID(this.txtFindID.Text);
				}
				if (this.rdoIdentityCard.Checked && this.txtFindIdentityCard.Text != "")
				{
					dataTable = this.memberCardFCD.GetMemberCardByIdentity(this.txtFindIdentityCard.Text);
				}
				if (this.rdoPhone.Checked && this.txtPhone.Text != "")
				{
					dataTable = this.memberCardFCD.GetMemberCardByPhone(this.txtPhone.Text);
				}
				if (dataTable.Rows.Count > 0)
				{
					this.ShowData(dataTable);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("未找到任何记录！", "提示：");
				}
			}
			catch (System.Exception ex)
			{
				// Any failure from Clear, a lookup or ShowData ends up here. The form stays open,
				// and any fields ShowData had already filled stay on screen.
				System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// Closes without writing anything; Escape does the same through ProcessCmdKey.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Up and Down move through the cycle card number, ID card, phone. Enter searches by
		/// calling the click handler directly, which uses neither argument.
		/// </summary>
		private void txtFindID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Up)
				{
					// Up from card number wraps to phone, the last mode. Checking it raises
					// rdoPhone_CheckedChanged, which moves focus to the phone box.
					this.rdoPhone.Checked = true;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Down)
				{
					this.rdoIdentityCard.Checked = true;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					this.btnFind_Click(null, null);
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		private void txtFindIdentityCard_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Up)
				{
					// From the ID-card box, Up goes to card number and Down goes to phone.
					this.rdoID.Checked = true;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Down)
				{
					this.rdoPhone.Checked = true;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					this.btnFind_Click(null, null);
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// Checking a mode enables and focuses its box. Unchecking it disables the box and empties
		/// it, so old input can't feed a later search.
		/// </summary>
		private void rdoID_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires both for the button being checked and for the one being
			// unchecked, so each handler covers both directions; rdoIdentityCard and rdoPhone
			// follow the same pattern.
			if (this.rdoID.Checked)
			{
				this.txtFindID.Enabled = true;
				this.txtFindID.Focus();
				return;
			}
			this.txtFindID.Enabled = false;
			this.txtFindID.Text = "";
		}
		private void rdoIdentityCard_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.rdoIdentityCard.Checked)
			{
				this.txtFindIdentityCard.Enabled = true;
				this.txtFindIdentityCard.Focus();
				return;
			}
			this.txtFindIdentityCard.Enabled = false;
			this.txtFindIdentityCard.Text = "";
		}
		/// <summary>
		/// The order matters: the balance update comes first, and the transaction record, message
		/// and close follow only if it touched at least one row. A result of zero leaves the form
		/// open with no message.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Both values are parsed before any write, so a blank or non-numeric cash or points
			// box throws to the catch and nothing is sent to the facade.
			try
			{
				string format = "积分返利成功！\n返回金额：{0} \n剩余积分：{1}　\n当前余额：{2}";
				// New balance is converted cash plus current balance: 12 + 30.50 = 42.50.
				float balance = System.Convert.ToSingle(this.nebCash.Text) + System.Convert.ToSingle(this.txtCash.Text);
				// Leftover points come from the box as last edited, not recomputed from
				// txtFraction and ReturnBase.
				float fraction = System.Convert.ToSingle(this.nebFractioned.Text);
				// Sends the computed totals rather than the change, meaning the new balance and
				// the new point count, together with the card number and ID-card number.
				if (this.memberCardFCD.UpdateReturn(this.txtID.Text, this.txtIdentityCard.Text, balance, fraction) > 0)
				{
					CalmeVik.GBMMS.Model.MemberFillCash memberFillCash = new CalmeVik.GBMMS.Model.MemberFillCash();
					memberFillCash.CardID = this.txtID.Text;
					memberFillCash.IdentityCard = this.txtIdentityCard.Text;
					// Surplus records the balance before the conversion and Cash the amount added,
					// unlike the total that is sent to UpdateReturn.
					memberFillCash.Surplus = System.Convert.ToSingle(this.txtCash.Text);
					memberFillCash.Cash = System.Convert.ToSingle(this.nebCash.Text);
					memberFillCash.Date = System.DateTime.Now;
					memberFillCash.Worker = "F" + CalmeVik.GBMMS.Facade.UserLogin.UserID.ToString();
					// Its return value isn't checked; an exception here goes to the catch below,
					// which skips the success message and the close.
					this.memberCardFCD.InsertMemberFillCash(memberFillCash);
					// Shows the typed cash amount, the leftover points and the new balance.
					System.Windows.Forms.MessageBox.Show(string.Format(format, this.nebCash.Text, fraction, balance), "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
					this.Close();
				}
			}
			catch (System.Exception ex)
			{
				// Errors from parsing, UpdateReturn or InsertMemberFillCash all land here and
				// leave the form open.
				System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		private void ReturnMoneyFrm_Shown(object sender, System.EventArgs e)
		{
			// Setting Checked raises rdoIdentityCard_CheckedChanged, which enables the ID-card
			// search box before it gets focus.
			this.rdoIdentityCard.Checked = true;
			this.txtFindIdentityCard.Focus();
		}
		/// <summary>
		/// Escape closes the form whatever control has focus; returning true stops the key from
		/// going any further.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			System.Windows.Forms.Keys keys = keyData;
			switch (keys)
			{
			case System.Windows.Forms.Keys.Escape:
				this.Close();
				return true;
			// Every other key goes to the base class, so Enter and the arrow keys still reach the
			// search boxes' KeyDown handlers.
			default:
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}
		private void ReturnMoneyFrm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// A 2-pixel white line with a 1-pixel shadow line on top draws an etched separator 10
			// pixels above the OK button. The shadow line ends 2 pixels earlier, so the white line
			// shows at the right end.
			using (System.Drawing.Pen whitePen = new System.Drawing.Pen(System.Drawing.Color.White, 2f))
			using (System.Drawing.Pen shadowPen = new System.Drawing.Pen(System.Drawing.SystemColors.ButtonShadow))
			{
				// Coordinates follow btnOK.Top, so moving the button moves the line; the using
				// blocks dispose both pens after each paint.
				e.Graphics.DrawLine(whitePen, new System.Drawing.Point(20, this.btnOK.Top - 10), new System.Drawing.Point(this.Width - 25, this.btnOK.Top - 10));
				e.Graphics.DrawLine(shadowPen, new System.Drawing.Point(20, this.btnOK.Top - 10), new System.Drawing.Point(this.Width - 27, this.btnOK.Top - 10));
			}
		}
		private void rdoPhone_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same pattern as rdoID_CheckedChanged, applied to the phone box.
			if (this.rdoPhone.Checked)
			{
				this.txtPhone.Enabled = true;
				this.txtPhone.Focus();
				return;
			}
			this.txtPhone.Enabled = false;
			this.txtPhone.Text = "";
		}
		/// <summary>
		/// The arrow directions here match the other search boxes: Down goes to card number and Up
		/// to ID card.
		/// </summary>
		private void txtPhone_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// txtPhone is enabled only while rdoPhone is checked, so this handler only runs in
			// phone mode; the same holds for the other two search boxes.
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Down)
				{
					this.rdoID.Checked = true;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Up)
				{
					this.rdoIdentityCard.Checked = true;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					this.btnFind_Click(null, null);
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		protected override void Dispose(bool disposing)
		{
			// components is null only if InitializeComponent never ran; when disposing is false,
			// only the base class cleanup runs.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The search boxes start disabled until a mode is chosen. Both detail group boxes are
		/// disabled, so their fields are for display only. OK and the two conversion boxes stay
		/// locked until ShowData loads a member.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ReturnMoneyFrm));
			this.lblDiscount = new System.Windows.Forms.Label();
			this.txtFraction = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.txtCardState = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.lblCardState = new System.Windows.Forms.Label();
			this.lblFraction = new System.Windows.Forms.Label();
			this.txtCash = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.txtIdentityCard = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.lblIdentityCard = new System.Windows.Forms.Label();
			this.txtAddress = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.dptLoginDate = new CalmeVik.CSharp.Ctrl.DateEdit();
			this.dtpBirthday = new CalmeVik.CSharp.Ctrl.DateEdit();
			this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.txtDiscount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.lblBirthday = new System.Windows.Forms.Label();
			this.lblLoginDate = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.error = new System.Windows.Forms.ErrorProvider(this.components);
			this.nebCash = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.cboIsEffective = new System.Windows.Forms.CheckBox();
			this.rdoWoman = new System.Windows.Forms.RadioButton();
			this.rdoMan = new System.Windows.Forms.RadioButton();
			this.lblName = new System.Windows.Forms.Label();
			this.lblSex = new System.Windows.Forms.Label();
			this.txtID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.txtRemarks = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.rdoID = new System.Windows.Forms.RadioButton();
			this.lblID = new System.Windows.Forms.Label();
			this.rdoIdentityCard = new System.Windows.Forms.RadioButton();
			this.btnFind = new System.Windows.Forms.Button();
			this.txtFindIdentityCard = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.txtFindID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.label1 = new System.Windows.Forms.Label();
			this.gpbBaseInfo = new System.Windows.Forms.GroupBox();
			this.txtDrugName = new System.Windows.Forms.TextBox();
			this.lblDrugName = new System.Windows.Forms.Label();
			this.lblRemarks = new System.Windows.Forms.Label();
			this.lblCash = new System.Windows.Forms.Label();
			this.gpbMember = new System.Windows.Forms.GroupBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblBaseReturn = new System.Windows.Forms.Label();
			this.lblFractioned = new System.Windows.Forms.Label();
			this.nebFractioned = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.rdoPhone = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)this.error).BeginInit();
			this.gpbBaseInfo.SuspendLayout();
			this.gpbMember.SuspendLayout();
			this.SuspendLayout();
			this.lblDiscount.AutoSize = true;
			this.lblDiscount.Location = new System.Drawing.Point(18, 48);
			this.lblDiscount.Name = "lblDiscount";
			this.lblDiscount.Size = new System.Drawing.Size(29, 12);
			this.lblDiscount.TabIndex = 42;
			this.lblDiscount.Text = "折扣";
			this.txtFraction.FoucDownContrl = null;
			this.txtFraction.FoucEnterContrl = null;
			this.txtFraction.FoucLeftContrl = null;
			this.txtFraction.FoucRightContrl = null;
			this.txtFraction.FoucUpContrl = null;
			this.txtFraction.Location = new System.Drawing.Point(304, 47);
			this.txtFraction.Name = "txtFraction";
			this.txtFraction.Size = new System.Drawing.Size(119, 21);
			this.txtFraction.TabIndex = 41;
			this.txtCardState.FoucDownContrl = null;
			this.txtCardState.FoucEnterContrl = null;
			this.txtCardState.FoucLeftContrl = null;
			this.txtCardState.FoucRightContrl = null;
			this.txtCardState.FoucUpContrl = null;
			this.txtCardState.Location = new System.Drawing.Point(304, 20);
			this.txtCardState.Name = "txtCardState";
			this.txtCardState.Size = new System.Drawing.Size(119, 21);
			this.txtCardState.TabIndex = 39;
			this.lblCardState.AutoSize = true;
			this.lblCardState.Location = new System.Drawing.Point(245, 20);
			this.lblCardState.Name = "lblCardState";
			this.lblCardState.Size = new System.Drawing.Size(53, 12);
			this.lblCardState.TabIndex = 38;
			this.lblCardState.Text = "当前状态";
			this.lblFraction.AutoSize = true;
			this.lblFraction.Location = new System.Drawing.Point(245, 47);
			this.lblFraction.Name = "lblFraction";
			this.lblFraction.Size = new System.Drawing.Size(29, 12);
			this.lblFraction.TabIndex = 37;
			this.lblFraction.Text = "积分";
			this.txtCash.DecimalLength = 2;
			this.txtCash.FoucDownContrl = null;
			this.txtCash.FoucEnterContrl = null;
			this.txtCash.FoucLeftContrl = null;
			this.txtCash.FoucRightContrl = null;
			this.txtCash.FoucUpContrl = null;
			this.txtCash.Location = new System.Drawing.Point(77, 77);
			this.txtCash.Name = "txtCash";
			this.txtCash.Size = new System.Drawing.Size(109, 21);
			this.txtCash.TabIndex = 34;
			this.txtCash.Text = "0.00";
			this.txtIdentityCard.FoucDownContrl = null;
			this.txtIdentityCard.FoucEnterContrl = null;
			this.txtIdentityCard.FoucLeftContrl = null;
			this.txtIdentityCard.FoucRightContrl = null;
			this.txtIdentityCard.FoucUpContrl = null;
			this.txtIdentityCard.Location = new System.Drawing.Point(77, 20);
			this.txtIdentityCard.MaxLength = 18;
			this.txtIdentityCard.Name = "txtIdentityCard";
			this.txtIdentityCard.Size = new System.Drawing.Size(133, 21);
			this.txtIdentityCard.TabIndex = 23;
			this.lblIdentityCard.AutoSize = true;
			this.lblIdentityCard.Location = new System.Drawing.Point(18, 23);
			this.lblIdentityCard.Name = "lblIdentityCard";
			this.lblIdentityCard.Size = new System.Drawing.Size(53, 12);
			this.lblIdentityCard.TabIndex = 22;
			this.lblIdentityCard.Text = "身份证号";
			this.txtAddress.FoucDownContrl = null;
			this.txtAddress.FoucEnterContrl = null;
			this.txtAddress.FoucLeftContrl = null;
			this.txtAddress.FoucRightContrl = null;
			this.txtAddress.FoucUpContrl = null;
			this.txtAddress.Location = new System.Drawing.Point(77, 103);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(346, 21);
			this.txtAddress.TabIndex = 21;
			this.dptLoginDate.FoucDownContrl = null;
			this.dptLoginDate.FoucEnterContrl = null;
			this.dptLoginDate.FoucLeftContrl = null;
			this.dptLoginDate.FoucRightContrl = null;
			this.dptLoginDate.FoucUpContrl = null;
			this.dptLoginDate.Location = new System.Drawing.Point(304, 74);
			this.dptLoginDate.Name = "dptLoginDate";
			this.dptLoginDate.Size = new System.Drawing.Size(119, 26);
			this.dptLoginDate.TabIndex = 18;
			this.dptLoginDate.Value = "    -  -";
			this.dtpBirthday.FoucDownContrl = null;
			this.dtpBirthday.FoucEnterContrl = null;
			this.dtpBirthday.FoucLeftContrl = null;
			this.dtpBirthday.FoucRightContrl = null;
			this.dtpBirthday.FoucUpContrl = null;
			this.dtpBirthday.Location = new System.Drawing.Point(304, 46);
			this.dtpBirthday.Name = "dtpBirthday";
			this.dtpBirthday.Size = new System.Drawing.Size(119, 26);
			this.dtpBirthday.TabIndex = 17;
			this.dtpBirthday.Value = "    -  -";
			this.txtName.FoucDownContrl = null;
			this.txtName.FoucEnterContrl = null;
			this.txtName.FoucLeftContrl = null;
			this.txtName.FoucRightContrl = null;
			this.txtName.FoucUpContrl = null;
			this.txtName.Location = new System.Drawing.Point(77, 46);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(133, 21);
			this.txtName.TabIndex = 15;
			this.txtDiscount.FoucDownContrl = null;
			this.txtDiscount.FoucEnterContrl = null;
			this.txtDiscount.FoucLeftContrl = null;
			this.txtDiscount.FoucRightContrl = null;
			this.txtDiscount.FoucUpContrl = null;
			this.txtDiscount.Location = new System.Drawing.Point(77, 47);
			this.txtDiscount.Name = "txtDiscount";
			this.txtDiscount.Size = new System.Drawing.Size(109, 21);
			this.txtDiscount.TabIndex = 43;
			this.lblBirthday.AutoSize = true;
			this.lblBirthday.Location = new System.Drawing.Point(245, 49);
			this.lblBirthday.Name = "lblBirthday";
			this.lblBirthday.Size = new System.Drawing.Size(53, 12);
			this.lblBirthday.TabIndex = 10;
			this.lblBirthday.Text = "出生日期";
			this.lblLoginDate.AutoSize = true;
			this.lblLoginDate.Location = new System.Drawing.Point(245, 79);
			this.lblLoginDate.Name = "lblLoginDate";
			this.lblLoginDate.Size = new System.Drawing.Size(53, 12);
			this.lblLoginDate.TabIndex = 7;
			this.lblLoginDate.Text = "申请时间";
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(18, 103);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(29, 12);
			this.lblAddress.TabIndex = 4;
			this.lblAddress.Text = "地址";
			this.error.ContainerControl = this;
			this.error.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("error.Icon");
			this.nebCash.DecimalLength = 2;
			this.nebCash.FoucDownContrl = null;
			this.nebCash.FoucEnterContrl = null;
			this.nebCash.FoucLeftContrl = null;
			this.nebCash.FoucRightContrl = null;
			this.nebCash.FoucUpContrl = null;
			this.nebCash.Location = new System.Drawing.Point(89, 408);
			this.nebCash.Name = "nebCash";
			this.nebCash.ReadOnly = true;
			this.nebCash.Size = new System.Drawing.Size(100, 21);
			this.nebCash.TabIndex = 41;
			this.nebCash.Text = "0.00";
			this.cboIsEffective.AutoSize = true;
			this.cboIsEffective.Location = new System.Drawing.Point(6, -2);
			this.cboIsEffective.Name = "cboIsEffective";
			this.cboIsEffective.Size = new System.Drawing.Size(72, 16);
			this.cboIsEffective.TabIndex = 44;
			this.cboIsEffective.Text = "是否启用";
			this.cboIsEffective.UseVisualStyleBackColor = true;
			this.rdoWoman.AutoSize = true;
			this.rdoWoman.Location = new System.Drawing.Point(77, 77);
			this.rdoWoman.Name = "rdoWoman";
			this.rdoWoman.Size = new System.Drawing.Size(35, 16);
			this.rdoWoman.TabIndex = 14;
			this.rdoWoman.TabStop = true;
			this.rdoWoman.Text = "女";
			this.rdoWoman.UseVisualStyleBackColor = true;
			this.rdoMan.AutoSize = true;
			this.rdoMan.Location = new System.Drawing.Point(148, 77);
			this.rdoMan.Name = "rdoMan";
			this.rdoMan.Size = new System.Drawing.Size(35, 16);
			this.rdoMan.TabIndex = 13;
			this.rdoMan.TabStop = true;
			this.rdoMan.Text = "男";
			this.rdoMan.UseVisualStyleBackColor = true;
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(18, 49);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(29, 12);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "姓名";
			this.lblSex.AutoSize = true;
			this.lblSex.Location = new System.Drawing.Point(18, 79);
			this.lblSex.Name = "lblSex";
			this.lblSex.Size = new System.Drawing.Size(29, 12);
			this.lblSex.TabIndex = 12;
			this.lblSex.Text = "性别";
			this.txtID.FoucDownContrl = null;
			this.txtID.FoucEnterContrl = null;
			this.txtID.FoucLeftContrl = null;
			this.txtID.FoucRightContrl = null;
			this.txtID.FoucUpContrl = null;
			this.txtID.Location = new System.Drawing.Point(77, 20);
			this.txtID.MaxLength = 20;
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(109, 21);
			this.txtID.TabIndex = 31;
			this.txtRemarks.FoucDownContrl = null;
			this.txtRemarks.FoucEnterContrl = null;
			this.txtRemarks.FoucLeftContrl = null;
			this.txtRemarks.FoucRightContrl = null;
			this.txtRemarks.FoucUpContrl = null;
			this.txtRemarks.Location = new System.Drawing.Point(77, 104);
			this.txtRemarks.Multiline = true;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Size = new System.Drawing.Size(346, 39);
			this.txtRemarks.TabIndex = 32;
			this.rdoID.AutoSize = true;
			this.rdoID.Location = new System.Drawing.Point(18, 15);
			this.rdoID.Name = "rdoID";
			this.rdoID.Size = new System.Drawing.Size(47, 16);
			this.rdoID.TabIndex = 40;
			this.rdoID.Text = "卡号";
			this.rdoID.UseVisualStyleBackColor = true;
			this.rdoID.CheckedChanged += new System.EventHandler(this.rdoID_CheckedChanged);
			this.lblID.AutoSize = true;
			this.lblID.Location = new System.Drawing.Point(18, 24);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(41, 12);
			this.lblID.TabIndex = 28;
			this.lblID.Text = "会员号";
			this.rdoIdentityCard.AutoSize = true;
			this.rdoIdentityCard.Location = new System.Drawing.Point(18, 41);
			this.rdoIdentityCard.Name = "rdoIdentityCard";
			this.rdoIdentityCard.Size = new System.Drawing.Size(71, 16);
			this.rdoIdentityCard.TabIndex = 39;
			this.rdoIdentityCard.Text = "身份证号";
			this.rdoIdentityCard.UseVisualStyleBackColor = true;
			this.rdoIdentityCard.CheckedChanged += new System.EventHandler(this.rdoIdentityCard_CheckedChanged);
			this.btnFind.Location = new System.Drawing.Point(386, 35);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(75, 23);
			this.btnFind.TabIndex = 38;
			this.btnFind.Text = "查找";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			this.txtFindIdentityCard.Enabled = false;
			this.txtFindIdentityCard.FoucDownContrl = null;
			this.txtFindIdentityCard.FoucEnterContrl = null;
			this.txtFindIdentityCard.FoucLeftContrl = null;
			this.txtFindIdentityCard.FoucRightContrl = null;
			this.txtFindIdentityCard.FoucUpContrl = null;
			this.txtFindIdentityCard.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtFindIdentityCard.Location = new System.Drawing.Point(100, 39);
			this.txtFindIdentityCard.MaxLength = 18;
			this.txtFindIdentityCard.Name = "txtFindIdentityCard";
			this.txtFindIdentityCard.Size = new System.Drawing.Size(133, 21);
			this.txtFindIdentityCard.TabIndex = 37;
			this.txtFindIdentityCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindIdentityCard_KeyDown);
			this.txtFindID.Enabled = false;
			this.txtFindID.FoucDownContrl = null;
			this.txtFindID.FoucEnterContrl = null;
			this.txtFindID.FoucLeftContrl = null;
			this.txtFindID.FoucRightContrl = null;
			this.txtFindID.FoucUpContrl = null;
			this.txtFindID.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtFindID.Location = new System.Drawing.Point(100, 10);
			this.txtFindID.MaxLength = 20;
			this.txtFindID.Name = "txtFindID";
			this.txtFindID.Size = new System.Drawing.Size(133, 21);
			this.txtFindID.TabIndex = 36;
			this.txtFindID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindID_KeyDown);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 411);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 34;
			this.label1.Text = "可返金额";
			this.gpbBaseInfo.Controls.Add(this.txtDrugName);
			this.gpbBaseInfo.Controls.Add(this.lblDrugName);
			this.gpbBaseInfo.Controls.Add(this.txtIdentityCard);
			this.gpbBaseInfo.Controls.Add(this.lblIdentityCard);
			this.gpbBaseInfo.Controls.Add(this.txtAddress);
			this.gpbBaseInfo.Controls.Add(this.dptLoginDate);
			this.gpbBaseInfo.Controls.Add(this.dtpBirthday);
			this.gpbBaseInfo.Controls.Add(this.txtName);
			this.gpbBaseInfo.Controls.Add(this.rdoWoman);
			this.gpbBaseInfo.Controls.Add(this.rdoMan);
			this.gpbBaseInfo.Controls.Add(this.lblName);
			this.gpbBaseInfo.Controls.Add(this.lblSex);
			this.gpbBaseInfo.Controls.Add(this.lblBirthday);
			this.gpbBaseInfo.Controls.Add(this.lblLoginDate);
			this.gpbBaseInfo.Controls.Add(this.lblAddress);
			this.gpbBaseInfo.Enabled = false;
			this.gpbBaseInfo.Location = new System.Drawing.Point(12, 90);
			this.gpbBaseInfo.Name = "gpbBaseInfo";
			this.gpbBaseInfo.Size = new System.Drawing.Size(451, 136);
			this.gpbBaseInfo.TabIndex = 35;
			this.gpbBaseInfo.TabStop = false;
			this.gpbBaseInfo.Text = "基本资料";
			this.txtDrugName.Location = new System.Drawing.Point(304, 20);
			this.txtDrugName.Name = "txtDrugName";
			this.txtDrugName.Size = new System.Drawing.Size(119, 21);
			this.txtDrugName.TabIndex = 27;
			this.lblDrugName.AutoSize = true;
			this.lblDrugName.Location = new System.Drawing.Point(245, 23);
			this.lblDrugName.Name = "lblDrugName";
			this.lblDrugName.Size = new System.Drawing.Size(53, 12);
			this.lblDrugName.TabIndex = 26;
			this.lblDrugName.Text = "药房名称";
			this.lblRemarks.AutoSize = true;
			this.lblRemarks.Location = new System.Drawing.Point(18, 107);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(29, 12);
			this.lblRemarks.TabIndex = 29;
			this.lblRemarks.Text = "备注";
			this.lblCash.AutoSize = true;
			this.lblCash.Location = new System.Drawing.Point(18, 78);
			this.lblCash.Name = "lblCash";
			this.lblCash.Size = new System.Drawing.Size(29, 12);
			this.lblCash.TabIndex = 30;
			this.lblCash.Text = "余额";
			this.gpbMember.Controls.Add(this.cboIsEffective);
			this.gpbMember.Controls.Add(this.txtDiscount);
			this.gpbMember.Controls.Add(this.lblDiscount);
			this.gpbMember.Controls.Add(this.txtFraction);
			this.gpbMember.Controls.Add(this.txtCardState);
			this.gpbMember.Controls.Add(this.lblCardState);
			this.gpbMember.Controls.Add(this.lblFraction);
			this.gpbMember.Controls.Add(this.txtCash);
			this.gpbMember.Controls.Add(this.txtRemarks);
			this.gpbMember.Controls.Add(this.txtID);
			this.gpbMember.Controls.Add(this.lblID);
			this.gpbMember.Controls.Add(this.lblRemarks);
			this.gpbMember.Controls.Add(this.lblCash);
			this.gpbMember.Enabled = false;
			this.gpbMember.Location = new System.Drawing.Point(12, 232);
			this.gpbMember.Name = "gpbMember";
			this.gpbMember.Size = new System.Drawing.Size(451, 157);
			this.gpbMember.TabIndex = 33;
			this.gpbMember.TabStop = false;
			this.gpbMember.Text = "会员卡状态";
			this.btnCancel.Location = new System.Drawing.Point(386, 457);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 23);
			this.btnCancel.TabIndex = 32;
			this.btnCancel.Text = "退出";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(289, 457);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 31;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.lblBaseReturn.AutoSize = true;
			this.lblBaseReturn.Location = new System.Drawing.Point(30, 462);
			this.lblBaseReturn.Name = "lblBaseReturn";
			this.lblBaseReturn.Size = new System.Drawing.Size(125, 12);
			this.lblBaseReturn.TabIndex = 42;
			this.lblBaseReturn.Text = "积分返利基数{0}分/元";
			this.lblFractioned.AutoSize = true;
			this.lblFractioned.Location = new System.Drawing.Point(257, 417);
			this.lblFractioned.Name = "lblFractioned";
			this.lblFractioned.Size = new System.Drawing.Size(53, 12);
			this.lblFractioned.TabIndex = 43;
			this.lblFractioned.Text = "剩余积分";
			this.nebFractioned.FoucDownContrl = null;
			this.nebFractioned.FoucEnterContrl = null;
			this.nebFractioned.FoucLeftContrl = null;
			this.nebFractioned.FoucRightContrl = null;
			this.nebFractioned.FoucUpContrl = null;
			this.nebFractioned.Location = new System.Drawing.Point(316, 408);
			this.nebFractioned.Name = "nebFractioned";
			this.nebFractioned.ReadOnly = true;
			this.nebFractioned.Size = new System.Drawing.Size(119, 21);
			this.nebFractioned.TabIndex = 44;
			this.txtPhone.Enabled = false;
			this.txtPhone.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPhone.Location = new System.Drawing.Point(100, 68);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(133, 21);
			this.txtPhone.TabIndex = 46;
			this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhone_KeyDown);
			this.rdoPhone.AutoSize = true;
			this.rdoPhone.Location = new System.Drawing.Point(18, 67);
			this.rdoPhone.Name = "rdoPhone";
			this.rdoPhone.Size = new System.Drawing.Size(83, 16);
			this.rdoPhone.TabIndex = 45;
			this.rdoPhone.TabStop = true;
			this.rdoPhone.Text = "电话或手机";
			this.rdoPhone.UseVisualStyleBackColor = true;
			this.rdoPhone.CheckedChanged += new System.EventHandler(this.rdoPhone_CheckedChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(479, 503);
			base.Controls.Add(this.txtPhone);
			base.Controls.Add(this.rdoPhone);
			base.Controls.Add(this.nebFractioned);
			base.Controls.Add(this.lblFractioned);
			base.Controls.Add(this.lblBaseReturn);
			base.Controls.Add(this.nebCash);
			base.Controls.Add(this.rdoID);
			base.Controls.Add(this.rdoIdentityCard);
			base.Controls.Add(this.btnFind);
			base.Controls.Add(this.txtFindIdentityCard);
			base.Controls.Add(this.txtFindID);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.gpbBaseInfo);
			base.Controls.Add(this.gpbMember);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "ReturnMoneyFrm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "积分返利";
			base.Paint += new System.Windows.Forms.PaintEventHandler(this.ReturnMoneyFrm_Paint);
			base.Shown += new System.EventHandler(this.ReturnMoneyFrm_Shown);
			((System.ComponentModel.ISupportInitialize)this.error).EndInit();
			this.gpbBaseInfo.ResumeLayout(false);
			this.gpbBaseInfo.PerformLayout();
			this.gpbMember.ResumeLayout(false);
			this.gpbMember.PerformLayout();
			this.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
