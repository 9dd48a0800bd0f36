/*
 * Business layer for supply records over one SupplyMdcChsDAL. It assigns new ids itself and builds
 * id filters with single quotes doubled. The methods that take a where clause pass their text
 * through unchanged.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
	public class SupplyMdcChsBLL
	{
        SupplyMdcChsDAL supplyMdcDAL = new SupplyMdcChsDAL();

        public int InsertSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            // Any ID already on supplyMdc is overwritten with the DAL's maximum plus one, as text;
            // for example, a maximum of 7 gives "8".
            supplyMdc.ID = Convert.ToString(supplyMdcDAL.GetMaxID() + 1);
            return supplyMdcDAL.InsertSupplyMdcChs(supplyMdc);
        }

        public int UpdateSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            return supplyMdcDAL.UpdateSupplyMdcChs(supplyMdc);
        }
        
        public DataTable GetSupplyMdcChs(string strSQLWhere)
        {
            return supplyMdcDAL.GetSupplyMdcChs(strSQLWhere);
        }

        public DataTable GetSupplyMdcChsByID(string id)
        {
            return supplyMdcDAL.GetSupplyMdcChs(string.Format(" where id='{0}'", (id ?? "").Replace("'", "''")));
        }

        public int DeleteSupplyMdcChs(string strSqlWhere)
        {
            return supplyMdcDAL.DeleteSupplyMdcChs(strSqlWhere);
        }

        public int DeleteSupplyMdcChsByID(string id)
        {
            return supplyMdcDAL.DeleteSupplyMdcChs(string.Format(" where id='{0}'", (id ?? "").Replace("'", "''")));
        }

        /// <summary>
        /// Returns the next free id, not the current maximum.
        /// </summary>
        public int GetMaxID()
        {
            return supplyMdcDAL.GetMaxID() + 1;
        }
	}
}
