using System;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using System.Data;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 会员日操作外观类
    /// </summary>
    public class MemberDayFCD
    {

        /// <summary>
        /// 会员日表控制类
        /// </summary>
        private MemberDayBLL memberDayBLL = new MemberDayBLL();



        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="start">会员开始时间</param>
        /// <param name="end">会员结束时间</param>
        /// <param name="create">会员的创建时间</param>
        public int Insert(DateTime start, DateTime end, DateTime create)
        {
            // The value the BLL returns is passed straight through to the caller.
            return this.memberDayBLL.Insert(start, end, create);
        }

        /// <summary>
        /// 删除会员日一个记录
        /// </summary>
        /// <param name="id">会员日的ID</param>
        public int Delete(string id)
        {
            return this.memberDayBLL.Delete(id);
        }

        /// <summary>
        /// 查询全部会员日数据
        /// </summary>
        /// <returns>所有会员日记录</returns>
        public DataTable GetMemberDay()
        {
            return this.memberDayBLL.GetMemberDay();
        }

        /// <summary>
        /// 查询会员日数据
        /// </summary>
        /// <param name="id">会员日Id</param>
        /// <returns>目标会员日记录</returns>
        public DataTable GetMemberDay(string id)
        {
            return this.memberDayBLL.GetMemberDay(id);
        }

        /// <summary>
        /// 查询有效会员日数据
        /// </summary>
        /// <returns>生效中的会员日记录</returns>
        public DataTable GetEnableMemberDay()
        {
            return this.memberDayBLL.GetEnableMemberDay();
        }

        /// <summary>
        /// 查询当前的日期是不是在有效的会员日记录期间
        /// </summary>
        /// <returns>返回一个true或者false</returns>
        public bool IsEnableMemberDay()
        {
            // A member day is in effect whenever GetEnableMemberDay returns at least one row; the
            // time window itself is decided by that query.
            if (this.memberDayBLL.GetEnableMemberDay().Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
    }
}
