/*
 * Stores, reads and totals the payment rows of each consumption record, keyed by consumption ID
 * and payment way, by sending fixed SQL text through SQLHelper. Insert and Update bind their
 * values through positional OleDb parameters, while GetPay splices caller text into a grouped
 * summary query. Three batch methods copy the rows linked to TempConsumption into a
 * TempConsumptionPay table, copy them back, and drop that table. BackUpCurBatch must therefore run
 * after TempConsumption is filled and before RestoreCurBatch and DropCurBatch.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// 消费支付表
    /// </summary>
    public class ConsumptionPayDAL
    {
        #region SQL语句
        static readonly string SQL_INSERT = "INSERT INTO ConsumptionPay(ConsumptionID,Pay,PayWay) VALUES(@ConsumptionID,@Pay,@PayWay)";
        /// <summary>
        /// The key is ConsumptionID plus PayWay, so only the amount of one payment way of one
        /// consumption changes, and no row is added when none matches.
        /// </summary>
        static readonly string SQL_UPDATE = "UPDATE  ConsumptionPay SET Pay=@Pay where ConsumptionID=@ConsumptionID and PayWay=@PayWay";
        static readonly string SQL_SELECT = "SELECT * FROM ConsumptionPay where ConsumptionID=@ConsumptionID order by PayWay";
        static readonly string SQL_DELETE = "delete  from ConsumptionPay";
        /// <summary>
        /// The correlated subquery looks up the display name of each PayWay code among BaseInfo
        /// rows of type C/JS. Grouping by PayWay gives one total per way: two rows of one way
        /// paying 10 and 5 give a PaySum of 15. {0} takes the filter.
        /// </summary>
        static readonly string SQL_PAY = @"SELECT (select Name from BaseInfo Where (MdsType='C' and NodeType='JS' and Code=ConsumptionPay.PayWay)) as PayWayName,
                                         sum( ConsumptionPay.Pay) as PaySum
                                        FROM  Consumption INNER JOIN
                                               ConsumptionPay ON  Consumption.ID =  ConsumptionPay.ConsumptionID
                                       {0} group by ConsumptionPay.PayWay ";
        #endregion

        /// <summary>
        /// SQL_DELETE has no WHERE clause, so this removes every payment row.
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        private OleDbParameter[] GetParamArr(ConsumptionPay consumptionPay)
        {
            OleDbParameter prmConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            prmConsumptionID.Value = consumptionPay.ConsumptionID;
            OleDbParameter prmPay = new OleDbParameter("@Pay", OleDbType.Single);
            prmPay.Value = consumptionPay.Pay;
            OleDbParameter prmPayWay = new OleDbParameter("@PayWay", OleDbType.VarChar, 8);
            prmPayWay.Value = consumptionPay.PayWay;

            // OleDb binds text-command parameters by position, not by name, so this order must
            // follow the placeholders in SQL_INSERT: ConsumptionID, Pay, PayWay.
            return new OleDbParameter[] { 
                prmConsumptionID,
                prmPay,
                prmPayWay
            };
        }

        /// <summary>
        /// 通过消费ID获取消费支付信息
        /// </summary>
        public DataTable GetConsumptionPayDAL(string consumptionID)
        {
            OleDbParameter prmConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            prmConsumptionID.Value = consumptionID;

            OleDbParameter[] parms = { prmConsumptionID };
            return SQLHelper.ExecuteDataTable(SQL_SELECT, parms);
        }

        /// <summary>
        /// 插入支付方式 
        /// </summary>
        /// <param name="consumptionPay"></param>
        public int Insert(ConsumptionPay consumptionPay)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(consumptionPay));
        }

        /// <summary>
        /// 更新消费支付方式
        /// </summary>
        public int Update(string consumptionID, float pay, string payWay)
        {
            OleDbParameter prmConsumptionID = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 18);
            prmConsumptionID.Value = consumptionID;
            OleDbParameter prmPay = new OleDbParameter("@Pay", OleDbType.Single);
            prmPay.Value = pay;
            OleDbParameter prmPayWay = new OleDbParameter("@PayWay", OleDbType.VarChar, 8);
            prmPayWay.Value = payWay;

            // Pay comes first because it is the first placeholder in SQL_UPDATE, and the two keys
            // follow in WHERE order. Reusing GetParamArr here would bind the values to the wrong
            // columns.
            OleDbParameter[] parms = { 
                prmPay,
                prmConsumptionID,
                prmPayWay
            };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, parms);
        }

        /// 获取支付统计数据
        public DataTable GetPay(string where)
        {
            // The where text is placed verbatim before GROUP BY, so it must carry its own WHERE
            // keyword, and nothing is bound as a parameter.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_PAY, where), null);
        }

        #region 备份
        /// <summary>
        /// SELECT INTO creates TempConsumptionPay holding only the payments whose consumption ID
        /// appears in TempConsumption. DISTINCT collapses the repeats that would arise if
        /// TempConsumption held an ID more than once.
        /// </summary>
        static readonly string SQL_BACKUP_CONPPAY = "SELECT distinct ConsumptionPay.* into TempConsumptionPay  "
                                                               + "FROM ConsumptionPay ,TempConsumption "
                                                               + "where   ConsumptionPay.ConsumptionID= TempConsumption.ID";

        public int BackUpCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_BACKUP_CONPPAY, null);
        }

        #endregion

        #region 恢复
        /// <summary>
        /// SELECT * relies on TempConsumptionPay having ConsumptionPay's column order, which holds
        /// because the backup built it from ConsumptionPay.*.
        /// </summary>
        static readonly string SQL_RESTORE_CONPPAY = "insert   into ConsumptionPay   select *  from TempConsumptionPay";
        public int RestoreCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_RESTORE_CONPPAY, null);
        }

        #endregion

        static readonly string SQL_DROP_CONPPAY = "drop table TempConsumptionPay";

        /// <summary>
        /// Removes the staging table so that a later backup can create it again.
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DROP_CONPPAY, null);
        }

    }
}
