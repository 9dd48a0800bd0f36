/*
 * Holds a ticket template of eight text sections in static fields, saves and loads it as a small
 * XML document, and fills it in to produce the text of a ticket. Read, ReadFile or
 * LoadTicketMouble set all sections, the properties set them one by one, and Write or WriteFile
 * store them; GetTicketPrintTxt needs the template in place first. GetTicketPrintTxt stores the
 * ticket's item parameters in a static dictionary, finds each bracketed placeholder in the
 * sections and asks GetFiledValue for its value, taken from that dictionary, the current grid row
 * or the clock, then cut, formatted and padded. The X and Z row sections repeat once per data row,
 * and the ticket's MDCType chooses which parts appear. All state is static, so the process shares
 * one template and one parameter set.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Windows.POS.PrintBase;

namespace CalmeVik.GBMMS.Windows.POS.Print
{
	/// <summary>
	/// Every member is static, so the class is used without creating an instance.
	/// </summary>
	public class TicketMouble
	{
		/// <summary>
		/// Name-to-value pairs of the ticket being printed, replaced by each GetTicketPrintTxt
		/// call; GetFiledValue looks up every placeholder without an X. or Z. prefix here, and it
		/// is null until the first such call.
		/// </summary>
		private static Dictionary<string, string> TicketItemParm=null;
		/// <summary>
		/// Section texts, empty until a template is read or set: Header and Footer frame every
		/// ticket, XItem and ZItem are the per-row templates, and the item headers and footers wrap
		/// their rows.
		/// </summary>
		private static string strHeader = "";
		private static string strXItem = "";
		private static string strXItemHeader = "";
		private static string strXItemFooter = "";
		private static string strZItem = "";
		private static string strZItemHeader = "";
		private static string strZItemFooter = "";
		private static string strFooter = "";
        
		#region 属性

		/// <summary>
		/// Setting any property changes the template used by the next Write and GetTicketPrintTxt
		/// call.
		/// </summary>
		public static string Header
		{
			set{ strHeader=value;}
			get{ return strHeader;}	
		}

		public static string XItem
		{
			set {strXItem=value;}
			get {return strXItem;}
		}

		public static string XItemHeader
		{
			set{ strXItemHeader =value;}
			get{ return strXItemHeader;}
		}

		public static string XItemFooter
		{
			set{ strXItemFooter =value;}
			get{ return strXItemFooter;}
		}

		public static string ZItem
		{
			set {strZItem=value;}
			get {return strZItem;}
		}

		public static string ZItemHeader
		{
			set{ strZItemHeader =value;}
			get{ return strZItemHeader;}
		}

		public static string ZItemFooter
		{
			set{ strZItemFooter =value;}
			get{ return strZItemFooter;}
		}

		public static string Footer
		{
			set{ strFooter=value;}
			get{ return strFooter;}	
		}
		#endregion
		#region 写入到小票文件格式
		public static string Write()
		{
			// Each section is wrapped in its own tag with a line break just inside both ends, in
			// the order Header, XItemHeader, XItem, XItemFooter, ZItemHeader, ZItem, ZItemFooter,
			// Footer; Read removes those inner line breaks so they do not become part of the
			// section text.
			string strNewHeader =string.Format("<Header>\r\n{0}\r\n</Header>\r\n",System.Security.SecurityElement.Escape(strHeader));
			string strNewXItem = string.Format("<XItem>\r\n{0}\r\n</XItem>\r\n",System.Security.SecurityElement.Escape(strXItem));
			string strNewXItemHeader =string.Format("<XItemHeader>\r\n{0}\r\n</XItemHeader>\r\n",System.Security.SecurityElement.Escape(strXItemHeader));
			string strNewXItemFooter =string.Format("<XItemFooter>\r\n{0}\r\n</XItemFooter>\r\n",System.Security.SecurityElement.Escape(strXItemFooter));		
			string strNewZItem = string.Format("<ZItem>\r\n{0}\r\n</ZItem>\r\n",System.Security.SecurityElement.Escape(strZItem));
            string strNewZItemHeader=string.Format("<ZItemHeader>\r\n{0}\r\n</ZItemHeader>\r\n",System.Security.SecurityElement.Escape(strZItemHeader));
            string strNewZItemFooter=string.Format("<ZItemFooter>\r\n{0}\r\n</ZItemFooter>\r\n",System.Security.SecurityElement.Escape(strZItemFooter));
            string strNewFooter = string.Format("<Footer>\r\n{0}\r\n</Footer>",System.Security.SecurityElement.Escape(strFooter));
            // Section text is escaped, so a section holding "<" or "&" loads back in Read.
            return string.Format("<TicketMouble>\r\n{0}\r\n</TicketMouble>",strNewHeader + strNewXItemHeader + strNewXItem + strNewXItemFooter + strNewZItemHeader + strNewZItem + strNewZItemFooter + strNewFooter);			
		}
        /// <summary>
        /// Creates or overwrites fileName with the text from Write; true is returned only after a
        /// successful write, and a write error is thrown on to the caller.
        /// </summary>
        public static bool WriteFile(string fileName)
        {

            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName);
            try
            {
                sw.Write(Write());
                sw.Flush();
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
		#endregion
		#region 读取小票文件格式
		/// <summary>
		/// 读取小票文件格式 错误抛出异常,捕获处理
		/// </summary>
		/// <param name="fileName">文件地址 </param>
		public static void LoadTicketMouble()
		{
			// A relative setting is resolved against the application's base directory rather than
			// the current working directory.
			string file = Properties.Settings.Default.TicketMoubleFile;
			ReadFile(System.IO.Path.IsPathRooted(file) ? file : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
		}
		/// <summary>
		/// The reader is closed on both paths, and a read or parse error is rethrown with its
		/// original stack.
		/// </summary>
		public static  void ReadFile(string fileName)
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(fileName);
            try {
                Read(sr.ReadToEnd());
                sr.Close();
            }
            catch{
                sr.Close();
                throw;
            }
        }
        /// <summary>
        /// Parses text in the form Write produces and replaces all eight section fields with its
        /// contents.
        /// </summary>
        public static void Read(string strFileTxt)
        {
                // Write puts a line break just inside every opening and closing tag; these
                // replacements drop exactly those, so they do not end up at the start or end of a
                // section's text.
                string xmlContent = strFileTxt.Replace("<Header>\r\n", "<Header>").Replace("<XItem>\r\n", "<XItem>").Replace("<ZItem>\r\n", "<ZItem>").Replace("<Footer>\r\n", "<Footer>").Replace(
                "\r\n</Header>", "</Header>").Replace("\r\n</XItem>", "</XItem>").Replace("\r\n</ZItem>", "</ZItem>").Replace("\r\n</Footer>", "</Footer>");
                xmlContent = xmlContent.Replace("<XItemHeader>\r\n", "<XItemHeader>").Replace("<ZItemHeader>\r\n", "<ZItemHeader>").Replace("<XItemFooter>\r\n", "<XItemFooter>").Replace("<ZItemFooter>\r\n", "<ZItemFooter>");
                xmlContent = xmlContent.Replace("\r\n</XItemHeader>", "</XItemHeader>").Replace("\r\n</ZItemHeader>", "</ZItemHeader>").Replace("\r\n</XItemFooter>", "</XItemFooter>").Replace("\r\n</ZItemFooter>", "</ZItemFooter>");
                //try to load it into XmlDocument 
                XmlDocument xDoc = new XmlDocument();
                // With no resolver the parser fetches no external DTDs or entities named in the
                // template text.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xmlContent);
    
                // Each tag is looked up by name anywhere in the document and its first match
                // taken, so section order in the file does not matter; all eight tags are
                // expected.
                XmlNode headerNode = xDoc.GetElementsByTagName("Header").Item(0);
                XmlNode xItemNode = xDoc.GetElementsByTagName("XItem").Item(0);
                XmlNode xHeaderNode = xDoc.GetElementsByTagName("XItemHeader").Item(0);
                XmlNode xFooterNode = xDoc.GetElementsByTagName("XItemFooter").Item(0);
                XmlNode ZItemNode = xDoc.GetElementsByTagName("ZItem").Item(0);
                XmlNode ZHeaderNode = xDoc.GetElementsByTagName("ZItemHeader").Item(0);
                XmlNode ZFooterNode = xDoc.GetElementsByTagName("ZItemFooter").Item(0);
                XmlNode footerNode = xDoc.GetElementsByTagName("Footer").Item(0);
    
                 // InnerText turns escaped characters such as &lt; and &amp; back into < and &,
                 // undoing the escaping done in Write.
                 strHeader = headerNode.InnerText;
                 strXItem = xItemNode.InnerText;
                 strZItem = ZItemNode.InnerText;
                 strFooter = footerNode.InnerText;
                 strXItemFooter =xFooterNode.InnerText;
                 strXItemHeader =xHeaderNode.InnerText;
                 strZItemFooter =ZFooterNode.InnerText;
                 strZItemHeader =ZHeaderNode.InnerText;
        }
		#endregion
        #region 解析小票模版
        /// <summary>
        /// Lookup for placeholders outside a row; with no row, an X. or Z. field fails when the
        /// cell is read and the catch returns the placeholder as written.
        /// </summary>
        private static string GetFiledValue(string filed)
        {
            return GetFiledValue(filed, null);
        }
        /// <summary>
        /// Resolves one bracketed placeholder of the form [name:opt:opt:opt]: the name picks the
        /// value, and each option after a colon is classed by the letters it contains as padding (R
        /// or L), type format (T, F or D) or truncation (X). Any exception, such as a name missing
        /// from TicketItemParm, makes it return the placeholder unchanged, so a bad field prints as
        /// written.
        /// </summary>
        private static string GetFiledValue(string filed, DataGridViewRow curRow)
        {
            try
            {
                // Brackets are removed and the rest split on ASCII colons only; the full-width
                // colon the regex also accepts is not a separator here.
                string filedStr = filed.Replace("[", "").Replace("]", "");
                string[] tmpfile = filedStr.Split(':');
                string reStr = "";
                switch (tmpfile[0].ToUpper())
                {
                    // NOW takes the current local time in its default string form and skips the
                    // lookup below; its options still apply.
                    case "NOW":
                        reStr = System.DateTime.Now.ToString();
                        break;
                }
                if (tmpfile[0].ToUpper() != "NOW")
                {
                // Any placeholder whose text contains inprice, in any case, is returned as it
                // stands with no lookup or formatting.
                if (filed.ToLower().IndexOf("inprice") > -1)//打印价格
                {

                    return filed;
                }
                // X. or Z. in the upper-cased name marks a grid column: the prefix is removed and
                // the value read from that cell of curRow, a null cell value giving an empty
                // string.
                if (tmpfile[0].ToUpper().IndexOf("X.") > -1 || tmpfile[0].ToUpper().IndexOf("Z.") > -1)
                {

                        string itemName = tmpfile[0].Replace("X.", "").Replace("Z.", "").Replace("x.", "").Replace("z.", "");
                        if (curRow.Cells[itemName] != null)
                        {
                            if (curRow.Cells[itemName].Value == null)
                            {
                                reStr = "";
                            }
                            else
                            {
                                reStr = curRow.Cells[itemName].Value.ToString();
                            }
                        }
                }
                else
                {
                    // Other names are keys of TicketItemParm; a key that is not there throws, and
                    // the catch then returns the placeholder text.
                    reStr = TicketItemParm[tmpfile[0]];


                }
                }
                #region format

                // R, T and X hold the last option found of each kind; every option is tested for
                // all three kinds, and a later option of the same kind replaces an earlier one.
                string R = "", T = "", X ="";


                // Up to three options are read; with more than three the switch matches no case
                // and the value is returned without any formatting.
                switch (tmpfile.Length)
                {
                    case 1:

                        break;
                    // Worked example: [Name:R10] splits into Name and R10; R10 contains R, so it
                    // becomes the padding option, and below the R is removed and the remaining 10
                    // is parsed as the PadRight width.
                    case 2:
                        
                        if (tmpfile[1].ToUpper().IndexOf("R") > -1 || tmpfile[1].ToUpper().IndexOf("L") > -1)
                        {
                            R = tmpfile[1];
                        }
                        if (tmpfile[1].ToUpper().IndexOf("T") > -1 || tmpfile[1].ToUpper().IndexOf("F") > -1 || tmpfile[1].ToUpper().IndexOf("D") > -1)
                        {
                            T = tmpfile[1];
                        }
                        if (tmpfile[1].ToUpper().IndexOf("X") > -1)
                        {
                            X = tmpfile[1];
                        }
                        break;
                    case 3:
                        if (tmpfile[1].ToUpper().IndexOf("R") > -1 || tmpfile[1].ToUpper().IndexOf("L") > -1)
                        {
                            R = tmpfile[1];
                        }
                        if (tmpfile[1].ToUpper().IndexOf("T") > -1 || tmpfile[1].ToUpper().IndexOf("F") > -1 || tmpfile[1].ToUpper().IndexOf("D") > -1)
                        {
                            T = tmpfile[1];
                        }
                        if (tmpfile[1].ToUpper().IndexOf("X") > -1)
                        {
                            X = tmpfile[1];
                        }
                        if (tmpfile[2].ToUpper().IndexOf("R") > -1 || tmpfile[2].ToUpper().IndexOf("L") > -1)
                        {
                            R = tmpfile[2];
                        }
                        if (tmpfile[2].ToUpper().IndexOf("T") > -1 || tmpfile[2].ToUpper().IndexOf("F") > -1 || tmpfile[2].ToUpper().IndexOf("D") > -1)
                        {
                            T = tmpfile[2];
                        }
                        if (tmpfile[2].ToUpper().IndexOf("X") > -1)
                        {
                            X = tmpfile[2];
                        }
                        break;
                    case 4:
                        if (tmpfile[1].ToUpper().IndexOf("R") > -1 || tmpfile[1].ToUpper().IndexOf("L") > -1)
                        {
                            R = tmpfile[1];
                        }
                        if (tmpfile[1].ToUpper().IndexOf("T") > -1 || tmpfile[1].ToUpper().IndexOf("F") > -1 || tmpfile[1].ToUpper().IndexOf("D") > -1)
                        {
                            T = tmpfile[1];
                        }
                        if (tmpfile[1].ToUpper().IndexOf("X") > -1)
                        {
                            X = tmpfile[1];
                        }
                        if (tmpfile[2].ToUpper().IndexOf("R") > -1 || tmpfile[2].ToUpper().IndexOf("L") > -1)
                        {
                            R = tmpfile[2];
                        }
                        if (tmpfile[2].ToUpper().IndexOf("T") > -1 || tmpfile[2].ToUpper().IndexOf("F") > -1 || tmpfile[2].ToUpper().IndexOf("D") > -1)
                        {
                            T = tmpfile[2];
                        }
                        if (tmpfile[2].ToUpper().IndexOf("X") > -1)
                        {
                            X = tmpfile[2];
                        }
                        if (tmpfile[3].ToUpper().IndexOf("R") > -1 || tmpfile[3].ToUpper().IndexOf("L") > -1)
                        {
                            R = tmpfile[3];
                        }
                        if (tmpfile[3].ToUpper().IndexOf("T") > -1 || tmpfile[3].ToUpper().IndexOf("F") > -1 || tmpfile[3].ToUpper().IndexOf("D") > -1)
                        {
                            T = tmpfile[3];
                        }
                        if (tmpfile[3].ToUpper().IndexOf("X") > -1)
                        {
                            X = tmpfile[3];
                        }
                        break;

                }
                // Truncation runs first, on the raw value: with X5 the text after the X, here 5,
                // is parsed as the maximum length, so ABCDEFG becomes ABCDE while a shorter value
                // is left as it is.
                if (!string.IsNullOrEmpty(X))
                {
                    int xs = Converter.StrToInt(X.Substring(1));
                    if (reStr.Length > xs)
                    {
                        reStr = reStr.Substring(0, xs);
                    }

                }
                // The first letter picks the conversion (T date-time, F floating-point, D long
                // integer) and the rest is the .NET format string, so F0.00 shows the number with
                // two decimals; an option whose first letter is none of these sets the value to an
                // empty string.
                if (!string.IsNullOrEmpty(T))
                {
                    string fmt = T.ToUpper().Substring(0, 1);
                    string restr = "";
                    switch (fmt)
                    {
                        case "T":
                            restr = Converter.StrToDateTime(reStr).ToString(T.Substring(1, T.Length - 1));
                            break;
                        case "F":
                            restr = Converter.StrToFloat(reStr).ToString(T.Substring(1, T.Length - 1));
                            break;
                        case "D":
                            restr = Converter.StrToLong(reStr).ToString(T.Substring(1, T.Length - 1));
                            break;
                    }
                    reStr = restr;
                }
                // Padding comes last: R pads on the right and L on the left, to the width left
                // after removing the letter, with 0 passed as the fallback width; an option
                // holding R is checked before L.
                if (R.ToUpper().IndexOf("R") > -1)
                {
                    return reStr.PadRight(Converter.StrToInt(R.Replace("R", "").Replace("r", ""), 0));
                }
                else if (R.ToUpper().IndexOf("L") > -1)
                {
                    return reStr.PadLeft(Converter.StrToInt(R.Replace("L", "").Replace("l", ""), 0));
                }
                return reStr;
                #endregion

            }
            catch
            {
                return filed;
            }
        }

        public static string GetTicketPrintTxt(Ticket ticket)
        {
            // Set before any lookup, since every placeholder without a row reads this dictionary;
            // it stays in place after the call returns.
            TicketItemParm = ticket.GetItemParm();
            // Matches a bracketed token of letters, digits, space, colons and a few punctuation
            // marks; a bracket holding any other character is not treated as a placeholder and
            // prints as written.
            Regex rex=new Regex(@"\[[a-zA-Z0-9-,.,：,:, ,#,$,_]*\]");
            string header=Header;
            string xItem = XItem;
            string zItem = ZItem;
            string xheader = XItemHeader;
            string xfooter = XItemFooter;
            string zheader = ZItemHeader;
            string zfooter = ZItemFooter;
            string xTmpStr = "";
            string YTmpStr = "";
            string footer = Footer;
  
            #region 主头
            MatchCollection mc = rex.Matches(Header);

            foreach (Match ma in mc)
            {
                string dStr = ma.Value;
                // Replace swaps every copy of the token, so a placeholder repeated in a section is
                // resolved once and the later matches find nothing left to replace.
                header = header.Replace(dStr, GetFiledValue(dStr));
            }
            #endregion

            #region 中奖单
            if (ticket.MDCType==MdcType.X || ticket.MDCType==MdcType.XZ)
            {
                #region XTitle
                if (!string.IsNullOrEmpty(XItemHeader))
                {
                    mc = rex.Matches(XItemHeader);

                    foreach (Match ma in mc)
                    {
                        string dStr = ma.Value;
                        xheader = xheader.Replace(dStr, GetFiledValue(dStr));
                    }
                }             
                #endregion

                #region XID
                // X rows come from the MdcData grid and Z rows from MdcChsData; a null source
                // leaves that row block empty while its header and footer are still filled.
                if (ticket.MdcData != null)
                {
                    foreach (DataGridViewRow dr in ticket.MdcData.Data.Rows)
                    {
                        if (!string.IsNullOrEmpty(XItem))
                        {
                            // xItem is reset from the template for each row so every row starts
                            // from unfilled placeholders; tokens with X. or x. read the row, the
                            // rest read TicketItemParm, and each filled line ends with its own
                            // line break, so two rows give two lines.
                            xItem = XItem;

                            mc = rex.Matches(XItem);
                            foreach (Match ma in mc)
                            {
                                string dStr = ma.Value;
                                if (dStr.IndexOf("X.") > -1 || dStr.IndexOf("x.") > -1)
                                {
                                    xItem = xItem.Replace(dStr, GetFiledValue(dStr, dr));
                                }
                                else
                                {
                                    xItem = xItem.Replace(dStr, GetFiledValue(dStr));
                                }
                            }
                            xTmpStr = xTmpStr + xItem + "\r\n";
                        }

                    }
                }
                #endregion

                #region XTitleFooter
                if (!string.IsNullOrEmpty(XItemFooter))
                {
                    mc = rex.Matches(XItemFooter);

                    foreach (Match ma in mc)
                    {
                        string dStr = ma.Value;
                        xfooter = xfooter.Replace(dStr, GetFiledValue(dStr));
                    }
                    
                }
                #endregion

            }
            #endregion

            #region 销售统计单
            if (ticket.MDCType == MdcType.Z || ticket.MDCType == MdcType.XZ)
            {
                #region ZTitle
                
                if (!string.IsNullOrEmpty(ZItemHeader))
                {
                    mc = rex.Matches(ZItemHeader);
                    foreach (Match ma in mc)
                    {
                        string dStr = ma.Value;
                        zheader = zheader.Replace(dStr, GetFiledValue(dStr));
                    }
                }

                #endregion
                #region ZID
                if (ticket.MdcChsData != null)
                {
                    foreach (DataGridViewRow dr in ticket.MdcChsData.Data.Rows)
                    {
                        if (!string.IsNullOrEmpty(ZItem))
                        {
                            zItem = ZItem;
                            mc = rex.Matches(ZItem);

                            foreach (Match ma in mc)
                            {

                                string dStr = ma.Value;
                                // Same per-row expansion as the X block, with Z. or z. marking the
                                // fields taken from the current row.
                                if (dStr.IndexOf("Z.") > -1 || dStr.IndexOf("z.") > -1)
                                {
                                    zItem = zItem.Replace(dStr, GetFiledValue(dStr, dr));
                                }
                                else
                                {
                                    zItem = zItem.Replace(dStr, GetFiledValue(dStr));
                                }
                            }
                            YTmpStr = YTmpStr + zItem + "\r\n";
                        }


                    }
                }
                #endregion
                #region ZTitleFooter
                if (!string.IsNullOrEmpty(ZItemFooter))
                {
                    mc = rex.Matches(ZItemFooter);

                    foreach (Match ma in mc)
                    {
                        string dStr = ma.Value;
                        zfooter = zfooter.Replace(dStr, GetFiledValue(dStr));
                    }
                }
                #endregion
            }
            #endregion


            // Footer, like Header, is filled for every ticket type.
            mc = rex.Matches(Footer);

            foreach (Match ma in mc)
            {
                string dStr = ma.Value;
                footer = footer.Replace(dStr, GetFiledValue(dStr));
            }
            // X gives header, X block and footer; Z gives header, Z block and footer; the default
            // joins both blocks between header and footer, which matches XZ, where both were
            // filled above.
            switch (ticket.MDCType)
            {
                case MdcType.X:
                    return header + xheader + xTmpStr + xfooter + footer;
                case MdcType.Z:
                    return header + zheader + YTmpStr + zfooter + footer;
                default:
                    return header + xheader + xTmpStr + xfooter + zheader + YTmpStr + zfooter + footer;
            }
                           

          
        }
        #endregion
    }
}
