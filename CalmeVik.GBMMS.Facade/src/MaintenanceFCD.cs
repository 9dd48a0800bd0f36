/*
 * Passes medicine maintenance queries and writes through to two business-layer objects, one for
 * Mdc records and one for MdcChs records. Both sides offer the same shapes of query: by ID, by
 * date range, by type code within a date range, by bar code or ID, and by Chs code, each in an
 * "Un" and a plain form. The facade itself holds no state besides the two objects. It changes
 * arguments in one way only: Chs-code queries may get a leading "%" when
 * SysDispositionFCD.ChsCodeLike is set. Insert, Update and the new-ID methods are overloaded by
 * record type, so the argument's type decides which object receives the call.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    public class MaintenanceFCD
    {
        /// <summary>
        /// Each object is used only by its own half of the methods. Mixing them up would send Chs
        /// records to the plain tables or the other way round.
        /// </summary>
        MdcMaintenanceBLL mdcMaintenanceBLL = new MdcMaintenanceBLL();
        MdcChsMaintenanceBLL mdcChsMaintenanceBLL = new MdcChsMaintenanceBLL();

        /// <summary>
        /// Looks up maintenance by a string ID, while the overloads below take dates.
        /// </summary>
        public DataTable GetMdcChsMaintenance(string id)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenance(id);
        }
        public DataTable GetMdcMaintenance(string id)
        {
            return mdcMaintenanceBLL.GetMdcMaintenance(id);
        }
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode,DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenanceByBarCode(barCode, startDate, endDate);
        }
        /// <summary>
        /// The ChsCodeLike setting is read on every call, so changing it takes effect on the next
        /// query. With it on, "abc" is sent as "%abc".
        /// </summary>
        public DataTable GetUnMdcMaintenanceByChsCode(string chsCode,DateTime startDate,DateTime endDate)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;
            return mdcMaintenanceBLL.GetUnMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        public DataTable GetMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetMdcMaintenanceByBarCode(barCode, startDate,endDate);
        }
        public DataTable GetMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode="%" + chsCode;
            return mdcMaintenanceBLL.GetMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        
        /// <summary>
        /// This overload has no date range and forwards only the bar code to the two-argument-less
        /// BLL overload.
        /// </summary>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenanceByBarCode(barCode);
        }
        public DataTable GetUnMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenance(startDate, endDate);
        }
        /// <summary>
        /// typeCode narrows the date-range query. The overload without it covers every type within
        /// the same dates.
        /// </summary>
        public DataTable GetUnMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenance(typeCode,startDate, endDate);
        }
        public DataTable GetMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetMdcMaintenance(startDate,endDate);
        }
        public DataTable GetMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetMdcMaintenance(typeCode, startDate, endDate);
        }
        public int Insert(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceBLL.Insert(mdcMaintenance);
        }
        public int Update(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceBLL.Update(mdcMaintenance);
        }
        public string GetNewMaintenanceID()
        {
            return mdcMaintenanceBLL.GetNewMaintenanceID();
        }

        /// <summary>
        /// The bar code argument is forwarded as the identifier for the ByChsMdcID query. Callers
        /// therefore pass the ChsMdcID value under the barCode name.
        /// </summary>
        public DataTable GetUnMdcChsMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenanceByChsMdcID(barCode, startDate, endDate);
        }
        public DataTable GetUnMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        /// <summary>
        /// Like the method above, this hands barCode to the ByChsMdcID query of the Chs object.
        /// </summary>
        public DataTable GetMdcChsMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenanceByChsMdcID(barCode, startDate, endDate);
        }
        public DataTable GetMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;
            return mdcChsMaintenanceBLL.GetMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }

        /// <summary>
        /// The date-free Chs variant, again keyed by the value passed in as barCode.
        /// </summary>
        public DataTable GetUnMdcChsMaintenanceByBarCode(string barCode)
        {
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenanceByChsMdcID(barCode);
        }
        public DataTable GetUnMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenance(startDate, endDate);
        }
        public DataTable GetUnMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenance(typeCode, startDate, endDate);
        }
        public DataTable GetMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenance(startDate, endDate);
        }
        public DataTable GetMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenance(typeCode, startDate, endDate);
        }
        /// <summary>
        /// The overload is chosen by argument type, so an MdcChsMaintenance goes to the Chs object
        /// even though the parameter name matches the plain Insert.
        /// </summary>
        public int Insert(MdcChsMaintenance mdcMaintenance)
        {
            return mdcChsMaintenanceBLL.Insert(mdcMaintenance);
        }
        public int Update(MdcChsMaintenance mdcMaintenance)
        {
            return mdcChsMaintenanceBLL.Update(mdcMaintenance);
        }
        /// <summary>
        /// The new ID comes from the Chs object's own GetNewMaintenanceID, so its numbering is
        /// separate from GetNewMaintenanceID above.
        /// </summary>
        public string GetNewChsMaintenanceID()
        {
            return mdcChsMaintenanceBLL.GetNewMaintenanceID();
        }
    }
}
