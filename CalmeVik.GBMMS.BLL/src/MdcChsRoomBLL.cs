/*
 * Business-layer access to Chs room records, mostly forwarding to MdcChsRoomDAL and returning its
 * DataTable or int unchanged. A few methods add their own logic. GetMdcChsMsgInfo gathers five DAL
 * counts and a company count into one summary row. AdjustData walks the unsold list and deletes
 * each ID's batch and room records. GetNewID turns the DAL's highest ID into the next number, and
 * GetMdcChsRoomByCode maps a lookup row onto a view object. Creating an instance also creates the
 * DAL and the three other BLL objects held in its fields.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;
using System.Data.SqlClient;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcChsRoomBLL
    {
        private MdcChsRoomDAL mdcChsRoomDAL = new MdcChsRoomDAL();
        /// <summary>
        /// Used by AdjustData to delete each ID's batch records before its room record.
        /// </summary>
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        SupplyFactoryMdcBLL supplyFactoryMdcBLL = new SupplyFactoryMdcBLL();
        /// <summary>
        /// Used only by GetMdcChsMsgInfo, for the ZCompany figure.
        /// </summary>
        SupplyFactoryMdcChsBLL supplyFactoryMdcChsBLL = new SupplyFactoryMdcChsBLL();
        public MdcChsRoomBLL()
        {
        }

        #region ToMdcRoomExcel
        /// <summary>
        /// The where text is passed unchanged, so the caller builds the whole filter.
        /// </summary>
        public DataTable ToMdcRoomExcel(string where)
        {
            return mdcChsRoomDAL.ToMdcRoomExcel(where);
        }
        #endregion ToMdcRoomExcel





        #region GetZLittleMdc
        /// <summary>
        /// The GetZ... methods return full lists; GetMdcChsMsgInfo reads the matching DAL count
        /// queries instead.
        /// </summary>
        public DataTable GetZLittleMdc()
        {
            return mdcChsRoomDAL.GetZLittleMdc();
        }
        #endregion ZLittleMdc


        #region GetZNotInStorage
        public DataTable GetZNotInStorage()
        {
            return mdcChsRoomDAL.GetZNotInStorage();
        }
        #endregion GetZNotInStorage

        public DataTable GetZNoPrice()
        {
            return mdcChsRoomDAL.GetZNoPrice();
        }
        public DataTable GetZNoMinStorage()
        {
            return mdcChsRoomDAL.GetZNoMinStorage();
        }
        public DataTable GetZStop()
        {
            return mdcChsRoomDAL.GetZStop();
        }

        /// <summary>
        /// Builds a one-row, six-column summary table. Five cells copy the first cell of the first
        /// row of a DAL count query. ZCompany instead holds how many rows GetCompanyEffect returns
        /// for the current time. Any query with no rows yields "0". The columns are added without a
        /// type, so they default to string and a count of 7 reads back as "7".
        /// </summary>
        public DataTable GetMdcChsMsgInfo()
        {
            DataTable dataTable;
            DataTable dt = new DataTable();
            dt.Columns.Add("ZLittleMdc");
            dt.Columns.Add("ZNotInStorage");
            dt.Columns.Add("ZNoPrice");
            dt.Columns.Add("ZNoMinStorage");
            dt.Columns.Add("ZStop");
            dt.Columns.Add("ZCompany");
            DataRow dr = dt.NewRow();
            // The same variable is reused for each query, and each result is copied into dr before
            // the next call replaces it. Only a missing row triggers the "0" fallback; a row whose
            // first cell is DBNull is copied as DBNull.
            dataTable = mdcChsRoomDAL.GetZNoMinStorageCount();
            if (dataTable.Rows.Count > 0)
            {
                dr["ZNoMinStorage"] = dataTable.Rows[0][0];
            }
            else
            {
                dr["ZNoMinStorage"] = "0";
            }
            dataTable = mdcChsRoomDAL.GetZNoPriceCount();
            if (dataTable.Rows.Count > 0)
            {
                dr["ZNoPrice"] = dataTable.Rows[0][0];
            }
            else
            {
                dr["ZNoPrice"] = "0";
            }
            dataTable = mdcChsRoomDAL.GetZNotInStorageCount();
            if (dataTable.Rows.Count > 0)
            {
                dr["ZNotInStorage"] = dataTable.Rows[0][0];
            }
            else
            {
                dr["ZNotInStorage"] = "0";
            }
            dataTable = mdcChsRoomDAL.GetZLittleMdcCount();
            if (dataTable.Rows.Count > 0)
            {
                dr["ZLittleMdc"] = dataTable.Rows[0][0];
            }
            else
            {
                dr["ZLittleMdc"] = "0";
            }
            dataTable = mdcChsRoomDAL.GetStopCount();
            if (dataTable.Rows.Count > 0)
            {
                dr["ZStop"] = dataTable.Rows[0][0];
            }
            else
            {
                dr["ZStop"] = "0";
            }
            // Counts the rows returned rather than reading a cell.
            dataTable = supplyFactoryMdcChsBLL.GetCompanyEffect(DateTime.Now);
            if (dataTable.Rows.Count > 0)
            {
                dr["ZCompany"] = dataTable.Rows.Count;
            }
            else
            {
                dr["ZCompany"] = "0";
            }
            // NewRow gives a detached row, so without Rows.Add the returned table would be empty.
            dt.Rows.Add(dr);
            return dt;
        }
        #region GetInStorageByChsCode

        public DataTable GetInStorageByChsCode(string chsCode)
        {
            return mdcChsRoomDAL.GetInStorageByChsCode(chsCode);
        }
        #endregion GetInStorageByChsCode

        #region GetInStorageByID
        public DataTable GetInStorageByID(string id)
        {
            return mdcChsRoomDAL.GetInStorageByID(id);
        }
        #endregion GetInStorageByID

        #region Update_BatchMng
        public int Update_BatchMng(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.Update_BatchMng(mdcRoom);
        }
        public int Update_BatchMng(string mdcRoom)
        {
            return mdcChsRoomDAL.Update_BatchMng(mdcRoom);
        }
        #endregion Update_BatchMng

        /// <summary>
        /// The report queries below come in pairs: the typeCode form passes a type code along with
        /// the caller-built where text, and the other passes where alone.
        /// </summary>
        public DataTable GetNoStorageRange(string typeCode,string where)
        {
            return mdcChsRoomDAL.GetNoStorageRange(typeCode, where);
        }
        public DataTable GetNoStorageRange(string where)
        {
            return mdcChsRoomDAL.GetNoStorageRange(where);
        }

        public DataTable GetNoFraction(string typeCode, string where)
        {
            return mdcChsRoomDAL.GetNoFraction( typeCode,where);
        }
        public DataTable GetNoFraction(string where)
        {
            return mdcChsRoomDAL.GetNoFraction(where);
        }

        public DataTable GetNoOutPrice(string typeCode,string where)
        {
            return mdcChsRoomDAL.GetNoOutPrice(typeCode,where);
        }
        public DataTable GetNoOutPrice(string where)
        {
            return mdcChsRoomDAL.GetNoOutPrice(where);
        }

        public DataTable GetUnSell(string typeCode, string where)
        {
            return mdcChsRoomDAL.GetUnSell( typeCode,where);
        }
        public DataTable GetUnSell(string where)
        {
            return mdcChsRoomDAL.GetUnSell(where);

        }

        /// <summary>
        /// Deletes every item the unsold query returns, passing an empty where string. For each row
        /// it reads the ID column, deletes that ID's batch records through MdcChsBatchBLL, then
        /// deletes the room record through the DAL. The deletes are separate calls, so an exception
        /// partway through leaves the IDs already handled deleted and the rest in place.
        /// </summary>
        public void AdjustData()
        {
            DataTable dataTable = mdcChsRoomDAL.GetUnSell("");
            foreach (DataRow dataRow in dataTable.Rows)
            {
                String id = dataRow["ID"].ToString();
                mdcChsBatchBLL.Delete(id);
                mdcChsRoomDAL.Delete(id);
            }
        }

        /// <summary>
        /// Returns a number, not a full ID. The first four characters of the DAL's MaxID for
        /// preHead are dropped and the rest is parsed. For MaxID "ABCD0041" that gives "0041", then
        /// 41, so 42 is returned. No rows, or a MaxID that reads as empty (DBNull.ToString() gives
        /// ""), returns 1. Non-digit text after the first four characters makes int.Parse throw
        /// FormatException.
        /// </summary>
        public int GetNewID(string preHead)
        {
            int intID = 0;
            DataTable dataTable = mdcChsRoomDAL.GetMaxID(preHead);
            if (dataTable.Rows.Count > 0)
            {
                if(dataTable.Rows[0]["MaxID"].ToString()!="")
                    intID = int.Parse(dataTable.Rows[0]["MaxID"].ToString().Substring(4));
            }
            intID = intID + 1;
            return intID;
        }

        #region GetMdcChsRoom(string where)
        /// <summary>
        /// Same pairing as the reports: where alone here, and typeCode plus where further down.
        /// </summary>
        public DataTable GetMdcChsRoom(string where)
        {
            return mdcChsRoomDAL.GetMdcChsRoom(where);
        }

        #endregion GetMdcChsRoom(string where)

        #region GetSell
        /// <summary>
        /// GetSell is keyed by id, while GetBatchSell takes a bar code and a single in-date.
        /// </summary>
        public DataTable GetSell(string id)
        {
            return mdcChsRoomDAL.GetSell(id);
        }
        #endregion GetSell

        #region GetBatchSell
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            return mdcChsRoomDAL.GetBatchSell( barCode, inDate);
        }
        #endregion GetBatchSell


        #region GetMdcChsRoomByChsCode
        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            return mdcChsRoomDAL.GetMdcChsRoomByChsCode(chsCode);
        }
        #endregion GetMdcChsRoomByChsCode

        #region GetMdcChsRoom(string typeCode, string where)
        public DataTable GetMdcChsRoom(string typeCode, string where)
        {
            return mdcChsRoomDAL.GetMdcChsRoom(typeCode, where);
        }

        #endregion GetMdcChsRoom(string typeCode, string where)

        #region Insert Method

        public int Insert(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.Insert(mdcRoom);
        }

        #endregion Insert Method


        #region Update Method

        public int Update(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.Update(mdcRoom);
        }

        #endregion Update Method

        #region UpdateInfo Method

        public int UpdateInfo(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomDAL.UpdateInfo(mdcRoom);
        }

        #endregion UpdateInfo Method

       

        #region GetMdcChsRoomByID Method

        /// <summary>
        /// Calls the DAL's code lookup, the same query IsExistID and GetMdcChsRoomByCode use, and
        /// returns its raw table.
        /// </summary>
        public DataTable GetMdcChsRoomByID(string id)
        {

            return mdcChsRoomDAL.GetMdcChsRoomByCode(id);
        }

        #endregion GetMdcChsRoomByID Method


        #region Delete Method

        public int Delete(string id)
        {
            return mdcChsRoomDAL.Delete(id);
        }

        #endregion Delete Method

        #region Delete Method

        public int Delete()
        {
            return mdcChsRoomDAL.Delete();
        }

        #endregion Delete Method

        #region IsExistID Method

        /// <summary>
        /// Returns true when that code lookup returns at least one row.
        /// </summary>
        public bool IsExistID(string id)
        {
            if (mdcChsRoomDAL.GetMdcChsRoomByCode(id).Rows.Count > 0)
                return true;
            else
                return false;
        }

        #endregion IsExistID Method
        #region GetMdcChsRoomByCode
        /// <summary>
        /// Maps the first row of the code lookup onto an MdcChsRoomView. With no rows, a freshly
        /// constructed view is returned rather than null, so use IsExistID to detect a miss.
        /// </summary>
        public MdcChsRoomView GetMdcChsRoomByCode(string id)
        {
            MdcChsRoomView mdcRoom = new MdcChsRoomView();
            DataTable dataTable = mdcChsRoomDAL.GetMdcChsRoomByCode(id);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dataRow = dataTable.Rows[0];
                mdcRoom.ID = dataRow["ID"].ToString();
                mdcRoom.ChsCode = dataRow["ChsCode"].ToString();
                // Convert.ToBoolean(string) accepts only "True"/"False" text in any case. A DBNull
                // cell becomes "" and throws FormatException, and so do "1" and "0".
                mdcRoom.IsDiscount = Convert.ToBoolean(dataRow["IsDiscount"].ToString());
                mdcRoom.IsFraction = Convert.ToBoolean(dataRow["IsFraction"].ToString());
                mdcRoom.IsUnSell = Convert.ToBoolean(dataRow["IsUnSell"].ToString());
                // An empty or non-integer storage-limit cell throws FormatException.
                mdcRoom.MaxStorage = System.Convert.ToInt32(dataRow["MaxStorage"].ToString());
                mdcRoom.MinStorage = System.Convert.ToInt32(dataRow["MinStorage"].ToString());
                mdcRoom.Name = dataRow["Name"].ToString();
                // Column and property names differ here: ProductionFactoryCode fills
                // ProductionAreaCode, and ProductionFactory fills ProductionArea.
                mdcRoom.ProductionAreaCode = dataRow["ProductionFactoryCode"].ToString();
                mdcRoom.Standards = dataRow["Standards"].ToString();
                mdcRoom.TypeCode = dataRow["TypeCode"].ToString();
                mdcRoom.UnitCode = dataRow["UnitCode"].ToString();
                mdcRoom.ProductionArea = dataRow["ProductionFactory"].ToString();
                mdcRoom.Unit = dataRow["Unit"].ToString();
                mdcRoom.Type = dataRow["Type"].ToString();
            }
            return  mdcRoom;
        }
        #endregion GetMdcChsRoomByCode

        #region GetInPlanRoom
        public DataTable GetInPlanRoom()
        {
            return mdcChsRoomDAL.GetInPlanRoom();
        }
        #endregion GetInPlanRoom
        #region GetInPlanRoom
        /// <summary>
        /// Overload narrowed by typeCode.
        /// </summary>
        public DataTable GetInPlanRoom(string typeCode)
        {
            return mdcChsRoomDAL.GetInPlanRoom(typeCode);
        }
        #endregion GetInPlanRoom
    }
}
