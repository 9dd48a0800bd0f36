/*
 * Gives the UI layer member-card operations by forwarding calls to business-layer objects. Each
 * instance creates its own MemberCardBLL, RetailBLL and RetailChsBLL when it is constructed and
 * keeps them for its lifetime. Most public methods pass their arguments straight to one of these
 * objects and return its DataTable or int result as is. Only two methods add logic: the name
 * search adds a wildcard to the name, and the ID existence check is worked out from a row count.
 * The two retail lookups fetch a consumption's western and Chinese medicine retail rows from
 * separate objects.
 */
using System;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using System.Data;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 会员卡操作外观类
    /// </summary>
    public class MemberCardFCD
    {
        /// <summary>
        /// 会员卡信息查询类
        /// </summary>
        private MemberCardBLL memberCardBLL = new MemberCardBLL();
        /// <summary>
        /// 药品零售记录类
        /// </summary>
        private RetailBLL retailBLL = new RetailBLL();
        /// <summary>
        /// 药品零售记录类
        /// </summary>
        private RetailChsBLL retailChsBLL = new RetailChsBLL();

        #region 最大的证件编号查询，可指定编号前缀

        /// <summary>
        /// 查询最大的证件编号
        /// </summary>
        /// <returns>当前编号的最大值</returns>
        public string GetMemberIdentityCardMaxID(string pres)
        {
            // pres is passed on unchanged; the facade neither checks nor trims the prefix before
            // MemberCardBLL uses it.
            return this.memberCardBLL.GetMemberIdentityCardMaxID(pres);
        }

        #endregion

        #region 会员抹零

        /// <summary>
        /// 会员抹零操作
        /// </summary>
        public DataTable MemberCardClearFraction()
        {
            // Takes no arguments and returns MemberCardBLL's DataTable as is; nothing here filters
            // or rounds the rows.
            return this.memberCardBLL.MemberCardClearFraction();
        }

        #endregion

        #region 会员卡电话查询

        /// <summary>
        /// 查询会员卡记录，按照电话号码查询
        /// </summary>
        /// <returns>所有指定条件的会员记录</returns>
        public DataTable GetMemberCardByPhone(string phone)
        {
            return this.memberCardBLL.GetMemberCardByPhone(phone);
        }
        #endregion

        #region 更新会员卡号

        /// <summary>
        /// 更新会员卡号
        /// </summary>
        /// <param name="curIdentityID">当前会员卡号</param>
        /// <param name="newIdentityID">新会员卡号</param>
        public int UpdateIdentityCard(string curIdentityID,string newIdentityID)
        {
            // The two card numbers are passed in the same order, current first, so swapping the
            // arguments would change which card number is replaced.
            return this.memberCardBLL.UpdateIdentityCard(curIdentityID,newIdentityID);
        }
        #endregion

        #region 会员卡信息查询

        /// <summary>
        /// 查询会员卡状态信息记录
        /// </summary>
        /// <returns>查询会员卡状态记录</returns>
        public DataTable GetMemberCardsStateInfo()
        {
            return this.memberCardBLL.GetMemberCardsStateInfo();
        }

        #endregion

        #region 会员卡信息修改

        /// <summary>
        /// 更新会员退卡信息
        /// </summary>
        /// <param name="id">会员卡ID</param>
        /// <param name="identfy">身份证号</param>
        /// <param name="cash">实际退还现金数额</param>
        /// <param name="fraction">抹零数额</param>
        public int UpdateReturn(string id, string identfy, float cash, float fraction)
        {
            // Routes to MemberCardBLL's four-argument Update overload, which no other method of
            // this class uses; cash is the refund actually paid out and fraction the amount
            // rounded off.
            return this.memberCardBLL.Update(id, identfy, cash, fraction);
        }

        #endregion

        #region 会员卡记录查询
        /// <summary>
        /// 会员卡记录查询
        /// </summary>
        /// <returns>会员卡记录</returns>
        public DataTable GetMemberCard()
        {
            return this.memberCardBLL.GetMemberCard();
        }

        public DataTable GetMemberCardByID(string id)
        {
            // MemberCardBLL.GetMemberCardByID also backs IsMemberCardExistId below, so a change to
            // what that query returns changes that check as well.
            return this.memberCardBLL.GetMemberCardByID(id);
        }

        public DataTable GetMemberCardByIdentity(string identity)
        {
            return this.memberCardBLL.GetMemberCardByIdentity(identity);
        }

        public DataTable GetMemberCardByName(string name)
        {
            // Only a leading % is added, with no trailing one, so a call with "Wang" reaches the
            // BLL as "%Wang". A null name becomes just "%", because C# string concatenation treats
            // null as an empty string.
            name = "%" + name;
            return this.memberCardBLL.GetMemberCardByName(name);
        }

        public DataTable GetMemberCard(string where)
        {
            // The condition text is forwarded unchanged, so callers must write it in the form
            // MemberCardBLL expects.
            return this.memberCardBLL.GetMemberCard(where);
        }

        public DataTable GetMemberFillCashByIdentity(string identity)
        {
            return this.memberCardBLL.GetMemberFillCashByIdentity(identity);
        }

        public DataTable GetMemberConsumption(string id, string identityCard)
        {
            return this.memberCardBLL.GetMemberConsumption(id, identityCard);
        }

        public DataTable GetMemberConsumption(string id, string identityCard, DateTime start, DateTime end)
        {
            // Same lookup as the two-argument overload, with start and end forwarded as the date
            // bounds.
            return this.memberCardBLL.GetMemberConsumption(id, identityCard, start, end);
        }
        #endregion

        #region 会员卡记录删除
        /// <summary>
        /// 删除会员卡记录
        /// </summary>
        /// <param name="identityCard">会员身份证</param>
        public int DeleteMemberCard(string identityCard)
        {
            // Removes only what MemberCardBLL.Delete removes. The fill-cash and consumption
            // records for the same identity are deleted by the two methods below, and this method
            // does not call them.
            return this.memberCardBLL.Delete(identityCard);
        }

        /// <summary>
        /// 删除会员卡充值记录
        /// </summary>
        /// <param name="identityCard">会员身份证</param>
        public int DeleteMemberFillCash(string identityCard)
        {
            return this.memberCardBLL.DeleteMemberFillCash(identityCard);
        }

        /// <summary>
        /// 删除会员卡消费记录
        /// </summary>
        /// <param name="identityCard">会员身份证</param>
        public int DeleteMemberConsumption(string identityCard)
        {
            return this.memberCardBLL.DeleteMemberConsumption(identityCard);
        }
        #endregion



        #region 会员卡充值记录插入

        /// <summary>
        /// 插入会员卡充值记录
        /// </summary>
        /// <param name="memberFillCash">会员卡充值记录</param>
        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            return this.memberCardBLL.InsertMemberFillCash(memberFillCash);
        }
        #endregion

        #region 会员卡信息更新
        /// <summary>
        /// 会员卡账户余额增加
        /// </summary>
        /// <param name="identityCard">身份证号</param>
        /// <param name="cash">增加的余额</param>
        public int Update(string identityCard, float cash)
        {
            // Per its summary this adds cash to the balance. A negative amount is forwarded as
            // well, because nothing here checks the sign.
            return this.memberCardBLL.Update(identityCard, cash);
        }

        /// <summary>
        /// 更新零售等操作引起的数据状态改变
        /// </summary>
        /// <param name="identityCard">身份证号</param>
        /// <param name="isEffective">有效性</param>
        /// <param name="cardState">状态</param>
        /// <param name="stateChangeDate">变化时间</param>
        /// <param name="worker">操作人员</param>
        public int Update(string identityCard, bool isEffective, char cardState, DateTime stateChangeDate, string worker)
        {
            return this.memberCardBLL.Update(identityCard, isEffective, cardState, stateChangeDate, worker);
        }

        /// <summary>
        /// 判断是否存在当前身份证号
        /// </summary>
        /// <param name="identity">身份证号</param>
        /// <returns>存在返回true，否则返回false</returns>
        public bool IsMemberCardExistIdentity(string identity)
        {
            return this.memberCardBLL.IsExistIdentity(identity);
        }

        /// <summary>
        /// 判断是否存在当前ID号
        /// </summary>
        /// <param name="id">ID号</param>
        /// <returns>存在返回true，否则返回false</returns>
        public bool IsMemberCardExistId(string id)
        {
            // Existence by ID is decided from the result of a full ID query, unlike the identity
            // check above, which calls a dedicated BLL method.
            DataTable dt = this.memberCardBLL.GetMemberCardByID(id);
            // Any positive row count means the ID exists, so duplicate rows still give true. An
            // empty table gives false.
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新会员卡记录
        /// </summary>
        /// <param name="memberCard">待更新的会员卡信息</param>
        public int Update(MemberCard memberCard)
        {
            return this.memberCardBLL.Update(memberCard);
        }
        #endregion

        #region 会员卡信息插入

        /// <summary>
        /// 导入会员数据
        /// </summary>
        /// <param name="memberCard">会员卡信息</param>
        public int Insert(MemberCard memberCard)
        {
            return this.memberCardBLL.Insert(memberCard);
        }

        #endregion

        #region 处方列表
        /// <summary>
        /// 获取处方列表
        /// </summary>
        /// <param name="consumptionID">处方单私人编码</param>
        /// <returns>当前处方</returns>
        public DataTable GetRetailList(string consumptionID)
        {
            // Western and Chinese medicine retail rows are held by separate BLL objects;
            // GetRetailChsList below queries the Chinese rows for the same consumption ID.
            return retailBLL.GetRetailList(consumptionID);
        }

        /// <summary>
        /// 获取处方列表
        /// </summary>
        /// <param name="consumptionID">处方单私人编码</param>
        /// <returns>当前处方</returns>
        public DataTable GetRetailChsList(string consumptionID)
        {
            return retailChsBLL.GetRetailChsList(consumptionID);
        }
        #endregion
    }
}
