/*
 * Defines the printer contract and the receipt data handed to it. Every virtual method on
 * PrintTicketBase does nothing or returns an empty default, so a concrete printer overrides only
 * the receipt, shift-handover, over-width, text and cash-drawer operations it supports. Ticket
 * carries the receipt fields as preformatted strings plus optional Western and Chinese medicine
 * TicketData, and GetItemParm flattens them into a key-to-text dictionary. BillData is a separate
 * field bag holding staff names, signature flags and totals.
 */
using System.Collections.Generic;
using System.Linq;

namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// POS打印基类
    /// 
    /// 子类的必须先派生此类
    /// </summary>
    public abstract class PrintTicketBase
    {
        // 测试打印方法
        public virtual void TestPrint(string txtPrint) { }

        /// <summary>
        /// 订单打印,补充打印费用和生成打印格式
        /// </summary>
        /// <param name="ticket"></param>
        public virtual void Print(Ticket ticket) { }

        /// <summary>
        /// Overload for shift-handover data; a call with a bare null literal does not compile
        /// because neither Print overload is more specific.
        /// </summary>
        public virtual void Print(WorkTicket ticket) { }

        /// <summary>
        /// POS纸超幅打印
        /// </summary>
        /// <param name="sender">传入sender即可</param>
        /// <param name="e">打印页事件参数</param>
        /// <param name="ticket">打印数据</param>
        public virtual void PrintOverHand(object sender, System.Drawing.Printing.PrintPageEventArgs e,
            WorkTicket ticket) { }

        /// <summary>
        /// 进行打印排版
        /// </summary>
        /// <param name="ticket">消费单</param>
        /// <returns>打印格式</returns>
        public virtual System.Drawing.Printing.PrintDocument TestPrint(Ticket ticket)
        {
            // Returns a new, unconfigured PrintDocument so callers get a non-null object even when
            // a subclass does not override this.
            return new System.Drawing.Printing.PrintDocument();
        }

        // 获取打印的TXT文件内容 
        public virtual string GetPrintTXT()
        {
            // Returns an empty string rather than null when no text output is implemented.
            return "";
        }

        // 开钱箱
        public virtual void OpenCashBox(int boxType, string boxPort)
        {
        }
    }
    /// <summary>
    /// 消费单数据集合，用于输出打印
    /// </summary>
    public class Ticket
    {
        /// <summary>
        /// 设定打印类上的数据集合，数据集合以文本索引链
        /// </summary>
        /// <returns>文本索引数据集合</returns>
        public Dictionary<string, string> GetItemParm()
        {
            // Builds a fresh dictionary on each call, so later changes to the fields are picked up
            // only by calling again.
            Dictionary<string, string> Parm = new Dictionary<string, string>();

            // Some key names differ from field names: SalesmanID comes from LoginID, GiveSmall
            // from Givesmall and MemberID from CardID. Each key is added once, so Add never meets
            // a duplicate here.
            Parm.Add("SalesmanID", LoginID);
            Parm.Add("Salesman", LoginName);
            Parm.Add("Pay", Pay);
            Parm.Add("RealPay", RealPay);
            Parm.Add("GiveSmall", Givesmall);
            Parm.Add("PayWay", PayWay);
            Parm.Add("SumFraction", SumFraction);
            Parm.Add("Fraction", Fraction);
            Parm.Add("MemberID", CardID);
            Parm.Add("MemberName", MemberName);
            Parm.Add("MemberCash", MemberCash);
            Parm.Add("Substantial", Substantial);
            // The X_ keys appear only when MdcData is set and has a non-empty ConsumptionID, so
            // readers must check that a key exists before looking it up.
            if (MdcData != null)
            {
                if (!string.IsNullOrEmpty(MdcData.ConsumptionID))
                {
                    // Keeps everything after the first ten characters: a 14-character ID gives its
                    // last 4. An ID of exactly ten characters gives an empty string, and a shorter
                    // one makes Substring throw.
                    Parm.Add("X_SerialNumber", MdcData.ConsumptionID.Substring(10));
                    Parm.Add("X_Fraction", MdcData.Fraction);
                    Parm.Add("X_Sum", MdcData.Sum);
                    Parm.Add("X_Substantial", MdcData.Substantial);
                    Parm.Add("X_ConsumptionID", MdcData.ConsumptionID);
                }
            }
            // Same rule as the Western block: the Z_ keys exist only when the Chinese data has a
            // consumption ID.
            if (MdcChsData != null)
            {
                if (!string.IsNullOrEmpty(MdcChsData.ConsumptionID))
                {
                    Parm.Add("Z_SerialNumber", MdcChsData.ConsumptionID.Substring(10));
                    Parm.Add("Z_Fraction", MdcChsData.Fraction);
                    Parm.Add("Z_Sum", MdcChsData.Sum);
                    Parm.Add("Z_Substantial", MdcChsData.Substantial);
                    Parm.Add("Z_ConsumptionID", MdcChsData.ConsumptionID);
                }
            }
            return Parm;
        }

        /// <summary>
        /// GetItemParm never reads MDCType; which X_ and Z_ keys appear depends only on MdcData and
        /// MdcChsData.
        /// </summary>
        public MdcType MDCType = MdcType.Shared;		// 给一个初始值，防止使用的时候不选择类型
        public TicketData MdcData = null;			// 西药的数据
        public TicketData MdcChsData = null;			// 中药的数据
		
		public bool IsChsDetail = true;                 // 是否打印药品数据清单

        public string   Head = "";						// 药店或单位名,程序亦可直接设置
        public string   Title = "消费单";					// 标题
		public string	PaperSize = "58mm";				    // 纸张类型

        /// <summary>
        /// Still exported by GetItemParm under the key SalesmanID.
        /// </summary>
        public string   LoginID = "0";					// 收银员的登录，该成员不对打印
        public string   Pay = "0.00";					// 付款总金额
        public string   RealPay = "0.00";				// 实际消费总金额
		public string	Givesmall = "0.00";				// 找零金额
        public string   PayWay = "现金";				// 支付方式
        public string   SumFraction = "0.00";		    // 总优惠金额
        public string   Address = "";				    // 药店的地址
        public string   Telephone = "";				        // 药店的电话

        public string   Root1 = "谢谢惠顾！祝您健康！";	// 药店定制的广告信息1
        public string   Root2 = "谢谢惠顾！祝您健康！";	// 药店定制的广告信息2
        public string   Root3 = "谢谢惠顾！祝您健康！";	// 药店定制的广告信息3
        public int      PosEndBlank = 3;				// 打印结尾空行数
		
		public string   Fraction = "0.00";			// 优惠度
		public string   MemberName = "";			// 会员姓名
		public string   MemberCash = "0.00";		// 会员余额
		public string   Substantial = "0.00";		// 实收
		public string   LoginName = "";				// 收银员姓名
		public string   CardID = "";				// 卡的ID
    }

    /// <summary>
    /// Sum is a double while LargeSum and Fraction are strings; no member here derives one from
    /// another, so callers must keep them consistent.
    /// </summary>
    public class BillData
    {
        public bool IsMdc = false;				// 是否药品
		public int Style = 0;				// 打印样式
		public string ConsumptionID = "";		// 消费单号
		public string Customer = "";		// 客户
		public string Title = "";			// 标题
		public string Head = "";			// 单位名
		public string Maker = "";			// 开单
		public string Worker = "";			// 营业员
		public string Sender = "";			// 出货
		public string Checker = "";			// 当班
		public bool FaxdWorker = false;			// 营业员签名
		public bool FaxdSender = false;			// 出货签名
		public bool FaxdChecker = false;		// 当班签名
		public string Foot = "";			// 单位地址
		public string End = "";				// 结束语
		public string PayWay = "";          // 支付方式
		public double Sum = 0;				// 总金额
		public string LargeSum = "零";		// 大写汉字金额
		public string Fraction = "0.00";	  // 优惠
		public string DrugName = "";		// 药品名
    }
}
