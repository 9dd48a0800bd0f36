/*
 * Holds the per-item details a pharmacy receipt needs, in two independent plain data classes:
 * MedicineDetail for Western medicine and ChineseMedicineDetail for Chinese medicine. Each
 * property only reads or writes its backing field, with no validation or computation. Neither
 * class calls the other, and no state is shared between them. The two classes differ in their
 * defaults and fields: MedicineDetail pre-initializes its values, while ChineseMedicineDetail
 * leaves them at language defaults and adds a production area and date. The amount, SUM, is never
 * computed from price, quantity or discount; whoever fills an instance must set it.
 */
using System;

namespace CalmeVik.GBMMS.Windows.POS.PrintBase
{
    /// <summary>
    /// 辅助医院小票打印机打印西药药品信息
    /// </summary>
    public class MedicineDetail
    {
        /// <summary>
        /// These string fields start as empty strings, so their getters return null only if a
        /// caller assigns null.
        /// </summary>
        private string barCode = ""; //药品本位码
        public string BarCode
        {
            get { return barCode; }
            set { barCode = value; }
        }

        private string name = ""; //名称
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string licenseTitle = ""; //批文
        public string LicenseTitle
        {
            get { return licenseTitle; }
            set { licenseTitle = value; }
        }

        private string productionFactory = ""; //厂家
        public string ProductionFactory
        {
            get { return productionFactory; }
            set { productionFactory = value; }
        }

        private string location = ""; //货位、药柜号
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        private string effectiveDate = ""; //有效期
        public string EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }

        private string standards = ""; //规格
        public string Standards
        {
            get { return standards; }
            set { standards = value; }
        }

        private string drugForm = ""; //剂型
        public string DrugForm
        {
            get { return drugForm; }
            set { drugForm = value; }
        }

        private string unit = ""; //单位
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        private string batchNumber = ""; //批号、批次
        public string BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }

        /// <summary>
        /// Price and Discount are float while SUM is decimal, and no member converts between them.
        /// </summary>
        private float price = 0; //价格
        public float Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// Defaults to 1, so an item whose quantity is never set counts as one unit. It is an int
        /// here, unlike the float Count in ChineseMedicineDetail.
        /// </summary>
        private int count = 1; //数量
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        private float discount = 0; //折扣率
        public float Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        /// <summary>
        /// 计价分数（1/10，1/24，1/60)
        /// </summary>
        private float fraction = 100; //分数
        /// <summary>
        /// Defaults to 100. Nothing in this class multiplies or divides by it; it is only stored
        /// for the receipt.
        /// </summary>
        public float Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }

        /// <summary>
        /// Starts at 0 and is not kept in step with Price, Count, Discount or Fraction, so changing
        /// those leaves SUM unchanged.
        /// </summary>
        private decimal sum = 0; //金额
        public decimal SUM
        {
            get { return sum; }
            set { sum = value; }
        }

        /// <summary>
        /// This field has no initializer, so unlike the other strings in this class Type reads null
        /// until it is assigned.
        /// </summary>
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }

    /// <summary>
    /// 辅助医院小票打印机打印药品信息
    /// </summary>
    public class ChineseMedicineDetail
    {
        /// <summary>
        /// None of these fields has an initializer. Strings read null and numbers read 0 until
        /// assigned, including Count and Fraction, which MedicineDetail defaults to 1 and 100.
        /// </summary>
        private string id;
        private string name;
        private string productionArea;
        private string standards;
        private string unit;
        private float price;
        /// <summary>
        /// A float, so this class can hold fractional quantities.
        /// </summary>
        private float count;
        private float discount;
        private float fraction;
        private string location;
        private string batchNumber;
        private string effectiveDate;
        private string productionFactory;
        private string productionDate;
        private decimal sum;
        /// <summary>
        /// Reads the type field declared at the end of the class; C# lets members refer to fields
        /// declared later in the same class.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string ProductionDate
        {
            get { return productionDate; }
            set { productionDate = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ProductionArea
        {
            get { return productionArea; }
            set { productionArea = value; }
        }

        public string Standards
        {
            get { return standards; }
            set { standards = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public float Price
        {
            get { return price; }
            set { price = value; }
        }

        public float Count
        {
            get { return count; }
            set { count = value; }
        }

        public float Discount
        {
            get { return discount; }
            set { discount = value; }
        }

        public float Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }

        /// <summary>
        /// 药品有效期
        /// </summary>
        public string EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }

        /// <summary>
        /// 药品厂家
        /// </summary>
        public string ProductionFactory
        {
            get { return productionFactory; }
            set { productionFactory = value; }
        }

        /// <summary>
        /// Holds whatever the caller assigns; it is never derived from Price, Count, Discount or
        /// Fraction.
        /// </summary>
        public decimal SUM
        {
            get { return sum; }
            set { sum = value; }
        }
        private string type;
    }
}
