using  System;
using  System.Windows.Forms;

using CalmeVik.CSharp.Ctrl;

using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Common;
using GBMMSModel = CalmeVik.GBMMS.Model;


namespace CalmeVik.GBMMS.Windows.POS
{
	/// <summary>
	/// SellMedicine 的摘要说明。
	/// </summary>
	public partial class SellMedicine : Form
	{
		//进货时药剂无监管码记录类
		private class LimiteMdc
		{
			/// <summary>
			/// Holds a product's bar code and name with two counters, a limit and a sold count,
			/// both starting at zero.
			/// </summary>
			public LimiteMdc()
			{}

			public string BarCode;
			public string Name;
			public int LimiteCount=0;
			public int SellCount=0;
		}
		// 改变用户
		public delegate void ChangeUserHandler();
		/// 监管码输入框的键盘事件（输入监管码）
		private void txtSupervisionCode_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{

				if(e.KeyCode==Keys.Enter)
				{
					// Only a 20-character code counts as a scan. Any other length is cleared
					// without a message, so a partial or doubled scan is dropped quietly.
					if(txtSupervisionCode.Text.Length != 20 )
					{
						txtSupervisionCode.Text="";
						return ;
					}
					// A code that is already in the sale list is refused with a warning, so one
					// package cannot be sold twice.
					if(IsExistSupervisionCode(txtSupervisionCode.Text))
					{
						MessageBox.Show("该药品已经扫描，请扫描其他药品！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						txtSupervisionCode.Text="";
						return ;
					}
					string barCode=txtSupervisionCode.Text;
					// The lookup key is the first 8 characters when the code starts with "820" or "89",
					// otherwise the first 7. The test looks only at the start of the code,
					// not the rest of the string.
					if(txtSupervisionCode.Text.StartsWith("820",StringComparison.Ordinal) || txtSupervisionCode.Text.StartsWith("89",StringComparison.Ordinal))
					{
						barCode=txtSupervisionCode.Text.Substring(0,8);
					}
					else
					{
						barCode=txtSupervisionCode.Text.Substring(0,7);
					}					
					
					ctrlFouc=txtSupervisionCode;
					
					if(!FindBarCode(txtSupervisionCode.Text,barCode))
					{
						txtSupervisionCode.Text="";
						return ;
					}
					ctrlFouc.Focus();
					// This writes to the first selected grid row, so FindBarCode must leave the
					// matching row selected. If no row is selected, the indexer throws and the
					// catch below shows the error.
					dgvSellList.SelectedRows[0].Cells["SupervisionCode"].Value=txtSupervisionCode.Text;					
					ReCompute();
					ScanSound();
					txtSupervisionCode.Text="";
				}
			
			}
			catch(Exception err)
			{
				// The flag is reset so that a failed scan does not leave it set.
				oneTime=false;
				MessageBox.Show(err.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

		}
	}
}
