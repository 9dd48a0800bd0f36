/*
 * Holds one returned-item record with the original sale's ConsumptionID, BarCode, prices, count
 * and dates, plus the return date, worker and reason; it has no field marked Primarykey.
 */
using System;
using CalmeVik.GBMMS.ORMapping;

namespace CalmeVik.GBMMS.Model
{
    [Serializable]
    [Mapping("ReturnedMedicine")]
    public class ReturnedMedicine
    {
        public string ConsumptionID;
        public string BarCode;
        public float InPrice;             //进价
        public float OutPrice;            //出价（零售价）
        public float Count;               //数量
        public float Discount;            //折扣
        public string PayWay;             //付款方式
        public DateTime RetailDate;       //零售日期
        public string RetailWorker;       //零售人
        public DateTime ReturnDate;       //退药日期
        public string ReturnWorker;       //退药人
        public string UnitCode;           //药品单位
        public string Reason;             //退药原因
        public DateTime InStorageDate;    //入库日期
    }
}
