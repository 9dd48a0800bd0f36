/*
 * Runs whole-database maintenance jobs for the pharmacy data and reports progress through the
 * PercentCompleting event. InitDataBase deletes the tables listed in its body and then reseeds one
 * administrator user and one role. ClearData deletes or prunes records without reseeding anything.
 * AdjustData, through AdjustFast, saves what each table's BackUpCurBatch selects into temporary
 * tables, clears the live tables, copies the saved rows back and drops the copies. AdjustHisData
 * removes history and retail rows whose stock batch can no longer be found. Every method here
 * raises PercentCompleting directly, so a handler must be subscribed before any of them is called.
 */
using System;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
namespace CalmeVik.GBMMS.Facade
{
    //执行系统操作的外观类
    public class SysManageFCD
    {
        #region 事件定义

        /// <summary>
        /// 操作执行过程中的代理类
        /// </summary>
        /// <param name="Percent">已经完成的百分比</param>
        public delegate void PercentCompleteEventHandler(int Percent);

        /// <summary>
        /// 操作执行过程中的事件
        /// </summary>
        public event SysManageFCD.PercentCompleteEventHandler PercentCompleting;

        #endregion

        #region 数据成员声明

        /// <summary>
        /// 基础数据控制类
        /// </summary>
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        /// <summary>
        /// 消费记录控制类
        /// </summary>
        private ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        /// <summary>
        /// 消费明细记录控制类
        /// </summary>
        private ConsumptionPayBLL consumptionPayBLL = new ConsumptionPayBLL();
        /// <summary>
        /// 中药入库控制类
        /// </summary>
        private InChsStorageBLL inChsStorageBLL = new InChsStorageBLL();
        /// <summary>
        /// 中药入库历史控制类
        /// </summary>
        private InChsStorageHistoryBLL inChsStorageHistoryBLL = new InChsStorageHistoryBLL();
        /// <summary>
        /// 西药入库历史控制类
        /// </summary>
        private InStorageHistoryBLL inStorageHistoryBLL = new InStorageHistoryBLL();
        /// <summary>
        /// 西药入库控制类
        /// </summary>
        private InStorageBLL inStorageBLL = new InStorageBLL();
        /// <summary>
        /// 中药入库计划类
        /// </summary>
        private InterChsPlanBLL interChsPlanBLL = new InterChsPlanBLL();
        /// <summary>
        /// 西药入库计划类
        /// </summary>
        private InterPlanBLL interPlanBLL = new InterPlanBLL();
        /// <summary>
        /// 西药批量操作类
        /// </summary>
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        /// <summary>
        /// 中药批量操作类
        /// </summary>
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        /// <summary>
        /// 中药成分操作类
        /// </summary>
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        /// <summary>
        /// 西药成分操作类
        /// </summary>
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        /// <summary>
        /// 会员卡操作类
        /// </summary>
        private MemberCardBLL memberCardBLL = new MemberCardBLL();
        /// <summary>
        /// 中药药品零售表操作类
        /// </summary>
        private RetailChsBLL retailChsBLL = new RetailChsBLL();
        /// <summary>
        /// 西药药品零售控制类
        /// </summary>
        private RetailBLL retailBLL = new RetailBLL();
        /// <summary>
        /// 退药操作类
        /// </summary>
        private ReturnedMedicineBLL returnedMedicineBLL = new ReturnedMedicineBLL();
        /// <summary>
        /// 角色控制类
        /// </summary>
        private RoleBLL roleBLL = new RoleBLL();
        /// <summary>
        /// 用户控制类
        /// </summary>
        private UserBLL userBLL = new UserBLL();
        /// <summary>
        /// 零售超店记录控制
        /// </summary>
        private OutContactShopBLL outContactShopBLL = new OutContactShopBLL();

        /// <summary>
        /// 角色权限控制类
        /// </summary>
        private RolePermissionBLL rolePermissionBLL = new RolePermissionBLL();

        /// <summary>
        /// 西药出库记录控制类
        /// </summary>
        private OutMdcStorageBLL outMdcStorageBLL = new OutMdcStorageBLL();

        /// <summary>
        /// 中药出库记录控制类
        /// </summary>
        private OutMdcChsStorageBLL outMdcChsStorageBLL = new OutMdcChsStorageBLL();

        /// <summary>
        /// 中药售价历史记录控制类
        /// </summary>
        private MdcChsPriceBLL mdcChsPriceBLL = new MdcChsPriceBLL();

        /// <summary>
        /// 西药售价历史记录控制类
        /// </summary>
        private MdcPriceBLL mdcPriceBLL = new MdcPriceBLL();

        /// <summary>
        /// 数据库操作类
        /// </summary>
        private AccessDataBase sqlDatabase = new AccessDataBase();

        /// <summary>
        /// 西药入库单信息操作类
        /// </summary>
        private MdcInVouchersBLL mdcInVouchersBLL = new MdcInVouchersBLL();

        /// <summary>
        /// 中药入库单信息操作类
        /// </summary>
        private MdcChsInVouchersBLL mdcChsInVouchersBLL = new MdcChsInVouchersBLL();

        /// <summary>
        /// 检查登记处方信息操作类
        /// </summary>
        private RegisterPrescribeBLL registerPrescribeBLL = new RegisterPrescribeBLL();

        /// <summary>
        /// 西药维修记录操作类
        /// </summary>
        private MdcMaintenanceBLL mdcMaintenanceBLL = new MdcMaintenanceBLL();

        /// <summary>
        /// 中药维修记录操作类
        /// </summary>
        private MdcChsMaintenanceBLL mdcChsMaintenanceBLL = new MdcChsMaintenanceBLL();

        #endregion

        /// <summary>
        /// 初始化数据库操作
        /// </summary>
        public void InitDataBase()
        {
            // PercentCompleting is invoked without a null check. Calling this method with no
            // subscriber throws NullReferenceException before any table is touched.
            PercentCompleting(0);
            PercentCompleting(5);
            // The first three reports fire one after another before any work is done, so a
            // listener sees 0, 5 and 10 almost at once.
            PercentCompleting(10);
            //删除会员卡消费表
            this.consumptionBLL.Delete();
            //删除会员卡消费记录
            this.consumptionBLL.Delete();
            PercentCompleting(15);
            //删除会员消费明细记录
            this.consumptionPayBLL.Delete();
            //删除中药药品入库表
            this.inChsStorageBLL.Delete();
            PercentCompleting(20);
            //删除中药药品入库历史表
            this.inChsStorageHistoryBLL.Delete();
            //删除西药药品入库历史表
            this.inStorageHistoryBLL.Delete();
            PercentCompleting(25);
            //删除西药药品入库表
            this.inStorageBLL.Delete();
            //删除中药药品入库计划表
            this.interChsPlanBLL.Delete();
            PercentCompleting(30);
            //删除西药药品入库计划表
            this.interPlanBLL.Delete();
            //删除西药批量表
            this.mdcBatchBLL.Delete();
            PercentCompleting(35);
            //删除中药药品批量表
            this.mdcChsBatchBLL.Delete();
            //删除中药成分表
            this.mdcChsRoomBLL.Delete();
            PercentCompleting(40);
            //删除西药成分表
            this.mdcRoomBLL.Delete();
            //删除会员卡记录
            this.memberCardBLL.Delete();
            PercentCompleting(50);
            //删除零售超店
            this.outContactShopBLL.Delete();
            //删除出库表
            this.outMdcChsStorageBLL.Delete();
            this.outMdcStorageBLL.Delete();
            //删除会员卡消费记录
            this.memberCardBLL.DeleteMemberConsumption();
            //删除会员卡充值记录
            this.memberCardBLL.DeleteMemberFillCash();
            PercentCompleting(60);
            //删除中药药品零售表
            this.retailChsBLL.Delete();
            //删除西药药品零售表
            this.retailBLL.Delete();
            //删除退药表
            this.returnedMedicineBLL.Delete();
            PercentCompleting(65);
            //删除检查登记处方表
            this.registerPrescribeBLL.Delete();
            //删除西药售价历史记录
            this.mdcPriceBLL.Delete();
            //删除中药售价历史记录
            this.mdcChsPriceBLL.Delete();
            PercentCompleting(70);
            //删除西药维修记录表
            this.mdcMaintenanceBLL.Delete();
            //删除中药维修记录表
            this.mdcChsMaintenanceBLL.Delete();
            //删除用户数据
            this.userBLL.Delete();
            //插入管理员
            UserInfo userInfo = new UserInfo();
            // The administrator gets ID 0 and RoleID 0, which matches the role with ID 0 inserted
            // below. Once both inserts finish, the account refers to that role.
            userInfo.ID = 0;
            userInfo.IsEffective = true;
            userInfo.Name = "Admin";
            userInfo.RoleID = 0;
            // The default password is passed through SecurityDES.ConvertSecString before
            // insertion, so the converted form is what gets stored.
            userInfo.Password = SecurityDES.ConvertSecString("111111");
            // userBLL.Delete runs just before this, so this insert adds the one user account the
            // method creates.
            this.userBLL.Insert(userInfo);
            PercentCompleting(80);
            //删除角色数据
            Role role = new Role();
            role.ID = 0;
            role.Name = "超级管理员";
            // The role object is built first, the role table is deleted next, and only then is the
            // new role inserted, so the delete cannot remove it.
            this.roleBLL.Delete();
            this.roleBLL.Insert(role);
            //删除角色权限表
            this.rolePermissionBLL.Delete();
            // The last report is 90. No 100 is raised after the voucher tables are deleted, so a
            // listener waiting for 100 never receives it.
            PercentCompleting(90);
            //删除西药入库单记录
            this.mdcInVouchersBLL.Delete();
            this.mdcChsInVouchersBLL.Delete();
        }

        /// <summary>
        /// 调整数据记录
        /// </summary>
        public void AdjustData()
        {
            // AdjustData has no logic of its own; calling it or AdjustFast runs the same backup,
            // clear and restore pass.
            AdjustFast();
        }

        /// <summary>
        /// 使用更新法快速完成系统初始化
        /// </summary>
        public void AdjustFast()
        {
            // Work proceeds in phases whose order matters. First, temporary copies left by an
            // earlier run are dropped. Then the rows to keep are backed up and the live tables are
            // deleted. Finally the backups are restored and the copies dropped. Deleting before
            // backing up, or dropping copies before restoring, would lose the kept rows. A missing
            // PercentCompleting subscriber throws here too.
            PercentCompleting(1);
            //调整会员消费记录
            if (sqlDatabase.IsExistTable("TempConsumption"))
            {
                // Each table name checked here is the temporary copy of the BLL called inside the
                // if, such as TempConsumption for consumptionBLL. The drop runs only when such a
                // copy still exists from a run that did not finish.
                this.consumptionBLL.DropCurBatch();
            }
            if (sqlDatabase.IsExistTable("TempGuideRecord"))
            {
                this.consumptionBLL.DropCurBatchGuideRecord();
            }

            PercentCompleting(2);
            //调整会员消费明细记录表
            if (sqlDatabase.IsExistTable("TempConsumptionPay"))
            {
                this.consumptionPayBLL.DropCurBatch();
            }
            PercentCompleting(3);
            //调整退药表
            if (sqlDatabase.IsExistTable("TempReturnedMedicine"))
            {
                this.returnedMedicineBLL.DropCurBatch();
            }
            PercentCompleting(4);
            //调整零售超店
            if (sqlDatabase.IsExistTable("TempOutContactShop"))
            {
                this.outContactShopBLL.DropCurBatch();
            }
            PercentCompleting(5);
            //调整西药药品入库历史表
            if (sqlDatabase.IsExistTable("TempInStorageHistory"))
            {
                this.inStorageHistoryBLL.DropCurBatch();
            }
            //调整数据
            this.inStorageHistoryBLL.BackUpCurBatch();
            PercentCompleting(7);
            //调整中药药品入库历史表
            if (sqlDatabase.IsExistTable("TempInChsStorageHistory"))
            {
                this.inChsStorageHistoryBLL.DropCurBatch();
            }
            PercentCompleting(8);
            // Each backup follows the drop of its own stale copy, so an old copy from an
            // interrupted pass is not left in place when the new backup is taken.
            this.inChsStorageHistoryBLL.BackUpCurBatch();
            
            PercentCompleting(10);
            if (sqlDatabase.IsExistTable("TempRetailChs"))
            {
                //先删除数据
                this.retailChsBLL.DropCurBatch();
            }
            PercentCompleting(11);
            //备份数据
            this.retailChsBLL.BackUpCurBatch();
            PercentCompleting(13);
            if (sqlDatabase.IsExistTable("TempRetail"))
            {
                //先删除数据
                this.retailBLL.DropCurBatch();
            }
            PercentCompleting(14);
            //备份数据
            this.retailBLL.BackUpCurBatch();
            PercentCompleting(15);
            if (sqlDatabase.IsExistTable("TempMdcPrice"))
            {
                //先删除数据
                this.mdcPriceBLL.DropCurBatch();
            }
            // The price and voucher tables are backed up straight after their checks. The
            // register, maintenance, consumption, consumption-pay, returned-medicine and
            // contact-shop tables are backed up together in the backup region below instead.
            this.mdcPriceBLL.BackUpCurBatch();
            PercentCompleting(16);
            if (sqlDatabase.IsExistTable("TempMdcChsPrice"))
            {
                //先删除数据
                this.mdcChsPriceBLL.DropCurBatch();
            }
            this.mdcChsPriceBLL.BackUpCurBatch();
            PercentCompleting(17);
            if (sqlDatabase.IsExistTable("TempMdcInVouchers"))
            {
                //先删除数据
                this.mdcInVouchersBLL.DropCurBatch();
            }
            this.mdcInVouchersBLL.BackUpCurBatch();
            PercentCompleting(18);
            if (sqlDatabase.IsExistTable("TempMdcChsInVouchers"))
            {
                //先删除数据
                this.mdcChsInVouchersBLL.DropCurBatch();
            }
            this.mdcChsInVouchersBLL.BackUpCurBatch();
            // These three checks only drop stale copies; their BackUpCurBatch calls come later, in
            // the backup region.
            if (sqlDatabase.IsExistTable("TempRegisterPrescribe"))
            {
                //先删除数据
                this.registerPrescribeBLL.DropCurBatch();
            }
            if (sqlDatabase.IsExistTable("TempMdcMaintenance"))
            {
                //先删除数据
                this.mdcMaintenanceBLL.DropCurBatch();
            }
            if (sqlDatabase.IsExistTable("TempMdcChsMaintenance"))
            {
                //先删除数据
                this.mdcChsMaintenanceBLL.DropCurBatch();
            }
            #region 数据备份
            //备份数据
            this.consumptionBLL.BackUpCurBatch(true);
            // Consumption is backed up twice, once with true and once with false, and its
            // guide-record table separately. All of it comes back through the single
            // RestoreCurBatch and RestoreCurBatchGuideRecord pair further down.
            this.consumptionBLL.BackUpCurBatchGuideRecord();
            PercentCompleting(19);
            //备份数据
            this.consumptionBLL.BackUpCurBatch(false);
            PercentCompleting(20);
            //备份数据
            this.consumptionPayBLL.BackUpCurBatch();
            PercentCompleting(22);
            //备份数据
            this.returnedMedicineBLL.BackUpCurBatch();
            PercentCompleting(24);
            //备份数据
            this.outContactShopBLL.BackUpCurBatch();
            this.registerPrescribeBLL.BackUpCurBatch();
            this.mdcMaintenanceBLL.BackUpCurBatch();
            this.mdcChsMaintenanceBLL.BackUpCurBatch();
            #endregion
            PercentCompleting(26);
            //备份完成后清除数据信息
            this.retailBLL.Delete();
            PercentCompleting(27);
            this.retailChsBLL.Delete();
            PercentCompleting(28);
            this.inStorageHistoryBLL.Delete();
            PercentCompleting(29);
            this.inChsStorageHistoryBLL.Delete();
            PercentCompleting(30);
            this.outMdcChsStorageBLL.Delete();
            PercentCompleting(31);
            this.outMdcStorageBLL.Delete();
            PercentCompleting(32);
            this.consumptionBLL.Delete();
            this.consumptionBLL.DeleteGuideRecord();
            this.consumptionPayBLL.Delete();
            PercentCompleting(33);
            this.inChsStorageBLL.Delete();
            this.inStorageBLL.Delete();
            PercentCompleting(34);
            this.interChsPlanBLL.Delete();
            this.interPlanBLL.Delete();
            PercentCompleting(35);
            this.mdcPriceBLL.Delete();
            this.mdcChsPriceBLL.Delete();
            PercentCompleting(36);
            this.returnedMedicineBLL.Delete();
            PercentCompleting(39);
            //清除多余的表成分数据
            this.mdcChsRoomBLL.AdjustData();
            PercentCompleting(42);
            //清除多余的表成分数据
            this.mdcRoomBLL.AdjustData();
            //清除冗余的会员卡记录
            this.memberCardBLL.AdjustMember();
            PercentCompleting(45);
            //删除零售超店
            this.outContactShopBLL.Delete();
            PercentCompleting(48);
            //清除废弃的用户数据
            this.userBLL.Adjust();
            PercentCompleting(49);
            this.mdcInVouchersBLL.Delete();
            PercentCompleting(50);
            this.mdcChsInVouchersBLL.Delete();
            this.registerPrescribeBLL.Delete();
            PercentCompleting(51);
            this.mdcMaintenanceBLL.Delete();
            this.mdcChsMaintenanceBLL.Delete();

            //还原数据
            this.inStorageHistoryBLL.RestoreCurBatch();
            PercentCompleting(54);
            this.inChsStorageHistoryBLL.RestoreCurBatch();
            PercentCompleting(57);
            this.retailBLL.RestoreCurBatch();
            PercentCompleting(60);
            this.retailChsBLL.RestoreCurBatch();
            PercentCompleting(63);
            this.consumptionBLL.RestoreCurBatch();
            this.consumptionBLL.RestoreCurBatchGuideRecord();
            PercentCompleting(66);
            this.consumptionPayBLL.RestoreCurBatch();
            PercentCompleting(70);
            this.returnedMedicineBLL.RestoreCurBatch();
            PercentCompleting(71);
            this.outContactShopBLL.RestoreCurBatch();
            PercentCompleting(72);
            this.mdcPriceBLL.RestoreCurBatch();
            PercentCompleting(73);
            this.mdcChsPriceBLL.RestoreCurBatch();
            this.mdcInVouchersBLL.RestoreCurBatch();
            PercentCompleting(74);
            this.mdcChsInVouchersBLL.RestoreCurBatch();
            PercentCompleting(75);
            this.registerPrescribeBLL.RestoreCurBatch();
            this.mdcMaintenanceBLL.RestoreCurBatch();
            this.mdcChsMaintenanceBLL.RestoreCurBatch();
            PercentCompleting(76);
            //清除临时表
            this.inStorageHistoryBLL.DropCurBatch();
            PercentCompleting(78);
            this.inChsStorageHistoryBLL.DropCurBatch();
            PercentCompleting(81);
            this.retailBLL.DropCurBatch();
            PercentCompleting(84);
            this.retailChsBLL.DropCurBatch();
            PercentCompleting(87);
            this.consumptionBLL.DropCurBatch();
            this.consumptionBLL.DropCurBatchGuideRecord();
            PercentCompleting(90);
            this.consumptionPayBLL.DropCurBatch();
            PercentCompleting(93);
            this.mdcChsPriceBLL.DropCurBatch();
            PercentCompleting(94);
            this.mdcPriceBLL.DropCurBatch();
            PercentCompleting(95);
            this.returnedMedicineBLL.DropCurBatch();
            PercentCompleting(96);
            this.outContactShopBLL.DropCurBatch();
            PercentCompleting(97);
            this.mdcInVouchersBLL.DropCurBatch();
            PercentCompleting(98);
            this.mdcChsInVouchersBLL.DropCurBatch();
            // Progress stops at 99; the final three drops report nothing further.
            PercentCompleting(99);
            this.registerPrescribeBLL.DropCurBatch();
            this.mdcMaintenanceBLL.DropCurBatch();
            this.mdcChsMaintenanceBLL.DropCurBatch();
        }

        /// <summary>
        /// 调整药品历史进出记录
        /// </summary>
        public void AdjustHisData()
        {
            // Every Chinese and western inbound history row is checked against the batch tables.
            // Where the batch lookup finds nothing, the retail rows and history rows for that
            // medicine and inbound date are deleted.
            DataTable dtChs = this.inChsStorageHistoryBLL.GetInChsStorage();
            DataTable dtXY = this.inStorageHistoryBLL.GetInStorage();
            int ChsCount = dtChs.Rows.Count;
            // Despite its name, XYCount is the total of both tables, so progress spans both loops.
            // With 3 Chinese and 2 western rows the total is 5: the Chinese rows report 0, 20 and
            // 40, and the western rows, offset by ChsCount, report 60 and 80. When both tables are
            // empty no loop body runs, so the zero total is never used as a divisor.
            int XYCount = ChsCount + dtXY.Rows.Count;
            // Lets the Windows Forms message loop handle pending events once before the loops
            // start; it is not called again inside them.
            Application.DoEvents();
            foreach (DataRow row in dtChs.Rows)
            {
                int i = dtChs.Rows.IndexOf(row);
                string ChsMdcID = row["ChsMdcID"].ToString();
                // The date is turned into a string and parsed back with the current culture. A
                // value that does not parse throws FormatException and stops the whole pass,
                // leaving earlier deletions in place.
                DateTime InStrogeDataTime = DateTime.Parse(row["InStorageDate"].ToString());
                MdcChsBatchView chsMdcBatchView = this.mdcChsBatchBLL.GetMdcChsBatch(ChsMdcID, InStrogeDataTime);
                // The lookup result is dereferenced directly, and a missing batch is recognised by
                // its ID being null.
                if (chsMdcBatchView.ID == null)
                {
                    this.retailChsBLL.Delete(ChsMdcID, InStrogeDataTime);
                    this.inChsStorageHistoryBLL.Delete(ChsMdcID, InStrogeDataTime);
                }
                // PercentCompleting is raised without a null check here as well, once per row.
                PercentCompleting(i * 100 / XYCount);
            }
            foreach (DataRow row in dtXY.Rows)
            {
                // Adding ChsCount continues the progress count from where the Chinese loop
                // stopped.
                int i = dtXY.Rows.IndexOf(row) + ChsCount;
                string BarCode = row["BarCode"].ToString();
                DateTime InStrogeDataTime = DateTime.Parse(row["InStorageDate"].ToString());
                MdcBatchView mdcBatchView = this.mdcBatchBLL.GetMdcBatch(BarCode, InStrogeDataTime);
                // Western batches are matched by bar code and inbound date, and a null BarCode
                // marks the batch as missing.
                if (mdcBatchView.BarCode == null)
                {
                    this.retailBLL.Delete(BarCode, InStrogeDataTime);
                    // Western history rows are removed through DeleteBatch, while the Chinese loop
                    // uses Delete with the same two key values.
                    this.inStorageHistoryBLL.DeleteBatch(BarCode, InStrogeDataTime);
                }
                PercentCompleting(i * 100 / XYCount);
            }
            // This only empties the two local DataTables after both loops; it does not touch the
            // database.
            dtChs.Clear();
            dtXY.Clear();
        }

        /// <summary>
        /// 清除系统的数据记录
        /// </summary>
        public void ClearData()
        {
            // Deletes records without any backup and reseeds no users or roles. Unlike AdjustFast,
            // it also empties the inbound history tables for good, while member cards and users
            // are only pruned through AdjustMember and Adjust. Raising PercentCompleting with no
            // subscriber throws here as well.
            PercentCompleting(0);
            //清除会员消费记录
            this.consumptionBLL.Delete();
            //清除会员消费明细记录
            this.consumptionPayBLL.Delete();
            PercentCompleting(10);
            //清除药品入库记录
            this.inChsStorageBLL.Delete();
            this.inStorageBLL.Delete();
            PercentCompleting(20);
            //清除商品药品名称入库信息
            this.interChsPlanBLL.Delete();
            this.interPlanBLL.Delete();
            PercentCompleting(30);
            //清除退药记录
            this.returnedMedicineBLL.Delete();
            this.inChsStorageHistoryBLL.Delete();
            PercentCompleting(40);
            this.inStorageHistoryBLL.Delete();
            //清除多余的表成分数据
            this.mdcChsRoomBLL.AdjustData();
            PercentCompleting(50);
            //清除多余的表成分数据
            this.mdcRoomBLL.AdjustData();
            //清除冗余的会员卡记录
            this.memberCardBLL.AdjustMember();
            PercentCompleting(60);
            //清除零售信息
            this.retailChsBLL.Delete();
            this.retailBLL.Delete();
            //删除零售超店
            this.outContactShopBLL.Delete();
            PercentCompleting(70);
            //清除废弃的用户数据
            this.userBLL.Adjust();

            //清除废弃的出库记录表
            this.outMdcChsStorageBLL.Delete();
            this.outMdcStorageBLL.Delete();
            // Reporting ends at 75 and no 100 is raised, so a listener sees the job stop at that
            // value.
            PercentCompleting(75);
        }
    }
}
