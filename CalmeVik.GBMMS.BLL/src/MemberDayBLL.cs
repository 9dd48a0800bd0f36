/*
 * Member-day access where each method forwards to MemberDayDAL and returns its int or DataTable
 * unchanged, keeping no state beyond that DAL instance.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class MemberDayBLL
    {
        private MemberDayDAL memberDayDAL = new MemberDayDAL();
        public MemberDayBLL()
        {
        }
        #region Insert Method

        /// <summary>
        /// Takes the start, end and creation times as separate values, not a model object.
        /// </summary>
        public int Insert(DateTime start, DateTime end, DateTime create)
        {
            return memberDayDAL.Insert(start,end,create);
        }

        #endregion Insert Method
        #region Delete Method

        public int Delete(string id)
        {
            return memberDayDAL.Delete(id);
        }

        #endregion Delete Method

        #region GetMemberDay

        public DataTable GetMemberDay()
        {
            return memberDayDAL.GetMemberDay();
        }

        #endregion GetMemberDay
        /// <summary>
        /// Overload keyed by id; GetEnableMemberDay below leaves the choice of enabled rows to the
        /// DAL.
        /// </summary>
        public DataTable GetMemberDay(string id)
        {
            return memberDayDAL.GetMemberDay(id);
        }
        #region GetEnableMemberDay

        public DataTable GetEnableMemberDay()
        {
            return memberDayDAL.GetEnableMemberDay();
        }

        #endregion GetEnableMemberDay
    }
}
