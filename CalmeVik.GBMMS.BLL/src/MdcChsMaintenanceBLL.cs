/*
 * Business-layer access to Chs maintenance records. Queries, writes and the current-batch backup,
 * restore and drop calls all pass straight to MdcChsMaintenanceDAL. GetNewMaintenanceID is the one
 * method with its own logic. It builds a record ID from a fixed prefix and the current date, then
 * adds the next sequence number after the highest one the DAL reports for that prefix. No state is
 * kept between calls apart from the DAL instance.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcChsMaintenanceBLL
    {
        private MdcChsMaintenanceDAL mdcMaintenanceDAL = new MdcChsMaintenanceDAL();
        public MdcChsMaintenanceBLL()
        {
        }

        #region GetMaintenance Method

        /// <summary>
        /// GetMdcChsMaintenance has three overloads: by id here, and by date range or by type code
        /// plus date range further down.
        /// </summary>
        public DataTable GetMdcChsMaintenance(string id)
        {
            return mdcMaintenanceDAL.GetMdcChsMaintenance(id);
        }

        #endregion GetMaintenance Method

        #region GetUnMaintenanceByMdcID Method

        /// <summary>
        /// Takes only the ID, with no date range; the three-argument overload further down adds
        /// startDate and endDate.
        /// </summary>
        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string chsMdcID)
        {

            return mdcMaintenanceDAL.GetUnMdcChsMaintenanceByChsMdcID(chsMdcID);
        }

        #endregion GetUnMaintenanceByMdcID Method

        #region GetUnMaintenance Method

        public DataTable GetUnMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcChsMaintenance(startDate, endDate);
        }
        /// <summary>
        /// Adds typeCode to the date range; both overloads return the DAL's table unchanged.
        /// </summary>
        public DataTable GetUnMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcChsMaintenance(typeCode, startDate, endDate);
        }
        #endregion GetUnMaintenance Method

        #region GetMaintenance Method

        public DataTable GetMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcChsMaintenance(startDate, endDate);
            
        }
        public DataTable GetMdcChsMaintenance(string typeCode,DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcChsMaintenance(typeCode, startDate, endDate);
        }
        #endregion GetMaintenance Method

        #region Delete Method

        /// <summary>
        /// Takes no key and passes straight to the DAL's parameterless Delete.
        /// </summary>
        public int Delete()
        {
            return mdcMaintenanceDAL.Delete();
        }

        #endregion Delete Method

        #region Insert Method

        public int Insert(MdcChsMaintenance mdcMaintenance)
        {
            return mdcMaintenanceDAL.Insert(mdcMaintenance);
        }

        #endregion Insert Method

        #region Update Method

        public int Update(MdcChsMaintenance mdcMaintenance)
        {
            return mdcMaintenanceDAL.Update(mdcMaintenance);
        }

        #endregion Update Method

        #region BackUpCurBatch Method

        /// <summary>
        /// BackUpCurBatch, RestoreCurBatch and DropCurBatch each return the DAL's int unchanged,
        /// and this layer enforces no order among them.
        /// </summary>
        public int BackUpCurBatch()
        {
            return mdcMaintenanceDAL.BackUpCurBatch();
        }

        #endregion BackUpCurBatch Method

        #region RestoreCurBatch Method

        public int RestoreCurBatch()
        {
            return mdcMaintenanceDAL.RestoreCurBatch();
        }

        #endregion RestoreCurBatch Method

        #region DropCurBatch Method

        public int DropCurBatch()
        {
            return mdcMaintenanceDAL.DropCurBatch();
        }

        #endregion DropCurBatch Method

        #region GetNewMaintenanceID Method

        /// <summary>
        /// The ID is "YZ" plus the local date as yyyyMMdd plus a zero-padded sequence number. The
        /// sequence is one more than the value GetMaxID returns for that prefix-and-date string.
        /// </summary>
        public string GetNewMaintenanceID()
        {
            string strIDPre = "00000";
            string strTemp = "YZ" + DateTime.Now.ToString("yyyyMMdd");
            int iID = mdcMaintenanceDAL.GetMaxID(strTemp) + 1;
            // The custom format "00000" pads to at least five digits. For example, a maximum of 41
            // gives iID 42 and the suffix "00042". A value of 100000 or more prints in full and
            // makes the ID longer.
            return strTemp +iID.ToString(strIDPre);
        }

        #endregion GetNewMaintenanceID Method

        /// <summary>
        /// The ByChsMdcID and ByChsCode variants differ only in which key they pass alongside the
        /// date range.
        /// </summary>
        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string chsMdcID, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcChsMaintenanceByChsMdcID(chsMdcID,startDate, endDate);
        }

        public DataTable GetUnMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }

        /// <summary>
        /// These are the checked counterparts of the two Un... methods above, with the same keys
        /// and date range.
        /// </summary>
        public DataTable GetMdcChsMaintenanceByChsMdcID(string chsMdcID, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcChsMaintenanceByChsMdcID(chsMdcID, startDate, endDate);
        }

        public DataTable GetMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }

    }
}
