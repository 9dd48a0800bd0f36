/*
 * Supports the wholesale screen. It builds name/code lists from base info, generates consumption
 * IDs, turns grid rows into Retail or RetailChs records, and moves stock out through the batch
 * business objects. A consumption ID produced here is what the Out* methods stamp on every record
 * they build, and InsertOutContactShop links that same ID to a contact shop. The sale-list methods
 * at the end forward edits to the plain and Chs sale objects. Rows are read from a DataGridView by
 * fixed column names, so the grid must define BarCode or ChsMdcID, SellCount, InPrice, OutPrice,
 * UnitCode, InStorageDate and PriceCode.
 */
using System;
using CalmeVik.GBMMS.BLL;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using System.Windows.Forms;
namespace CalmeVik.GBMMS.Facade
{
    public class WholeSaleFCD
    {
        BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        ConsumptionBLL consumptionBLL = new ConsumptionBLL();

        MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();

        MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();

        RetailBLL retailBLL=new RetailBLL();

        RetailChsBLL retailChsBLL = new RetailChsBLL();

        MemberCardBLL memberCardBLL = new MemberCardBLL();

        OutContactShopBLL outContactShopBLL = new OutContactShopBLL();

        MdcSaleBLL mdcSaleBLL = new MdcSaleBLL();

        MdcChsSaleBLL mdcChsSaleBLL = new MdcChsSaleBLL();

        /// <summary>
        /// Builds one Bind per row, in row order, from the Name and Code columns. An empty table
        /// gives an empty array.
        /// </summary>
        public Bind[] GetOutStorage()
        {
            DataTable dt = baseInfoBLL.GetBaseInfos('C', "CK");
            Bind[] outstorages = new Bind[dt.Rows.Count];
            int index;
            foreach (DataRow row in dt.Rows)
            {
                // The row's position in the table is used as the array slot, so the array has no
                // gaps and matches the table's order.
                index = dt.Rows.IndexOf(row);
                outstorages[index] = new Bind(row["Name"].ToString(), row["Code"].ToString());
            }
            return outstorages;
        }
        /// <summary>
        /// Same construction as GetOutStorage, but with the 'X'/"WL" base-info pair.
        /// </summary>
        public Bind[] GetMdcConnectShop()
        {
            DataTable dt = baseInfoBLL.GetBaseInfos('X', "WL");
            Bind[] outstorages = new Bind[dt.Rows.Count];
            int index;
            foreach (DataRow row in dt.Rows)
            {
                index = dt.Rows.IndexOf(row);
                outstorages[index] = new Bind(row["Name"].ToString(), row["Code"].ToString());
            }
            return outstorages;
        }
        /// <summary>
        /// Same construction again, with the 'Z'/"WL" pair.
        /// </summary>
        public Bind[] GetMdcChsConnectShop()
        {
            DataTable dt = baseInfoBLL.GetBaseInfos('Z', "WL");
            Bind[] outstorages = new Bind[dt.Rows.Count];
            int index;
            foreach (DataRow row in dt.Rows)
            {
                index = dt.Rows.IndexOf(row);
                outstorages[index] = new Bind(row["Name"].ToString(), row["Code"].ToString());
            }
            return outstorages;
        }

        /// <summary>
        /// The ID is "CX", then the last two characters of the storage code, then today's date as
        /// yyMMdd, then a four-digit counter. For storage "000003" and a GetMaxID result of 7, the
        /// ID ends in "03", then the date, then "0008". A storage code shorter than two characters
        /// makes Substring throw. Counters above 9999 print with five digits.
        /// </summary>
        public string GetNewMdcConsumptionID(string outStorageCode)
        {
            string outCode = outStorageCode.Substring(outStorageCode.Length - 2, 2);
            string ID = "CX" + outCode + DateTime.Now.ToString("yyMMdd");

            int maxID = consumptionBLL.GetMaxID(ID);
            maxID++;
            return ID + maxID.ToString("0000");
        }
        /// <summary>
        /// Same scheme with the "CZ" prefix. It calls the same consumptionBLL.GetMaxID, so the
        /// prefix string alone keeps this series apart from the "CX" one.
        /// </summary>
        public string GetNewMdcChsConsumptionID(string outStorageCode)
        {
            string outCode = outStorageCode.Substring(outStorageCode.Length - 2, 2);
            string ID = "CZ" + outCode + DateTime.Now.ToString("yyMMdd");
            int maxID = consumptionBLL.GetMaxID(ID);
            maxID++;
            return ID + maxID.ToString("0000");
        }
        public int InsertOutContactShop(string consumptionID, string contactShopCode)
        {
            return outContactShopBLL.Insert(consumptionID, contactShopCode);
        }

        /// <summary>
        /// Each named cell must hold a non-null value, or ToString throws. Count, prices and
        /// InStorageDate are parsed with the current culture and throw FormatException on bad text.
        /// Discount is fixed at 100, and RetailDate is today's date with the time cleared.
        /// </summary>
        public Retail ToRetail(DataGridViewRow curRow, string id)
        {
            Retail retail = new Retail();
            retail.BarCode = curRow.Cells["BarCode"].Value.ToString();
            retail.ConsumptionID = id;
            retail.Count = int.Parse(curRow.Cells["SellCount"].Value.ToString());
            retail.Discount = 100;
            retail.InPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            retail.OutPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            retail.RetailDate = DateTime.Now.Date;
            retail.UnitCode = curRow.Cells["UnitCode"].Value.ToString();
            retail.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
            retail.PriceCode = curRow.Cells["PriceCode"].Value.ToString();
            return retail;
        }
        /// <summary>
        /// Mirrors ToRetail, but keys the record by ChsMdcID instead of BarCode.
        /// </summary>
        public RetailChs ToRetailChs(DataGridViewRow curRow, string id)
        {
            RetailChs retail = new RetailChs();
            retail.ChsMdcID = curRow.Cells["ChsMdcID"].Value.ToString();
            retail.ConsumptionID = id;
            retail.Count = int.Parse(curRow.Cells["SellCount"].Value.ToString());
            retail.Discount = 100;
            retail.InPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
            retail.OutPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            retail.RetailDate = DateTime.Now.Date;
            retail.UnitCode = curRow.Cells["UnitCode"].Value.ToString();
            retail.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
            retail.PriceCode = curRow.Cells["PriceCode"].Value.ToString();
            return retail;
        }


        /// <summary>
        /// Goes through every row in the grid and issues one OutSell per row. It builds the Retail
        /// record for the row with the given consumption ID. Rows are processed one by one, so if a
        /// later row throws, the earlier rows have already been sent out.
        /// </summary>
        public void OutStorage(DataGridView dataGrid, string consumpID)
        {
            string barCode;
            int outCount;
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                barCode = curRow.Cells["BarCode"].Value.ToString();
                outCount = int.Parse(curRow.Cells["SellCount"].Value.ToString());
                mdcBatchBLL.OutSell(barCode, outCount, ToRetail(curRow, consumpID));
            }
        }
        /// <summary>
        /// Differs from OutStorage only in calling OutBatchSell instead of OutSell, with the same
        /// per-row reading and record building.
        /// </summary>
        public void OutBatchStorage(DataGridView dataGrid, string consumpID)
        {
            string barCode;
            int outCount;
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                barCode = curRow.Cells["BarCode"].Value.ToString();
                outCount = int.Parse(curRow.Cells["SellCount"].Value.ToString());
                mdcBatchBLL.OutBatchSell(barCode, outCount, ToRetail(curRow, consumpID));
            }
        }

        /// <summary>
        /// Chs version of OutStorage. It reads ChsMdcID instead of BarCode and builds RetailChs
        /// records.
        /// </summary>
        public void OutChsStorage(DataGridView dataGrid, string consumpID)
        {
            string chsMdcCode;
            int outCount;
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                chsMdcCode = curRow.Cells["ChsMdcID"].Value.ToString();
                outCount = int.Parse(curRow.Cells["SellCount"].Value.ToString());
                mdcChsBatchBLL.OutSell(chsMdcCode, outCount, ToRetailChs(curRow, consumpID));
            }
        }
        /// <summary>
        /// Chs version of OutBatchStorage, calling OutBatchSell on the Chs batch object.
        /// </summary>
        public void OutBatchChsStorage(DataGridView dataGrid, string consumpID)
        {
            string chsMdcCode;
            int outCount;
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                chsMdcCode = curRow.Cells["ChsMdcID"].Value.ToString();
                outCount = int.Parse(curRow.Cells["SellCount"].Value.ToString());
                mdcChsBatchBLL.OutBatchSell(chsMdcCode, outCount, ToRetailChs(curRow, consumpID));
            }
        }

        public DataTable GetMdcSale()
        {
            return mdcSaleBLL.GetMdcSale();
        }
        /// <summary>
        /// Here the sale count is an int, whereas InsertChs below takes a float count.
        /// </summary>
        public int Insert(string barCode, float outPrice, int sellCount, int discount)
        {
            return mdcSaleBLL.Insert(barCode, outPrice, sellCount, discount);
        }
        public int Update(string barCode, float outPrice, int sellCount, int discount)
        {
            return mdcSaleBLL.Update(barCode, outPrice, sellCount, discount);
        }
        public int Delete(string barCode)
        {
            return mdcSaleBLL.Delete(barCode);
        }

        /// <summary>
        /// This parameterless overload calls the sale object's parameterless Delete rather than
        /// deleting by bar code.
        /// </summary>
        public int Delete()
        {
            return mdcSaleBLL.Delete();
        }

        public DataTable GetMdcChsSale()
        {
            return mdcChsSaleBLL.GetMdcChsSale();
        }
        /// <summary>
        /// The Chs sale line is keyed by id and takes a fractional sellCount, unlike the
        /// bar-code-keyed Insert.
        /// </summary>
        public int InsertChs(string id, float outPrice, float sellCount, int discount)
        {
            return mdcChsSaleBLL.Insert(id, outPrice, sellCount, discount);
        }
        public int UpdateChs(string id, float outPrice, float sellCount, int discount)
        {
            return mdcChsSaleBLL.Update(id, outPrice, sellCount, discount);
        }
        public int DeleteChs(string id)
        {
            return mdcChsSaleBLL.Delete(id);
        }

        /// <summary>
        /// Parameterless Chs delete, forwarded to the Chs sale object's parameterless Delete.
        /// </summary>
        public int DeleteChs()
        {
            return mdcChsSaleBLL.Delete();
        }
    }
}
