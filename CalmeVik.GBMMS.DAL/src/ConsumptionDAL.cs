/*
 * Reads and writes the Consumption and GuideRecord tables through SQLHelper, binding OleDb
 * parameters for row values and running fixed SQL for bulk operations. OleDb binds parameters by
 * position, not by their @ names, so the order of each parameter array must match the order of the
 * placeholders in its SQL text. GetMaxID finds the highest existing ID that starts with a prefix.
 * The backup, restore and drop methods move rows for the IDs listed in tempRetail or tempRetailChs
 * through TempConsumption and TempGuideRecord. A backup must create those tables before a restore
 * can read them, and a drop removes them afterwards.
 */
using System;
using System.Data;
using OleDb = System.Data.OleDb;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.DAL
{
    public class ConsumptionDAL
    {
        /// <summary>
        /// The column list and VALUES order match the order of the array built in GetParamArr.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe)
                                                                VALUES(@ID,@Cost,@RealPay,@PayDate,@Amount,@Worker,@IsPrescribe)";

        private const string SQL_DELETE = "delete  from Consumption";
        /// <summary>
        /// Removes every Consumption row, since the SQL has no WHERE clause, and returns
        /// SQLHelper's affected-row count.
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }

        /// <summary>
        /// Builds the seven insert parameters from one Consumption; the VarChar sizes limit ID to
        /// 18 characters and Worker to 20 on the parameter.
        /// </summary>
        private OleDb.OleDbParameter[] GetParamArr(Consumption consumption)
        {
            OleDb.OleDbParameter oleDbParameterID = new OleDb.OleDbParameter("@ID", OleDb.OleDbType.VarChar, 18);
            oleDbParameterID.Value = consumption.ID;
            OleDb.OleDbParameter oleDbParameterCost = new OleDb.OleDbParameter("@Cost", OleDb.OleDbType.Single);
            oleDbParameterCost.Value = consumption.Cost;
            OleDb.OleDbParameter oleDbParameterRealPay = new OleDb.OleDbParameter("@RealPay", OleDb.OleDbType.Single);
            oleDbParameterRealPay.Value = consumption.RealPay;
            OleDb.OleDbParameter oleDbParameterPayDate = new OleDb.OleDbParameter("@PayDate", OleDb.OleDbType.DBDate);
            oleDbParameterPayDate.Value = consumption.PayDate;
            OleDb.OleDbParameter oleDbParameterAmount = new OleDb.OleDbParameter("@Amount", OleDb.OleDbType.SmallInt);
            oleDbParameterAmount.Value = consumption.Amount;
            OleDb.OleDbParameter oleDbParameterWorker = new OleDb.OleDbParameter("@Worker", OleDb.OleDbType.VarChar, 20);
            oleDbParameterWorker.Value = consumption.Worker;
            OleDb.OleDbParameter oleDbParameterIsPrescribe = new OleDb.OleDbParameter("@IsPrescribe", OleDb.OleDbType.Boolean);
            oleDbParameterIsPrescribe.Value = consumption.IsPrescribe;

            // Keep the order ID, Cost, RealPay, PayDate, Amount, Worker, IsPrescribe so it lines
            // up with SQL_INSERT.
            OleDb.OleDbParameter[] oleDbParams = new OleDb.OleDbParameter[]{oleDbParameterID, oleDbParameterCost, oleDbParameterRealPay, 
                                                                      oleDbParameterPayDate, oleDbParameterAmount, oleDbParameterWorker,
                                                                        oleDbParameterIsPrescribe};
            return oleDbParams;
        }
        /// <summary>
        /// MAX over a VarChar column compares text, so "A9" ranks above "A10". When no ID matches,
        /// the one returned row has a null MaxID.
        /// </summary>
        private const string SQL_SELECT_MAXID = "select max(ID) as MaxID from Consumption where ID like @SubPreID";
        public DataTable GetMaxID(string subPreID)
        {
            OleDb.OleDbParameter oleDbParameterSubPreID = new OleDb.OleDbParameter("@SubPreID", OleDb.OleDbType.VarChar);
            // The trailing % makes LIKE a prefix match: "A01" becomes "A01%", which matches
            // "A010001" but not "BA01".
            oleDbParameterSubPreID.Value = subPreID + "%";
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, new OleDb.OleDbParameter[] { oleDbParameterSubPreID });
        }
        public int Insert(Consumption consumption)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(consumption));
        }

        /// <summary>
        /// Subtracts the returned quantities from the stored values instead of overwriting them;
        /// for example, a stored Cost of 100 with consumption.Cost 30 leaves 70.
        /// </summary>
        private const string SQL_UPDATE_RETURN = @"UPDATE  Consumption SET Cost=Cost-@Cost,RealPay=RealPay-@RealPay,Amount=Amount-@Amount where ID=@ID ";
        public int ReturnConsumption(Consumption consumption)
        {
            OleDb.OleDbParameter oleDbParameterCost = new OleDb.OleDbParameter("@Cost", OleDb.OleDbType.Single);
            oleDbParameterCost.Value = consumption.Cost;
            OleDb.OleDbParameter oleDbParameterRealPay = new OleDb.OleDbParameter("@RealPay", OleDb.OleDbType.Single);
            oleDbParameterRealPay.Value = consumption.RealPay;
            OleDb.OleDbParameter oleDbParameterAmount = new OleDb.OleDbParameter("@Amount", OleDb.OleDbType.SmallInt);
            oleDbParameterAmount.Value = consumption.Amount;
            OleDb.OleDbParameter oleDbParameterID = new OleDb.OleDbParameter("@ID", OleDb.OleDbType.VarChar, 18);
            oleDbParameterID.Value = consumption.ID;
            // Cost, RealPay and Amount come first and ID last, following the placeholder order in
            // SQL_UPDATE_RETURN's SET and WHERE clauses.
            OleDb.OleDbParameter[] oleDbParams = new OleDb.OleDbParameter[] { oleDbParameterCost,  oleDbParameterRealPay, 
                                                                           oleDbParameterAmount, oleDbParameterID};
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_RETURN, oleDbParams);
        }



        /// <summary>
        /// SELECT INTO creates TempConsumption from the Consumption rows whose IDs appear in
        /// tempRetail.
        /// </summary>
        private const string SQL_BACKUP_CONP = "SELECT distinct Consumption.* into TempConsumption  FROM Consumption  where ID in (select distinct ConsumptionID from  tempRetail)";
        /// <summary>
        /// Appends into an existing TempConsumption, so this branch needs the table to have been
        /// created already, for example by an earlier call with isMdc true.
        /// </summary>
        private const string SQL_BACKUP_CHS_CONP = "insert   into TempConsumption select Consumption.* FROM Consumption  where ID in (select distinct ConsumptionID from  tempRetailChs)";
        public int BackUpCurBatch(bool isMdc)
        {
            if (isMdc)
            {
                return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CONP);
            }
            else
            {
                return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CHS_CONP);
            }
        }
        /// <summary>
        /// select * lines up because TempConsumption was built from Consumption.* and has the same
        /// column order.
        /// </summary>
        private const string SQL_RESTORE_CONP = "insert   into Consumption   select *  from TempConsumption";
        public int RestoreCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_CONP);
        }

        private const string SQL_DROP_CONP = "drop table TempConsumption";
        /// <summary>
        /// Removes TempConsumption; a backup with isMdc true creates it again through SELECT INTO.
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_CONP);
        }

        #region 导购记录
        private const string ISERT_STR = @"Insert Into GuideRecord(ConsumptionID,Guider) VALUES(@ConsumptionID,@Guider) ";
        /// <summary>
        /// Links one consumption ID to a guider number in GuideRecord.
        /// </summary>
        public int InsertGuideRecord(string ConsumptionID, int guider)
        {
            OleDb.OleDbParameter oleDbParameterConsumptionID = new OleDb.OleDbParameter("@ConsumptionID", OleDb.OleDbType.VarChar, 18);
            // A null ConsumptionID is stored as an empty string rather than as a database null.
            oleDbParameterConsumptionID.Value = (object)ConsumptionID ?? string.Empty;
            OleDb.OleDbParameter oleDbParameterGuider = new OleDb.OleDbParameter("@Guider", OleDb.OleDbType.Integer);
            oleDbParameterGuider.Value = guider;
            return SQLHelper.ExecuteNonQuery(CommandType.Text, ISERT_STR, new OleDb.OleDbParameter[] { oleDbParameterConsumptionID, oleDbParameterGuider });
        }

        private const string DELETE_STR = @"delete from GuideRecord";
        /// <summary>
        /// Removes every GuideRecord row, since the SQL has no WHERE clause.
        /// </summary>
        public int DeleteGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, DELETE_STR);
        }

        /// <summary>
        /// Creates TempGuideRecord only from guide records whose ConsumptionID is listed in
        /// tempRetail.
        /// </summary>
        private const string SQL_BACKUP_GUIDE = "select distinct GuideRecord.* into TempGuideRecord from GuideRecord where ConsumptionID in (select distinct ConsumptionID from  tempRetail)";
        public int BackUpCurBatchGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_GUIDE);
        }

        private const string SQL_DROP_GUIDE = " drop table TempGuideRecord";
        public int DropCurBatchGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_GUIDE);
        }
        /// <summary>
        /// TempGuideRecord was built from GuideRecord.*, so select * matches GuideRecord's column
        /// order.
        /// </summary>
        private const string SQL_RESTORE_GUIDE = "insert   into GuideRecord   select *  from TempGuideRecord";
        public int RestoreCurBatchGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_GUIDE);
        }

        #endregion
    }
}
