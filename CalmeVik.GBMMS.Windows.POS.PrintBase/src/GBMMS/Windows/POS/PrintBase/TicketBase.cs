/*
 * Holds the order fields shared by the Western and Chinese medicine tickets: IDs, buyer, payment
 * method, totals, discounts, staff names and the order date. Each is a get/set property over a
 * private field with a non-null default. No property validates or derives anything, so values such
 * as the written-out amount and the medicine count stay exactly as callers set them.
 */
using System;

namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// 打印信息基类
    /// </summary>
    public class TicketBase
    {
        /// <summary>
        /// 该订单为多少种药品
        /// </summary>
        public string MedicineCount
        {
            // Text, not a number, starting as "0"; callers format and parse it themselves.
            get { return medicineCount; }
            set { medicineCount = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string MemberAddress
        {
            get { return memberAddress; }
            set { memberAddress = value; }
        }	// 会员地址

        /// <summary>
        /// 会员姓名变量 
        /// </summary>
        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }

        /// <summary>
        /// 消费编号
        /// </summary>
        public string ConsumptionID
        {
            get { return consumptionID; }
            set { consumptionID = value; }
        }

        /// <summary>
        /// 需方
        /// </summary>
        public string Purchasers
        {
            get { return purchasers; }
            set { purchasers = value; }
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string PayWay
        {
            get { return payWay; }
            set { payWay = value; }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public double TotalSum
        {
            // Reads and writes the field named sum, a double that is independent of the string
            // LargeSum.
            get { return sum; }
            set { sum = value; }
        }

        /// <summary>
        /// 大写总金额
        /// </summary>
        public string LargeSum
        {
            // Starts as the character for zero and is never computed from TotalSum here, so
            // setting one leaves the other unchanged.
            get { return largeSum; }
            set { largeSum = value; }
        }

        /// <summary>
        /// 优惠率
        /// </summary>
        public float Fraction
        {
            // Fraction and SumFraction are floats while TotalSum is a double, so storing TotalSum
            // * Fraction into SumFraction needs an explicit float cast.
            get { return fraction; }
            set { fraction = value; }
        }

        /// <summary>
        /// 总优惠金额
        /// </summary>
        public float SumFraction
        {
            get { return sumFraction; }
            set { sumFraction = value; }
        }

        /// <summary>
        /// 营业员
        /// </summary>
        public string Worker
        {
            get { return worker; }
            set { worker = value; }
        }

        /// <summary>
        /// 开单
        /// </summary>
        public string SalesStaff
        {
            get { return salesStaff; }
            set { salesStaff = value; }
        }

        /// <summary>
        /// 开单日期
        /// </summary>
        public DateTime PayDate
        {
            get { return payDate; }
            set { payDate = value; }
        }

        private string consumptionID = "";		// 消费单号
        private string purchasers = "";		// 需方
        private string payWay = "";				// 付款方式
        private double sum = 0;					// 消费总金额
        private string largeSum = "零";			// 大写汉字
        private float fraction = 0;				// 优惠
        private float sumFraction = 0;			// 总优惠
        private string worker = "";				// 营业员
        private string salesStaff = "";			// 开单
        /// <summary>
        /// DateTime.Now is read when the object is built, so an unset PayDate holds the local
        /// construction time, not the print time.
        /// </summary>
        private DateTime payDate = DateTime.Now;	// 开单日期
        private string memberName = "";			// 会员姓名
        private string medicineCount = "0";		// 药品计数

        private string memberAddress = "";		// 会员住址
    }
}
