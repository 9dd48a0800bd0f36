/*
 * Gives the planning screens one entry point for automatic replenishment plans, supply-factory
 * plans and supply detail records, each in a drug form and a material form, by passing nearly
 * every call unchanged to a BLL object held in a field. Read methods return DataTables and write
 * methods return the int the BLL gives back. Three kinds of work happen here instead of in the
 * BLL: chsCode searches may gain a leading wildcard from a system setting, type lists become Bind
 * arrays headed by an "all" entry, and grid rows become plan objects stamped with today's date and
 * the logged-in user.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    public class InterPlanFCD
    {
        /// <summary>
        /// Each facade instance builds its own set of BLL objects when it is constructed. The
        /// methods below only forward to these objects, so the facade holds no other data between
        /// calls.
        /// </summary>
        private BaseInfoBLL baseInfoBll = new BaseInfoBLL();
        private InterPlanBLL interPlanBLL = new InterPlanBLL();
        private InterChsPlanBLL interChsPlanBLL = new InterChsPlanBLL();
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        private SupplyFactoryMdcBLL supplyFactoryMdcBLL = new SupplyFactoryMdcBLL();
        private SupplyFactoryMdcChsBLL supplyFactoryMdcChsBLL = new SupplyFactoryMdcChsBLL();
        /// <summary>
        /// This field has the same name as its type, as does SupplyMdcChsBLL below. By the usual C#
        /// rule for such names, calls like SupplyMdcBLL.GetMaxID() resolve to this instance when
        /// the method is an instance method.
        /// </summary>
        private SupplyMdcBLL SupplyMdcBLL = new SupplyMdcBLL();
        private DictionaryMdcBLL dictionaryMdcBLL = new DictionaryMdcBLL();
        private SupplyMdcChsBLL SupplyMdcChsBLL = new SupplyMdcChsBLL();
        private DictionaryMdcChsBLL dictionaryMdcChsBLL = new DictionaryMdcChsBLL();

        #region InterPlan 自动计划更新

        /// <summary>
        /// 更新一条自动计划记录
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int UpdateInterPlan(InterPlan interPlan, string barCode, string name)
        {
            // barCode and name go to InterPlanBLL.Update together with the record. The
            // one-argument UpdateInterPlan further down hands over only the record, so the
            // overload a caller picks decides what the BLL receives.
            return interPlanBLL.Update(interPlan, barCode, name);
        }

        /// <summary>
        /// 更新一条自动计划记录
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int UpdateInterChsPlan(CalmeVik.GBMMS.Model.InterChsPlan interPlan, string id, string name)
        {
            // For material plans the second argument is an id rather than a bar code. It goes to
            // InterChsPlanBLL.Update unchanged, together with the record and the name.
            return interChsPlanBLL.Update(interPlan, id, name);
        }

        /// <summary>
        /// The SFNull and SF queries come in pairs. The SFNull forms take no supply-factory code
        /// and the SF forms take one. Each form has an overload that also narrows by typeCode, and
        /// all four material versions call InterChsPlanBLL.
        /// </summary>
        public DataTable GetInterChsPlanBySFNull()
        {
            return interChsPlanBLL.GetInterChsPlanBySFNull();
        }

        public DataTable GetInterChsPlanBySFNull(string typeCode)
        {
            return interChsPlanBLL.GetInterChsPlanBySFNull(typeCode);
        }

        public DataTable GetInterChsPlanBySF(string SupplyFactoryCode)
        {
            return interChsPlanBLL.GetInterChsPlanBySF(SupplyFactoryCode);
        }

        public DataTable GetInterChsPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interChsPlanBLL.GetInterChsPlanBySF(typeCode, supplyFactoryCode);
        }

        /// <summary>
        /// These are the drug counterparts of the four material queries above. They call
        /// InterPlanBLL and keep the same argument order, with typeCode before supplyFactoryCode.
        /// </summary>
        public DataTable GetInterPlanBySFNull()
        {
            return interPlanBLL.GetInterPlanBySFNull();
        }
         
        public DataTable GetInterPlanBySFNull(string typeCode)
        {
            return interPlanBLL.GetInterPlanBySFNull(typeCode);
        }

        public DataTable GetInterPlanBySF(string supplyFactoryCode)
        {
            return interPlanBLL.GetInterPlanBySF(supplyFactoryCode);
        }

        public DataTable GetInterPlanBySF(string typeCode, string supplyFactoryCode)
        {
            return interPlanBLL.GetInterPlanBySF(typeCode, supplyFactoryCode);
        }

        /// <summary>
        /// 删除所有的药品自动计划记录
        /// </summary>
        /// <returns></returns>
        public int DeleteInterPlan()
        {
            // This overload differs from DeleteInterPlan(barCode, name) below only in its argument
            // list. Calling it by mistake clears every drug plan record instead of a single row.
            return interPlanBLL.Delete();
        }

        /// <summary>
        /// 删除所有的材料自动计划记录
        /// </summary>
        /// <returns></returns>
        public int DeleteInterChsPlan()
        {
            return interChsPlanBLL.Delete();
        }

        /// <summary>
        /// 查询所有的药品自动计划记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterPlan()
        {
            return interPlanBLL.GetInterPlan();
        }

        /// <summary>
        /// GetAutoPlanType offers "*" as the code for its "all" entry. Whether a typeCode of "*"
        /// means no filter is decided inside InterPlanBLL, not here.
        /// </summary>
        public DataTable GetInterPlan(string typeCode)
        {
            return interPlanBLL.GetInterPlan(typeCode);
        }

        /// <summary>
        /// 删除自动计划中的一条记录
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int DeleteInterPlan(string barCode, string name)
        {
            return interPlanBLL.Delete(barCode, name);
        }

        /// <summary>
        /// 通过材料的代码模糊查询出相应的药品计划
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetInterPlanByChsCode(string chsCode)
        {
            // "%" is the SQL LIKE wildcard. With the setting on, "123" becomes "%123", which as a
            // LIKE pattern matches any code ending in 123. With the setting off, the code is
            // passed on unchanged.
            if (SysDispositionFCD.ChsCodeLike) chsCode = "%" + chsCode;
            return interPlanBLL.GetInterPlanByChsCode(chsCode);
        }

        public DataTable GetInterChsPlanByChsCode(string chsCode)
        {
            // This reads the same SysDispositionFCD.ChsCodeLike setting as GetInterPlanByChsCode,
            // so the drug and material code searches switch between exact and suffix matching
            // together.
            if (SysDispositionFCD.ChsCodeLike) chsCode = "%" + chsCode;
            return interChsPlanBLL.GetInterChsPlanByChsCode(chsCode);
        }

        /// <summary>
        /// 查询所有的材料自动计划记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetInterChsPlan()
        {
            return interChsPlanBLL.GetInterChsPlan();
        }

        public DataTable GetInterChsPlan(string typeCode)
        {
            return interChsPlanBLL.GetInterChsPlan(typeCode);
        }

        /// <summary>
        /// 删除自动计划中的一条记录
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int DeleteInterChsPlan(string barCode, string name)
        {
            return interChsPlanBLL.Delete(barCode, name);
        }

        /// <summary>
        /// 判断源(新)自动计划药品名称设置是否在数据库中存在
        /// [注意:源(新)自动计划药品名称设置不能相等]
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsInterPlanExistName(string barCode, string name)
        {
            // The answer comes straight from InterPlanBLL.IsExistName. The facade does no
            // comparison of its own.
            return interPlanBLL.IsExistName(barCode, name);
        }

        /// <summary>
        /// 更新自动计划中的一条记录
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int UpdateInterPlan(InterPlan interPlan)
        {
            return interPlanBLL.Update(interPlan);
        }

        /// <summary>
        /// 插入一条自动计划记录
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int InsertInterPlan(InterPlan interPlan)
        {
            return interPlanBLL.Insert(interPlan);
        }

        /// <summary>
        /// 判断源(新)自动计划材料名称设置是否在数据库中存在
        /// [注意:源(新)自动计划材料名称设置不能相等]
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsInterChsPlanExistName(string barCode, string name)
        {
            return interChsPlanBLL.IsExistName(barCode, name);
        }

        /// <summary>
        /// 更新自动计划中的一条记录
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int UpdateInterChsPlan(InterChsPlan interPlan)
        {
            return interChsPlanBLL.Update(interPlan);
        }

        /// <summary>
        /// 插入一条自动计划记录
        /// </summary>
        /// <param name="interPlan"></param>
        /// <returns></returns>
        public int InsertInterChsPlan(InterChsPlan interPlan)
        {
            return interChsPlanBLL.Insert(interPlan);
        }

        /// <summary>
        /// 获取药品自动计划类型
        /// </summary>
        /// <returns></returns>
        public Bind[] GetAutoPlanType()
        {
            // The method reads the drug type table and returns an array for a selection list. The
            // first entry is the "all" choice, and the table rows follow in their own order.
            DataTable dt = baseInfoBll.GetMdsType();
            // The array has one slot more than the row count because slot 0 holds the "all" entry.
            // An empty type table therefore still yields a one-element array.
            Bind[] bindDrugType = new Bind[dt.Rows.Count + 1];
            bindDrugType[0] = new Bind("全部", "*");

            foreach (DataRow dr in dt.Rows)
            {
                int index = dt.Rows.IndexOf(dr) + 1;
                // Each Bind takes the display name first and the code second. A DBNull Name or
                // Code becomes an empty string through ToString.
                bindDrugType[index] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return bindDrugType;
        }

        /// <summary>
        /// 获取材料自动计划类型
        /// </summary>
        /// <returns></returns>
        public Bind[] GetAutoChsPlanType()
        {
            // The construction is the same as in GetAutoPlanType, but it is built from the
            // material type table returned by GetChsMdsType.
            DataTable dt = baseInfoBll.GetChsMdsType();
            Bind[] bindDrugType = new Bind[dt.Rows.Count + 1];
            bindDrugType[0] = new Bind("全部", "*");

            foreach (DataRow dr in dt.Rows)
            {
                int index = dt.Rows.IndexOf(dr) + 1;
                bindDrugType[index] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return bindDrugType;
        }

        /// <summary>
        /// 返回自动补库时药品的入库单位
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom()
        {
            // The drug and material versions differ only in which room BLL they call. The typeCode
            // overloads below add a type filter to the same lookup.
            return mdcRoomBLL.GetInPlanRoom();
        }

        /// <summary>
        /// 返回自动补库时材料的入库单位
        /// </summary>
        /// <returns></returns>
        public DataTable GetInChsPlanRoom()
        {
            return mdcChsRoomBLL.GetInPlanRoom();
        }
        /// <summary>
        /// 返回自动补库时药品的入库单位
        /// </summary>
        /// <returns></returns>
        public DataTable GetInPlanRoom(string typeCode)
        {
            return mdcRoomBLL.GetInPlanRoom(typeCode);
        }

        /// <summary>
        /// 返回自动补库时材料的入库单位
        /// </summary>
        /// <returns></returns>
        public DataTable GetInChsPlanRoom(string typeCode)
        {
            return mdcChsRoomBLL.GetInPlanRoom(typeCode);
        }

        /// <summary>
        /// DataGridViewRow转化为InterPlan对象
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public InterPlan ToInterPlan(System.Windows.Forms.DataGridViewRow dataRow)
        {
            // The method builds a drug plan from one grid row. The grid must have every column
            // named below, because the Cells indexer throws on an unknown column name.
            InterPlan interPlan = new InterPlan();
            // BarCode is read without a null check, so the grid must supply a value. A null cell
            // throws NullReferenceException here.
            interPlan.BarCode = dataRow.Cells["BarCode"].Value.ToString(); ;
            if (dataRow.Cells["ChsCode"].Value == null) interPlan.ChsCode = ""; else interPlan.ChsCode = dataRow.Cells["ChsCode"].Value.ToString();
            // If InCount is null, Count keeps the value the new InterPlan starts with. Otherwise
            // the text must be a whole number, because Int32.Parse throws FormatException on text
            // such as "2.5" or "".
            if (dataRow.Cells["InCount"].Value != null) interPlan.Count = Int32.Parse(dataRow.Cells["InCount"].Value.ToString());
            // DateTime.Now.Date keeps only the local calendar day, with the time set to midnight.
            // Every row converted on the same day therefore gets the same InDate.
            interPlan.InDate = DateTime.Now.Date;
            if (dataRow.Cells["LicenseTitle"].Value == null) interPlan.LicenseTitle = ""; else interPlan.LicenseTitle = dataRow.Cells["LicenseTitle"].Value.ToString();
            if (dataRow.Cells["Name"].Value == null) interPlan.Name = ""; else interPlan.Name = dataRow.Cells["Name"].Value.ToString();
            // InPrice is tested through ToString rather than for null. An empty string or DBNull,
            // whose ToString is empty, becomes 0. Any other text goes through float.Parse using
            // the current culture, and a null Value throws.
            if (dataRow.Cells["InPrice"].Value.ToString() == "") interPlan.Price = 0.0f; else interPlan.Price = float.Parse(dataRow.Cells["InPrice"].Value.ToString());
            // The remaining text cells follow one rule: a null Value becomes an empty string and
            // anything else becomes its ToString form. DBNull therefore also ends up as an empty
            // string.
            if (dataRow.Cells["ProductionFactoryCode"].Value == null) interPlan.ProductionFactoryCode = ""; else interPlan.ProductionFactoryCode = dataRow.Cells["ProductionFactoryCode"].Value.ToString();
            if (dataRow.Cells["Standards"].Value == null) interPlan.Standards = ""; else interPlan.Standards = dataRow.Cells["Standards"].Value.ToString();
            if (dataRow.Cells["SupplyFactoryCode"].Value == null) interPlan.SupplyFactoryCode = ""; else interPlan.SupplyFactoryCode = dataRow.Cells["SupplyFactoryCode"].Value.ToString();
            if (dataRow.Cells["TypeCode"].Value == null) interPlan.TypeCode = ""; else interPlan.TypeCode = dataRow.Cells["TypeCode"].Value.ToString();
            if (dataRow.Cells["UnitCode"].Value == null) interPlan.UnitCode = ""; else interPlan.UnitCode = dataRow.Cells["UnitCode"].Value.ToString();
            if (dataRow.Cells["DrugFormCode"].Value == null) interPlan.DrugFormCode = ""; else interPlan.DrugFormCode = dataRow.Cells["DrugFormCode"].Value.ToString();
            // Worker is read from the static UserLogin.UserName at the moment of conversion. The
            // recorded name is whoever is logged in when the row is converted.
            interPlan.Worker = UserLogin.UserName;
            return interPlan;
        }

        /// <summary>
        /// DataGridViewRow转化为InterChsPlan对象
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public InterChsPlan ToInterChsPlan(System.Windows.Forms.DataGridViewRow dataRow)
        {
            InterChsPlan interPlan = new InterChsPlan();
            // ChsMdcID comes from the ID column without a null check, so that cell must hold a
            // value.
            interPlan.ChsMdcID = dataRow.Cells["ID"].Value.ToString();
            if (dataRow.Cells["ChsCode"].Value == null) interPlan.ChsCode = ""; else interPlan.ChsCode = dataRow.Cells["ChsCode"].Value.ToString();
            // Unlike the drug conversion, Count is parsed with float.Parse, so a fractional
            // quantity such as "2.5" is accepted. A null cell leaves Count at its initial value.
            if (dataRow.Cells["InCount"].Value != null) interPlan.Count = float.Parse(dataRow.Cells["InCount"].Value.ToString());
            interPlan.InDate = DateTime.Now.Date;
            if (dataRow.Cells["Name"].Value == null) interPlan.Name = ""; else interPlan.Name = dataRow.Cells["Name"].Value.ToString();
            if (dataRow.Cells["InPrice"].Value.ToString() == "") interPlan.Price = 0.0f; else interPlan.Price = float.Parse(dataRow.Cells["InPrice"].Value.ToString());
            // Material rows carry ProductionAreaCode and have no LicenseTitle,
            // ProductionFactoryCode or DrugFormCode. The grid passed here therefore needs a
            // different set of columns from the one ToInterPlan reads.
            if (dataRow.Cells["ProductionAreaCode"].Value == null) interPlan.ProductionAreaCode = ""; else interPlan.ProductionAreaCode = dataRow.Cells["ProductionAreaCode"].Value.ToString();
            if (dataRow.Cells["Standards"].Value == null) interPlan.Standards = ""; else interPlan.Standards = dataRow.Cells["Standards"].Value.ToString();
            if (dataRow.Cells["SupplyFactoryCode"].Value == null) interPlan.SupplyFactoryCode = ""; else interPlan.SupplyFactoryCode = dataRow.Cells["SupplyFactoryCode"].Value.ToString();
            if (dataRow.Cells["TypeCode"].Value == null) interPlan.TypeCode = ""; else interPlan.TypeCode = dataRow.Cells["TypeCode"].Value.ToString();
            if (dataRow.Cells["UnitCode"].Value == null) interPlan.UnitCode = ""; else interPlan.UnitCode = dataRow.Cells["UnitCode"].Value.ToString();
            interPlan.Worker = UserLogin.UserName;
            return interPlan;
        }

        #endregion

        #region SupplyFactoryMdc 药品中间药品补库计划单(SupplyFactoryMdc)

        /// <summary>
        /// 插入一条药品补库计划记录
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int InsertSupplyFactoryMdc(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcBLL.Insert(sfMdc);
        }

        /// <summary>
        /// 更新一条药品补库计划记录
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int UpdateSupplyFactoryMdc(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcBLL.Update(sfMdc);
        }

        /// <summary>
        /// 删除所有的药品补库计划记录
        /// </summary>
        /// <returns></returns>
        public int DeleteSupplyFactoryMdc()
        {
            return supplyFactoryMdcBLL.Delete();
        }

        /// <summary>
        /// 根据查询条件删除药品补库计划记录
        /// </summary>
        /// <param name="strSqlWhere">查询条件</param>
        /// <returns></returns>
        public int DeleteSupplyFactoryMdc(string strSqlWhere)
        {
            // strSqlWhere is handed to the BLL exactly as given, so the caller must build a
            // condition the BLL can use. The facade adds nothing to it.
            return supplyFactoryMdcBLL.Delete(strSqlWhere);
        }

        /// <summary>
        /// 查询所有的药品补库计划记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetSupplyFactoryMdc()
        {
            return supplyFactoryMdcBLL.Select();
        }

        /// <summary>
        /// 判断药品补库计划相应的业务单位是否在业务单位字典表中存在
        /// </summary>
        /// <param name="supplyFactoryCode"></param>
        /// <returns></returns>
        public bool IsExistSupplyFactory(string supplyFactoryCode)
        {
            return supplyFactoryMdcBLL.IsExistSupplyFactory(supplyFactoryCode);
        }

        #endregion

        #region SupplyFactoryMdcChs 材料中间药品补库计划单(SupplyFactoryMdcChs)

        /// <summary>
        /// 插入一条材料补库计划记录
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int InsertSupplyFactoryMdcChs(SupplyFactoryMdc sfMdc)
        {
            // Material supply-factory plans use the same SupplyFactoryMdc model as the drug plans.
            // Only the BLL object differs, so the same kind of object is passed to either set of
            // methods.
            return supplyFactoryMdcChsBLL.Insert(sfMdc);
        }

        /// <summary>
        /// 更新一条材料补库计划记录
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int UpdateSupplyFactoryMdcChs(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcChsBLL.Update(sfMdc);
        }

        /// <summary>
        /// 删除所有的材料补库计划记录
        /// </summary>
        /// <returns></returns>
        public int DeleteSupplyFactoryMdcChs()
        {
            return supplyFactoryMdcChsBLL.Delete();
        }

        /// <summary>
        /// This is the material counterpart of DeleteSupplyFactoryMdc(string). The condition text
        /// goes to supplyFactoryMdcChsBLL unchanged.
        /// </summary>
        public int DeleteSupplyFactoryMdcChs(string strSqlWhere)
        {
            return supplyFactoryMdcChsBLL.Delete(strSqlWhere);
        }

        /// <summary>
        /// 查询所有的材料补库计划记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetSupplyFactoryMdcChs()
        {
            return supplyFactoryMdcChsBLL.Select();
        }

        /// <summary>
        /// 判断材料补库计划相应的业务单位是否在业务单位字典表中存在
        /// </summary>
        /// <param name="supplyFactoryCode"></param>
        /// <returns></returns>
        public bool IsExistSupplyFactoryChs(string supplyFactoryCode)
        {
            return supplyFactoryMdcChsBLL.IsExistSupplyFactory(supplyFactoryCode);
        }

        #endregion

        #region SupplyMdc药品示数药品明细表

        /// <summary>
        /// 插入一条药品示数药品明细记录
        /// </summary>
        /// <param name="supplyMdc"></param>
        public int InsertSupplyMdc(SupplyMdc supplyMdc)
        {
            return SupplyMdcBLL.InsertSupplyMdc(supplyMdc);
        }

        /// <summary>
        /// 更新一条药品示数药品明细记录
        /// </summary>
        /// <param name="supplyMdc"></param>
        /// <returns></returns>
        public int UpdateSupplyMdc(SupplyMdc supplyMdc)
        {
            return SupplyMdcBLL.UpdateSupplyMdc(supplyMdc);
        }

        /// <summary>
        /// 根据条件获取药品示数药品明细数据
        /// </summary>
        /// <param name="strSQLWhere"></param>
        /// <returns></returns>
        public DataTable GetSupplyMdc(string strSQLWhere)
        {
            return SupplyMdcBLL.GetSupplyMdc(strSQLWhere);
        }

        /// <summary>
        /// 根据示数记录ID查找药品信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSupplyMdcByID(string id)
        {
            // The id goes to the same SupplyMdcBLL.GetSupplyMdc method that GetSupplyMdc uses for
            // a condition string. How the id is matched is therefore settled inside that BLL
            // method.
            return SupplyMdcBLL.GetSupplyMdc(id);
        }

        /// <summary>
        /// 根据条件删除药品示数药品明细数据
        /// </summary>
        /// <param name="strSqlWhere"></param>
        public int DeleteSupplyMdc(string strSqlWhere)
        {
            return SupplyMdcBLL.DeleteSupplyMdc(strSqlWhere);
        }

        /// <summary>
        /// 根据记录ID删药品示数数据
        /// </summary>
        /// <param name="id"></param>
        public int DeleteSupplyMdcByID(string id)
        {
            // The id goes to the same SupplyMdcBLL.DeleteSupplyMdc method that DeleteSupplyMdc
            // uses for a condition string. What gets removed therefore depends on how that method
            // reads its argument.
            return SupplyMdcBLL.DeleteSupplyMdc(id);
        }

        /// <summary>
        /// 获取药品示数药品明细数据最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxID()
        {
            // The value comes from the drug detail BLL. The material detail records have their own
            // GetMaxChsID further down.
            return SupplyMdcBLL.GetMaxID();
        }

        /// <summary>
        /// 根据材料代码获取相应药品字典数据
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcByChs(string chsCode)
        {
            // The material code is used exactly as given. Unlike GetInterPlanByChsCode, no
            // wildcard is added here even when ChsCodeLike is set.
            return dictionaryMdcBLL.GetDictionaryMdcByChsCode(chsCode);
        }

        #endregion

        #region SupplyMdcChs材料示数药品明细表

        /// <summary>
        /// 插入一条材料示数药品明细记录
        /// </summary>
        /// <param name="supplyMdc"></param>
        public int InsertSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            return SupplyMdcChsBLL.InsertSupplyMdcChs(supplyMdc);
        }

        /// <summary>
        /// 更新一条材料示数药品明细记录
        /// </summary>
        /// <param name="supplyMdc"></param>
        /// <returns></returns>
        public int UpdateSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            return SupplyMdcChsBLL.UpdateSupplyMdcChs(supplyMdc);
        }

        /// <summary>
        /// 根据条件获取材料示数药品明细数据
        /// </summary>
        /// <param name="strSQLWhere"></param>
        /// <returns></returns>
        public DataTable GetSupplyMdcChs(string strSQLWhere)
        {
            return SupplyMdcChsBLL.GetSupplyMdcChs(strSQLWhere);
        }

        /// <summary>
        /// 根据示数记录ID查找材料信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSupplyMdcChsByID(string id)
        {
            // Like GetSupplyMdcByID, this passes the id to the same
            // SupplyMdcChsBLL.GetSupplyMdcChs method used for condition strings.
            return SupplyMdcChsBLL.GetSupplyMdcChs(id);
        }

        /// <summary>
        /// 根据条件删除材料示数药品明细数据
        /// </summary>
        /// <param name="strSqlWhere"></param>
        public int DeleteSupplyMdcChs(string strSqlWhere)
        {
            return SupplyMdcChsBLL.DeleteSupplyMdcChs(strSqlWhere);
        }

        /// <summary>
        /// 根据记录ID删材料示数数据
        /// </summary>
        /// <param name="id"></param>
        public int DeleteSupplyMdcChsByID(string id)
        {
            // The id goes to SupplyMdcChsBLL.DeleteSupplyMdcChs, the same method
            // DeleteSupplyMdcChs uses for a condition string.
            return SupplyMdcChsBLL.DeleteSupplyMdcChs(id);
        }

        /// <summary>
        /// 获取材料示数药品明细数据最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxChsID()
        {
            // This reads from SupplyMdcChsBLL rather than SupplyMdcBLL, so it reports the maximum
            // for the material detail records only.
            return SupplyMdcChsBLL.GetMaxID();
        }

        /// <summary>
        /// 根据材料代码获取相应材料字典数据
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcChsByChs(string chsCode)
        {
            // The material dictionary lookup also passes the code without the ChsCodeLike
            // wildcard. It calls dictionaryMdcChsBLL.GetGetDictionaryMdcChsByChsCode.
            return dictionaryMdcChsBLL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }
        #endregion


    }
}
