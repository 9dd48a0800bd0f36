/*
 * Facade over RegisterPrescribeBLL for the prescription registration saved against a sale's ID. It
 * checks whether a registration exists and loads it into a RegisterPrescribe object. It also
 * passes on insert, update and delete, and returns the western and herbal retail batch lines of a
 * sale.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 处方登记 (RegisterPrescribeFrm), over RegisterPrescribeBLL.
    /// </summary>
    public class RegisterPrescribeFCD
    {
        private RegisterPrescribeBLL registerPrescribeBLL = new RegisterPrescribeBLL();

        public bool IsExistRegisterPrescribe(string id)
        {
            // Runs the same query as GetRegisterPrescribe but only checks whether a row came back.
            return registerPrescribeBLL.GetRegisterPrescribe(id).Rows.Count > 0;
        }

        /// <summary>
        /// The saved registration of a sale, or null when there is none.
        /// </summary>
        public RegisterPrescribe GetRegisterPrescribe(string id)
        {
            DataTable dt = registerPrescribeBLL.GetRegisterPrescribe(id);
            if (dt.Rows.Count == 0)
                return null;
            DataRow row = dt.Rows[0];
            RegisterPrescribe registerPrescribe = new RegisterPrescribe();
            // Copies values by name. Each public field of RegisterPrescribe takes the first row's
            // column of the same name, converted with Convert.ChangeType. A field with no such
            // column, or with a null value, keeps its default. Properties are never touched, and a
            // value that cannot be converted throws.
            foreach (System.Reflection.FieldInfo field in typeof(RegisterPrescribe).GetFields())
            {
                if (dt.Columns.Contains(field.Name) && row[field.Name] != DBNull.Value)
                    field.SetValue(registerPrescribe, Convert.ChangeType(row[field.Name], field.FieldType));
            }
            return registerPrescribe;
        }

        public int Insert(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Insert(registerPrescribe);
        }

        public int Update(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Update(registerPrescribe);
        }

        public int Delete(string id)
        {
            return registerPrescribeBLL.Delete(id);
        }

        public DataTable GetRetailBatch(string consumptionID)
        {
            return registerPrescribeBLL.GetRetailBatch(consumptionID);
        }

        public DataTable GetRetailChsBatch(string consumptionID)
        {
            return registerPrescribeBLL.GetRetailChsBatch(consumptionID);
        }
    }
}
