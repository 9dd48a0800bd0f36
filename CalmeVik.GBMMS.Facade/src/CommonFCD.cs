/*
 * Static helpers shared by the forms. They total DataGridView columns, build category trees and
 * Bind arrays from base-information tables, and make and check system barcodes for Western
 * medicines and system IDs for Chinese medicines. The generators read both the in-storage and the
 * stock-room tables and take the larger value, and the existence checks query the same pair, so a
 * code is checked against both. One static BaseInfoBLL serves all the lookups.
 */
using System;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using System.Windows.Forms;
using System.Data;

namespace CalmeVik.GBMMS.Facade
{
    public class CommonFCD
    {
        /// <summary>
        /// Created once, when the class is first used, and shared by every static method here.
        /// </summary>
        static BaseInfoBLL baseInfoBll = new BaseInfoBLL();
                       
        #region 计算方法
        /// <summary>
        /// 合计剂量
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <returns></returns>
        public static float GetFraction(DataGridView dataGrid)
        {
            // Rows whose Fraction cell is null are skipped, so an empty grid gives 0. Other values
            // must parse as float: 1.5, empty and 2 total 3.5, while text such as "abc" throws
            // FormatException.
            float _return = 0;
            float fraction;            
            foreach (DataGridViewRow dgr in dataGrid.Rows)
            {
                if (dgr.Cells["Fraction"].Value !=null)
                {
                    fraction = float.Parse(dgr.Cells["Fraction"].Value.ToString());                
                    _return += fraction;
                }
            }
            return _return;
        }
        /// <summary>
        /// 合计重量
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <returns></returns>
        public static float GetSum(DataGridView dataGrid)
        {
            // Same null-skipping rule as GetFraction, applied to the SUM column.
            float _return = 0;
            float sum;            
            foreach (DataGridViewRow dgr in dataGrid.Rows)
            {
                if (dgr.Cells["SUM"].Value != null)
                { 
                    sum = float.Parse(dgr.Cells["SUM"].Value.ToString());                
                    _return += sum;
                }
            }
            return _return;
        }
        /// <summary>
        /// 合计成本
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <returns></returns>
        public static float GetSumOld(DataGridView dataGrid)
        {
            // Totals SumOld the same way. Float addition can leave small rounding errors; for
            // example, 0.1 + 0.2 is not exactly 0.3.
            float _return = 0;
            float sumOld;            
            foreach (DataGridViewRow dgr in dataGrid.Rows)
            {
                if (dgr.Cells["SumOld"].Value != null)
                {
                    sumOld = float.Parse(dgr.Cells["SumOld"].Value.ToString());                
                    _return += sumOld;
                }
            }
            return _return;
        }
        /// <summary>
        /// 合计金额
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <returns></returns>
        public static float GetCost(DataGridView dataGrid)
        {
            // Cost column with the same rule: null cells are skipped, and a non-numeric cell
            // throws.
            float _return = 0;
            float cost;            
            foreach (DataGridViewRow dgr in dataGrid.Rows)
            {
                if (dgr.Cells["Cost"].Value != null)
                {
                    cost = float.Parse(dgr.Cells["Cost"].Value.ToString());                
                    _return += cost;
                }
            }
            return _return;
        }
        #endregion
        #region 用户界面处理
        public static TreeNode GetMdcNodes()
        {
            DataTable dt = baseInfoBll.GetMdsType();
            // The root uses image index 0 and selected index 12. Each child keeps its category
            // Code in Tag, so a handler can read the code from the selected node; the root's Tag
            // stays null.
            TreeNode topNode = new TreeNode("全部分类", 0, 12);
            TreeNode tempNode;
            foreach (DataRow dr in dt.Rows)
            {
                tempNode = new TreeNode(dr["Name"].ToString(), 8, 12);
                tempNode.Tag = dr["Code"].ToString();
                topNode.Nodes.Add(tempNode);
            }
            topNode.ExpandAll();
            return topNode;

        }
        public static TreeNode GetMdcChsNodes()
        {
            DataTable dt = baseInfoBll.GetChsMdsType();
            TreeNode topNode = new TreeNode("全部分类", 0,12);
            TreeNode tempNode;
            foreach (DataRow dr in dt.Rows)
            {
                // Same tree built for Chinese categories, with image index 5 for the children.
                tempNode = new TreeNode(dr["Name"].ToString(), 5,12);
                tempNode.Tag = dr["Code"].ToString();
                topNode.Nodes.Add(tempNode);
            }
            topNode.ExpandAll();

            return topNode;

        }

        /// <summary>
        /// 取得西药药品类型
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetMdsType()
        {
            // Same row-to-Bind copy as the lookups in OutStorageFCD: array order follows row
            // order, and an empty table gives an empty array.
            DataTable dt = baseInfoBll.GetMdsType();
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }
        /// <summary>
        /// 取得药品单位
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetMdsUnit()
        {
            // The unit, dosage-form, in-storage-type and supplier lookups below differ only in the
            // letter and code handed to GetBaseInfos; the Chs variants pass 'Z' where the others
            // pass 'X'.
            DataTable dt = baseInfoBll.GetBaseInfos('X', "DW");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }
        /// <summary>
        /// 取得西药药品剂型
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetMdsDrugForm()
        {
            DataTable dt = baseInfoBll.GetBaseInfos('X', "JX");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }
        /// <summary>
        /// 取得入库类型
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetInStorageType()
        {
            DataTable dt = baseInfoBll.GetBaseInfos('C', "RK");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }
        /// <summary>
        /// 取得药品供应厂家
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetMdsSupplyFactory()
        {
            DataTable dt = baseInfoBll.GetBaseInfos('X', "GY");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }

        /// <summary>
        /// 取得中药药品供应厂家
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetMdsChsSupplyFactory()
        {
            DataTable dt = baseInfoBll.GetBaseInfos('Z', "GY");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }

        /// <summary>
        /// 取得中药药品类型
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetMdsChsType()
        {
            DataTable dt = baseInfoBll.GetChsMdsType();
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }

        /// <summary>
        /// 取得药品单位
        /// </summary>
        /// <returns></returns>
        public static Bind[] GetMdsChsUnit()
        {
            DataTable dt = baseInfoBll.GetBaseInfos('Z', "DW");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }

        /// <summary>
        /// 取得新条码号
        /// </summary>
        /// <returns></returns>
        public static string GetNewSysBarCode()
        {
            // Codes take the form SYS_ plus one letter plus five digits, such as SYS_A00042. With
            // nothing stored, the result is SYS_A00001.
            int length = 10;
            int count = 1;
            string preHead = "SYS_";
            string proHead = "A";
            string sysBarCode = GetMaxSysBarCode(length, preHead);
            if (sysBarCode.Length >0)
            {
                //找到最高角位
                proHead = sysBarCode.Substring(4, 1);
                count = Convert.ToInt32((sysBarCode.Substring(5, length - 5)));
                count++;
                // When the raised count has more digits than the five-digit field, it restarts at 1
                // and the letter moves up by one character code, from A to B.
                if (count.ToString().Length > length - 5)
                {
                    count = 1;
                    char _char = Convert.ToChar(proHead);
                    proHead = Convert.ToChar(_char + 1).ToString();
                }
            }
            return preHead+proHead+count.ToString("00000");
        }

        private static string GetMaxSysBarCode(int length, string preHead)
        {
            InStorageBLL inStorageBLL = new InStorageBLL();
            MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();

            string _inStorageMaxBarCode = inStorageBLL.GetMaxSysBarCode(length, preHead);
            string _mdcRoomMaxBarCode = mdcRoomBLL.GetMaxSysBarCode(length, preHead);
            // string.Compare picks the later of the two maxima. The in-storage value wins only
            // when it is strictly greater, and if both are empty the empty string comes back.
            if (string.Compare(_inStorageMaxBarCode, _mdcRoomMaxBarCode) > 0)
            {
                return _inStorageMaxBarCode;
            }
            return _mdcRoomMaxBarCode;
        }

        /// <summary>
        /// 取得系统ID号
        /// </summary>
        /// <returns></returns>
        public static string GetNewSysID()
        {
            // Takes the larger of the two GetNewID results and pads it to six digits, so 7 and 12
            // give SYS_000012. No increment happens here.
            string preHead = "SYS_";
            
            InChsStorageBLL inMdcBLL = new InChsStorageBLL();
            MdcChsRoomBLL mdcRoomBLL = new MdcChsRoomBLL();
            int inStorageMaxID, mdcRoomMaxID;
            inStorageMaxID = inMdcBLL.GetNewID(preHead);
            mdcRoomMaxID = mdcRoomBLL.GetNewID(preHead);
            if (inStorageMaxID > mdcRoomMaxID)
            {
                return preHead + inStorageMaxID.ToString("000000");
            }
            return preHead + mdcRoomMaxID.ToString("000000");
           
        }

        /// <summary>
        /// 检查是否存在系统条码
        /// </summary>
        /// <returns></returns>
        public static bool IsSysExistBarCode(string barCode)
        {
            InStorageBLL inStorageBLL = new InStorageBLL();
            MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
            // The in-storage table is checked first. The stock-room check runs only when that
            // table has no row for the barcode.
            DataTable dt = inStorageBLL.GetInStorageByBarCode(barCode);
            if (dt.Rows.Count > 0)
            {
                return true;
            }            
            return mdcRoomBLL.IsExistBarCode(barCode);
        }

        /// <summary>
        /// 检查是否存在系统ID
        /// </summary>
        /// <returns></returns>
        public static bool IsSysExistID(string id)
        {
            InChsStorageBLL inStorageBLL = new InChsStorageBLL();
            MdcChsRoomBLL mdcRoomBLL = new MdcChsRoomBLL();
            // Same two-step check for Chinese medicine IDs: the in-storage table first, then the
            // stock room.
            DataTable dt = inStorageBLL.GetInChsStorageByID(id);
            if (dt.Rows.Count > 0)
            {
                return true;
            }           
            return mdcRoomBLL.IsExistID(id);
        }
        #endregion
    }
}
