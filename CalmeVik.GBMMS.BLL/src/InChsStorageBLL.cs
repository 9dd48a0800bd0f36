/*
 * Business-layer wrapper over InChsStorageDAL for in-storage records, addressed by id, chsMdcID,
 * name or type code. Every method except GetNewID passes its arguments to the DAL method of the
 * same name and returns its count, flag or DataTable unchanged. GetNewID is the only method with
 * its own logic: it turns the DAL's MaxID text into the next sequence number.
 */
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;


namespace CalmeVik.GBMMS.BLL
{
    public class InChsStorageBLL
    {
        /// <summary>
        /// One DAL instance is created with each BLL object and used by every method. The class
        /// keeps no other state.
        /// </summary>
        private InChsStorageDAL inChsStorageDAL = new InChsStorageDAL();

        public int Delete(string id)
        {
            return inChsStorageDAL.Delete(id);
        }

        /// <summary>
        /// This overload takes the record plus inStorageID, id and name as separate values. The
        /// one-argument Update below takes only the record. The compiler picks between them by
        /// argument count.
        /// </summary>
        public int Update(InChsStorage inChsStorage, string inStorageID, string id, string name)
        {
            return inChsStorageDAL.Update(inChsStorage, inStorageID, id, name);
        }

        public DataTable GetInChsStorageByID(string id)
        {
            return inChsStorageDAL.GetInChsStorageByID(id);
        }

        public DataTable GetInChsStorageByCode(string chsCode, string id)
        {
            return inChsStorageDAL.GetInChsStorageByCode(chsCode,id);
        }

        public DataTable GetInChsStorage(string id)
        {
            return inChsStorageDAL.GetInChsStorage(id);
        }

        /// <summary>
        /// 获取药品的种类
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public DataTable GetInChsStorage(string typeCode, string id)
        {
            return inChsStorageDAL.GetInChsStorage(typeCode, id);
        }

        public int Insert(InChsStorage inChsStorage)
        {
            return inChsStorageDAL.Insert(inChsStorage);
        }

        public int Update(InChsStorage inChsStorage)
        {
            return inChsStorageDAL.Update(inChsStorage);
        }

        /// <summary>
        /// The three-key Delete, the id-only Delete and the parameterless Delete are separate DAL
        /// calls. What each one removes is decided by the DAL.
        /// </summary>
        public int Delete(string chsMdcID, string name, string id)
        {
            return inChsStorageDAL.Delete(chsMdcID, name, id);
        }

        public int Delete()
        {
            return inChsStorageDAL.Delete();
        }

        public bool IsExistName(string chsMdcID, string name, string id)
        {
            return inChsStorageDAL.IsExistName(chsMdcID, name, id);
        }

        /// <summary>
        /// Reads MaxID from the first row returned by GetMaxID(preHead), drops its first four
        /// characters, parses the rest as an int and adds one. For example, if the text after the
        /// first four characters is "0041", the result is 42.
        /// </summary>
        public int GetNewID(string preHead)
        {
            int maxID = 0;
            DataTable dt = inChsStorageDAL.GetMaxID(preHead);
            if (dt.Rows.Count > 0)
            {
                // A null column reads as "" through ToString, so both an empty table and a null
                // MaxID leave maxID at 0 and the method returns 1. A MaxID shorter than four
                // characters makes Substring throw. Non-digits after the fourth character make
                // int.Parse throw.
                if (dt.Rows[0]["MaxID"].ToString() != "")
                    maxID = int.Parse(dt.Rows[0]["MaxID"].ToString().Substring(4));
            }
            maxID++;
            return maxID;
        }
    }
}
