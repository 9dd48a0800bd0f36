/*
 * Sits between Windows Forms screens and the BLL layer for stock receiving of the Mdc and MdcChs
 * record families. Most methods forward a call to one of the BLL objects held in fields. The To...
 * methods turn a DataGridViewRow, DataRow or view object into the model object that a matching
 * Insert or Update call expects, looking up prices through the batch BLLs and past prices through
 * the history BLLs along the way. Voucher methods pick between the Mdc and MdcChs voucher BLL by
 * where 'X' appears in the id, and code-based lookups add a leading '%' when the ChsCodeLike
 * setting is on. New IDs come from a BLL number plus zero-padded formatting, and the history
 * queries build a where clause string from dates and filter values before passing it to
 * FindInStorage.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// Every facade instance builds its own set of BLL objects in the field initializers, one per
    /// table family, and reuses them for all calls made through that instance; nothing else is kept
    /// between calls.
    /// </summary>
    public class InStorageFCD
    {        
        /// <summary>
        /// Placeholder date for date properties when a grid cell or data row gives no date; it is
        /// parsed with DateTime.Parse at each use, so the text must stay in a form that parse
        /// accepts.
        /// </summary>
        const String DEFALT_DATE="1753-01-01";
        //住分院药品
        CalmeVik.GBMMS.BLL.MdcBatchBLL mdcBatchBLL = new CalmeVik.GBMMS.BLL.MdcBatchBLL();
        //住分院辅料
        CalmeVik.GBMMS.BLL.MdcChsBatchBLL mdcChsBatchBLL = new CalmeVik.GBMMS.BLL.MdcChsBatchBLL();
        //入库
        CalmeVik.GBMMS.BLL.InStorageBLL inStorageBll = new CalmeVik.GBMMS.BLL.InStorageBLL();
        //计划进药
        CalmeVik.GBMMS.BLL.InterPlanBLL interPlanBLL = new CalmeVik.GBMMS.BLL.InterPlanBLL();
        //计划进辅
        CalmeVik.GBMMS.BLL.InterChsPlanBLL interChsPlanBLL = new CalmeVik.GBMMS.BLL.InterChsPlanBLL();
        //药品录入
        CalmeVik.GBMMS.BLL.MdcRoomBLL mdcRoomBLL = new CalmeVik.GBMMS.BLL.MdcRoomBLL();
        //辅料录入
        CalmeVik.GBMMS.BLL.MdcChsRoomBLL mdcChsRoomBLL = new CalmeVik.GBMMS.BLL.MdcChsRoomBLL();
        //辅料入库
        CalmeVik.GBMMS.BLL.InChsStorageBLL inChsStorageBll = new CalmeVik.GBMMS.BLL.InChsStorageBLL();
        //入库历史
        CalmeVik.GBMMS.BLL.InStorageHistoryBLL inStorageHistoryBLL = new CalmeVik.GBMMS.BLL.InStorageHistoryBLL();
        //辅料入库历史
        CalmeVik.GBMMS.BLL.InChsStorageHistoryBLL inChsStorageHistoryBLL = new CalmeVik.GBMMS.BLL.InChsStorageHistoryBLL();
        //药品基本字典
        CalmeVik.GBMMS.BLL.DictionaryMdcBLL dictionaryMdcBLL = new CalmeVik.GBMMS.BLL.DictionaryMdcBLL();
        //辅料基本字典
        CalmeVik.GBMMS.BLL.DictionaryMdcChsBLL dictionaryMdcChsBLL = new CalmeVik.GBMMS.BLL.DictionaryMdcChsBLL();
        //药品入库单
        CalmeVik.GBMMS.BLL.MdcInVouchersBLL mdcInVouchersBLL = new CalmeVik.GBMMS.BLL.MdcInVouchersBLL();
        //辅料入库单
        CalmeVik.GBMMS.BLL.MdcChsInVouchersBLL mdcChsInVouchersBLL = new CalmeVik.GBMMS.BLL.MdcChsInVouchersBLL();

        #region 出入库统计

        /// <summary>
        /// 根据日期查询入库条数
        /// </summary>
        /// <param name="date">日期格式:2011-08-15</param>
        /// <returns></returns>
        public int GetInInStorageCount(String date)
        {
            // The date text goes straight to the history BLL in the shape shown in the parameter
            // doc; nothing is parsed or checked here, so a badly formed date is left for the BLL
            // to handle.
            return inStorageHistoryBLL.GetInInStorageCount(date);
        }

        #endregion 

        #region 药品辅料入库单

        /// <summary>
        /// 是否存在药品辅料入库单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsExistMdcChsInVouchers(String id)
        {
            // Existence is judged only by row count: any returned row, even several for the same
            // id, yields true, and an empty table yields false.
            DataTable dtbl = mdcChsInVouchersBLL.GetMdcChsInVouchers(id);
            if (dtbl.Rows.Count > 0) return true;
            else return false;
        }

        /// <summary>
        /// 获取药品辅料入库单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcChsInVouchers(String id)
        {
            // Returns the same table that IsExistMdcChsInVouchers counts, so a caller can read the
            // voucher rows instead of only testing for them.
            return mdcChsInVouchersBLL.GetMdcChsInVouchers(id);
        }

        /// <summary>
        /// 是否存在药品入库单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsExistMdcInVouchers(String id)
        {
            // Same row-count test as IsExistMdcChsInVouchers, but against the Mdc voucher BLL, so
            // an id present only among the MdcChs vouchers returns false here.
            DataTable dtbl = mdcInVouchersBLL.GetMdcInVouchers(id);
            if (dtbl.Rows.Count > 0) return true;
            else return false;
        }

        /// <summary>
        /// 修改药品入库单
        /// </summary>
        /// <param name="mdcInVouchers"></param>
        /// <returns></returns>
        public int UpdateMdcInVouchers(MdcInVouchers mdcInVouchers)
        {
            // The whole voucher object goes to the BLL as given; this facade adds no checks and
            // returns the BLL's integer result unchanged.
            return mdcInVouchersBLL.Update(mdcInVouchers);
        }

        /// <summary>
        /// 修改药品辅料入库单
        /// </summary>
        /// <param name="mdcInVouchers"></param>
        /// <returns></returns>
        public int UpdateMdcChsInVouchers(MdcChsInVouchers mdcInVouchers)
        {
            // The MdcChs counterpart of UpdateMdcInVouchers; the parameter keeps the name
            // mdcInVouchers but is typed MdcChsInVouchers, so the MdcChs BLL receives it.
            return mdcChsInVouchersBLL.Update(mdcInVouchers);
        }

        /// <summary>
        /// 修改药品入库
        /// </summary>
        /// <param name="inStorage"></param>
        /// <param name="inStorageID"></param>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <param name="batchNumber"></param>
        /// <returns></returns> 
        public int UpdateInStorage(InStorage inStorage, String inStorageID, String barCode, String name, String batchNumber)
        {
            // The key values travel next to the object; all four are strings in the order
            // inStorageID, barCode, name, batchNumber, so a swapped argument still compiles but
            // passes the wrong value to the BLL.
            return inStorageBll.Update(inStorage, inStorageID, barCode, name, batchNumber);
        }


        /// <summary>
        /// 修改辅料入库
        /// </summary>
        /// <param name="inChsStorage"></param>
        /// <param name="inStorageID"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int UpdateInChsStorage(InChsStorage inChsStorage,String inStorageID,String id,String name)
        {
            // Three string keys follow the object in the order inStorageID, id, name; as with
            // UpdateInStorage, swapping two of them compiles but hands the BLL other values.
            return inChsStorageBll.Update(inChsStorage,inStorageID,id, name);
        }


        /// <summary>
        ///  判断药品辅料入库单号是否重复
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public bool IsExistMdcChsInVouchersByNo(String no)
        {
            // Returns true as soon as the BLL finds at least one MdcChs voucher with this number,
            // which is how a duplicate number shows up; an empty table means the number is free.
            DataTable dtbl = mdcChsInVouchersBLL.GetMdcChsInVouchersByNo(no);
            if (dtbl.Rows.Count > 0) return true;
            else return false;
        }

        /// <summary>
        /// 根据入库单号获取入库单
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public DataTable GetMdcChsInVouchersByNo(String no)
        {
            // Returns the rows behind IsExistMdcChsInVouchersByNo, so a screen can show the
            // voucher that already holds the number.
            return mdcChsInVouchersBLL.GetMdcChsInVouchersByNo(no);
        }


        /// <summary>
        /// 判断药品入库单号是否重复
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public bool IsExistMdcInVouchersNo(String no)
        {
            // Same duplicate test as the MdcChs version, run against the Mdc voucher BLL only; a
            // number used only on the MdcChs side still returns false.
            DataTable dtbl = mdcInVouchersBLL.GetMdcInVouchersByNo(no);
            if (dtbl.Rows.Count > 0) return true;
            else return false;
        }

        /// <summary>
        /// 根据入库单号获取入库单
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public DataTable GetMdcInVouchersByNo(String no)
        {
            // Returns the Mdc voucher rows for a number, the data that IsExistMdcInVouchersNo
            // counts.
            return mdcInVouchersBLL.GetMdcInVouchersByNo(no);
        }



        /// <summary>
        /// 根据ID获取药品辅料入库单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcInVouchers(String id)
        {
            // dt starts null but both branches assign it, so the method never returns that initial
            // null itself.
            DataTable dt = null;
            // Routing rule shared with UpdateMdcInState, First, Next, Previous and Last: IndexOf
            // gives the first 'X' position, and only a position after 0 reads from the Mdc voucher
            // BLL. For 'A-X01' the index is 2 and the Mdc BLL answers; for an id starting with 'X'
            // (index 0) or with no 'X' (index -1) the MdcChs BLL answers. A null id throws
            // NullReferenceException.
            if (id.IndexOf("X") > 0)
            {
                dt = mdcInVouchersBLL.GetMdcInVouchers(id);
            }
            else
            {
                dt = mdcChsInVouchersBLL.GetMdcChsInVouchers(id);
            }
            return dt;
        }

        /// <summary>
        /// 删除辅料入库数据
        /// </summary>
        /// <param name="id">唯一</param>
        /// <returns></returns>
        public int DeleteInChsStorage(String id)
        {
            // Removes the MdcChs storage record keyed by this single id; the parameterless
            // overload further down clears every row instead.
            return inChsStorageBll.Delete(id);
        }

        /// <summary>
        /// 删除入库数据
        /// </summary>
        /// <param name="id">唯一</param>
        /// <returns></returns>
        public int DeleteInStorage(String id)
        {
            // Removes the Mdc storage record keyed by this single id; contrast with
            // DeleteInStorage() below, which takes no key at all.
            return inStorageBll.Delete(id);

        }

        /// <summary>
        /// 根据ID获取辅料在库数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// 
        public DataTable GetInChsStorageByID(String id)
        {
            // Reads from the MdcChs storage history BLL, not from inChsStorageBll;
            // GetInChsStoragById further down is the one that queries the current MdcChs storage
            // table.
            return inChsStorageHistoryBLL.GetInChsStorageByID(id);
        }


        /// <summary>
        /// 根据唯一码获取在库数据
        /// 入库数据查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetInStorageByID(String id)
        {
            // Reads from the history BLL; GetInStorage(id) further down queries inStorageBll with
            // the same kind of id, so the two can return different rows.
            return inStorageHistoryBLL.GetInStorageByID(id);
        }

        /// <summary>
        /// 删除所有入库数据
        /// </summary>
        /// <returns></returns>
        public int DeleteInStorage()
        {
            // The parameterless BLL Delete is called, so no key limits the removal; the returned
            // integer is passed back unchanged.
            return inStorageBll.Delete();
        }

        /// <summary>
        /// 删除所有辅料入库数据
        /// </summary>
        /// <returns></returns>
        public int DeleteInChsStorage()
        {
            // Same as DeleteInStorage() but on the MdcChs storage BLL; no key limits what is
            // removed.
            return inChsStorageBll.Delete();
        }

        /// <summary>
        /// 获取药品入库单数据表数目
        /// </summary>
        /// <returns></returns>
        public int GetMdcInVouchersCount()
        {
            // The count comes from the Mdc voucher BLL and is returned without change.
            return mdcInVouchersBLL.GetMdcInVouchersCount();
        }

        /// <summary>
        /// 获取辅料入库单数据表数目
        /// </summary>
        /// <returns></returns>
        public int GetMdcChsInVouchersCount()
        {
            // The MdcChs BLL method is also named GetMdcInVouchersCount, but it is called on
            // mdcChsInVouchersBLL, so the count comes from the MdcChs voucher side.
            return mdcChsInVouchersBLL.GetMdcInVouchersCount();
        }

        /// <summary>
        /// 插入药品辅料入库单
        /// </summary>
        /// <param name="mdcInVouchers"></param>
        /// <returns></returns>
        public int InsertMdcChsInVouchers(MdcChsInVouchers mdcInVouchers)
        {
            // No number check happens here; IsExistMdcChsInVouchersByNo and
            // GetNewMdcChsInVouchersID are the facade's methods for choosing a free number before
            // this call.
            return mdcChsInVouchersBLL.Insert(mdcInVouchers);
        }

        /// <summary>
        /// 药品入库后,修改药品入库状态
        /// </summary>
        /// <param name="id"></param>
        public void UpdateMdcInState(String id)
        {
            // Uses the same 'X'-position routing as GetMdcInVouchers, so an id whose first
            // character is 'X' calls UpdateIn on the MdcChs BLL, not the Mdc one. Nothing is
            // returned, so the caller gets no count of changed rows.
            if (id.IndexOf("X") > 0)
            {
                mdcInVouchersBLL.UpdateIn(id);
            }
            else 
            {
                mdcChsInVouchersBLL.UpdateIn(id);
            }
        }

        /// <summary>
        /// 获取药品辅料入库单
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsInVouchers()
        {
            // The parameterless form returns the MdcChs voucher table without any id or number
            // filter.
            return mdcChsInVouchersBLL.GetMdcChsInVouchers();
        }

        /// <summary>
        /// 根据前辍生成一个不重复的药品辅料入库单ID
        /// 如：X-20111208-0012:20111208的数据表中，以X-20111208 为前辍的最大ID为12， 产生的新ID为：X-20111208-0013
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public String GetNewMdcChsInVouchersID(String preID)
        {
            // The MdcChs BLL returns the current maximum number under preID; the facade adds one
            // and pads the result.
            int id = mdcChsInVouchersBLL.GetMaxID(preID);
            id++;
            // The '0000' format pads but never truncates: a maximum of 0 gives preID + '0001', 41
            // gives '0042', and 9999 gives '10000', five digits.
            return preID + id.ToString("0000");
        }

        /// <summary>
        /// 删除药品辅料入库单
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public int DeleteMdcChsInVouchers(String preID)
        {
            // The argument is handed to the MdcChs BLL Delete unchanged and the BLL's integer
            // result is returned.
            return mdcChsInVouchersBLL.Delete(preID);
        }

        /// <summary>
        /// 移到第一页
        /// </summary>
        /// <returns></returns>
        public DataTable First(String id)
        {
            // Only the id's 'X' position matters here; the value itself is not sent, since
            // FirstInVouchers takes no argument.
            if (id.IndexOf("X") > 0)
            {
                return mdcInVouchersBLL.FirstInVouchers();
            }
            else
            {
                return mdcChsInVouchersBLL.FirstInVouchers();
            }
        }

        /// <summary>
        /// 移到下一页
        /// </summary>
        /// <returns></returns>
        public DataTable Next(String id)
        {
            if (id.IndexOf("X") > 0)
            {
                // Unlike First and Last, the current id is passed on to NextInVouchers as well as
                // used for routing.
                return mdcInVouchersBLL.NextInVouchers(id);
            }
            else
            {
                return mdcChsInVouchersBLL.NextInVouchers(id);
            }
        }

        /// <summary>
        /// 移到前一页
        /// </summary>
        /// <returns></returns>
        public DataTable Previous(String id)
        {
            if (id.IndexOf("X") > 0)
            {
                // Same routing as Next; id is both the routing key and the argument for
                // PreviousInVouchers.
                return mdcInVouchersBLL.PreviousInVouchers(id);
            }
            else
            {
                return mdcChsInVouchersBLL.PreviousInVouchers(id);
            }
        }

        /// <summary>
        /// 移到最后页
        /// </summary>
        /// <returns></returns>
        public DataTable Last(String id)
        {
            if (id.IndexOf("X") > 0)
            {
                // As in First, the id only selects which voucher BLL answers; LastInVouchers gets
                // no argument.
                return mdcInVouchersBLL.LastInVouchers();
            }
            else
            {
                return mdcChsInVouchersBLL.LastInVouchers();
            }
        }

        /// <summary>
        /// 插入药品（住院药剂科）入库单
        /// </summary>
        /// <param name="mdcInVouchers"></param>
        /// <returns></returns>
        public int InsertMdcInVouchers(MdcInVouchers mdcInVouchers)
        {
            // Like the MdcChs insert, no check of the number is made here; IsExistMdcInVouchersNo
            // and GetNewMdcInVouchersID are used for that.
            return mdcInVouchersBLL.Insert(mdcInVouchers);
        }


        /// <summary>
        /// 获取药品入库单
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcInVouchers()
        {
            // Returns the Mdc voucher table with no filter.
            return mdcInVouchersBLL.GetMdcInVouchers();
        }

        /// <summary>
        /// 生成一个不与数据表中ID重复的药品入库单ID
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public String GetNewMdcInVouchersID(String preID)
        {
            // Same scheme as GetNewMdcChsInVouchersID but against the Mdc voucher table: for preID
            // 'V-' and a BLL maximum of 41, the result is 'V-0042'.
            int id = mdcInVouchersBLL.GetMaxID(preID);
            id++;
            return preID + id.ToString("0000");
        }


        /// <summary>
        /// 删除药品入库单
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public int DeleteMdcInVouchers(String preID)
        {
            // Forwards the argument to the Mdc voucher BLL Delete and returns its result.
            return mdcInVouchersBLL.Delete(preID);
        }
        #endregion

        #region 基本字典

        /// <summary>
        /// 根据药剂科编码加载字典
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcChsByChsCode(String chsCode)
        {
            // When the ChsCodeLike setting in SysDispositionFCD is on, a '%' goes in front of the
            // code before the lookup, so '0123' is sent as '%0123'; with it off the code goes
            // unchanged. The setting is read on every call, so a change takes effect at the next
            // lookup.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;
            return dictionaryMdcChsBLL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }

        /// <summary>
        /// 根据药品编码加载药品字典
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcByChsCode(String chsCode)
        {
            // Same optional '%' prefix as the MdcChs dictionary lookup, applied before the Mdc
            // dictionary query.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;
            return dictionaryMdcBLL.GetDictionaryMdcByChsCode(chsCode);
        }

        /// <summary>
        /// 根据条码号获取基本字典
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcByBarCode(String barCode)
        {
            // Barcode lookups get no '%' prefix whatever ChsCodeLike says; only code-based lookups
            // are altered.
            return dictionaryMdcBLL.GetDictionaryMdcByBarCode(barCode);
        }
        #endregion 

        #region 药品入库录入

        /// <summary>
        /// 根据药剂科编码获取药品录入表
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetMdcChsInStorageByChsCode(String chsCode)
        {
            // Same '%' rule as the dictionary lookups, but the query runs against the MdcChs room
            // BLL.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;            
            return  mdcChsRoomBLL.GetInStorageByChsCode(chsCode);
        }

        /// <summary>
        /// 根据ID获取药品录入表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcChsInStorageByID(String id)
        {
            // The id goes through untouched, unlike the code search above.
            return mdcChsRoomBLL.GetInStorageByID(id);
        }

        /// <summary>
        /// 根据药品编码获取药品录入表
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetMdcInStorageByChsCode(String chsCode)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;            
            // Same '%' rule again, this time for the Mdc room BLL.
            return mdcRoomBLL.GetInStorageByChsCode(chsCode);
        }

        /// <summary>
        /// 根据条码号获取药品录入表
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetMdcInStorageByBarCode(String barCode)
        {
            
            // As with the dictionary, barcode searches never get the '%' prefix.
            return mdcRoomBLL.GetInStorageByBarCode(barCode);
        }
        /// <summary>
        /// 修改或入库记录——作废
        /// </summary>
        /// <param name="mdcBatch"></param>
        public int UpdateInStorageBatch(MdcBatch mdcBatch)
        {
            // Takes a MdcBatch, not an InStorageHistory, and sends it to the history BLL's Update
            // overload for batches; the overload below takes the history object.
            return inStorageHistoryBLL.Update(mdcBatch);
        }

        /// <summary>
        /// 修改或入库记录
        /// </summary>
        /// <param name="inStorageHistory"></param>
        public int UpdateInStorage(InStorageHistory inStorageHistory)
        {
            // Sends the history object, usually built by one of the ToInStorageHistory overloads,
            // to the history BLL Update and returns its result.
            return inStorageHistoryBLL.Update(inStorageHistory);
        }

        /// <summary>
        /// 根据条码获取入库数据
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetInStorageByBarCode(String barCode, String id)
        {
            // Both barcode and id go to the current storage BLL; no '%' is added to the barcode.
            return inStorageBll.GetInStorageByBarCode(barCode, id);
        }

        /// <summary>
        /// 根据药品ID获取药品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetInChsStoragById(String id)
        {
            // Queries the current MdcChs storage BLL, unlike GetInChsStorageByID above, which
            // reads the history BLL.
            return inChsStorageBll.GetInChsStorageByID(id);
        }

        /// <summary>
        /// 转换成入库历史对象
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        /// 
        public InStorageHistory ToInStorageHistory(DataGridViewRow dataRow)
        {
            // Each named cell must exist in the grid and hold a non-null value, since
            // Value.ToString() is called on every one; an unknown column name makes the cell
            // collection throw ArgumentException and a null value throws NullReferenceException.
            InStorageHistory inStorage = new InStorageHistory();
            inStorage.BarCode = dataRow.Cells["BarCode"].Value.ToString();
            inStorage.ChsCode = dataRow.Cells["ChsCode"].Value.ToString();            
            // The receiving date is always today's date with the time cleared, never a grid value,
            // so converting the same row on another day gives a different InStorageDate.
            inStorage.InStorageDate = System.DateTime.Now.Date; 
            // Count must parse as an Int32: '12' works, while '12.5' or an empty cell throws
            // FormatException.
            inStorage.Count = Int32.Parse(dataRow.Cells["Count"].Value.ToString());
            inStorage.LicenseTitle = dataRow.Cells["LicenseTitle"].Value.ToString();
            inStorage.Name = dataRow.Cells["Name"].Value.ToString();
            // float.Parse follows the current culture, so the decimal separator in the cell must
            // match it for '12.5' to read as twelve and a half.
            inStorage.Price = float.Parse(dataRow.Cells["Price"].Value.ToString());
            inStorage.Standards = dataRow.Cells["Standards"].Value.ToString();
            inStorage.SupplyFactoryCode = dataRow.Cells["SupplyFactoryCode"].Value.ToString();
            inStorage.TypeCode = dataRow.Cells["TypeCode"].Value.ToString();
            inStorage.UnitCode = dataRow.Cells["UnitCode"].Value.ToString();
            inStorage.DrugFormCode = dataRow.Cells["DrugFormCode"].Value.ToString();
            inStorage.ProductionFactoryCode = dataRow.Cells["ProductionFactoryCode"].Value.ToString();
            // Empty date cells become DEFALT_DATE; any other text must be accepted by
            // DateTime.Parse or the conversion throws. Each of the three dates is tested on its
            // own.
            if (dataRow.Cells["ProductionDate"].Value.ToString() == "")
                inStorage.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            else
                inStorage.ProductionDate = System.DateTime.Parse(dataRow.Cells["ProductionDate"].Value.ToString());
            if (dataRow.Cells["InDate"].Value.ToString() == "")
                inStorage.InDate = System.DateTime.Parse(DEFALT_DATE);
            else
                inStorage.InDate = System.DateTime.Parse(dataRow.Cells["InDate"].Value.ToString());
            if (dataRow.Cells["EffectiveDate"].Value.ToString() == "")
                inStorage.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);
            else
                inStorage.EffectiveDate = System.DateTime.Parse(dataRow.Cells["EffectiveDate"].Value.ToString());
            inStorage.BatchNumber = dataRow.Cells["BatchNumber"].Value.ToString();
            inStorage.Worker = dataRow.Cells["Worker"].Value.ToString();
            inStorage.InStorageID = dataRow.Cells["InStorageID"].Value.ToString();
            inStorage.Location = dataRow.Cells["Location"].Value.ToString();
            inStorage.SupervisionCode = dataRow.Cells["SupervisionCode"].Value.ToString();
            inStorage.IDCode = dataRow.Cells["IDCode"].Value.ToString();
            //价格变化，取上次入库价格
            inStorage.PriceState = 0;
            // The price trend compares the new price with the Price of the first row the history
            // BLL returns for this barcode; with no history rows PriceState stays 0.
            DataTable dtbl = inStorageHistoryBLL.GetInStorageByBarCode(inStorage.BarCode);
            if (dtbl.Rows.Count > 0)
            {
                float lastPrice = float.Parse(dtbl.Rows[0]["Price"].ToString());
                // Example: a new price of 12.5 against a last price of 10 gives 1, against 15
                // gives -1, and exactly 12.5 leaves 0; the two tests cannot both hold.
                if (inStorage.Price > lastPrice)
                    inStorage.PriceState = 1;//涨价
                if (inStorage.Price < lastPrice)
                    inStorage.PriceState = -1;//降价
            }
            return inStorage;
        } 

        /// <summary>
        /// 药品在库明细——计划入库单转在库入库历史
        /// </summary>
        /// <param name="inStorageView"></param>
        /// <returns></returns>
        public InStorageHistory ToInStorageHistory(InStorageView inStorageView)
        {
            // Copies the view's fields one to one with today's date as InStorageDate; it parses
            // nothing, so no FormatException can arise, and it does not assign InStorageID, IDCode
            // or PriceState, leaving them as the new object holds them.
            InStorageHistory inStorage = new InStorageHistory();
            inStorage.BarCode = inStorageView.BarCode;
            inStorage.ChsCode = inStorageView.ChsCode;            
            inStorage.InStorageDate = System.DateTime.Now.Date;
            inStorage.Count = inStorageView.Count;
            inStorage.LicenseTitle = inStorageView.LicenseTitle;
            inStorage.Name = inStorageView.Name;
            inStorage.Price = inStorageView.Price;
            inStorage.Standards = inStorageView.Standards;
            inStorage.SupplyFactoryCode = inStorageView.SupplyFactoryCode;
            inStorage.TypeCode = inStorageView.TypeCode;
            inStorage.UnitCode = inStorageView.UnitCode;
            inStorage.DrugFormCode = inStorageView.DrugFormCode;
            inStorage.ProductionFactoryCode = inStorageView.ProductionFactoryCode;
            inStorage.ProductionDate = inStorageView.ProductionDate;            
            inStorage.InDate = inStorageView.InDate;
            inStorage.EffectiveDate = inStorageView.EffectiveDate;
            inStorage.BatchNumber = inStorageView.BatchNumber;
            inStorage.Worker = inStorageView.Worker;
            inStorage.Location = inStorageView.Location;
            inStorage.SupervisionCode = inStorageView.SupervisionCode;
            return inStorage;
        }

        /// <summary>
        /// 转换成辅料入库历史对象
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public InChsStorageHistory ToInChsStorageHistory(DataGridViewRow dataRow)
        {
            // Works like the Mdc grid conversion but is keyed by ChsMdcID instead of BarCode, and
            // Count is parsed as float, so '2.5' is accepted here where the Mdc version throws.
            InChsStorageHistory inChsStorage = new InChsStorageHistory();
            inChsStorage.ChsMdcID = dataRow.Cells["ChsMdcID"].Value.ToString();
            inChsStorage.ChsCode = dataRow.Cells["ChsCode"].Value.ToString();            
            inChsStorage.InStorageDate = System.DateTime.Now.Date;
            inChsStorage.Count = float.Parse(dataRow.Cells["Count"].Value.ToString());
            inChsStorage.Name = dataRow.Cells["Name"].Value.ToString();
            inChsStorage.Price = float.Parse(dataRow.Cells["Price"].Value.ToString());
            inChsStorage.Standards = dataRow.Cells["Standards"].Value.ToString();
            inChsStorage.SupplyFactoryCode = dataRow.Cells["SupplyFactoryCode"].Value.ToString();
            inChsStorage.TypeCode = dataRow.Cells["TypeCode"].Value.ToString();
            inChsStorage.UnitCode = dataRow.Cells["UnitCode"].Value.ToString();
            inChsStorage.ProductionAreaCode = dataRow.Cells["ProductionAreaCode"].Value.ToString();
            // Empty InDate, EffectiveDate and ProductionDate cells each fall back to DEFALT_DATE;
            // other text must parse or the conversion throws.
            if (dataRow.Cells["InDate"].Value.ToString() == "")
                inChsStorage.InDate = System.DateTime.Parse(DEFALT_DATE);
            else
                inChsStorage.InDate = System.DateTime.Parse(dataRow.Cells["InDate"].Value.ToString());
            inChsStorage.Worker = dataRow.Cells["Worker"].Value.ToString();
            inChsStorage.InStorageID = dataRow.Cells["InStorageID"].Value.ToString();            
            if (dataRow.Cells["EffectiveDate"].Value.ToString() == "")
                inChsStorage.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);
            else
               inChsStorage.EffectiveDate = System.DateTime.Parse(dataRow.Cells["EffectiveDate"].Value.ToString());
            inChsStorage.BatchNumber = dataRow.Cells["BatchNumber"].Value.ToString();
            if (dataRow.Cells["ProductionDate"].Value.ToString() == "")
                inChsStorage.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            else
                inChsStorage.ProductionDate = System.DateTime.Parse(dataRow.Cells["ProductionDate"].Value.ToString());
            inChsStorage.ProductionFactoryCode = dataRow.Cells["ProductionFactoryCode"].Value.ToString();
            inChsStorage.Location = dataRow.Cells["Location"].Value.ToString();
            //价格变化，取上次入库价格
            inChsStorage.PriceState = 0;
            // The price trend uses the first MdcChs history row for this ChsMdcID, with the same
            // 1, -1 or 0 outcome as the Mdc conversion and 0 when no history exists.
            DataTable dtbl = inChsStorageHistoryBLL.GetInChsStorageByChsMdcID(inChsStorage.ChsMdcID);
            if (dtbl.Rows.Count > 0)
            {
                float lastPrice = float.Parse(dtbl.Rows[0]["Price"].ToString());
                if (inChsStorage.Price > lastPrice)
                    inChsStorage.PriceState = 1;//涨价
                if (inChsStorage.Price < lastPrice)
                    inChsStorage.PriceState = -1;//降价
            }
            return inChsStorage;
        }

        /// <summary>
        /// 辅料在库明细——计划入库单转在库入库历史
        /// </summary>
        /// <param name="inChsStorageView"></param>
        /// <returns></returns>
        public InChsStorageHistory ToInChsStorageHistory(InChsStorageView inChsStorageView)
        {
            // Copies only part of the view: EffectiveDate, ProductionDate, BatchNumber,
            // ProductionFactoryCode, InStorageID and PriceState are not assigned here, so they
            // keep whatever the new object starts with.
            InChsStorageHistory inChsStorage = new InChsStorageHistory();
            inChsStorage.ChsMdcID = inChsStorageView.ChsMdcID;
            inChsStorage.ChsCode = inChsStorageView.ChsCode;            
            inChsStorage.InStorageDate = System.DateTime.Now.Date;
            inChsStorage.Count = inChsStorageView.Count;
            inChsStorage.Name = inChsStorageView.Name;
            inChsStorage.Price = inChsStorageView.Price;
            inChsStorage.Standards = inChsStorageView.Standards;
            inChsStorage.SupplyFactoryCode = inChsStorageView.SupplyFactoryCode;
            inChsStorage.TypeCode = inChsStorageView.TypeCode;
            inChsStorage.UnitCode = inChsStorageView.UnitCode;
            inChsStorage.ProductionAreaCode = inChsStorageView.ProductionAreaCode;           
            inChsStorage.InDate = inChsStorageView.InDate;
            inChsStorage.Worker = inChsStorageView.Worker;
            inChsStorage.Location = inChsStorageView.Location;
            return inChsStorage;
        }

        /// <summary>
        /// 转换成药品入库对象
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>        
        public InStorage ToInStorage(DataRow dataRow)
        {
            // Among the dates, only InDate comes from the row; ProductionDate and EffectiveDate
            // are always DEFALT_DATE and BatchNumber is always an empty string.
            InStorage inStorage = new InStorage();
            inStorage.BarCode = dataRow["BarCode"].ToString();
            inStorage.ChsCode = dataRow["ChsCode"].ToString();            
            // Count and Price must parse; an empty column reads as DBNull, whose ToString() is '',
            // and then throws FormatException.
            inStorage.Count = Int32.Parse(dataRow["Count"].ToString());
            inStorage.LicenseTitle = dataRow["LicenseTitle"].ToString();
            inStorage.Name = dataRow["Name"].ToString();
            inStorage.Price = float.Parse(dataRow["Price"].ToString());
            inStorage.Standards = dataRow["Standards"].ToString();
            inStorage.SupplyFactoryCode = dataRow["SupplyFactoryCode"].ToString();
            inStorage.TypeCode = dataRow["TypeCode"].ToString();
            inStorage.UnitCode = dataRow["UnitCode"].ToString();
            inStorage.DrugFormCode = dataRow["DrugFormCode"].ToString();
            inStorage.ProductionFactoryCode = dataRow["ProductionFactoryCode"].ToString();
            inStorage.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            // The DataRow indexer returns DBNull.Value for an empty column, and DBNull's
            // ToString() is '', so the empty-string test is what catches an empty date.
            if (dataRow["InDate"] == null || dataRow["InDate"].ToString() == "")
                inStorage.InDate = System.DateTime.Parse(DEFALT_DATE);                
            else
                inStorage.InDate = System.DateTime.Parse(dataRow["InDate"].ToString());
            inStorage.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);
            inStorage.BatchNumber = "";
            inStorage.Worker = dataRow["Worker"].ToString();
            return inStorage;
        }

        /// <summary>
        /// 转换成辅料入库对象
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public InChsStorage ToInChsStorage(DataRow dataRow)
        {
            // Mirrors ToInStorage for the MdcChs table: Count is a float, ProductionFactoryCode
            // and BatchNumber are fixed to '', and ProductionDate and EffectiveDate to DEFALT_DATE
            // regardless of the row.
            InChsStorage inChsStorage = new InChsStorage();
            inChsStorage.ChsMdcID = dataRow["ChsMdcID"].ToString();
            inChsStorage.ChsCode = dataRow["ChsCode"].ToString();            
            inChsStorage.Count = float.Parse(dataRow["Count"].ToString());
            inChsStorage.Name = dataRow["Name"].ToString();
            inChsStorage.Price = float.Parse(dataRow["Price"].ToString());
            inChsStorage.Standards = dataRow["Standards"].ToString();
            inChsStorage.SupplyFactoryCode = dataRow["SupplyFactoryCode"].ToString();
            inChsStorage.TypeCode = dataRow["TypeCode"].ToString();
            inChsStorage.UnitCode = dataRow["UnitCode"].ToString();
            inChsStorage.ProductionAreaCode = dataRow["ProductionAreaCode"].ToString();
            // Same DBNull handling as in ToInStorage: an empty InDate column reads as '' and
            // becomes DEFALT_DATE.
            if (dataRow["InDate"] == null || dataRow["InDate"].ToString() == "")
                inChsStorage.InDate = System.DateTime.Parse(DEFALT_DATE);                
            else
                inChsStorage.InDate = System.DateTime.Parse(dataRow["InDate"].ToString());
            inChsStorage.Worker = dataRow["Worker"].ToString();
            inChsStorage.ProductionFactoryCode = "";
            inChsStorage.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            inChsStorage.EffectiveDate =System.DateTime.Parse(DEFALT_DATE);
            inChsStorage.BatchNumber = "";
            return inChsStorage;
        }

        /// <summary>
        /// 转换成药品录入
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        /// 
        public MdcRoom ToMdcRoom(DataGridViewRow dataRow)
        {
            // Only descriptive text comes from the grid; Discount, FractionBase, MaxStorage and
            // MinStorage are set to 0 and IsDiscount, IsFraction and IsUnSell to false whatever
            // the grid shows.
            MdcRoom mdcRoom = new MdcRoom();
            mdcRoom.BarCode = dataRow.Cells["BarCode"].Value.ToString();
            mdcRoom.ChsCode =  dataRow.Cells["ChsCode"].Value.ToString();
            mdcRoom.Discount = 0;
            mdcRoom.FractionBase = 0;
            mdcRoom.IsDiscount = false;
            mdcRoom.IsFraction = false;
            mdcRoom.IsUnSell = false;
            mdcRoom.LicenseTitle = dataRow.Cells["LicenseTitle"].Value.ToString();
            mdcRoom.MaxStorage = 0;
            mdcRoom.MinStorage = 0;
            mdcRoom.Name = dataRow.Cells["Name"].Value.ToString();
            mdcRoom.ProductionFactoryCode = dataRow.Cells["ProductionFactoryCode"].Value.ToString();
            mdcRoom.Standards = dataRow.Cells["Standards"].Value.ToString();
            mdcRoom.TypeCode = dataRow.Cells["TypeCode"].Value.ToString();
            mdcRoom.UnitCode = dataRow.Cells["UnitCode"].Value.ToString();
            mdcRoom.DrugFormCode = dataRow.Cells["DrugFormCode"].Value.ToString(); 
            mdcRoom.IDCode = dataRow.Cells["IDCode"].Value.ToString();
            return mdcRoom;
        }

        /// <summary>
        /// 根据条码获取药品字典视图对象
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public MdcRoomView GetMdcRoomView(String barCode)
        {
            // Maps the barcode to a single MdcRoomView object rather than a table; what comes back
            // when nothing matches is decided by the BLL.
            return mdcRoomBLL.GetMdcRoomByCode(barCode);
        }

        /// <summary>
        /// 根据条码获取药品批次视图
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public MdcBatchView GetMdcBatchView(String barCode)
        {
            // Returns one MdcBatchView for the barcode from the Mdc batch BLL, with no '%' or
            // other change to the barcode.
            return mdcBatchBLL.GetMdcBatchView(barCode);
        }

        /// <summary>
        /// Returns the location text the Mdc batch BLL holds for this barcode; ToMdcBatch takes
        /// Location from the grid instead.
        /// </summary>
        public string GetLocation(string barCode)
        {
            return mdcBatchBLL.GetLocation(barCode);
        }
        /// <summary>
        /// 根据ID获取药品辅料货位
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetLocationChs(string id)
        {
            // The MdcChs counterpart of GetLocation, keyed by the MdcChs id instead of a barcode.
            return mdcChsBatchBLL.GetLocation(id);
        }


        /// <summary>
        /// 转换成药品录入
        /// </summary>
        /// <param name="inStorageView"></param>
        /// <returns></returns>
        public MdcRoom ToMdcRoom(InStorageView inStorageView)
        {
            // Same zero and false values as the grid overload, with the text fields copied from
            // the view instead of read from cells.
            MdcRoom mdcRoom = new MdcRoom();
            mdcRoom.BarCode = inStorageView.BarCode;
            mdcRoom.ChsCode = inStorageView.ChsCode;
            mdcRoom.Discount = 0;
            mdcRoom.FractionBase = 0;
            mdcRoom.IsDiscount = false;
            mdcRoom.IsFraction = false;
            mdcRoom.IsUnSell = false;
            mdcRoom.LicenseTitle = inStorageView.LicenseTitle;
            mdcRoom.MaxStorage = 0;
            mdcRoom.MinStorage = 0;
            mdcRoom.Name = inStorageView.Name;
            mdcRoom.ProductionFactoryCode = inStorageView.ProductionFactoryCode;
            mdcRoom.Standards = inStorageView.Standards;
            mdcRoom.TypeCode = inStorageView.TypeCode;
            mdcRoom.UnitCode = inStorageView.UnitCode;
            mdcRoom.DrugFormCode = inStorageView.DrugFormCode;
            mdcRoom.IDCode = inStorageView.IDCode;
            return mdcRoom;
        }

        /// <summary>
        /// 转换成药品批次
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        ///         
        public MdcBatch ToMdcBatch(DataGridViewRow dataRow)
        {
            // Unlike the history conversions, blank Count and Price cells are allowed: the
            // property is simply not assigned and keeps the MdcBatch default.
            MdcBatch mdcBatch = new MdcBatch();
            mdcBatch.BarCode = dataRow.Cells["BarCode"].Value.ToString();
            mdcBatch.BatchNumber = dataRow.Cells["BatchNumber"].Value.ToString();
            // Count and InCount both come from the same Count cell, so '20' sets both to 20.
            if (dataRow.Cells["Count"].Value.ToString() != "")
                mdcBatch.Count = Int32.Parse(dataRow.Cells["Count"].Value.ToString());
            // The test is on exact text, so only '' and '0001-01-01' are replaced by DEFALT_DATE;
            // any other text goes to DateTime.Parse.
            if (dataRow.Cells["EffectiveDate"].Value.ToString() == "" || dataRow.Cells["EffectiveDate"].Value.ToString() == "0001-01-01")
                mdcBatch.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);
            else
               mdcBatch.EffectiveDate = System.DateTime.Parse(dataRow.Cells["EffectiveDate"].Value.ToString());
            if (dataRow.Cells["Count"].Value.ToString() != "")
                mdcBatch.InCount = Int32.Parse(dataRow.Cells["Count"].Value.ToString());
            if (dataRow.Cells["Price"].Value.ToString() != "")
                mdcBatch.InPrice = float.Parse(dataRow.Cells["Price"].Value.ToString());
            mdcBatch.InStorageDate = System.DateTime.Now.Date;
            // OutPrice and PriceCode are not read from the grid but looked up by barcode through
            // the batch BLL, so each conversion makes two BLL calls.
            mdcBatch.OutPrice = mdcBatchBLL.GetOutPrice(mdcBatch.BarCode);
            mdcBatch.PriceCode = mdcBatchBLL.GetPriceCode(mdcBatch.BarCode);
            if (dataRow.Cells["ProductionDate"].Value.ToString() == "" || dataRow.Cells["ProductionDate"].Value.ToString() == "0001-01-01")
                mdcBatch.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
            else
                mdcBatch.ProductionDate = System.DateTime.Parse(dataRow.Cells["ProductionDate"].Value.ToString());
            mdcBatch.SupplyFactoryCode = dataRow.Cells["SupplyFactoryCode"].Value.ToString();
            mdcBatch.Location = dataRow.Cells["Location"].Value.ToString();
            mdcBatch.SupervisionCode = dataRow.Cells["SupervisionCode"].Value.ToString();
            return mdcBatch;
        }

        /// <summary>
        /// 药品在库明细——计划入库单转在库入库月计划批次
        /// </summary>
        /// <param name="inStorageView"></param>
        /// <returns></returns>
        /// 
        public MdcBatch ToMdcBatch(InStorageView inStorageView)
        {
            // Copies counts, price and dates straight from the view without the empty-text or
            // '0001-01-01' checks of the grid overload, and like it fetches OutPrice and PriceCode
            // by barcode.
            MdcBatch mdcBatch = new MdcBatch();
            mdcBatch.BarCode = inStorageView.BarCode;
            mdcBatch.BatchNumber = inStorageView.BatchNumber;
            mdcBatch.Count = inStorageView.Count;
            mdcBatch.EffectiveDate = inStorageView.EffectiveDate;
            mdcBatch.InCount = inStorageView.Count;
            mdcBatch.InPrice = inStorageView.Price;
            mdcBatch.InStorageDate = System.DateTime.Now.Date;
            mdcBatch.OutPrice = mdcBatchBLL.GetOutPrice(mdcBatch.BarCode);
            mdcBatch.PriceCode = mdcBatchBLL.GetPriceCode(mdcBatch.BarCode);
            mdcBatch.ProductionDate = inStorageView.ProductionDate;
            mdcBatch.SupplyFactoryCode = inStorageView.SupplyFactoryCode;
            mdcBatch.Location = inStorageView.Location;
            mdcBatch.SupervisionCode = inStorageView.SupervisionCode;
            return mdcBatch;
        }
        /// <summary>
        /// 转换成辅料录入
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public MdcChsRoom ToMdcChsRoom(DataGridViewRow dataRow)
        {
            // The grid's ChsMdcID cell becomes the room's ID; the numeric and flag fields get the
            // same 0 and false values as in ToMdcRoom.
            MdcChsRoom mdcRoom = new MdcChsRoom();
            mdcRoom.ID = dataRow.Cells["ChsMdcID"].Value.ToString();
            mdcRoom.ChsCode = dataRow.Cells["ChsCode"].Value.ToString(); 
            mdcRoom.Discount = 0;
            mdcRoom.FractionBase = 0;
            mdcRoom.IsDiscount = false;
            mdcRoom.IsFraction = false;
            mdcRoom.IsUnSell = false;
            mdcRoom.MaxStorage = 0;
            mdcRoom.MinStorage = 0;
            mdcRoom.Name = dataRow.Cells["Name"].Value.ToString();
            mdcRoom.ProductionAreaCode = dataRow.Cells["ProductionAreaCode"].Value.ToString();
            mdcRoom.Standards = dataRow.Cells["Standards"].Value.ToString();
            mdcRoom.TypeCode = dataRow.Cells["TypeCode"].Value.ToString();
            mdcRoom.UnitCode = dataRow.Cells["UnitCode"].Value.ToString();
             mdcRoom.ProductionFactoryCode = dataRow.Cells["ProductionFactoryCode"].Value.ToString();
            return mdcRoom;
        }

        /// <summary>
        /// 根据药剂科编码获取药品辅料视字典视图对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MdcChsRoomView GetMdcChsRoomView(String id)
        {
            // Returns one MdcChsRoomView for the id from the MdcChs room BLL.
            return mdcChsRoomBLL.GetMdcChsRoomByCode(id);
        }

        /// <summary>
        /// 根据药剂科编码获取药品辅材批次视图
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MdcChsBatchView GetMdcChsBatchView(String id)
        {
            // Returns one MdcChsBatchView for the id from the MdcChs batch BLL.
            return mdcChsBatchBLL.GetMdcChsBatchView(id);
        }

        /// <summary>
        /// 转换成药剂科辅料录入
        /// </summary>
        /// <param name="inChsStorageView"></param>
        /// <returns></returns>
        public MdcChsRoom ToMdcChsRoom(InChsStorageView inChsStorageView)
        {
            // ProductionFactoryCode is not set here, while the grid overload reads it from a cell;
            // the numeric and flag fields get the same 0 and false values.
            MdcChsRoom mdcRoom = new MdcChsRoom();
            mdcRoom.ID = inChsStorageView.ChsMdcID;
            mdcRoom.ChsCode = inChsStorageView.ChsCode;
            mdcRoom.Discount = 0;
            mdcRoom.FractionBase = 0;
            mdcRoom.IsDiscount = false;
            mdcRoom.IsFraction = false;
            mdcRoom.IsUnSell = false;
            mdcRoom.MaxStorage = 0;
            mdcRoom.MinStorage = 0;
            mdcRoom.Name = inChsStorageView.Name;
            mdcRoom.ProductionAreaCode =inChsStorageView.ProductionAreaCode;
            mdcRoom.Standards = inChsStorageView.Standards;
            mdcRoom.TypeCode = inChsStorageView.TypeCode;
            mdcRoom.UnitCode = inChsStorageView.UnitCode;
            return mdcRoom;
        }

        /// <summary>
        /// 转换成药剂科辅料批次
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>        
        public MdcChsBatch ToMdcChsBatch(DataGridViewRow dataRow)
        {
            // Count and InCount are set together only when the Count cell is not empty and are
            // parsed as float, so '3.5' sets both to 3.5.
            MdcChsBatch mdcBatch = new MdcChsBatch();
            mdcBatch.ID = dataRow.Cells["ChsMdcID"].Value.ToString();
            if (dataRow.Cells["Count"].Value.ToString() != "")
            {
                mdcBatch.Count = float.Parse(dataRow.Cells["Count"].Value.ToString());
                mdcBatch.InCount = float.Parse(dataRow.Cells["Count"].Value.ToString());
            }
            if (dataRow.Cells["Price"].Value.ToString() != "")
                mdcBatch.InPrice = float.Parse(dataRow.Cells["Price"].Value.ToString());
            mdcBatch.InStorageDate = System.DateTime.Now.Date;
            // OutPrice and PriceCode come from the MdcChs batch BLL by ID, two lookups per
            // conversion.
            mdcBatch.OutPrice = mdcChsBatchBLL.GetOutPrice(mdcBatch.ID);
            mdcBatch.PriceCode = mdcChsBatchBLL.GetPriceCode(mdcBatch.ID);
            mdcBatch.SupplyFactoryCode = dataRow.Cells["SupplyFactoryCode"].Value.ToString();
            mdcBatch.Location = dataRow.Cells["Location"].Value.ToString();
            mdcBatch.BatchNumber = dataRow.Cells["BatchNumber"].Value.ToString();
            // Date handling matches ToMdcBatch: '' or '0001-01-01' becomes DEFALT_DATE, and other
            // text must parse.
            if (dataRow.Cells["EffectiveDate"].Value.ToString() == "" || dataRow.Cells["EffectiveDate"].Value.ToString() == "0001-01-01")
                mdcBatch.EffectiveDate = System.DateTime.Parse(DEFALT_DATE);                
            else
                mdcBatch.EffectiveDate = System.DateTime.Parse(dataRow.Cells["EffectiveDate"].Value.ToString());
             if (dataRow.Cells["ProductionDate"].Value.ToString() == ""|| dataRow.Cells["ProductionDate"].Value.ToString() == "0001-01-01")
                mdcBatch.ProductionDate = System.DateTime.Parse(DEFALT_DATE);
             else
                 mdcBatch.ProductionDate = System.DateTime.Parse(dataRow.Cells["ProductionDate"].Value.ToString());
            return mdcBatch;
        }

        /// <summary>
        /// 药剂科辅料在库明细——辅料入库单转在库入库月计划批次
        /// </summary>
        /// <param name="inChsStorageView"></param>
        /// <returns></returns>        
        public MdcChsBatch ToMdcChsBatch(InChsStorageView inChsStorageView)
        {
            // The view's Count goes through Convert.ToSingle into both Count and InCount;
            // BatchNumber and both dates are not set by this overload.
            MdcChsBatch mdcBatch = new MdcChsBatch();
            mdcBatch.ID = inChsStorageView.ChsMdcID;
            mdcBatch.Count = Convert.ToSingle(inChsStorageView.Count);
            mdcBatch.InCount = Convert.ToSingle(inChsStorageView.Count);
            mdcBatch.InPrice = inChsStorageView.Price;
            mdcBatch.InStorageDate = System.DateTime.Now.Date;
            mdcBatch.OutPrice = mdcChsBatchBLL.GetOutPrice(mdcBatch.ID);
            mdcBatch.PriceCode = mdcChsBatchBLL.GetPriceCode(mdcBatch.ID);
            mdcBatch.SupplyFactoryCode = inChsStorageView.SupplyFactoryCode;
            mdcBatch.Location = inChsStorageView.Location;
            return mdcBatch;
        }

        /// <summary>
        /// 删除入库记录
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <param name="id"></param>
        /// <param name="batchNumber"></param>
        /// <returns></returns>
        public int DeleteInStorage(String barCode, String name, String id, String batchNumber)
        {
            // The four keys are all strings, in the order barCode, name, id, batchNumber, which
            // differs from UpdateInStorage's order inStorageID, barCode, name, batchNumber.
            return inStorageBll.Delete(barCode, name, id, batchNumber);            
        }

        /// <summary>
        /// 根据唯一码获取在库数据
        /// 入库数据查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetInStorage(String id)
        {
            // Passes only the id; the two-argument overload below adds a type code that goes to
            // the BLL with it.
            return inStorageBll.GetInStorage(id);
        }
        /// <summary>
        /// 根据基本库类型与唯一码获取在库数据
        /// 入库数据查询
        /// </summary>
        /// <param name="typeCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetInStorage(String typeCode, String id)
        {
            // Both values go to the BLL unchanged; no '%' or quoting is added here.
            return inStorageBll.GetInStorage(typeCode, id);
        }
        /// <summary>
        /// 判断药品入库表是否存在该批号，批次、药品名
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <param name="batchNumber"></param>
        /// <returns></returns>
        public bool IsInStorageExistName(String barCode, String name, String id, String batchNumber)
        {
            // Uses the same four keys in the same order as DeleteInStorage(barCode, name, id,
            // batchNumber), so one set of values serves both calls.
            return inStorageBll.IsExistName(barCode, name, id, batchNumber);
        }
        /// <summary>
        /// 修改药品入库数据
        /// </summary>
        /// <param name="inStorage"></param>
        public int UpdateInStorage(InStorage inStorage)
        {
            // The object-only update leaves locating the row to the BLL, unlike the overload that
            // takes four key strings.
            return inStorageBll.Update(inStorage);
        }

        /// <summary>
        /// 插入药品入库数据
        /// </summary>
        /// <param name="inStorage"></param>
        public int InsertInStorage(InStorage inStorage)
        {
            // Inserts the object as given; duplicates can be tested beforehand with
            // IsInStorageExistName.
            return inStorageBll.Insert(inStorage);
        }
        /// <summary>
        /// 获取计划入库药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterPlan()
        {
            // Returns the whole Mdc plan table with no filter.
            return interPlanBLL.GetInterPlan();
        }
        /// <summary>
        /// 获取计划入库辅料
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlan()
        {
            // Returns the whole MdcChs plan table with no filter.
            return interChsPlanBLL.GetInterChsPlan();
        }

        /// <summary>
        /// 入库删除药品批次
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public int InStorageDeleteMdcBatch(String barCode)
        {
            // Passes only the barcode, so the BLL decides which batch rows it removes.
            return mdcBatchBLL.InStorageDelete(barCode);            
        }

        /// <summary>
        /// 入库删除药品辅料批次
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int InstorageDeleteChsBatch(String id)
        {
            // The MdcChs counterpart, keyed by id; the BLL method is spelled InstorageDelete.
            return mdcChsBatchBLL.InstorageDelete(id);
        }

        /// <summary>
        /// 插入药品批次
        /// </summary>
        /// <param name="mdcBatch"></param>
        /// <returns></returns>
        public int IntertMdcBatch(MdcBatch mdcBatch)
        {
            // The batch object is passed as built; when it comes from ToMdcBatch, OutPrice and
            // PriceCode are already filled from the batch BLL.
            return mdcBatchBLL.Intert(mdcBatch);
        }
        /// <summary>
        /// 插入药品辅料批次
        /// </summary>
        /// <param name="mdcChsBatch"></param>
        /// <returns></returns>
        public int IntertMdcChsBatch(MdcChsBatch mdcChsBatch)
        {
            return mdcChsBatchBLL.Intert(mdcChsBatch);
        }
        /// <summary>
        /// 判断药品录入中是否存药品条码
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public bool IsMdcRoomExistBarCode(String barCode)
        {
            // Returns the BLL's answer directly; no '%' or other change is applied to the barcode.
            return mdcRoomBLL.IsExistBarCode(barCode);
        }

        /// <summary>
        /// 更新药品录入表基本信息
        /// </summary>
        /// <param name="mdcRoom"></param>
        public int UpdateMdcRoomInfo(MdcRoom mdcRoom)
        {
            // Two update paths exist for the room table: this one calls the BLL's UpdateInfo and
            // UpdateMdcRoom below calls Update, both with the same object type.
            return mdcRoomBLL.UpdateInfo(mdcRoom);

        }

        /// <summary>
        /// 更新药品录入表
        /// </summary>
        /// <param name="mdcRoom"></param>
        public int UpdateMdcRoom(MdcRoom mdcRoom)
        {
            return mdcRoomBLL.Update(mdcRoom);
        }

        /// <summary>
        /// 插入药品录入表
        /// </summary>
        /// <param name="mdcRoom"></param>
        public int InsertMdcRoom(MdcRoom mdcRoom)
        {
            return mdcRoomBLL.Insert(mdcRoom);
        }

        /// <summary>
        /// 判断辅料录入中是否存在药剂科编码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsMdcChsRoomExistID(String id)
        {
            // Room IDs on the MdcChs side are the ChsMdcID values that ToMdcChsRoom writes into
            // ID.
            return mdcChsRoomBLL.IsExistID(id);
        }

        /// <summary>
        /// 更新辅料录入表基本信息
        /// </summary>
        /// <param name="mdcRoom"></param>
        public int UpdateMdcChsRoomInfo(MdcChsRoom mdcRoom)
        {
            // The MdcChs counterpart of UpdateMdcRoomInfo; UpdateMdcChsRoom below calls the BLL's
            // Update instead.
            return mdcChsRoomBLL.UpdateInfo(mdcRoom);
        }

        /// <summary>
        /// 更新辅料录入表
        /// </summary>
        /// <param name="mdcRoom"></param>
        public int UpdateMdcChsRoom(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomBLL.Update(mdcRoom);
        }
        /// <summary>
        /// 获取新系统药剂科辅料码
        /// </summary>
        /// <returns></returns>
        public String GetNewMdcChsRoomID()
        {
            // Room IDs use the fixed prefix 'SYS_', which is passed to GetNewID and prepended to
            // its result.
            String preID = "SYS_";
            int id = mdcChsRoomBLL.GetNewID(preID);
            // GetNewID's value is used as is, with no increment here: 42 gives 'SYS_000042', and
            // 1000000 or more prints seven or more digits.
            return preID + id.ToString("000000");
        }

        /// <summary>
        /// 插入辅料录入表
        /// </summary>
        /// <param name="mdcRoom"></param>
        public int InsertMdcChsRoom(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomBLL.Insert(mdcRoom);
        }
        /// <summary>
        /// 删除辅料入库数据
        /// </summary>
        /// <param name="chsMdcID"></param>
        /// <param name="name"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DeleteInChsStorage(String chsMdcID, String name, String id)
        {
            // Three string keys, ordered chsMdcID, name, id; UpdateInChsStorage takes its keys as
            // inStorageID, id, name, so values must be reordered when moving between the two.
            return inChsStorageBll.Delete(chsMdcID, name, id);
        }
        /// <summary>
        /// 判断辅料入库院内码、药品名是否存在
        /// </summary>
        /// <param name="chsMdcID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsInChsStorageExistName(String chsMdcID, String name, String id)
        {
            // Same keys and order as DeleteInChsStorage(chsMdcID, name, id).
            return inChsStorageBll.IsExistName(chsMdcID, name, id);
        }
        /// <summary>
        /// 修改辅料入库数据
        /// </summary>
        /// <param name="inChsStorage"></param>
        public int UpdateInChsStorage(InChsStorage inChsStorage)
        {
            // The object-only update; locating the row is left to the BLL.
            return inChsStorageBll.Update(inChsStorage);
        }
        /// <summary>
        /// 插入辅料入库数据
        /// </summary>
        /// <param name="inChsStorage"></param>
        public int InsertInChsStorage(InChsStorage inChsStorage)
        {
            return inChsStorageBll.Insert(inChsStorage);
        }
        /// <summary>
        /// 获取辅料入库数据
        /// 入库数据查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetInChsStorage(String id)
        {
            // Passes only the id; the overload below adds a type code.
            return inChsStorageBll.GetInChsStorage(id);
        }
        /// <summary>
        /// 根据基本库类型与唯一码获取辅料入库数据
        /// 入库数据查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetInChsStorage(String typeCode, String id)
        {
            // Both values go to the BLL unchanged.
            return inChsStorageBll.GetInChsStorage(typeCode, id);
        }
        /// <summary>
        /// 判断辅料是否规范入库
        /// </summary>
        /// <param name="id"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool IsPlanInChsStore(String id, DateTime inDate)
        {
            // Passes the id and date straight to the history BLL; the yes-or-no rule lives in its
            // IsPlanInStore.
            return inChsStorageHistoryBLL.IsPlanInStore(id, inDate);
        }

        /// <summary>
        /// 判断辅料是否存在入库历史     
        /// </summary>
        /// <param name="chsMdcID"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool IsInChsStoreHistory(String chsMdcID, DateTime inDate)
        {            
            // Unlike IsPlanInChsStore, this calls IsInStore; both take the same id and date.
            return inChsStorageHistoryBLL.IsInStore(chsMdcID, inDate);
        }

        /// <summary>
        /// 插入辅料入库历史
        /// </summary>
        /// <param name="inChsStorage"></param>
        /// <returns></returns>
        public int InsertInChsStorageHistory(InChsStorageHistory inChsStorage)
        {
            // Inserts the history object as given; ToInChsStorageHistory is what fills PriceState
            // from earlier history.
            return inChsStorageHistoryBLL.Insert(inChsStorage);
        }

        /// <summary>
        /// 判断药品是否规范入库
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns>True:存在；False:不存在</returns>
        public bool IsPlanInStore(String barCode, DateTime inDate)
        {
            // The Mdc counterpart of IsPlanInChsStore, keyed by barcode instead of id.
            return inStorageHistoryBLL.IsPlanInStore(barCode, inDate);
        }

        /// <summary>
        /// 判断药品是否存在入库历史
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool IsInStoreHistory(String barCode, DateTime inDate)
        {
            // The Mdc counterpart of IsInChsStoreHistory, keyed by barcode.
            return inStorageHistoryBLL.IsInStore(barCode, inDate);
        }
        /// <summary>
        /// 插入药品入库历史
        /// </summary>
        /// <param name="inStorage"></param>
        /// <returns></returns>
        public int InsertInStorageHistory(InStorageHistory inStorage)
        {
            // Inserts the history object as given; ToInStorageHistory(DataGridViewRow) is what
            // sets PriceState from earlier history.
            return inStorageHistoryBLL.Insert(inStorage);
        }

        /// <summary>
        /// 根据药剂科编码查找当前入库药品
        /// </summary>
        /// <param name="chsCode"></param>
        /// <param name="id">数据唯一项</param>
        /// <returns></returns>
        public DataTable GetInStorageByChsCode(String chsCode, String id)
        {
            // Same '%' rule; the id argument is passed on untouched.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;            
            return inStorageBll.GetInStorageByChsCode(chsCode, id);
        }

        /// <summary>
        /// 根据药剂科编码查找当前入库辅料
        /// </summary>
        /// <param name="chsCode"></param>
        /// <param name="id">数据唯一项</param>
        /// <returns></returns>
        public DataTable GetInChsStorageByChsCode(String chsCode, String id)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;            
            // Same '%' rule, sent to the BLL method named GetInChsStorageByCode.
            return inChsStorageBll.GetInChsStorageByCode(chsCode, id);
        }

        /// <summary>
        /// 获取最大系统码
        /// </summary>
        /// <param name="length"></param>
        /// <param name="preHead"></param>
        /// <returns></returns>
        public String GetNewSysBarCode(int length, string preHead)
        {
            // Both the length and the prefix go to the room BLL, which returns the finished code
            // string; nothing is padded or incremented here, unlike GetNewMdcChsRoomID.
            return mdcRoomBLL.GetMaxSysBarCode(length, preHead);
        }

        /// <summary>
        /// 根据根据时间段查询药品在库明细
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetInStorageHistory(DateTime start, DateTime end)
        {
            // The clause starts as an equality on the start day; start.Date is written through
            // string.Format, so its text follows the current culture's default date and time
            // format, with the time at midnight.
            string sqlWhere = string.Format("where InStorageDate='{0}'", start.Date);
            // Only when the two dates fall on different days is the clause replaced by an
            // inclusive range; a start and end on the same day at 09:00 and 17:00 keep the
            // equality, while a start two days before the end covers all three days.
            if (start.Date != end.Date)
            {
                sqlWhere = string.Format("where InStorageDate>='{0}' and  InStorageDate<='{1}'", start.Date, end.Date); 
            }
            // The finished text, including the word 'where', is handed to FindInStorage.
            return inStorageHistoryBLL.FindInStorage(sqlWhere);
        }

        /// <summary>
        /// 根据根据时间段、基本码查询药品在库明细
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public DataTable GetInStorageHistory(DateTime start, DateTime end, String typeCode)
        {
            // Same date clause as the two-argument overload; the type code filter is appended
            // after it.
            string sqlWhere = string.Format("where InStorageDate='{0}'", start.Date);
            if (start.Date != end.Date)
            {
                sqlWhere = string.Format("where InStorageDate>='{0}' and  InStorageDate<='{1}'", start.Date, end.Date);
            }
            // Single quotes in the type code are doubled before it goes inside the quoted literal,
            // so O'K becomes O''K; a null type code becomes '' and matches only rows whose
            // TypeCode equals ''.
            sqlWhere += string.Format(" and TypeCode='{0}'", (typeCode ?? "").Replace("'", "''"));
            return inStorageHistoryBLL.FindInStorage(sqlWhere);
        }       

        /// <summary>
        /// 根据根据时间段、条码查询药品在库明细
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetInStorageHistoryByBarCode(DateTime start, DateTime end, String barCode)
        {
            // Same date clause again, followed by an exact barcode match.
            string sqlWhere = string.Format("where InStorageDate='{0}'", start.Date);
            if (start.Date != end.Date)
            {
                sqlWhere = string.Format("where InStorageDate>='{0}' and  InStorageDate<='{1}'", start.Date, end.Date);
            }
            // Quotes are doubled as for the type code; a null barcode becomes '' and matches only
            // rows whose BarCode equals ''.
            sqlWhere += string.Format(" and BarCode='{0}'", (barCode ?? "").Replace("'", "''"));
            return inStorageHistoryBLL.FindInStorage(sqlWhere);
        }

        /// <summary>
        /// 根据根据时间段、药剂科编码查询药品在库明细
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="chsCode">药剂科编码</param>
        /// <returns></returns>
        public DataTable GetInStorageHistoryByChsCode(DateTime start, DateTime end, String chsCode)
        {
            // Same date clause, followed by a LIKE match on the code.
            string sqlWhere = string.Format("where InStorageDate='{0}'", start.Date);
            if (start.Date != end.Date)
            {
                sqlWhere = string.Format("where InStorageDate>='{0}' and  InStorageDate<='{1}'", start.Date, end.Date);
            }
            // The code is matched as a prefix with '%' after it, so 'AB' finds 'AB', 'AB1' and
            // 'ABC'; this does not depend on ChsCodeLike. A null code gives like '%' and matches
            // every non-null ChsCode in the date range.
            sqlWhere += string.Format(" and ChsCode like '{0}%'", (chsCode ?? "").Replace("'", "''"));
            return inStorageHistoryBLL.FindInStorage(sqlWhere);
        }
        #endregion 
    }
}
