/*
 * Keeps application settings as public static fields and saves them to a plain text file with one
 * "Name:value" line per field. Save writes every field, overwriting the file. Load reads the file
 * back and assigns a value only where the line's name matches a known field. If the file does not
 * exist, Load calls Save, so the first run creates it from the current values. Run Load before
 * reading the fields if they should reflect saved values, because until then each field holds its
 * initializer value.
 */
using System;
using System.IO;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS
{
    public class SysConfig
    {
        #region 系统参数设置
        /// <summary>
        /// These fields are shared process-wide and have no locking. Each initializer is also the
        /// fallback value that Load passes to the converter for that field, so the two must be
        /// changed together.
        /// </summary>
        public static bool ToolBar = true;
        public static bool UserMapBar = true;
        public static bool MsgBar = true;
        /// <summary>
        /// Load uses 1 as the fallback here, matching this initializer.
        /// </summary>
        public static int MsgView = 1;
        public static bool IsLoginMsg = false;
        /// <summary>
        /// Every *Time field starts at 2, and Load uses 2 as its fallback. Keep these in step when
        /// adding a new interval field.
        /// </summary>
        public static int BaseInfoTime = 2;
        public static int CheckStorageTime = 2;
        public static int DictionaryMdcChsTime = 2;
        public static int DictionaryMdcTime = 2;
        public static int InChsStorageHistoryTime = 2;
        public static int InStorageHistoryTime = 2;
        public static int InterChsPlanTime = 2;
        public static int InterPlanTime = 2;
        public static int MdcChsRoomTime = 2;
        public static int MdcRoomTime = 2;
        public static int RetailChsTime = 2;
        public static int RetailTime = 2;
        public static int InChsStorageTime = 2;
        public static int InStorageTime = 2;
        public static int OutRetailTime = 2;
        public static int OutRetailChsTime = 2;
        public static int CheckChsStorageTime = 2;
        public static int UnCheckStorageTime = 2;
        public static int UnCheckChsStorageTime = 2;
        /// <summary>
        /// Save writes this line just after IsLoginMsg rather than in declaration order. This is
        /// harmless because Load matches lines by name, not by position.
        /// </summary>
        public static bool RegisteredExit = true;

        #endregion

        #region 接口
        /// <summary>
        /// The path is relative, so it resolves against the process's current working directory.
        /// Save and Load only share a file if they run with the same working directory.
        /// </summary>
        private const string fileName = "SysConfig.txt";

        /// <summary>
        /// Any exception from creating or writing the file reaches the caller. When Save is called
        /// from Load, Load's catch absorbs it.
        /// </summary>
        public static void Save()
        {
            // This constructor replaces any existing file rather than appending to it.
            StreamWriter file = new StreamWriter(fileName);

            // A bool formats as "True" or "False", so Converter.StrToBool has to accept that text
            // for the value to come back unchanged on Load.
            file.WriteLine(string.Format("ToolBar:{0}", ToolBar));
            file.WriteLine(string.Format("UserMapBar:{0}", UserMapBar));
            file.WriteLine(string.Format("MsgBar:{0}", MsgBar));
            file.WriteLine(string.Format("MsgView:{0}", MsgView));
            file.WriteLine(string.Format("IsLoginMsg:{0}", IsLoginMsg));
            file.WriteLine(string.Format("RegisteredExit:{0}", RegisteredExit));
            // Each new field needs a line here and a matching case in Load. If the line is
            // missing, the value is never stored; if the case is missing, the stored value is
            // never read back.
            file.WriteLine(string.Format("BaseInfoTime:{0}", BaseInfoTime));
            file.WriteLine(string.Format("CheckStorageTime:{0}", CheckStorageTime));
            file.WriteLine(string.Format("DictionaryMdcChsTime:{0}", DictionaryMdcChsTime));
            file.WriteLine(string.Format("DictionaryMdcTime:{0}", DictionaryMdcTime));
            file.WriteLine(string.Format("InChsStorageHistoryTime:{0}", InChsStorageHistoryTime));
            file.WriteLine(string.Format("InStorageHistoryTime:{0}", InStorageHistoryTime));
            file.WriteLine(string.Format("InterChsPlanTime:{0}", InterChsPlanTime));
            file.WriteLine(string.Format("InterPlanTime:{0}", InterPlanTime));
            file.WriteLine(string.Format("MdcChsRoomTime:{0}", MdcChsRoomTime));
            file.WriteLine(string.Format("MdcRoomTime:{0}", MdcRoomTime));
            file.WriteLine(string.Format("RetailChsTime:{0}", RetailChsTime));
            file.WriteLine(string.Format("RetailTime:{0}", RetailTime));
            file.WriteLine(string.Format("InChsStorageTime:{0}", InChsStorageTime));
            file.WriteLine(string.Format("InStorageTime:{0}", InStorageTime));
            file.WriteLine(string.Format("OutRetailTime:{0}", OutRetailTime));
            file.WriteLine(string.Format("OutRetailChsTime:{0}", OutRetailChsTime));
            file.WriteLine(string.Format("CheckChsStorageTime:{0}", CheckChsStorageTime));
            file.WriteLine(string.Format("UnCheckStorageTime:{0}", UnCheckStorageTime));
            file.WriteLine(string.Format("UnCheckChsStorageTime:{0}", UnCheckChsStorageTime));
            file.Flush();
            // Closing releases the file handle, so a later Load or Save in the same process can
            // open the file again.
            file.Close();
        }
        /// <summary>
        /// 装载文件信息
        /// </summary>
        public static void Load()
        {

            // Every exception is swallowed. Fields assigned before the failure keep their new
            // values, while later ones keep whatever they held.
            try
            {
                if (!File.Exists(fileName))
                {
                    // A missing file is written out with the current values, which are the
                    // initializers if nothing has changed them yet. Nothing is left to read, so
                    // the method returns.
                    Save();
                    return;
                }
                StreamReader file = new StreamReader(fileName);
                string line = file.ReadLine();
                while (line != null)
                {
                    // For example, "MsgView:1" splits into ["MsgView", "1"]. A line with no colon
                    // gives one part, and a value containing a colon gives more than two, so both
                    // are skipped by the length check.
                    string[] strs = line.Split(':');
                    if (strs.Length == 2)
                    {
                        // Names must match exactly, including case. Unknown names fall through
                        // with no effect. If a name appears twice, the later line wins because it
                        // is assigned last.
                        switch (strs[0])
                        {
                            case "ToolBar":
                                // The second argument matches this field's initializer, so the
                                // default is reapplied when the text cannot be read as a bool.
                                ToolBar = Converter.StrToBool(strs[1],true);
                                break;
                            case "UserMapBar":
                                UserMapBar = Converter.StrToBool(strs[1], true);
                                break;
                            case "MsgBar":
                                MsgBar = Converter.StrToBool(strs[1], true);
                                break;
                            case "MsgView":
                                // Passing 1 keeps MsgView at its initial value when the text is
                                // not a valid integer.
                                MsgView = Converter.StrToInt(strs[1], 1);
                                break;
                            case "IsLoginMsg":
                                IsLoginMsg = Converter.StrToBool(strs[1], false);
                                break;
                            case "BaseInfoTime":
                                // Every interval case below passes 2, the shared initializer of
                                // the *Time fields.
                                BaseInfoTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "CheckStorageTime":
                                CheckStorageTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "DictionaryMdcChsTime":
                                DictionaryMdcChsTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "DictionaryMdcTime":
                                DictionaryMdcTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "InChsStorageHistoryTime":
                                InChsStorageHistoryTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "InStorageHistoryTime":
                                InStorageHistoryTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "InterChsPlanTime":
                                InterChsPlanTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "InterPlanTime":
                                InterPlanTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "MdcChsRoomTime":
                                MdcChsRoomTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "MdcRoomTime":
                                MdcRoomTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "RetailChsTime":
                                RetailChsTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "RetailTime":
                                RetailTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "InChsStorageTime":
                                InChsStorageTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "InStorageTime":
                                InStorageTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "OutRetailTime":
                                OutRetailTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "OutRetailChsTime":
                                OutRetailChsTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "CheckChsStorageTime":
                                CheckChsStorageTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "UnCheckStorageTime":
                                UnCheckStorageTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "UnCheckChsStorageTime":
                                UnCheckChsStorageTime = Converter.StrToInt(strs[1], 2);
                                break;
                            case "RegisteredExit":
                                RegisteredExit = Converter.StrToBool(strs[1], true);
                                break;
                        }
                    }
                    // Reading stops when ReadLine returns null at the end of the file. Blank lines
                    // split into one part and are skipped.
                    line = file.ReadLine();
                }
                // The reader is closed only on this path. If an exception occurs earlier, control
                // goes straight to the catch.
                file.Close();
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
