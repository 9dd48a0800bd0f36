using System;
using CalmeVik.GBMMS.DAL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 数据逻辑操作类
    /// </summary>
    public class MemberCardBLL
    {
        private MemberCardDAL memberCardDAL = new MemberCardDAL();

        #region 生成会员卡号
        /// <summary>
        /// 根据自定义前缀生成会员号。
        /// </summary>
        /// <param name="pres">自定义前缀</param>
        /// <returns>会员号</returns>
        public string GetMemberIdentityCardMaxID(string pres)
        {
            // Stays 0 when no row is found or the stored ID is 15 characters or shorter, so
            // numbering then starts at 1.
            double IdentityNo = 0;
            DataTable dt = memberCardDAL.GetMemberIdentityCardMaxID(pres);
            if (dt.Rows.Count > 0)
            {
                string identityCard = dt.Rows[0]["IdentityCard"].ToString();
                if (identityCard.Length > 15)
                {
                    // The leading prefix is removed and the rest trimmed before parsing.
                    // Example: with prefix "VIP" and a stored ID
                    // "VIP000000000000041", the number read is 41.
                    IdentityNo = Double.Parse((identityCard.StartsWith(pres) ? identityCard.Substring(pres.Length) : identityCard.Replace(pres, " ")).Trim());
                }
            }
            IdentityNo++;
            // Pads to 18 minus the prefix length. Example: 42 with "VIP" gives 15 digits,
            // "000000000000042", and the result is 18 characters long.
            string suffix = IdentityNo.ToString().PadLeft(18 - pres.Length, '0');
            return pres + suffix;
        }
        #endregion

        #region 会员卡清空零头
        /// <summary>
        /// 会员卡清空零头
        /// </summary>
        /// <returns>数据集</returns>
        public DataTable MemberCardClearFraction()
        {
            return memberCardDAL.MemberCardClearFraction();
        }
        #endregion

        #region 会员卡 DataTable
        /// <summary>
        /// 获得 用户充值后的会员.
        /// </summary>
        /// <param name="userid">userid</param>
        /// <param name="date">date</param>
        /// <returns>用户充值后的会员</returns>
        public DataTable GetUserFillMemberCash(string userid, DateTime date)
        {
            return memberCardDAL.GetUserFillMemberCash(userid, date);
        }
        #endregion


        #region 会员卡操作人 DataTable
        /// <summary>
        /// 会员充值人
        /// </summary>
        /// <param name="userid">userid</param>
        /// <param name="date">date</param>
        /// <returns>会员充值人</returns>
        public DataTable GetUserMemberFillCash(string userid, DateTime date)
        {
            return memberCardDAL.GetUserMemberFillCash(userid, date);

        }

        #endregion

        #region 会员卡零头操作
        /// <summary>
        /// 获取要兑换的会员卡信息
        /// </summary>
        /// <param name="fraction">fraction</param>
        /// <returns>获取要兑换的会员卡</returns>
        public DataTable GetMemberAutoFraction(float fraction)
        {
            return memberCardDAL.GetMemberAutoFraction(fraction);
        }
        #endregion

        #region 添加充值记录
        /// <summary>
        /// 记录充值人信息
        /// </summary>
        /// <param name="memberFillCash">MemberFillCash</param>
        /// <returns>插入数</returns>
        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            return memberCardDAL.InsertMemberFillCash(memberFillCash);
        }
        #endregion

        #region 根据FillMemberCash_ID 查找 临时会员卡 DataTable
        /// <summary>
        /// 根据FillMemberCash_ID 查找 临时会员卡
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>临时会员卡</returns>
        public DataTable GetMemberFillCashByID(string id)
        {
            return memberCardDAL.GetMemberFillCashByID(id);
        }
        #endregion      

        #region 根据身份证  重充值
        /// <summary>
        /// 根据身份证  查找 临时会员卡 DataTable
        /// </summary>
        /// <param name="identity">identity</param>
        /// <returns>临时会员卡</returns>
        public DataTable GetMemberFillCashByIdentity(string identity)
        {
            return memberCardDAL.GetMemberFillCashByIdentity(identity);
        }
        #endregion

        #region 根据身份证 清空临时会员卡
        /// <summary>
        /// 根据身份证 清空临时会员卡
        /// </summary>
        /// <param name="identityCard">身份证</param>
        /// <returns>删除数</returns>
        public int DeleteMemberFillCash(string identityCard)
        {
            return memberCardDAL.DeleteMemberFillCash(identityCard);
        }
        #endregion

        #region 清空临时会员卡
        /// <summary>
        /// 清空临时会员卡
        /// </summary>
        /// <returns>删除数</returns>
        public int DeleteMemberFillCash()
        {
            return memberCardDAL.DeleteMemberFillCash();
        }
        #endregion   

        #region 会员卡误删调整
        /// <summary>
        /// 删除会员合作接口会员卡
        /// </summary>
        /// <param name="identityCard">身份证</param>
        /// <returns>返回int</returns>
        public int DeleteMemberConsumption(string identityCard)
        {
            return memberCardDAL.DeleteMemberConsumption(identityCard);
        }
        #endregion

        #region 会员卡误删调整
        /// <summary>
        /// 会员卡误删调整
        /// </summary>
        /// <returns>返回int</returns>
        public int DeleteMemberConsumption()
        {
            return memberCardDAL.DeleteMemberConsumption();
        }
        #endregion

        #region 根据药品查会员卡
        /// <summary>
        /// 根据药品查会员卡 关联DAO
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>根据药品查会员卡</returns>
        public DataTable GetMemberCardByDrugName(string name)
        {
            return memberCardDAL.GetMemberCardByDrugName(name);
        }
        #endregion

        #region 根据电话或手机 查找
        /// <summary>
        /// 根据电话或手机  查找 返回会员卡的信息
        /// </summary>
        /// <param name="phone">电话或手机</param>
        /// <returns>会员卡的信息</returns>
        public DataTable GetMemberCardByPhone(string phone)
        {
            // A null phone throws here.
            if (phone.Length == 11)
            {
                if (phone.IndexOf("1") == 0)
                {
                    return memberCardDAL.GetMemberCardByMobilephone(phone);
                }
            }
            // An empty input is sent as the literal "NO" rather than as an empty string.
            if (phone.Length == 0)
            {
                return memberCardDAL.GetMemberCardByPhone("NO");
            }
            else
            {
                return memberCardDAL.GetMemberCardByPhone(phone);
            }
        }
        #endregion

        /// <summary>
        /// 修改身份证
        /// </summary>
        /// <param name="curIdentityID">旧身份证</param>
        /// <param name="newIdentityID">新身份证</param>
        /// <returns>修改数</returns>
        public int UpdateIdentityCard(string curIdentityID, string newIdentityID)
        {
            return memberCardDAL.UpdateIdentityCard(curIdentityID, newIdentityID);
        }

        #region 获取会员卡状态统计 DataTable

        /// <summary>
        /// 获取会员卡状态统计 DataTable
        /// </summary>
        /// <returns>会员卡状态统计</returns>
        public DataTable GetMemberCardsStateInfo()
        {
            return memberCardDAL.GetMemberCardsStateInfo();
        }
        #endregion

        #region 误删会员调整
        /// <summary>
        /// 误删会员调整
        /// </summary>
        public void AdjustMember()
        {
            DataTable dt = memberCardDAL.GetMemberCardLogout();
            foreach (DataRow dr in dt.Rows)
            {
                string identityCard = dr["IdentityCard"].ToString();
                // Rows with an empty IdentityCard are skipped, so a blank key never reaches the
                // delete calls.
                if (identityCard != "")
                {
                    memberCardDAL.Delete(identityCard);
                    memberCardDAL.DeleteMemberFillCash(identityCard);
                    memberCardDAL.DeleteMemberConsumption(identityCard);
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取会员卡
        /// </summary>
        /// <returns>会员卡</returns>
        public DataTable GetMemberCard()
        {
            return memberCardDAL.GetMemberCard();
        }

        /// <summary>
        /// 根据会员卡号查找
        /// </summary>
        /// <param name="id">会员卡号</param>
        /// <returns>会员卡</returns>
        public DataTable GetMemberCardByID(string id)
        {
            return memberCardDAL.GetMemberCardByID(id);
        }

        /// <summary>
        /// 根据身份证号查找
        /// </summary>
        /// <param name="identity">身份证号</param>
        /// <returns>会员卡</returns>
        public DataTable GetMemberCardByIdentity(string identity)
        {
            return memberCardDAL.GetMemberCardByIdentity(identity);
        }
        /// <summary>
        /// 根据姓名查找
        /// </summary>
        /// <param name="name">姓名</param>
        /// <returns>会员卡</returns>
        public DataTable GetMemberCardByName(string name)
        {
            return memberCardDAL.GetMemberCardByName(name);
        }
        /// <summary>
        /// 获取会员卡
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>会员卡</returns>
        public DataTable GetMemberCard(string where)
        {
            return memberCardDAL.GetMemberCard(where);
        }

        /// <summary>
        /// 添加会员卡
        /// </summary>
        /// <param name="memberCard">MemberCard</param>
        /// <returns>添加数</returns>
        public int Insert(MemberCard memberCard)
        {
            return memberCardDAL.Insert(memberCard);

        }

        /// <summary>
        /// 修改会员卡基本信息
        /// </summary>
        /// <param name="memberCard">MemberCard</param>
        /// <returns>修改数</returns>
        public int Update(MemberCard memberCard)
        {
            return memberCardDAL.Update(memberCard);

        }
        /// <summary>
        /// 修改会员卡余额
        /// </summary>
        /// <param name="identityCard">身份证</param>
        /// <param name="cash">余额</param>
        /// <returns>修改数</returns>
        public int Update(string identityCard, float cash)
        {
            return memberCardDAL.Update(identityCard, cash);

        }
        /// <summary>
        /// 修改会员卡基本信息
        /// </summary>
        /// <param name="id">自编码</param>
        /// <param name="identityCard">身份证</param>
        /// <param name="cash">余额</param>
        /// <param name="fraction">积分</param>
        /// <returns>修改数</returns>
        public int Update(string id, string identityCard, float cash, float fraction)
        {
            return memberCardDAL.Update(id, identityCard, cash, fraction);

        }

        /// <summary>
        /// 修改会员卡的有效状态
        /// </summary>
        /// <param name="identityCard">身份证</param>
        /// <param name="isEffective">是否有效</param>
        /// <param name="cardState">会员卡状态</param>
        /// <param name="stateChangeDate">会员卡状态变化时间</param>
        /// <param name="worker">工号</param>
        /// <returns>修改数</returns>
        public int Update(string identityCard, bool isEffective, char cardState, DateTime stateChangeDate, string worker)
        {
            return memberCardDAL.Update(identityCard, isEffective, cardState, stateChangeDate, worker);
        }

        /// <summary>
        /// 删除会员卡
        /// </summary>
        /// <param name="identityCard">身份证</param>
        /// <returns>删除数</returns>
        public int Delete(string identityCard)
        {
            return memberCardDAL.Delete(identityCard);

        }
        /// <summary>
        /// 删除会员卡
        /// </summary>
        /// <returns>删除数</returns>
        public int Delete()
        {
            return memberCardDAL.Delete();
        }

        /// <summary>
        /// 判断身份证是否存在
        /// </summary>
        /// <param name="identity">身份证</param>
        /// <returns>存在返回true 否则为false</returns>
        public bool IsExistIdentity(string identity)
        {
            return memberCardDAL.GetMemberCardByIdentity(identity).Rows.Count > 0;
        }
        /// <summary>
        /// 查询会员消费信息
        /// </summary>
        /// <param name="id">会员卡号</param>
        /// <param name="identityCard">身份证</param>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns>消费信息</returns>
        public DataTable GetMemberConsumption(string id, string identityCard, DateTime start, DateTime end)
        {
            return memberCardDAL.GetMemberConsumption(id, identityCard, start, end);
        }
        /// <summary>
        /// 查询会员卡消费信息
        /// </summary>
        /// <param name="id">会员卡号</param>
        /// <param name="identityCard">身份证</param>
        /// <returns>消费信息</returns>
        public DataTable GetMemberConsumption(string id, string identityCard)
        {
            return memberCardDAL.GetMemberConsumption(id, identityCard);
        }
        /// <summary>
        /// 获得会员消费信息
        /// </summary>
        /// <param name="consumptionID">零售单ID</param>
        /// <returns>会员消费信息</returns>
        public MemberConsumption GetMemberConsumption(string consumptionID)
        {
            MemberConsumption mc = new MemberConsumption();
            mc.ConsumptionID = consumptionID;
            DataTable dt = memberCardDAL.GetMemberConsumption(consumptionID);
            if (dt.Rows.Count > 0)
            {
                mc.CardID = dt.Rows[0]["CardID"].ToString();
                // float.Parse throws if the Consumption or Fraction cell is empty.
                mc.Consumption = float.Parse(dt.Rows[0]["Consumption"].ToString());
                mc.Fraction = float.Parse(dt.Rows[0]["Fraction"].ToString());
                mc.IdentityCard = dt.Rows[0]["IdentityCard"].ToString();
            }
            return mc;
        }

        /// <summary>
        /// 会员消费信息
        /// </summary>
        /// <param name="memberConsumption">会员消费信息</param>
        /// <returns>插入数</returns>
        public int Insert(MemberConsumption memberConsumption)
        {
            return memberCardDAL.Insert(memberConsumption);
        }

        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="consumptionID">consumptionID</param>
        /// <param name="fraction">积分</param>
        /// <param name="consumption">消费</param>
        /// <returns>退货</returns>
        public int ReturnMemberConsumption(string consumptionID, float fraction, float consumption)
        {
            return memberCardDAL.ReturnMemberConsumption(consumptionID, fraction, consumption);
        }
    }
}
