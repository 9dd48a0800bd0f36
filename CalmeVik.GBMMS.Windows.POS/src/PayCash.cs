/*
 * A modal cash-payment dialog that shows the amount due, takes the amount tendered, and keeps the
 * change field at tendered minus due, enabling OK only while that difference is not negative. On
 * OK the three field texts are copied into the backing fields read through RealPay, Givesmall and
 * Pay, and the change or tendered amount goes to the serial display. When POSConfig.PaySound is
 * set, background threads speak the amounts by splitting each price string into digits and playing
 * one wav file per digit or unit, with fixed sleeps between them. If discounting is allowed, the
 * due amount can be edited, and the discount percent is derived from it against the original
 * total.
 */
using  System;
using  System.Threading;
using  System.ComponentModel;
using  System.Drawing;
using  System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Windows.POS.Print;
namespace CalmeVik.GBMMS.Windows.POS
{
	/// <summary>
	/// PayCash 的摘要说明。
	/// </summary>
	public class PayCash : Form
	{
		// 声音字符串(文件路径)
		private const int TIME_SLEEP		= 500;		
		/// <summary>
		/// Sound files are resolved as Application.StartupPath + "\" + this folder + file name.
		/// </summary>
		private const string FILE_PATH = @"wav\"; 
		

		private Label lblPay;
		private Label label2;
		private Label lblGiveSmall;
		private Button btnOk;
		private Button btnCancal;
		private EditNumBox nebPay;
		private EditNumBox nebRealPay;
		private EditNumBox nebGiveSmall;
		private ErrorProvider error;
		private Label lblDiscount;
		private CheckBox chkEdit;
		/// 
		/// 折扣
		/// 
		public decimal Discount
		{
			set{discount=value;}
			get{return discount;}
		}
		/// 
		/// 获得实收款
		/// 
		public string RealPay
		{
			get
			{
				return realPay;	
			}
			set{realPay=value;}
		}
		/// 
		/// 获得找零
		/// 
		public string Givesmall
		{
			get
			{
				return giveSmall;
			}set
			 {
				 giveSmall=value;
			 }
		}
		/// 
		/// 获得应收
		/// 
		public string Pay
		{
			get
			{
				return pay;
			}set
			 {
				 pay=value;
			 }
		}
		// 病人实收金额
		private string realPay="0.00";
		// 病人找零金额
		private string giveSmall="0.00";
		// 病人应付金额
		private string pay="0.00";
		// 折扣
		private decimal discount=100;
        //总应收
		private decimal allCash=0;		
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 构造函数
		/// </summary>
		public PayCash(string allCashs,bool isDiscount)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// ReadOnly is set before Text so that nebPay_TextChanged returns at once for this
			// initial fill and does not compute a discount.
			nebPay.ReadOnly=true;
            nebPay.Text=allCashs;
			// Nothing has been tendered yet, so the change starts as the negative of the amount
			// due; allCashs must parse as a decimal or the constructor throws.
			nebGiveSmall.Text="-"+allCashs; 
			 allCash=decimal.Parse(allCashs); 
			 chkEdit.Enabled=isDiscount;
		}

		/// 
		/// 声音收款
		/// 
		/// 

		public void PaySound(string pay)
		{
			// The 1300 ms sleep after the asynchronous prompt spaces it from the spoken amount
			// that follows.
			Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Pay.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
			Thread.Sleep(1300);
			SoundPrice(pay);
		}

		private void Paying()
		{
			Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Pay.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
			Thread.Sleep(1300);
			SoundPrice(nebPay.Text);
		}
		// 语音播放确认付款
		private void RealCollect() 
		{
			Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"RealCollect.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
		}
		// 语音播放找零
		private void GiveSmall(string small) 
		{
			Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"GiveSmall .wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
			Thread.Sleep(1300);
			SoundPrice(small);
		}
		// 播放价格
		private void SoundPrice(string price) 
		{			
			// Reads the integer part left to right; length is the count of digits still unread, so
			// the current digit's place is length (1 = yuan, 5 = ten-thousand). For "105" it
			// speaks: one, hundred, zero, five, yuan.
			int tenthousand=1;
			string priceTemp=price;
			string[] priceArray=priceTemp.Split('.');
			int length=priceArray[0].Length;
			while(length>0) 
			{
				// 如果是 0
				if(priceArray[0].Length==1&priceArray[0].Equals("0")) 
				{
					break;
				}

				//循环当前位数的数值
				int nyiwei=int.Parse(priceArray[0].ToCharArray()[priceArray[0].Length-length].ToString());

				// tenthousand holds the digit to the left of the current one, forced to 1 for the
				// first digit and at the thousands place, so a zero is spoken only once after a
				// nonzero digit.
				if((priceArray[0].Length==length|length==4))
					tenthousand=1;
				else
					tenthousand=int.Parse(priceArray[0].Substring(priceArray[0].Length-length-1,1));

				// GREATER is the value of the current digit and everything to its right. When it
				// is zero, nothing more is spoken except the ten-thousand unit at place 5 and the
				// yuan unit at place 1.
				int GREATER=int.Parse(priceArray[0].Substring(priceArray[0].Length-length));	
				if(GREATER==0)
				{
					if(length==5) 
					{
						SoundUnit(0);
						Thread.Sleep(TIME_SLEEP);
					}
					if(length==1) 
					{
						SoundUnit(1);
						Thread.Sleep(TIME_SLEEP);
					}
				}
				else
				{					
					if(!(tenthousand==0&&nyiwei==0))
					{
						if(length>5) 
						{
							// Above the ten-thousand place, GREATER4 is the digits from here up to
							// that place; if they are all zero, no digit is spoken.
							int GREATER4=int.Parse(priceArray[0].Substring(priceArray[0].Length-length,length-4));
							if(GREATER4!=0) 
							{
								SoundNumber(nyiwei);
								Thread.Sleep(TIME_SLEEP);
							}
						} 
						else 
						{
							SoundNumber(nyiwei);
							Thread.Sleep(TIME_SLEEP);
						}
					}
					// A unit follows every nonzero digit, and always at place 5. Places 6 to 8 map
					// to ten, hundred and thousand through length%5+1, so for "120000" it speaks:
					// one, ten, two, ten-thousand, then yuan. From place 9 up, no unit is spoken.
					if(!(nyiwei==0&length!=5))
					{
						if(length<9) 
						{
							int length2=length%5;
							if(length>5) 
							{
								SoundUnit(length2+1);							
							} 
							else
							{
								SoundUnit(length2);
							}
							Thread.Sleep(TIME_SLEEP);
						}
					}
				}
				length--;
			}
			if(priceArray.Length>1) 
			{
				// A fraction that is all zeros is silent. Otherwise each digit is followed by jiao
				// (j=0) or fen (j=1) when it is nonzero, and a zero in the fen place is not
				// spoken: "50" gives five jiao.
				int jiao=int.Parse(priceArray[1]);
				if(jiao!=0)
				{
					for(int j=0;j<priceArray[1].Length;j++) 
					{
						int oneNum=int.Parse(priceArray[1].ToCharArray()[j].ToString());
						if(!(oneNum==0&&j==1))
						{
							SoundNumber(oneNum);
							Thread.Sleep(TIME_SLEEP);
						}
						if(oneNum!=0)
						{
							SoundUnit(-j-1);
							Thread.Sleep(TIME_SLEEP);
						}
					}
				}
			}
		}
		// 播放单位 
		private void SoundUnit(int unitNum) 
		{
			// Unit codes: 1 yuan, 2 ten, 3 hundred, 4 thousand, 0 ten-thousand, -1 jiao, -2 fen.
			// Any other value plays nothing.
			switch(unitNum) 
			{
				case 1 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Yuan.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 2 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Ten.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 3 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Hundred.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 4 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Thousand.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 0 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"TenThousand.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case -1 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Jiao.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case -2 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Fen.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
			}
		}
		// 播放数字
		private void SoundNumber(int num) 
		{
			// Only single digits 0–9 play a file; any other value is silent.
			switch(num) 
			{
				case 0 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Zero.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 1 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"One.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 2 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Two.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 3 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Three.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 4 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Four.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 5 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Five.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 6 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Six.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 7 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Seven.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 8 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Eight.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
				case 9 : 
					Sound.Play(Application.StartupPath+@"\"+FILE_PATH+"Nine.wav",PlaySoundFlags.FileName | PlaySoundFlags.Async);
					break;
			}
		}
		// 收款和找零
		private void Give() 
		{
			RealCollect();
			Thread.Sleep(1300);
			SoundPrice(nebRealPay.Text);
			// Change is announced only when it is above zero.
			if(float.Parse(nebGiveSmall.Text)>0) GiveSmall(nebGiveSmall.Text);
		}
		
		private void PayCash_Load(object sender, EventArgs e)
		{
			try
			{
				if(POSConfig.PaySound) 
				{
					// Speaking runs on its own thread so the sleeps between sound files do not
					// block the dialog.
					Thread soundThread=new Thread(new ThreadStart(Paying));
					soundThread.Start();
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void nebRealPay_TextChanged(object sender, EventArgs e)
		{
			try 
			{
				error.Clear(); 
				// Recomputed on every edit of the tendered amount. Any parse failure resets the
				// change to the negative due amount, disables OK and flags the input.
				float dif=float.Parse(nebRealPay.Text)-float.Parse(nebPay.Text) ;  
				nebGiveSmall.Text =Convert.ToString(dif); 
				if(dif>=0)
				{
					
					btnOk.Enabled =true; 
				}else
				{
					btnOk.Enabled =false; 
				}

			}
			catch
			{
				nebGiveSmall.Text="-"+nebPay.Text;
				btnOk.Enabled =false; 
				error.SetError(nebRealPay, "输入数据错误！");
			}
		}

		private void nebRealPay_KeyDown(object sender, KeyEventArgs e)
		{
			try 
			{
				error.Clear();  
				if(e.KeyCode==Keys.Return) 
				{  
					// Enter acts as OK only when the change is not negative. Otherwise validation
					// runs with null arguments just to show the error; the validator does not read
					// e.
					if(float.Parse(nebGiveSmall.Text)>=0) 
					{ 
						btnOk_Click(sender,e);             
					}
					else 
					{
						nebRealPay_Validating(null,null); 
					} 
				} 
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only sets error messages and never sets e.Cancel, so focus can still leave the field.
		/// The checks run in order: negative, zero, then short by the change being below zero.
		/// </summary>
		private void nebRealPay_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				error.Clear();  
				float num=Convert.ToSingle(nebRealPay.Text); 
				if(num<0)
				{
					error.SetError(nebRealPay, "不能为负数！");
					return;
				}
				if(num==0)
				{
					error.SetError(nebRealPay, "未录入实收金额！");
					return;
				}
				if(float.Parse(nebGiveSmall.Text)<0) 
				{ 
					error.SetError(nebRealPay, "金额不足！");
				}
				else 
					error.SetError(nebRealPay, ""); 
			}
			catch
			{
				error.SetError(nebRealPay, "输入数据错误！");
			}
		}


		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				if(nebRealPay.Value==0)
				{
					error.SetError(nebRealPay, "请录入实收金额！");
					return;
				}

				if(POSConfig.PaySound)
				{
					Thread soundThread=new Thread(new ThreadStart(Give));
					soundThread.Start(); 
				}

				// These texts are what a caller reads through RealPay, Givesmall and Pay after the
				// dialog returns.
				realPay=nebRealPay.Text;
				giveSmall=nebGiveSmall.Text;
				pay=nebPay.Text;

				#region 串口显示
				try
				{
					if(!POSConfig.PoleDisplayer) 
					{
						// Exact text comparison: the tendered amount is displayed only when the
						// change text is literally "0.00"; otherwise the change is displayed.
						if(giveSmall.Equals("0.00")) 
						{
							SerialPortOutput.RealPay(realPay);
						}
						else 
						{
							SerialPortOutput.GiveSmall(giveSmall);
						}
					}
				}
				catch
				{}
				#endregion
				DialogResult=DialogResult.OK;
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
				DialogResult=DialogResult.No;
			}
		}


		/// <summary>
		/// Returning true consumes the key. F2 mirrors the Enter rule of nebRealPay_KeyDown, and
		/// Home opens the due amount for editing only if both SysDispositionFCD.IsPayDiscount and
		/// the constructor's isDiscount flag allow it.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Escape:
					this.Close();
					return true;
				case Keys.F2:
					btnOk.Focus();
					if(float.Parse(nebGiveSmall.Text)>=0) 
					{
                        btnOk_Click(null,null);
					}
					return true;
				case Keys.Home:
					if(SysDispositionFCD.IsPayDiscount) 
					{
						
						if(chkEdit.Enabled)
						{
							chkEdit.Checked=true;
							nebPay.ReadOnly=false;
							nebPay.Enabled=true;
							nebPay.Focus();
						}
					}
					return true;
				default:
					break;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		private void PayCash_Shown(object sender, EventArgs e)
		{
			nebRealPay.Focus();
		}

		private void btnCancal_Click(object sender, EventArgs e)
		{
			
		}

		private void nebPay_TextChanged(object sender, EventArgs e)
		{
			// Returning while read-only means only manual edits after unlocking recompute the
			// change and the discount.
			if(nebPay.ReadOnly)return;

			float parsed;
			if(!float.TryParse(nebRealPay.Text,out parsed)||!float.TryParse(nebPay.Text,out parsed))
			{
				btnOk.Enabled =false; 
				return;
			}

			error.Clear(); 
			float dif=float.Parse(nebRealPay.Text)-float.Parse(nebPay.Text) ;  
			nebGiveSmall.Text =Convert.ToString(dif);
			float num=float.Parse(nebPay.Text);
			 
			 if(num>0)
			  {
                // Discount is the due amount as a percentage of the original total, rounded to 3
                // places: a total of 200 with 180 due gives 90.000, shown as "90%". Values above
                // 100 are shown as "100%" but are kept, so nebPay_Validating can reject them.
                discount=Math.Round(((decimal)num*100)/allCash,3);
				if(discount<=100)
					lblDiscount.Text=Math.Truncate(discount).ToString()+"%";
				else
					lblDiscount.Text="100%";
			  }
			
			if(dif>=0)
			{
                
				btnOk.Enabled =true; 
			}else
			{
				btnOk.Enabled =false; 
			}
			
		}

		private void nebPay_Validating(object sender, CancelEventArgs e)
		{
			error.Clear();
			// All three checks share one error slot on nebPay, so a later failing check replaces
			// the message of an earlier one. Each failure cancels, which keeps focus in the field.
			if(discount>100) 
			{
				error.SetError(nebPay,"输入的应付款已经超出实际应付款："+allCash.ToString("0.00"));
				e.Cancel=true;
			}
			if(discount<SysDispositionFCD.MinDiscount) 
			{
				error.SetError(nebPay,"已经低于允许的最低折扣："+SysDispositionFCD.MinDiscount.ToString()+"%");
				e.Cancel=true;
			}
			if(nebPay.Value<=0) 
			{
				error.SetError(nebPay,"未输入应付款或输入不正确！");
				e.Cancel=true;
			}
		}

		private void chkEdit_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking makes the field read-only again but leaves it enabled and does not
			// restore the original amount.
			nebPay.ReadOnly=!chkEdit.Checked;
			if(chkEdit.Checked) 
			{
				nebPay.Enabled=true;
				nebPay.Focus();
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayCash));
			this.lblPay = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblGiveSmall = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancal = new System.Windows.Forms.Button();
			this.error = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblDiscount = new System.Windows.Forms.Label();
			this.chkEdit = new System.Windows.Forms.CheckBox();
			this.nebGiveSmall = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.nebRealPay = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.nebPay = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPay
			// 
			this.lblPay.AutoSize = true;
			this.lblPay.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblPay.Location = new System.Drawing.Point(23, 53);
			this.lblPay.Name = "lblPay";
			this.lblPay.Size = new System.Drawing.Size(51, 20);
			this.lblPay.TabIndex = 0;
			this.lblPay.Text = "应付";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(23, 110);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "实收";
			// 
			// lblGiveSmall
			// 
			this.lblGiveSmall.AutoSize = true;
			this.lblGiveSmall.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
			this.lblGiveSmall.Location = new System.Drawing.Point(23, 161);
			this.lblGiveSmall.Name = "lblGiveSmall";
			this.lblGiveSmall.Size = new System.Drawing.Size(51, 20);
			this.lblGiveSmall.TabIndex = 2;
			this.lblGiveSmall.Text = "找零";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(105, 230);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(81, 32);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "确定(F2)";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancal
			// 
			this.btnCancal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancal.Location = new System.Drawing.Point(201, 230);
			this.btnCancal.Name = "btnCancal";
			this.btnCancal.Size = new System.Drawing.Size(81, 32);
			this.btnCancal.TabIndex = 4;
			this.btnCancal.Text = "取消(ESC)";
			this.btnCancal.UseVisualStyleBackColor = true;
			this.btnCancal.Click += new System.EventHandler(this.btnCancal_Click);
			// 
			// error
			// 
			this.error.ContainerControl = this;
			this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
			// 
			// lblDiscount
			// 
			this.lblDiscount.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblDiscount.ForeColor = System.Drawing.Color.Red;
			this.lblDiscount.Location = new System.Drawing.Point(220, -1);
			this.lblDiscount.Name = "lblDiscount";
			this.lblDiscount.Size = new System.Drawing.Size(81, 48);
			this.lblDiscount.TabIndex = 8;
			this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkEdit
			// 
			this.chkEdit.AutoSize = true;
			this.chkEdit.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.chkEdit.Location = new System.Drawing.Point(78, 21);
			this.chkEdit.Name = "chkEdit";
			this.chkEdit.Size = new System.Drawing.Size(144, 16);
			this.chkEdit.TabIndex = 9;
			this.chkEdit.Text = "修改应付总价平摊打折";
			this.chkEdit.UseVisualStyleBackColor = true;
			this.chkEdit.CheckedChanged += new System.EventHandler(this.chkEdit_CheckedChanged);
			// 
			// nebGiveSmall
			// 
			this.nebGiveSmall.DecimalLength = 2;
			this.nebGiveSmall.Enabled = false;
			this.nebGiveSmall.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
			this.nebGiveSmall.FoucDownContrl = null;
			this.nebGiveSmall.FoucEnterContrl = null;
			this.nebGiveSmall.FoucLeftContrl = null;
			this.nebGiveSmall.FoucRightContrl = null;
			this.nebGiveSmall.FoucUpContrl = null;
			this.nebGiveSmall.Location = new System.Drawing.Point(78, 161);
			this.nebGiveSmall.Name = "nebGiveSmall";
			this.nebGiveSmall.ReadOnly = true;
			this.nebGiveSmall.Size = new System.Drawing.Size(154, 30);
			this.nebGiveSmall.TabIndex = 7;
			this.nebGiveSmall.Text = "0.00";
			// 
			// nebRealPay
			// 
			this.nebRealPay.DecimalLength = 2;
			this.nebRealPay.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
			this.nebRealPay.FoucDownContrl = null;
			this.nebRealPay.FoucEnterContrl = null;
			this.nebRealPay.FoucLeftContrl = null;
			this.nebRealPay.FoucRightContrl = null;
			this.nebRealPay.FoucUpContrl = null;
			this.nebRealPay.Location = new System.Drawing.Point(78, 110);
			this.nebRealPay.Name = "nebRealPay";
			this.nebRealPay.Size = new System.Drawing.Size(154, 30);
			this.nebRealPay.TabIndex = 6;
			this.nebRealPay.Text = "0.00";
			this.nebRealPay.TextChanged += new System.EventHandler(this.nebRealPay_TextChanged);
			this.nebRealPay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebRealPay_KeyDown);
			this.nebRealPay.Validating += new System.ComponentModel.CancelEventHandler(this.nebRealPay_Validating);
			// 
			// nebPay
			// 
			this.nebPay.DecimalLength = 2;
			this.nebPay.Enabled = false;
			this.nebPay.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
			this.nebPay.FoucDownContrl = this.nebRealPay;
			this.nebPay.FoucEnterContrl = this.nebRealPay;
			this.nebPay.FoucLeftContrl = this.nebRealPay;
			this.nebPay.FoucRightContrl = this.nebRealPay;
			this.nebPay.FoucUpContrl = this.nebRealPay;
			this.nebPay.Location = new System.Drawing.Point(78, 53);
			this.nebPay.Name = "nebPay";
			this.nebPay.Size = new System.Drawing.Size(154, 30);
			this.nebPay.TabIndex = 5;
			this.nebPay.Text = "0.00";
			this.nebPay.TextChanged += new System.EventHandler(this.nebPay_TextChanged);
			this.nebPay.Validating += new System.ComponentModel.CancelEventHandler(this.nebPay_Validating);
			// 
			// PayCash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(305, 274);
			this.ControlBox = false;
			this.Controls.Add(this.chkEdit);
			this.Controls.Add(this.lblDiscount);
			this.Controls.Add(this.nebGiveSmall);
			this.Controls.Add(this.nebRealPay);
			this.Controls.Add(this.nebPay);
			this.Controls.Add(this.btnCancal);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblGiveSmall);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblPay);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PayCash";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "收款";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.PayCash_Load);
			this.Shown += new System.EventHandler(this.PayCash_Shown);
			((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
