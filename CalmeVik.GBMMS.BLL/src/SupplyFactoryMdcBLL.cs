/*
 * Business-layer access to supply-factory records through SupplyFactoryMdcDAL. Three methods build
 * a where-clause string and pass it to the DAL's Select: a date check, a lookup by code and an
 * existence test. The rest forward to the DAL as given.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class SupplyFactoryMdcBLL
    {
        /// <summary>
        /// One DAL instance per BLL object, used by every method.
        /// </summary>
        private SupplyFactoryMdcDAL supplyFactoryMdcDAL = new SupplyFactoryMdcDAL();
        public DataTable GetCompanyEffect(DateTime date)
        {
            // The cutoff is one month after the given date, formatted as yyyy-MM-dd and used twice
            // through {0}. A row matches when either date falls before it. AddMonths keeps the day
            // when it can, and otherwise uses the last day of the next month: the 31st followed by
            // a 30-day month becomes the 30th.
            return supplyFactoryMdcDAL.Select(string.Format(" where LicenceEnableDate<cdate('{0}') or GSPEnableDate<cdate('{0}') ", date.AddMonths(1).ToString("yyyy-MM-dd")));
        }

        public DataTable GetSupplyFactoryInfo(string SupplyFactoryCode)
        {
            // Null becomes an empty string, and each single quote is doubled, so the code stays
            // inside one quoted literal in the clause.
            return supplyFactoryMdcDAL.Select(string.Format(" where  SupplyFactoryCode ='{0}'", (SupplyFactoryCode ?? string.Empty).Replace("'", "''")));
        }

        public int InsertALL(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.InsertALL(sfMdc);
        }

        public int UpdateALL(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.UpdateALL(sfMdc);
        }

        public int Insert(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.Insert(sfMdc);
        }

        public int Update(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.Update(sfMdc);
        }

        public int Delete()
        {
            return supplyFactoryMdcDAL.Delete();
        }

        public int Delete(string strSqlWhere)
        {
            return supplyFactoryMdcDAL.Delete(strSqlWhere);
        }

        public DataTable Select()
        {
            return supplyFactoryMdcDAL.Select();
        }

        public bool IsExistSupplyFactory(string SupplyFactoryCode)
        {
            // Uses the same quoted where-clause as GetSupplyFactoryInfo. Any returned row counts
            // as existing, so duplicates also give true.
            DataTable dt=supplyFactoryMdcDAL.Select(string.Format(" where  SupplyFactoryCode ='{0}'", (SupplyFactoryCode ?? string.Empty).Replace("'", "''")));
            if (dt.Rows.Count>0)
            { 
                return true;
            }
            return false;
        }
    }
}
