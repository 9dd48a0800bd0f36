/*
 * Stores and queries member-day date ranges in the MemberDay table through SQLHelper. Insert and
 * GetEnableMemberDay place dates into the SQL text with string.Format, while Delete and the
 * single-ID lookup bind the ID to an integer OleDb parameter. GetEnableMemberDay returns every
 * range that contains today, so overlapping ranges yield several rows.
 */
using System;
using System.Data;
using System.Data.OleDb;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class MemberDayDAL
    {
        /// <summary>
        /// Each placeholder is filled with DateTime text formatted by the current culture and
        /// wrapped in quotes.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO MemberDay(StartDate,EndDate,CreateDate) VALUES('{0}','{1}','{2}')";
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <param name="create">创建日期</param>
        /// <returns>影响行数</returns>
        public int Insert(DateTime start, DateTime end, DateTime create)
        {
            // .Date drops the time of day, so a creation time of 15:30 is stored as midnight of
            // that day.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_INSERT, start.Date, end.Date, create.Date));
        }

        private const string SQL_DELETE_ID = "delete from MemberDay where ID=@ID";
        /// <summary>
        /// 通过Id删除记录
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // The string id is assigned to an Integer-typed parameter, and the provider converts
            // it when the command runs.
            OleDbParameter oleDbParameterID = new OleDbParameter("@ID", OleDbType.Integer);
            oleDbParameterID.Value = id;
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new OleDbParameter[] { oleDbParameterID });
        }


        private const string SQL_SELECT = "Select *  from  MemberDay  order by ID";
        /// <summary>
        /// 得到会员日数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetMemberDay()
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT);
        }
        /// <summary>
        /// 得到会员日数据
        /// </summary>
        /// <returns></returns>
        private const string SQL_SELECT_ID = "Select * from  MemberDay where ID=@ID";
        public DataTable GetMemberDay(string id)
        {
            OleDbParameter oleDbParameterID = new OleDbParameter("@ID", OleDbType.Integer);
            oleDbParameterID.Value = id;
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { oleDbParameterID });
        }
        /// <summary>
        /// 查询当前会员日
        /// </summary>
        /// <returns></returns>
        private const string SQL_ENABLE_DAY = "Select *  from  MemberDay  where StartDate<=cdate('{0}')  and EndDate>=cdate('{0}')";
        /// <summary>
        /// Both bounds are inclusive: a range from day 1 to day 5 matches on day 1 and on day 5,
        /// and cdate turns the formatted text back into a date.
        /// </summary>
        public DataTable GetEnableMemberDay()
        {
            // DateTime.Now.Date is today's local date at midnight, so the time of the call does
            // not change which rows match.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_ENABLE_DAY, DateTime.Now.Date));
        }
    }
}
