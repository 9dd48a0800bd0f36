/*
 * Draws point-of-sale receipts and shift handover slips onto Windows printer pages with
 * System.Drawing, using text, centred headings and dashed rules. Print(Ticket) and TestPrint store
 * the ticket in the shared CurTicket field, pick the paper width from its paper size, estimate a
 * page height from the grid row counts, and attach at most one PrintPage handler, chosen by width
 * and by whether the order is herbal, Western or mixed. Each handler moves down the page with a
 * local startY, drawing a header, the item rows read from DataGridView cells, the totals, the shop
 * address and phone, three footer lines and finally the trailing feed from PrintBlank.
 * Print(WorkTicket) and PrintOverHand follow the same pattern for the handover slip through the
 * workTicket field. The fonts, brush and pen are fields shared by every handler, and the handlers
 * read the ticket fields only when the page renders, so a ticket must be assigned before its
 * document prints.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Windows.POS.PrintBase;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.POS.Print
{
    /// <summary>
    /// Every printing call replaces CurTicket or workTicket on this instance. A document returned
    /// by TestPrint therefore renders whichever ticket was stored most recently at the moment its
    /// page is drawn, not necessarily the one it was built with.
    /// </summary>
    public class NetPrinter : PrintTicketBase
    {
        #region PrintString 打印样式

        #region 小票

        /// <summary>
        /// The 58 mm herbal templates split each herb into a name part and a quantity part, because
        /// the two parts are drawn at different x positions on the same line.
        /// </summary>
        private const String ITEM_CHSNAME58 = "{0}.{1}";
        /// <summary>
        /// Filled with SellCount, Unit and Amount in that order, which gives the count and unit
        /// followed by × and the dose count.
        /// </summary>
        private const String ITEM_CHSCOUNT58 = "{0}{1}×{2}";
        /// <summary>
        /// Used only when herbal detail is switched off, with the padded dose count in {0}. The
        /// three CHSSTRING variants differ only in the run of spaces that pushes the count further
        /// right on wider paper.
        /// </summary>
        private const String CHSSTRING = "中药饮片       {0}剂";
        private const String CHSSTRING78 = "中药饮片              {0} 剂";
        private const String CHSSTRING120 = "中药饮片                           {0}  剂";
        /// <summary>
        /// ITEM_CHS78 and ITEM_CHS120 hold a whole herb in one string (ID, name, count, unit,
        /// amount), because two or four herbs share a line on the wider papers and each needs a
        /// single draw call.
        /// </summary>
        private const String ITEM_CHS78 = "{0}.{1} {2}{3}×{4}";
        private const String ITEM_CHS120 = "{0}.{1} {2}{3}×{4}";

        /// <summary>
        /// Several 58-suffixed templates are also used by the 78 mm handlers. Member and balance
        /// text is appended to DATE58 and CONSUMP_ID58 before string.Format runs, so it lands after
        /// the filled value.
        /// </summary>
        private const String CONSUMP_ID58 = "单号:{0}";
        /// <summary>
        /// {0} is the row ID and {1} the name. {2} depends on Style: Standards for style 0,
        /// BatchNumber for style 1 and ProductionFactory for style 2. Every paper width uses this
        /// template for styles 0 to 2.
        /// </summary>
        private const String ITEM_NAME58 = "{0}.{1} {2}";
        private const String ITEM_COUNT58 = "{0} {1}{2}×{3} {4}";//{有效期}{数量}{单位}×{单价} {金额}
        private const String DATE58 = "日期:{0}";
        /// <summary>
        /// Each two-value totals line pairs a padded amount on the left with a second value on the
        /// right. The handlers pad {0} so that the second label starts further along the line.
        /// </summary>
        private const String SUM58 = "合计：{0}收银：{1}";
        private const String PAYWAY58 = "应收：{0}结算：{1}";
        private const String PAY58 = "实收：{0}找零：{1}";
        private const String FRACTION58 = "积分：{0}累计：{1}";
        /// <summary>
        /// The address and telephone templates are shared by every receipt width and order type.
        /// </summary>
        private const String ADDRESS = "地址：{0}";
        private const String TELE = "电话：{0}";
        private const String ROOT58 = "谢谢惠顾！祝您健康！";

        private const String ITEM_NAME78 = "{0}.{1}{2}{3}×{4}{5}"; //序号+商品名+规格+数量+单位+生产厂家 
        /// <summary>
        /// Print78 uses these 78 variants. The herbal and mixed 78 mm handlers use the 58 variants,
        /// whose text is identical to these.
        /// </summary>
        private const String SUM78 = "合计：{0}收银：{1}";
        private const String PAY78 = "实收：{0}找零：{1}";
        private const String PAYWAY78 = "应收：{0}结算：{1}";
        private const String FRACTION78 = "积分：{0}累计：{1}";

        /// <summary>
        /// On 120 mm the order number, cashier and date share one line, instead of the date and
        /// order-number lines used on narrower paper.
        /// </summary>
        private const String CONSUMP_ID120 = "单号：{0} 收银：{1} 日期：{2}";
        /// <summary>
        /// PAY120 fits total, receivable, received and change on one line. The last slot of
        /// PAYWAY120 takes the member balance text, which is an empty string for non-members.
        /// </summary>
        private const String PAY120 = "合计：{0}应收：{1}实收：{2}找零：{3}";
        private const String PAYWAY120 = "积分：{0}累计：{1}结算：{2}{3}";//{积分{本次积分}累计{会员积分}结算{结算方式}余额 { 会员余额 }}

        /// <summary>
        /// SUMMDC and SUMMDCCHS are drawn only by the mixed handlers: one after the Western rows
        /// and one after the herbs.
        /// </summary>
        private const String SUMMDC = "药品合计：{0}  积分：{1}";//区分中药
        private const String SUMMDCCHS = "中药合计：{0} 积分：{1}";//区分西药
        /// <summary>
        /// Heading for the second, herbal order number on 120 mm mixed receipts. The narrower mixed
        /// receipts reuse CONSUMP_ID58 for it.
        /// </summary>
        private const String CONSUMP_ID_COMM120 = "单号：{0}";
        #endregion

        #endregion

        #region Fields 字段

        //票据
        Ticket CurTicket = new Ticket();
        //画笔类
        SolidBrush bb = new SolidBrush(System.Drawing.Color.Black);//黑笔
        /// <summary>
        /// This pen is shared by all handlers. Its dash style is set at the top of every handler
        /// rather than here, so each page draws DashDotDot rules whatever style was set earlier.
        /// </summary>
        System.Drawing.Pen penLine = new System.Drawing.Pen(System.Drawing.Color.Black);//黑笔
        /// <summary>
        /// Charset 134 is the GDI GB2312 charset, which is needed for Chinese text in the 宋体 fonts.
        /// </summary>
        Font titleFont = new Font("宋体", 12, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));   //小票标题字体  
        /// <summary>
        /// All vertical spacing is measured in itemFont.Height. Each line, each 1.5-line gap and
        /// every term of the page-height formulas in Print and TestPrint is a multiple of it.
        /// </summary>
        Font itemFont = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));   //小票项目字体
        /// <summary>
        /// This bold item font is used only for the style 3 column headers and the handover total.
        /// </summary>
        Font itemFontB = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));   //小票项目字体

        /// <summary>
        /// Holds the handover slip data that the two-argument PrintOverHand reads. It is replaced
        /// on each Print(WorkTicket) call or three-argument PrintOverHand call.
        /// </summary>
        WorkTicket workTicket = new WorkTicket();
        #endregion

        #region Main 私有函数
        /// <summary>
        /// 打印样式的最后的空行行数
        /// </summary>
        /// <param name="startY"></param>
        /// <param name="e"></param>
        void PrintBlank(int startY, PrintPageEventArgs e)
        {
            // Advances one itemFont line per PosEndBlank. A "." is drawn on the last line so the
            // printer feeds the whole blank area instead of stopping at the last text. A
            // PosEndBlank of 0 or less draws nothing.
            for (int i = 0; i < CurTicket.PosEndBlank; i++)
            {
                // startY is a copy, so the extra lines here do not move the caller's position.
                startY += itemFont.Height;
                // Only the final pass draws. For example, with PosEndBlank = 3, startY = 200 and a
                // line height of 12, the dot lands at 236.
                if (i == (CurTicket.PosEndBlank - 1))
                {
                    e.Graphics.DrawString(".", itemFont, bb, 10, startY);
                }
            }
        }
        /// <summary>
        /// 中药58打印
        /// </summary>
        void ChsPrint58(object sender, PrintPageEventArgs e)
        {
            #region 小整机打印
            #region Draw Ticket

            // member and remain stay empty for non-members, so appending them to the format
            // strings below adds nothing.
            string member = "";
            string remain = "";
            // Member name and balance are appended only when the name is longer than one
            // character. A one-character name prints no member details. The name must not be null.
            if (CurTicket.MemberName.Length > 1)
            {
                // MemberCash is concatenated as-is, so the balance prints in whatever text form
                // the Ticket holds.
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }
            // startY is the top of the next line in page units. Each section adds to it before
            // drawing, so the first text sits one line below the page top.
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            // ST is used only by the rectangle-based centred draws. Left-aligned text uses the x,
            // y overloads and ignores it.
            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            // Centred text is drawn into a rectangle that is 230 wide for 58 mm, 310 for 78 mm and
            // 476 for 120 mm, matching the paper widths computed in Print.
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 230, startY), ST);
            //绘标题
            startY += titleFont.Height;
            // The title uses the 12 pt bold font. The gap after it is two 9 pt item lines, which
            // keeps the taller title clear of the date line.
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 230, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            // The printed date is the time of rendering, not the time of sale.
            e.Graphics.DrawString(string.Format(DATE58 + member, System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            // Because member and remain become part of the format string, a name or balance
            // containing { or } makes string.Format throw FormatException.
            e.Graphics.DrawString(string.Format(CONSUMP_ID58 + remain, CurTicket.MdcChsData.ConsumptionID), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            // Rules on 58 mm run from x = 10 to 220, which leaves 10 units at each side of the
            // 230-wide text area.
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));
            // With detail off, only the dose count from the first row's Amount is printed. The
            // grid must then have at least one row, or Rows[0] throws.
            if (CurTicket.IsChsDetail)
            {
                // Rows are read in grid order. Every cell value is converted with ToString, so a
                // null value in any of these columns throws NullReferenceException.
                foreach (DataGridViewRow rowChs in CurTicket.MdcChsData.Data.Rows)
                {
                    // One herb per line on 58 mm, which is the RowCount term in the 58 mm herbal
                    // height formula.
                    startY += itemFont.Height;
                    e.Graphics.DrawString(string.Format(ITEM_CHSNAME58, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString()),
                        itemFont, bb, 10, startY);
                    // The quantity block starts at x = 120 on the same line as the herb name. A
                    // name wide enough to reach x = 120 overlaps it.
                    e.Graphics.DrawString(string.Format(ITEM_CHSCOUNT58, rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                        itemFont, bb, 120, startY);
                }
            }
            else
            {
                DataGridViewRow rowChs = CurTicket.MdcChsData.Data.Rows[0];
                startY += itemFont.Height;
                // The dose count is left-padded to 8 characters so it sits in a fixed position
                // within the CHSSTRING template.
                e.Graphics.DrawString(string.Format(CHSSTRING, rowChs.Cells["Amount"].Value.ToString().PadLeft(8)), itemFont, bb, 10, startY);
            }

            // itemFont.Height * 3 / 2 is integer arithmetic done left to right. A height of 13
            // gives 39 / 2 = 19, so these half-line gaps round down.
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            // Each amount is right-padded to 8 characters so the second label on the line starts
            // in roughly the same column. The padding counts characters, so with a proportional
            // font the alignment is approximate.
            e.Graphics.DrawString(string.Format(SUM58, CurTicket.MdcChsData.Sum.PadRight(8), CurTicket.LoginID), itemFont, bb, 10, startY); startY += itemFont.Height;
            // PayWay, the settlement method, fills the second slot after the receivable amount.
            e.Graphics.DrawString(string.Format(PAYWAY58, CurTicket.Pay.PadRight(8), CurTicket.PayWay), itemFont, bb, 10, startY); startY += itemFont.Height;
            // Givesmall is the change, printed after the amount received.
            e.Graphics.DrawString(string.Format(PAY58, CurTicket.RealPay.PadRight(8), CurTicket.Givesmall), itemFont, bb, 10, startY); startY += itemFont.Height;
            // Fraction is the points earned on this herbal order and SumFraction the member's
            // running total, as FRACTION58 labels them.
            e.Graphics.DrawString(string.Format(FRACTION58, CurTicket.MdcChsData.Fraction.PadRight(8), CurTicket.SumFraction), itemFont, bb, 10, startY); startY += itemFont.Height;

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            // The last totals line already advanced startY, so with the 1.5-line gap this rule
            // sits 2.5 lines below the top of that line.
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            // The address and telephone are read from the ticket each time a page renders.
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            // Root1 to Root3 are three centred footer lines. An empty one draws nothing but still
            // takes a line, because startY advances regardless.
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            // PrintBlank starts from the position below the last footer line and feeds PosEndBlank
            // more lines from there.
            PrintBlank(startY, e);
            #endregion
            #endregion
        }

        /// <summary>
        /// 中药78打印
        /// </summary>
        void ChsPrint78(object sender, PrintPageEventArgs e)
        {
            #region 小整机打印
            #region Draw Ticket
            // The member check is the same as on 58 mm. The 78 mm herbal layout keeps the two-line
            // header and only widens the page.
            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }

            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            // The head line uses the 9 pt item font, smaller than the title drawn under it.
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 310, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 310, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            e.Graphics.DrawString(string.Format(DATE58 + member, System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(CONSUMP_ID58 + remain, CurTicket.MdcChsData.ConsumptionID), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            // Rules on 78 mm end at x = 300, ten units inside the 310 centring width.
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));
            if (CurTicket.IsChsDetail)
            {
                // IndexOf gives the row's position in Rows, which is the same order the foreach
                // visits them in.
                foreach (DataGridViewRow rowChs in CurTicket.MdcChsData.Data.Rows)
                {
                    // The index is taken from the row collection. Even indices start a new line at
                    // x = 10, and odd indices share that line at x = 150. For example, rows 0 and
                    // 1 form line 1 and row 2 starts line 2.
                    int i = CurTicket.MdcChsData.Data.Rows.IndexOf(rowChs);
                    if (i % 2 == 0)
                    {
                        startY += itemFont.Height;
                        // An even index advances startY first, so the odd row that follows reuses
                        // this y.
                        e.Graphics.DrawString(string.Format(ITEM_CHS78, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                        itemFont, bb, 10, startY);
                    }
                    else
                    {
                        // With an odd herb count the last line has only a left entry. For 5 herbs,
                        // rows 0/1, 2/3 and 4 make three lines, matching GetLine(5, 2) in Print.
                        e.Graphics.DrawString(string.Format(ITEM_CHS78, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                        itemFont, bb, 150, startY);
                    }
                }

            }
            else
            {
                DataGridViewRow rowChs = CurTicket.MdcChsData.Data.Rows[0];
                startY += itemFont.Height;
                // The dose count is padded to 8, and the wider spacing of CHSSTRING78 then pushes
                // it further right for 78 mm paper.
                e.Graphics.DrawString(string.Format(CHSSTRING78, rowChs.Cells["Amount"].Value.ToString().PadLeft(8)), itemFont, bb, 10, startY);
            }

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            // Here the second placeholder receives LoginID, as in the other layouts.
            e.Graphics.DrawString(string.Format(SUM58, CurTicket.MdcChsData.Sum.PadRight(20), CurTicket.LoginID), itemFont, bb, 10, startY); startY += itemFont.Height;
            // Amounts pad to 20 characters here, against 8 on 58 mm, so the second label sits
            // further right on the wider paper.
            e.Graphics.DrawString(string.Format(PAYWAY58, CurTicket.Pay.PadRight(20), CurTicket.PayWay), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAY58, CurTicket.RealPay.PadRight(20), CurTicket.Givesmall), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(FRACTION58, CurTicket.MdcChsData.Fraction.PadRight(20), CurTicket.SumFraction), itemFont, bb, 10, startY); startY += itemFont.Height;

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            // This rule separates the shop details from the three footer lines, as on the other
            // widths.
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            // The trailing feed count comes from the same PosEndBlank term that Print adds to the
            // 78 mm height.
            PrintBlank(startY, e);
            #endregion
            #endregion
        }

        /// <summary>
        /// 中药120打印
        /// </summary>
        void ChsPrint120(object sender, PrintPageEventArgs e)
        {
            #region 小整机打印
            #region Draw Ticket
            // On 120 mm, member goes onto the combined header line and remain onto the settlement
            // line, so both strings are still built here.
            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }

            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 476, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 476, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            // The order number is padded to 15 characters and the cashier to 3, so that 收银 and 日期
            // keep fixed offsets on the single 120 mm header line.
            e.Graphics.DrawString(string.Format(CONSUMP_ID120 + member, CurTicket.MdcChsData.ConsumptionID.PadRight(15), CurTicket.LoginID.PadRight(3), System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            // Rules on 120 mm end at x = 466, ten units inside the 476 width.
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));
            if (CurTicket.IsChsDetail)
            {
                foreach (DataGridViewRow rowChs in CurTicket.MdcChsData.Data.Rows)
                {
                    // The row position chooses which of the four columns below the herb goes into.
                    int i = CurTicket.MdcChsData.Data.Rows.IndexOf(rowChs);

                    // Four herbs per line at x = 10, 115, 230 and 345. Only index % 4 == 0 moves
                    // down a line, which matches GetLine(count, 4) in Print.
                    switch (i % 4)
                    {
                        // Case 0 starts a new line, and cases 1 to 3 reuse its y. For index 6, 6 %
                        // 4 = 2, so that herb goes at x = 230 on the second line.
                        case 0:
                            startY += itemFont.Height;
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 10, startY);
                            break;
                        case 1:
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 115, startY);
                            break;
                        case 2:
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 230, startY);
                            break;
                        case 3:
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 345, startY);
                            break;
                    }
                }
            }
            else
            {
                DataGridViewRow rowChs = CurTicket.MdcChsData.Data.Rows[0];
                startY += itemFont.Height;
                // As on the narrower widths, only the first row's Amount is read. CHSSTRING120's
                // extra spaces place it further across the 120 mm line.
                e.Graphics.DrawString(string.Format(CHSSTRING120, rowChs.Cells["Amount"].Value.ToString().PadLeft(8)), itemFont, bb, 10, startY);
            }

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            // Sum, Pay and RealPay each pad to 13, so the following labels start at steady
            // positions. Givesmall ends the line and is left unpadded.
            e.Graphics.DrawString(string.Format(PAY120, CurTicket.MdcChsData.Sum.PadRight(13), CurTicket.Pay.PadRight(13), CurTicket.RealPay.PadRight(13), CurTicket.Givesmall), itemFont, bb, 10, startY); startY += itemFont.Height;
            // On 120 mm the balance is appended after the settlement method instead of going on
            // its own line. When there is no member, remain is empty.
            e.Graphics.DrawString(string.Format(PAYWAY120, CurTicket.MdcChsData.Fraction.PadRight(13), CurTicket.SumFraction.PadRight(13), CurTicket.PayWay.PadRight(9), remain), itemFont, bb, 10, startY); startY += itemFont.Height;

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            PrintBlank(startY, e);
            #endregion
            #endregion
        }

        /// <summary>
        /// 五八单打印样式
        /// </summary>
        void Print58(object sender, PrintPageEventArgs e)
        {
            #region 西药58单

            #region Draw Ticket
            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 230, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 230, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            e.Graphics.DrawString(string.Format(DATE58 + member, System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            // The Western order number comes from MdcData, while the herbal handlers read
            // MdcChsData.
            e.Graphics.DrawString(string.Format(CONSUMP_ID58 + remain, CurTicket.MdcData.ConsumptionID), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));
            // Style 3 is the only layout with a bold column header. Its spacing is padded to match
            // the column widths used in case 3 below.
            if (CurTicket.MdcData.Style == 3)
            {
                startY += itemFont.Height;
                // This header takes a line that the other styles do not have, which is the extra 1
                // in the style 3 height base in Print.
                e.Graphics.DrawString(string.Format("{0}{1}{2}", "名称".PadRight(12), "数量".PadRight(6), "金额"), itemFontB, bb, 10, startY);
            }
            // Each row builds its expiry text first and then draws according to Style. The same
            // Style value applies to every row of the grid.
            foreach (DataGridViewRow row in CurTicket.MdcData.Data.Rows)
            {
                // Effective is reset for every row, so one row's expiry never carries over into
                // the next.
                string Effective = "";
                // An empty or null expiry leaves the expiry blank. A non-date value makes
                // Convert.ToDateTime throw.
                if (row.Cells["EffectiveDate"].Value != null && !row.Cells["EffectiveDate"].Value.Equals(""))
                {
                    // Convert.ToDateTime parses a string cell with the current culture and returns
                    // a DateTime cell unchanged.
                    DateTime date = Convert.ToDateTime(row.Cells["EffectiveDate"].Value);
                    // Dates not after 2000-01-01 are treated as unset and printed as blank.
                    if (date > DateTime.Parse("2000-1-1"))
                    {
                        // Printed as year.month.day. For example, "2014-6-8" prints as 2014.06.08.
                        Effective = date.ToString("yyyy.MM.dd");
                    }
                }
                // Every row starts on a new line before the style switch, which then adds its own
                // further lines.
                startY += itemFont.Height;
                // Style values outside 0 to 3 draw nothing for the row, but startY still advances
                // one line, so the height set in Print remains an upper bound.
                switch (CurTicket.MdcData.Style)
                {
                    case 0:
                        // Style 0 puts ID, name and specification on the first line, then
                        // quantity, unit, price and amount, indented to x = 20, on the second.
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["Standards"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        // ITEM_COUNT58 fills expiry, quantity, unit, price and amount. Expiry is
                        // empty in this style, and the trailing extra argument is not placed by
                        // the format string.
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(7, ' '), row.Cells["SUM"].Value.ToString().PadLeft(9, ' '), ""),
                            itemFont, bb, 20, startY);
                        break;
                    case 1:
                        // Style 1 pads the name to 10 characters before the batch number. Its
                        // second line starts with the expiry.
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString().PadRight(10, ' '), row.Cells["BatchNumber"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        // In style 1 on 58 mm, SellCount, Unit and OutPrice are not padded, so
                        // their positions shift with value length. Only SUM is padded, to 7.
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, Effective, row.Cells["SellCount"].Value.ToString(), row.Cells["Unit"].Value.ToString(), row.Cells["OutPrice"].Value.ToString(), row.Cells["SUM"].Value.ToString().PadLeft(7, ' ')),
                            itemFont, bb, 10, startY);
                        break;
                    case 2:
                        // Style 2 shows the manufacturer on the name line instead of the
                        // specification or batch.
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["ProductionFactory"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        // The batch number passed as the sixth argument has no slot in
                        // ITEM_COUNT58, so it does not appear.
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(1, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), row.Cells["BatchNumber"].Value.ToString().PadRight(10, ' ')),
                            itemFont, bb, 10, startY);
                        break;
                    case 3:
                        // Tool.PadRightFaxed and PadLeftString are used here instead of
                        // string.PadRight so the columns line up under the style 3 header. Their
                        // exact width rules live in Tool.
                        e.Graphics.DrawString(string.Format("{0}.{1}{2}{3}", row.Cells["ID"].Value.ToString(), Tool.PadRightFaxed(row.Cells["Name"].Value.ToString(), 12, ' '),
                                                            Tool.PadLeftString(row.Cells["SellCount"].Value.ToString() + row.Cells["Unit"].Value.ToString(), 4, ' '), Tool.PadLeftString(row.Cells["SUM"].Value.ToString(), 8, ' ')),
                            itemFont, bb, 10, startY);
                        // Style 3 uses three lines per row, and this moves to the second line, for
                        // batch and expiry.
                        startY += itemFont.Height;
                        // The batch field is 9 wide here. The mixed 58 mm layout uses 8 for the
                        // same field.
                        e.Graphics.DrawString(string.Format("批号{0}效期{1}", Tool.PadRightFaxed(row.Cells["BatchNumber"].Value.ToString(), 9, ' '), Tool.PadRightString(Effective.ToString(), 10, ' ')), itemFont, bb, 10, startY);
                        // The third line holds the manufacturer in 16 and the specification in 10,
                        // using the Tool width helpers.
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format("{0} {1}", Tool.PadRightFaxed(row.Cells["ProductionFactory"].Value.ToString(), 16, ' '), Tool.PadRightFaxed(row.Cells["Standards"].Value.ToString(), 10, ' ')), itemFont, bb, 10, startY);
                        break;
                }
            }

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            // The Western totals take Sum and Fraction from MdcData. Pay, PayWay, RealPay, change
            // and running points come from the ticket itself.
            e.Graphics.DrawString(string.Format(SUM58, CurTicket.MdcData.Sum.PadRight(8), CurTicket.LoginID), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAYWAY58, CurTicket.Pay.PadRight(8), CurTicket.PayWay), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAY58, CurTicket.RealPay.PadRight(8), CurTicket.Givesmall), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(FRACTION58, CurTicket.MdcData.Fraction.PadRight(8), CurTicket.SumFraction), itemFont, bb, 10, startY); startY += itemFont.Height;

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            PrintBlank(startY, e);
            #endregion

            #endregion
        }

        /// <summary>
        /// 七八单打印样式
        /// </summary>
        void Print78(object sender, PrintPageEventArgs e)
        {
            #region 西药78单

            #region Draw Ticket
            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 310, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 310, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            e.Graphics.DrawString(string.Format(DATE58 + member, System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(CONSUMP_ID58 + remain, CurTicket.MdcData.ConsumptionID), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));
            if (CurTicket.MdcData.Style == 3)
            {
                startY += itemFont.Height;
                // The 78 mm style 3 header adds a 规格 column, matching the Standards field that
                // these rows put on their first line.
                e.Graphics.DrawString(string.Format("{0}{1}{2}{3}", "名称".PadRight(16), "规格".PadRight(10), "数量".PadRight(8), "金额"), itemFontB, bb, 10, startY);
            }
            foreach (DataGridViewRow row in CurTicket.MdcData.Data.Rows)
            {
                string Effective = "";
                if (row.Cells["EffectiveDate"].Value != null && !row.Cells["EffectiveDate"].Value.Equals(""))
                {
                    DateTime date = Convert.ToDateTime(row.Cells["EffectiveDate"].Value);
                    if (date > DateTime.Parse("2000-1-1"))
                    {
                        Effective = date.ToString("yyyy.MM.dd");
                    }
                }
                startY += itemFont.Height;
                switch (CurTicket.MdcData.Style)
                {
                    case 0:
                        // On 78 mm the spec is padded to 8 characters after the name. The quantity
                        // line is indented to x = 20.
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["Standards"].Value.ToString().PadRight(8)), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        // Price and amount are padded to 6 and 7 here, against 7 and 9 for style 0
                        // on 58 mm.
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(1, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), " "),
                            itemFont, bb, 20, startY);
                        break;
                    case 1:
                        // The name is padded to 12 on 78 mm, against 10 on 58 mm, before the batch
                        // number.
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString().PadRight(12, ' '), row.Cells["BatchNumber"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        // All five ITEM_COUNT58 values are padded here. The batch number passed
                        // sixth has no placeholder, so string.Format leaves it out.
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, Effective, row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(7, ' '), row.Cells["SUM"].Value.ToString().PadLeft(8, ' '), row.Cells["BatchNumber"].Value.ToString().PadRight(12, ' ')),
                            itemFont, bb, 20, startY);
                        break;
                    case 2:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["ProductionFactory"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        // Style 2 on 78 mm uses the same widths as style 1 but leaves the expiry
                        // slot empty.
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(7, ' '), row.Cells["SUM"].Value.ToString().PadLeft(8, ' '), row.Cells["BatchNumber"].Value.ToString().PadRight(12, ' ')),
                            itemFont, bb, 20, startY);
                        break;
                    case 3:
                        // On 78 mm the specification fits on the first line of style 3, so each
                        // row takes two lines instead of the three used on 58 mm.
                        e.Graphics.DrawString(string.Format("{0}.{1}{2}{3}{4}", row.Cells["ID"].Value.ToString(), Tool.PadRightString(row.Cells["Name"].Value.ToString(), 16, ' '), Tool.PadRightFaxed(row.Cells["Standards"].Value.ToString(), 12, ' '),
                                                            Tool.PadLeftString(row.Cells["SellCount"].Value.ToString() + row.Cells["Unit"].Value.ToString(), 4, ' '), Tool.PadLeftString(row.Cells["SUM"].Value.ToString(), 10, ' ')),
                            itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        // The second line holds manufacturer, batch and expiry, each in a
                        // fixed-width field after a leading space.
                        e.Graphics.DrawString(string.Format(" {0} {1} {2}", Tool.PadRightString(row.Cells["ProductionFactory"].Value.ToString(), 16, ' '), Tool.PadRightString(row.Cells["BatchNumber"].Value.ToString(), 10, ' '), Tool.PadRightString(Effective.ToString(), 10, ' ')), itemFont, bb, 10, startY);
                        break;
                }
            }

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            // The Western 78 mm totals use the 78 templates with amounts padded to 16.
            e.Graphics.DrawString(string.Format(SUM78, CurTicket.MdcData.Sum.PadRight(16), CurTicket.LoginID), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAYWAY78, CurTicket.Pay.PadRight(16), CurTicket.PayWay), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAY78, CurTicket.RealPay.PadRight(16), CurTicket.Givesmall), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(FRACTION78, CurTicket.MdcData.Fraction.PadRight(16), CurTicket.SumFraction), itemFont, bb, 10, startY); startY += itemFont.Height;

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            PrintBlank(startY, e);
            #endregion

            #endregion
        }

        /// <summary>
        /// 一二零单打印样式
        /// </summary>
        void Print120(object sender, PrintPageEventArgs e)
        {
            #region 西药120单

            #region Draw Ticket
            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 476, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 476, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            // This is the same combined header as ChsPrint120, but it carries the Western order
            // number from MdcData.
            e.Graphics.DrawString(string.Format(CONSUMP_ID120 + member, CurTicket.MdcData.ConsumptionID.PadRight(15), CurTicket.LoginID.PadRight(3), System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            if (CurTicket.MdcData.Style == 3)
            {
                startY += itemFont.Height;
                e.Graphics.DrawString(string.Format("{0}{1}{2}{3}", "名称".PadRight(22), "规格".PadRight(18), "数量".PadRight(12), "金额".PadLeft(10)), itemFontB, bb, 10, startY);
            }
            foreach (DataGridViewRow row in CurTicket.MdcData.Data.Rows)
            {
                string Effective = "";
                if (row.Cells["EffectiveDate"].Value != null && !row.Cells["EffectiveDate"].Value.Equals(""))
                {
                    DateTime date = Convert.ToDateTime(row.Cells["EffectiveDate"].Value);
                    if (date > DateTime.Parse("2000-1-1"))
                    {
                        Effective = date.ToString("yyyy.MM.dd");
                    }
                }
                startY += itemFont.Height;
                switch (CurTicket.MdcData.Style)
                {
                    case 0:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["Standards"].Value.ToString()), itemFont, bb, 10, startY);
                        // On 120 mm, styles 0 to 2 put the name and the quantity/price on one
                        // line, with the second part starting at x = 300, 240 or 250. This is why
                        // Print counts one line per row for these styles.
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), ""),
                            itemFont, bb, 300, startY);
                        break;
                    case 1:
                        // Style 1 starts the quantity block at x = 240, further left than style
                        // 0's x = 300, so the expiry at its start still fits.
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["BatchNumber"].Value.ToString()), itemFont, bb, 10, startY);
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, Effective, row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), ""),
                            itemFont, bb, 240, startY);
                        break;
                    case 2:
                        // Style 2 pads the manufacturer to 8 and starts the quantity block at x =
                        // 250.
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["ProductionFactory"].Value.ToString().PadRight(8)), itemFont, bb, 10, startY);
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), row.Cells["BatchNumber"].Value.ToString().PadRight(10, ' ')),
                             itemFont, bb, 250, startY);
                        break;
                    case 3:
                        // Column widths of 22, 18, 12 and 16 line up under the 120 mm style 3
                        // header, which is padded 22, 18, 12 and 10 from its left.
                        e.Graphics.DrawString(string.Format("{0}.{1}{2}{3}{4}", row.Cells["ID"].Value.ToString(), Tool.PadRightString(row.Cells["Name"].Value.ToString(), 22, ' '), Tool.PadRightFaxed(row.Cells["Standards"].Value.ToString(), 18, ' '),
                                                            Tool.PadLeftString(row.Cells["SellCount"].Value.ToString() + row.Cells["Unit"].Value.ToString(), 12, ' '), Tool.PadLeftString(row.Cells["SUM"].Value.ToString(), 16, ' ')),
                            itemFont, bb, 10, startY);
                        // On 120 mm only style 3 takes a second line per row, which is the
                        // RowCount * 2 term in Print.
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(" {0} 批号 {1} 有效期 {2}", Tool.PadRightString(row.Cells["ProductionFactory"].Value.ToString(), 22, ' '),
                            Tool.PadRightString(row.Cells["BatchNumber"].Value.ToString(), 10, ' '), Tool.PadRightString(Effective, 10, ' ')), itemFont, bb, 10, startY);
                        break;
                }
            }

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            // On 120 mm, the total, receivable, received and change share one line, each padded to
            // 13 characters. The points, running total and settlement method share the next line.
            e.Graphics.DrawString(string.Format(PAY120, CurTicket.MdcData.Sum.PadRight(13), CurTicket.Pay.PadRight(13), CurTicket.RealPay.PadRight(13), CurTicket.Givesmall), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAYWAY120, CurTicket.MdcData.Fraction.PadRight(13), CurTicket.SumFraction.PadRight(13), CurTicket.PayWay.PadRight(9), remain), itemFont, bb, 10, startY); startY += itemFont.Height;

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            PrintBlank(startY, e);
            #endregion

            #endregion

        }

        /// <summary>
        /// 混合58单的打印
        /// </summary>
        void CommPrint58(object sender, PrintPageEventArgs e)
        {
            #region 混合58单

            #region Draw Ticket
            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 230, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 230, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            e.Graphics.DrawString(string.Format(DATE58 + member, System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            // The header order number is the Western one. The herbal order number is drawn later,
            // above the herb rows.
            e.Graphics.DrawString(string.Format(CONSUMP_ID58 + remain, CurTicket.MdcData.ConsumptionID), itemFont, bb, 10, startY);

            //绘图主体
            startY += itemFont.Height * 3 / 2;
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));
            if (CurTicket.MdcData.Style == 3)
            {
                startY += itemFont.Height;
                // Here 数量 is padded to 8, against 6 in Print58's style 3 header.
                e.Graphics.DrawString(string.Format("{0}{1}{2}", "名称".PadRight(12), "数量".PadRight(8), "金额"), itemFontB, bb, 10, startY);
            }
            // The Western section repeats Print58's row layout for each style.
            foreach (DataGridViewRow row in CurTicket.MdcData.Data.Rows)
            {
                string Effective = "";
                if (row.Cells["EffectiveDate"].Value != null && !row.Cells["EffectiveDate"].Value.Equals(""))
                {
                    DateTime date = Convert.ToDateTime(row.Cells["EffectiveDate"].Value);
                    if (date > DateTime.Parse("2000-1-1"))
                    {
                        Effective = date.ToString("yyyy.MM.dd");
                    }
                }
                startY += itemFont.Height;
                switch (CurTicket.MdcData.Style)
                {
                    case 0:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["Standards"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(7, ' '), row.Cells["SUM"].Value.ToString().PadLeft(9, ' '), ""),
                            itemFont, bb, 20, startY);
                        break;
                    case 1:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString().PadRight(10, ' '), row.Cells["BatchNumber"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, Effective, row.Cells["SellCount"].Value.ToString(), row.Cells["Unit"].Value.ToString(), row.Cells["OutPrice"].Value.ToString(),
                            row.Cells["SUM"].Value.ToString().PadLeft(9, ' ')), itemFont, bb, 10, startY);
                        break;
                    case 2:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["ProductionFactory"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(1, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), row.Cells["BatchNumber"].Value.ToString().PadRight(10, ' ')),
                            itemFont, bb, 10, startY);
                        break;
                    case 3:
                        e.Graphics.DrawString(string.Format("{0}.{1}{2}{3}", row.Cells["ID"].Value.ToString(), Tool.PadRightFaxed(row.Cells["Name"].Value.ToString(), 12, ' '),
                                                            Tool.PadLeftString(row.Cells["SellCount"].Value.ToString() + row.Cells["Unit"].Value.ToString(), 4, ' '), Tool.PadLeftString(row.Cells["SUM"].Value.ToString(), 8, ' ')),
                            itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format("批号{0}效期{1}", Tool.PadRightFaxed(row.Cells["BatchNumber"].Value.ToString(), 8, ' '), Tool.PadRightString(Effective.ToString(), 10, ' ')), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format("{0} {1}", Tool.PadRightFaxed(row.Cells["ProductionFactory"].Value.ToString(), 16, ' '), Tool.PadRightFaxed(row.Cells["Standards"].Value.ToString(), 10, ' ')), itemFont, bb, 10, startY);
                        break;
                }
            }
            // Section subtotals appear only on mixed receipts. Single-type receipts go straight
            // from the rows to the totals block.
            startY += (itemFont.Height * 3 / 2);
            // The Western subtotal and its points print under the Western section. The combined
            // totals come after the herbal section.
            e.Graphics.DrawString(string.Format(SUMMDC, CurTicket.MdcData.Sum.PadRight(8), CurTicket.MdcData.Fraction), itemFont, bb, 10, startY);

            startY += (itemFont.Height * 3 / 2);
            // This rule separates the Western section from the herbal section that follows.
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));
            //绘其他

            startY += itemFont.Height;
            // The herbal part has its own order number, taken from MdcChsData, separate from the
            // Western one in the header.
            e.Graphics.DrawString(string.Format(CONSUMP_ID58, CurTicket.MdcChsData.ConsumptionID), itemFont, bb, 10, startY);

            //绘中药图主体
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));
            // The herbal rows follow ChsPrint58's layout, including the first-row dose count when
            // detail is off.
            if (CurTicket.IsChsDetail)
            {
                foreach (DataGridViewRow rowChs in CurTicket.MdcChsData.Data.Rows)
                {
                    startY += itemFont.Height;
                    e.Graphics.DrawString(string.Format(ITEM_CHSNAME58, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString()),
                        itemFont, bb, 10, startY);
                    e.Graphics.DrawString(string.Format(ITEM_CHSCOUNT58, rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                        itemFont, bb, 120, startY);
                }
            }
            else
            {
                // With detail off, the herbal grid must still hold at least one row here, even
                // though the Western section has already printed.
                DataGridViewRow rowChs = CurTicket.MdcChsData.Data.Rows[0];
                startY += itemFont.Height;
                e.Graphics.DrawString(string.Format(CHSSTRING, rowChs.Cells["Amount"].Value.ToString().PadLeft(8)), itemFont, bb, 10, startY);
            }

            startY += (itemFont.Height * 3 / 2);
            // The herbal subtotal uses MdcChsData's Sum and Fraction, padded to 8 as in the
            // Western subtotal above.
            e.Graphics.DrawString(string.Format(SUMMDCCHS, CurTicket.MdcChsData.Sum.PadRight(8), CurTicket.MdcChsData.Fraction), itemFont, bb, 10, startY);

            //绘图尾
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            // In mixed receipts, both 合计 and 应收 show Pay, the combined amount due, and points come
            // from the ticket-level Fraction rather than from either section.
            e.Graphics.DrawString(string.Format(SUM58, CurTicket.Pay.PadRight(8), CurTicket.LoginID), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAYWAY58, CurTicket.Pay.PadRight(8), CurTicket.PayWay), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAY58, CurTicket.RealPay.PadRight(8), CurTicket.Givesmall), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(FRACTION58, CurTicket.Fraction.PadRight(8), CurTicket.SumFraction), itemFont, bb, 10, startY);


            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 230, startY), ST); startY += itemFont.Height;
            PrintBlank(startY, e);
            #endregion

            #endregion
        }

        /// <summary>
        /// 混合78单的打印
        /// </summary>
        void CommPrint78(object sender, PrintPageEventArgs e)
        {
            #region 七八混合
            #region Draw Ticket
            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 310, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 310, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            e.Graphics.DrawString(string.Format(DATE58 + member, System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(CONSUMP_ID58 + remain, CurTicket.MdcData.ConsumptionID), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));
            if (CurTicket.MdcData.Style == 3)
            {
                startY += itemFont.Height;
                e.Graphics.DrawString(string.Format("{0}{1}{2}{3}", "名称".PadRight(16), "规格".PadRight(10), "数量".PadRight(8), "金额"), itemFontB, bb, 10, startY);
            }
            foreach (DataGridViewRow row in CurTicket.MdcData.Data.Rows)
            {
                string Effective = "";
                if (row.Cells["EffectiveDate"].Value != null && !row.Cells["EffectiveDate"].Value.Equals(""))
                {
                    DateTime date = Convert.ToDateTime(row.Cells["EffectiveDate"].Value);
                    if (date > DateTime.Parse("2000-1-1"))
                    {
                        Effective = date.ToString("yyyy.MM.dd");
                    }
                }
                startY += itemFont.Height;
                switch (CurTicket.MdcData.Style)
                {
                    case 0:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["Standards"].Value.ToString().PadRight(8)), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(1, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), " "),
                            itemFont, bb, 20, startY);
                        break;
                    case 1:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString().PadRight(12, ' '), row.Cells["BatchNumber"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, Effective, row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(1, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), " "),
                            itemFont, bb, 20, startY);
                        break;
                    case 2:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["ProductionFactory"].Value.ToString()), itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(7, ' '), row.Cells["SUM"].Value.ToString().PadLeft(8, ' '), row.Cells["BatchNumber"].Value.ToString().PadRight(12, ' ')),
                            itemFont, bb, 20, startY);
                        break;
                    case 3:
                        e.Graphics.DrawString(string.Format("{0}.{1}{2}{3}{4}", row.Cells["ID"].Value.ToString(), Tool.PadRightString(row.Cells["Name"].Value.ToString(), 16, ' '), Tool.PadRightFaxed(row.Cells["Standards"].Value.ToString(), 12, ' '),
                                                            Tool.PadLeftString(row.Cells["SellCount"].Value.ToString() + row.Cells["Unit"].Value.ToString(), 4, ' '), Tool.PadLeftString(row.Cells["SUM"].Value.ToString(), 10, ' ')),
                            itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(" {0} {1} {2}", Tool.PadRightString(row.Cells["ProductionFactory"].Value.ToString(), 16, ' '), Tool.PadRightString(row.Cells["BatchNumber"].Value.ToString(), 10, ' '), Tool.PadRightString(Effective.ToString(), 10, ' ')), itemFont, bb, 10, startY);
                        break;
                }
            }
            startY += (itemFont.Height * 3 / 2);
            // Unlike 58 mm, the 78 mm and 120 mm mixed subtotals are not padded.
            e.Graphics.DrawString(string.Format(SUMMDC, CurTicket.MdcData.Sum, CurTicket.MdcData.Fraction), itemFont, bb, 10, startY);

            startY += itemFont.Height * 3 / 2;
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));
            //绘其他
            startY += itemFont.Height;
            // The herbal order number uses the 58 template without padding on 78 mm.
            e.Graphics.DrawString(string.Format(CONSUMP_ID58, CurTicket.MdcChsData.ConsumptionID), itemFont, bb, 10, startY);

            //绘图主体
            startY += itemFont.Height * 3 / 2;
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));
            if (CurTicket.IsChsDetail)
            {
                foreach (DataGridViewRow rowChs in CurTicket.MdcChsData.Data.Rows)
                {
                    // Herbs pair up two to a line, as in ChsPrint78, which is the GetLine(count,
                    // 2) term in Print.
                    int i = CurTicket.MdcChsData.Data.Rows.IndexOf(rowChs);
                    if (i % 2 == 0)
                    {
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(ITEM_CHS78, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                        itemFont, bb, 10, startY);
                    }
                    else
                    {
                        e.Graphics.DrawString(string.Format(ITEM_CHS78, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                        itemFont, bb, 150, startY);
                    }
                }

            }
            else
            {
                DataGridViewRow rowChs = CurTicket.MdcChsData.Data.Rows[0];
                startY += itemFont.Height;
                e.Graphics.DrawString(string.Format(CHSSTRING78, rowChs.Cells["Amount"].Value.ToString().PadLeft(8)), itemFont, bb, 10, startY);
            }

            startY += itemFont.Height * 3 / 2;
            e.Graphics.DrawString(string.Format(SUMMDCCHS, CurTicket.MdcChsData.Sum, CurTicket.MdcChsData.Fraction), itemFont, bb, 10, startY);


            //绘图尾
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            // The combined totals block pads amounts to 16, the same as Print78.
            e.Graphics.DrawString(string.Format(SUM58, CurTicket.Pay.PadRight(16), CurTicket.LoginID), itemFont, bb, 10, startY); 
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAYWAY58, CurTicket.Pay.PadRight(16), CurTicket.PayWay), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(PAY58, CurTicket.RealPay.PadRight(16), CurTicket.Givesmall), itemFont, bb, 10, startY); 
            startY += itemFont.Height;
            // This is the ticket-level Fraction again, not the section values shown in the two
            // subtotals.
            e.Graphics.DrawString(string.Format(FRACTION58, CurTicket.Fraction.PadRight(16), CurTicket.SumFraction), itemFont, bb, 10, startY); 

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(300, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 310, startY), ST); startY += itemFont.Height;
            PrintBlank(startY, e);
            #endregion
            #endregion
        }

        /// <summary>
        /// 混合120单的打印
        /// </summary>
        void CommPrint120(object sender, PrintPageEventArgs e)
        {
            #region 混合120

            #region Draw Ticket

            string member = "";
            string remain = "";
            if (CurTicket.MemberName.Length > 1)
            {
                member = " 会员:" + CurTicket.MemberName;
                remain = " 余额:" + CurTicket.MemberCash;
            }
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘信息头
            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Head, itemFont, bb, new Rectangle(0, startY, 476, startY), ST);
            //绘标题
            startY += titleFont.Height;
            e.Graphics.DrawString(CurTicket.Title, titleFont, bb, new Rectangle(0, startY, 476, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            e.Graphics.DrawString(string.Format(CONSUMP_ID120 + member, CurTicket.MdcData.ConsumptionID.PadRight(15), CurTicket.LoginID.PadRight(3), System.DateTime.Now.ToString("yyyy.MM.dd HH:mm")), itemFont, bb, 10, startY);

            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            if (CurTicket.MdcData.Style == 3)
            {
                startY += itemFont.Height;
                e.Graphics.DrawString(string.Format("{0}{1}{2}{3}", "名称".PadRight(22), "规格".PadRight(18), "数量".PadRight(12), "金额".PadLeft(10)), itemFontB, bb, 10, startY);
            }
            foreach (DataGridViewRow row in CurTicket.MdcData.Data.Rows)
            {
                string Effective = "";
                if (row.Cells["EffectiveDate"].Value != null && !row.Cells["EffectiveDate"].Value.Equals(""))
                {
                    DateTime date = Convert.ToDateTime(row.Cells["EffectiveDate"].Value);
                    if (date > DateTime.Parse("2000-1-1"))
                    {
                        Effective = date.ToString("yyyy.MM.dd");
                    }
                }
                startY += itemFont.Height;
                switch (CurTicket.MdcData.Style)
                {
                    case 0:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["Standards"].Value.ToString()), itemFont, bb, 10, startY);
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), ""),
                            itemFont, bb, 300, startY);
                        break;
                    case 1:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["BatchNumber"].Value.ToString()), itemFont, bb, 10, startY);
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, Effective, row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), ""),
                            itemFont, bb, 240, startY);
                        break;
                    case 2:
                        e.Graphics.DrawString(string.Format(ITEM_NAME58, row.Cells["ID"].Value.ToString(), row.Cells["Name"].Value.ToString(), row.Cells["ProductionFactory"].Value.ToString().PadRight(8)), itemFont, bb, 10, startY);
                        e.Graphics.DrawString(string.Format(ITEM_COUNT58, "", row.Cells["SellCount"].Value.ToString().PadLeft(3, ' '), row.Cells["Unit"].Value.ToString().PadLeft(2, ' '), row.Cells["OutPrice"].Value.ToString().PadLeft(6, ' '), row.Cells["SUM"].Value.ToString().PadLeft(7, ' '), row.Cells["BatchNumber"].Value.ToString().PadRight(10, ' ')),
                             itemFont, bb, 250, startY);
                        break;
                    case 3:
                        e.Graphics.DrawString(string.Format("{0}.{1}{2}{3}{4}", row.Cells["ID"].Value.ToString(), Tool.PadRightString(row.Cells["Name"].Value.ToString(), 22, ' '), Tool.PadRightFaxed(row.Cells["Standards"].Value.ToString(), 18, ' '),
                                                            Tool.PadLeftString(row.Cells["SellCount"].Value.ToString() + row.Cells["Unit"].Value.ToString(), 12, ' '), Tool.PadLeftString(row.Cells["SUM"].Value.ToString(), 16, ' ')),
                            itemFont, bb, 10, startY);
                        startY += itemFont.Height;
                        e.Graphics.DrawString(string.Format(" {0} 批号 {1} 有效期 {2}", Tool.PadRightString(row.Cells["ProductionFactory"].Value.ToString(), 22, ' '),
                            Tool.PadRightString(row.Cells["BatchNumber"].Value.ToString(), 10, ' '), Tool.PadRightString(Effective, 10, ' ')), itemFont, bb, 10, startY);
                        break;
                }
            }

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawString(string.Format(SUMMDC, CurTicket.MdcData.Sum, CurTicket.MdcData.Fraction), itemFont, bb, 10, startY);

            startY += itemFont.Height * 3 / 2;
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));
            //绘图主体
            startY += itemFont.Height;
            // On 120 mm the herbal order number is padded to 15 characters, the same as the main
            // header's order number.
            e.Graphics.DrawString(string.Format(CONSUMP_ID_COMM120, CurTicket.MdcChsData.ConsumptionID.PadRight(15)), itemFont, bb, 10, startY);

            startY += itemFont.Height * 3 / 2;
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));
            if (CurTicket.IsChsDetail)
            {
                foreach (DataGridViewRow rowChs in CurTicket.MdcChsData.Data.Rows)
                {
                    int i = CurTicket.MdcChsData.Data.Rows.IndexOf(rowChs);

                    // Four herbs per line, as in ChsPrint120. Only case 0 advances startY.
                    switch (i % 4)
                    {
                        case 0:
                            startY += itemFont.Height;
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 10, startY);
                            break;
                        case 1:
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 115, startY);
                            break;
                        case 2:
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 230, startY);
                            break;
                        case 3:
                            e.Graphics.DrawString(string.Format(ITEM_CHS120, rowChs.Cells["ID"].Value.ToString(), rowChs.Cells["Name"].Value.ToString(), rowChs.Cells["SellCount"].Value.ToString(), rowChs.Cells["Unit"].Value.ToString(), rowChs.Cells["Amount"].Value.ToString()),
                            itemFont, bb, 345, startY);
                            break;
                    }
                }
            }
            else
            {
                DataGridViewRow rowChs = CurTicket.MdcChsData.Data.Rows[0];
                startY += itemFont.Height;
                e.Graphics.DrawString(string.Format(CHSSTRING120, rowChs.Cells["Amount"].Value.ToString().PadLeft(8)), itemFont, bb, 10, startY);
            }

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawString(string.Format(SUMMDCCHS, CurTicket.MdcChsData.Sum, CurTicket.MdcChsData.Fraction), itemFont, bb, 10, startY);


            //绘图尾
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            // Pay fills both the 合计 and 应收 slots for mixed orders, and the ticket-level Fraction
            // replaces the per-section points.
            e.Graphics.DrawString(string.Format(PAY120, CurTicket.Pay.PadRight(13), CurTicket.Pay.PadRight(13), CurTicket.RealPay.PadRight(13), CurTicket.Givesmall), itemFont, bb, 10, startY);
            startY += itemFont.Height;
            // remain ends this line, so a member's balance appears after the settlement method.
            e.Graphics.DrawString(string.Format(PAYWAY120, CurTicket.Fraction.PadRight(13), CurTicket.SumFraction.PadRight(13), CurTicket.PayWay.PadRight(9), remain), itemFont, bb, 10, startY);

            //绘图底
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(ADDRESS, CurTicket.Address), itemFont, bb, 10, startY); startY += itemFont.Height;
            e.Graphics.DrawString(string.Format(TELE, CurTicket.Telephone), itemFont, bb, 10, startY); startY += itemFont.Height;

            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(466, startY));

            startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root1, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root2, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            e.Graphics.DrawString(CurTicket.Root3, itemFont, bb, new Rectangle(0, startY, 476, startY), ST); startY += itemFont.Height;
            PrintBlank(startY, e);
            #endregion
            #endregion
        }
        #endregion

        #region Implements 继承类
        /// <summary>
        /// Sets up a 58 mm page sized for the handover slip and prints it at once through the
        /// two-argument PrintOverHand.
        /// </summary>
        public override void Print(WorkTicket ticket)
        {
            // The PrintPage handler reads workTicket, so it is stored before pd.Print().
            workTicket = ticket;
            // A new PrintDocument is built on each call, so handlers subscribed on earlier
            // documents never accumulate.
            PrintDocument pd = new PrintDocument();
            // "默认打印机" is the setting value that means use the system default printer. Any other
            // value is taken as a printer name.
            if (SysDispositionFCD.TicketPrinter != "默认打印机")
            {
                // A name that matches no installed printer makes pd.Print throw
                // InvalidPrinterException.
                pd.PrinterSettings.PrinterName = SysDispositionFCD.TicketPrinter;
            }

            // DocumentName is the name the job shows in the print queue.
            pd.DocumentName = "Print WorkOverTicket";
            // PaperSize takes hundredths of an inch, so the millimetre width is scaled by 100/25.2
            // and truncated. 58 mm gives 5800 / 25.2 = 230.15, so 230, which matches the 230-wide
            // centring rectangles that PrintOverHand draws into.
            int width = Convert.ToInt32(Math.Truncate(58 * 100 / 25.2));
            // The slip height is one item line per EndPay entry, plus 13 lines for the fixed
            // header, rules, total and signature, plus one title line. For example, with 3 pay
            // types and an itemFont height of 12 this is 12 * 16 + titleFont.Height.
            int height = itemFont.Height * (ticket.EndPay.Count + 13) + titleFont.Height;
            // PaperSize takes a name, a width and a height, with the width and height in
            // hundredths of an inch.
            PaperSize paperSize = new PaperSize("58", width, height);
            // The two-argument PrintOverHand matches PrintPageEventHandler and reads workTicket,
            // which was set above.
            pd.PrintPage += new PrintPageEventHandler(PrintOverHand);
            pd.DefaultPageSettings.PaperSize = paperSize; //设置纸张大小
            // Margins are given as left, right, top and bottom, and only the bottom is non-zero.
            pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 10); //设置打印偏移值
            pd.DefaultPageSettings.Landscape = false; //设置打印方向，false纵向，true横向
            // The handler never sets e.HasMorePages, so one page is printed however much is drawn.
            pd.Print();
        }

        /// <summary>
        /// Lets the caller render the handover slip into its own PrintPageEventArgs. The ticket is
        /// stored first because the two-argument overload reads workTicket.
        /// </summary>
        public override void PrintOverHand(object sender, PrintPageEventArgs e, CalmeVik.GBMMS.Windows.POS.PrintBase.WorkTicket ticket)
        {
            workTicket = ticket;
            PrintOverHand(sender, e);
        }


        /// <summary>
        /// 打印交班小票
        /// </summary>
        public void PrintOverHand(object sender, PrintPageEventArgs e)
        {
            // Antialiasing is set only for the handover slip. Receipt handlers draw with the
            // default smoothing.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int startY = 0;

            //线条样式
            penLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            // This centring format is used only for the title.
            StringFormat ST = new StringFormat();
            ST.Alignment = StringAlignment.Center;

            //绘标题
            startY += titleFont.Height;
            // The handover slip is always laid out for 58 mm paper: 230-wide centring and rules to
            // 220, matching the width set in Print(WorkTicket).
            e.Graphics.DrawString(workTicket.Title, titleFont, bb, new Rectangle(0, startY, 230, startY), ST);
            //绘其他
            startY += (itemFont.Height * 2);
            // WorkOver and Time print in their default string form through string.Format.
            e.Graphics.DrawString(string.Format("交班员：{0}", workTicket.WorkOver), itemFont, bb, 10, startY);

            startY += itemFont.Height;
            e.Graphics.DrawString(string.Format("时  间：{0}", workTicket.Time), itemFont, bb, 10, startY);
            //绘图主体
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));
            string type;
            decimal value;
            // One line is drawn per payment type in dictionary enumeration order.
            // Print(WorkTicket) sizes the page by EndPay.Count, so both must use the same
            // dictionary.
            foreach (string k in workTicket.EndPay.Keys)
            {
                type = k;
                // value is reset on each pass so a failed lookup prints 0.00 instead of the
                // previous type's amount.
                value = 0;
                startY += itemFont.Height;

                workTicket.EndPay.TryGetValue(type, out value);
                // The type name is padded to 7 and the amount is right-aligned in 8 with two
                // decimals. For example, 12.5 prints as "   12.50".
                e.Graphics.DrawString(Tool.StrPadRight(type, 7, ' ') + "：" + value.ToString("0.00").PadLeft(8, ' '), itemFont, bb, 10, startY);
            }

            startY += (itemFont.Height * 3 / 2);
            // Sum is the work ticket's own total, printed in bold with two decimals. It is not
            // computed from EndPay here.
            e.Graphics.DrawString("合计 ： " + workTicket.Sum.ToString("0.00"), itemFontB, bb, 10, startY);
            //绘图尾
            startY += (itemFont.Height * 3 / 2);
            e.Graphics.DrawLine(penLine, new Point(10, startY), new Point(220, startY));

            // The signature line goes 1.5 lines below the rule, which leaves room for a
            // handwritten name.
            startY += (itemFont.Height * 3 / 2);
            // WorkHand prints after the label. An empty value leaves just the label, with room for
            // a handwritten signature.
            e.Graphics.DrawString(string.Format("接班员签字：{0}", workTicket.WorkHand), itemFont, bb, 10, startY);
            // Trailing blank lines come from CurTicket.PosEndBlank, not from the work ticket. The
            // receipt's setting therefore also controls the handover slip.
            PrintBlank(startY, e);
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        public override void Print(Ticket ticket)
        {
            // The PrintPage handlers read CurTicket when the page is rendered, so it must be set
            // before pd.Print() is called.
            CurTicket = ticket;
            PrintDocument pd = new PrintDocument();

            if (SysDispositionFCD.TicketPrinter != "默认打印机")
            {
                pd.PrinterSettings.PrinterName = SysDispositionFCD.TicketPrinter;
            }

            // This queue name tells receipt jobs apart from the handover slip.
            pd.DocumentName = "Print Ticket";
            int width = Convert.ToInt32(Math.Truncate(58 * 100 / 25.2));
            // This default height is only used when the paper size does not match a case below.
            int height = itemFont.Height * 13 + titleFont.Height;
            // A placeholder page, kept only when no case below replaces it.
            PaperSize paperSize = new PaperSize("58", width, height);

            // Only "58mm", "78mm" and "120mm" are matched. Any other value keeps the 58 mm paper
            // set up above and attaches no PrintPage handler, so the page prints blank.
            switch (ticket.PaperSize)
            {
                case "58mm":
                    // MDCType holds a single value, so at most one of the three handlers below is
                    // attached. Each height formula has to count the same lines that its handler
                    // advances startY by.
                    if (CurTicket.MDCType == MdcType.Chs)
                    {
                        // For a herbal order on 58 mm paper, each herb takes one line. The 20
                        // fixed lines cover the header, the rules, the four totals lines, the
                        // address, the phone and the three footer lines, and PosEndBlank covers
                        // the trailing feed lines.
                        height = itemFont.Height * (20 + CurTicket.PosEndBlank + CurTicket.MdcChsData.Data.RowCount) + titleFont.Height;
                        pd.PrintPage += new PrintPageEventHandler(ChsPrint58);
                    }
                    if (CurTicket.MDCType == MdcType.Mdc)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            // In style 3, each Western drug row takes three lines
                            // (name/quantity/amount, batch/expiry, maker/spec), and the column
                            // header adds one line, hence 21 instead of 20.
                            height = itemFont.Height * (21 + CurTicket.PosEndBlank + 3 * CurTicket.MdcData.Data.RowCount) + titleFont.Height;
                        }
                        else
                        {
                            // Styles 0 to 2 take two lines per row on 58 mm: the name line and the
                            // quantity/price line.
                            height = itemFont.Height * (20 + CurTicket.PosEndBlank + 2 * CurTicket.MdcData.Data.RowCount) + titleFont.Height;
                        }
                        // Print58 draws the Western-only layout for all four styles.
                        pd.PrintPage += new PrintPageEventHandler(Print58);

                    }
                    if (CurTicket.MDCType == MdcType.Comm)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            // A mixed order stacks both sections. That means Western rows at three
                            // lines each for style 3, one line per herb, and 6 extra lines for the
                            // two subtotal lines, the second order number and their rules.
                            height = itemFont.Height * (22 + CurTicket.PosEndBlank + 3 * CurTicket.MdcData.Data.RowCount + CurTicket.MdcChsData.Data.RowCount + 6) + titleFont.Height;
                        }
                        else
                        {
                            // Mixed orders in styles 0 to 2 use a base of 21, one less than style
                            // 3 because there is no column header. With line height 12,
                            // PosEndBlank 2, 2 Western rows and 4 herbs, this gives 12 * (21 + 2 +
                            // 4 + 4 + 6) = 444 plus the title height.
                            height = itemFont.Height * (21 + CurTicket.PosEndBlank + 2 * CurTicket.MdcData.Data.RowCount + CurTicket.MdcChsData.Data.RowCount + 6) + titleFont.Height;

                        }
                        pd.PrintPage += new PrintPageEventHandler(CommPrint58);

                    }
                    // For 58 mm the width is 5800 / 25.2 = 230.15, truncated to 230 hundredths of
                    // an inch. The 58 mm handlers centre text in 230 and end rules at 220.
                    width = Convert.ToInt32(Math.Truncate(58 * 100 / 25.2));
                    // The page is rebuilt with the computed height, and the placeholder from above
                    // is discarded.
                    paperSize = new PaperSize("58", width, height);
                    break;
                case "78mm":
                    if (CurTicket.MDCType == MdcType.Chs)
                    {
                        // On 78 mm, herbs print two to a line, so the herb line count is rounded
                        // up. For example, 5 herbs take 3 lines.
                        height = itemFont.Height * (20 + CurTicket.PosEndBlank + GetLine(CurTicket.MdcChsData.Data.RowCount, 2)) + titleFont.Height;
                        pd.PrintPage += new PrintPageEventHandler(ChsPrint78);
                    }
                    if (CurTicket.MDCType == MdcType.Mdc)
                    {
                        int j = CurTicket.MdcData.Data.RowCount;
                        // On 78 mm, every style advances at least two lines per Western row, so
                        // the count is doubled here. The first assignment is overwritten.
                        j = CurTicket.MdcData.Data.RowCount * 2;
                        if (CurTicket.MdcData.Style == 3)
                        {
                            // For 3 Western rows, PosEndBlank 2 and line height 12, j = 6 and
                            // height = 12 * (21 + 2 + 6) = 348 plus titleFont.Height.
                            height = itemFont.Height * (21 + CurTicket.PosEndBlank + j) + titleFont.Height;
                        }
                        else
                        {
                            height = itemFont.Height * (20 + CurTicket.PosEndBlank + j) + titleFont.Height;
                        }
                        pd.PrintPage += new PrintPageEventHandler(Print78);

                    }
                    if (CurTicket.MDCType == MdcType.Comm)
                    {
                        int i = 1;
                        // Every Western style on 78 mm advances two lines per row, so the
                        // multiplier is 2. The value of 1 is overwritten before use.
                        i = 2;
                        if (CurTicket.MdcData.Style == 3)
                        {
                            // The base of 28 covers the fixed lines of both sections plus the
                            // style 3 column header. Herbs are counted as ceil(n / 2) because they
                            // print two to a line.
                            height = itemFont.Height * (28 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * i + GetLine(CurTicket.MdcChsData.Data.RowCount, 2)) + titleFont.Height;
                        }
                        else
                        {
                            // For 2 Western rows and 5 herbs with PosEndBlank 0 and line height
                            // 12: 12 * (27 + 0 + 4 + 3) = 408 plus the title height.
                            height = itemFont.Height * (27 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * i + GetLine(CurTicket.MdcChsData.Data.RowCount, 2)) + titleFont.Height;
                        }
                        pd.PrintPage += new PrintPageEventHandler(CommPrint78);

                    }
                    // For 78 mm the width is 7800 / 25.2 = 309.52, truncated to 309. The 78 mm
                    // handlers centre text in a 310-wide rectangle and end rules at x = 300.
                    width = Convert.ToInt32(Math.Truncate(78 * 100 / 25.2));
                    paperSize = new PaperSize("78", width, height);
                    break;
                case "120mm":
                    if (CurTicket.MDCType == MdcType.Chs)
                    {
                        // On 120 mm, herbs print four to a line. For example, 9 herbs take
                        // GetLine(9, 4) = 3 lines.
                        height = itemFont.Height * (17 + CurTicket.PosEndBlank + GetLine(CurTicket.MdcChsData.Data.RowCount, 4)) + titleFont.Height;
                        pd.PrintPage += new PrintPageEventHandler(ChsPrint120);
                    }
                    if (CurTicket.MDCType == MdcType.Mdc)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            // On 120 mm, style 3 uses two lines per row (detail line plus
                            // maker/batch/expiry) plus one header line. The other styles fit a row
                            // on one line.
                            height = itemFont.Height * (18 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * 2) + titleFont.Height;
                        }
                        else
                        {
                            // With 5 rows, PosEndBlank 3 and line height 12: 12 * (17 + 3 + 5) =
                            // 300 plus the title height.
                            height = itemFont.Height * (17 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount) + titleFont.Height;

                        }
                        pd.PrintPage += new PrintPageEventHandler(Print120);
                    }
                    if (CurTicket.MDCType == MdcType.Comm)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            // Mixed on 120 mm: Western rows at two lines each for style 3, herbs
                            // at four per line, and 25 fixed lines for both sections' headers,
                            // subtotals and rules.
                            height = itemFont.Height * (25 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * 2 + GetLine(CurTicket.MdcChsData.Data.RowCount, 4)) + titleFont.Height;
                        }
                        else
                        {
                            // In styles 0 to 2 each Western row takes one line on 120 mm, so
                            // RowCount has no multiplier here.
                            height = itemFont.Height * (24 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount + GetLine(CurTicket.MdcChsData.Data.RowCount, 4)) + titleFont.Height;

                        }
                        pd.PrintPage += new PrintPageEventHandler(CommPrint120);
                    }
                    // For 120 mm the width is 12000 / 25.2 = 476.19, truncated to 476, which
                    // matches the 476-wide centring rectangles and the rules ending at 466 in the
                    // 120 mm handlers.
                    width = Convert.ToInt32(Math.Truncate(120 * 100 / 25.2));
                    paperSize = new PaperSize("120", width, height);
                    break;
            }
            // The chosen paper becomes the default page setting for the document's page.
            pd.DefaultPageSettings.PaperSize = paperSize; //设置纸张大小
            // The 10 hundredths of an inch at the bottom is extra space after the last drawn line.
            // The test document in TestPrint uses 100 instead.
            pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 10); //设置打印偏移值
            // Portrait orientation, so the computed height runs down the roll.
            pd.DefaultPageSettings.Landscape = false; //设置打印方向，false纵向，true横向
            // No handler is detached afterwards. Because each call builds its own PrintDocument,
            // the subscriptions do not build up across receipts.
            pd.Print();

        }

        /// <summary>
        /// 调试打印
        /// </summary>
        public override PrintDocument TestPrint(Ticket ticket)
        {
            // Sample data overwrites the passed ticket's amounts and grids, keeping only its paper
            // size, MDCType, style and layout settings.
            CurTicket = ticket;
            // The sample values are filled in before the heights are computed, so the heights
            // count the sample rows: 2 Western and 4 herbal.
            TestSetTicket();
            PrintDocument pd = new PrintDocument();

            if (SysDispositionFCD.TicketPrinter != "默认打印机")
            {
                pd.PrinterSettings.PrinterName = SysDispositionFCD.TicketPrinter;
            }

            // The same width and placeholder height as in Print.
            int width = Convert.ToInt32(Math.Truncate(58 * 100 / 25.2));
            int height = itemFont.Height * 13 + titleFont.Height;
            PaperSize paperSize = new PaperSize("58", width, height);

            // These cases repeat Print's handler choice and height formulas. If one set changes
            // without the other, the test page no longer matches real receipts.
            switch (ticket.PaperSize)
            {
                case "58mm":
                    if (CurTicket.MDCType == MdcType.Chs)
                    {
                        // With the 4 sample herbs, PosEndBlank 1 and line height 12: 12 * (20 + 1
                        // + 4) = 300 plus the title height.
                        height = itemFont.Height * (20 + CurTicket.PosEndBlank + CurTicket.MdcChsData.Data.RowCount) + titleFont.Height;
                        pd.PrintPage += new PrintPageEventHandler(ChsPrint58);
                    }
                    if (CurTicket.MDCType == MdcType.Mdc)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            height = itemFont.Height * (21 + CurTicket.PosEndBlank + 3 * CurTicket.MdcData.Data.RowCount) + titleFont.Height;
                        }
                        else
                        {
                            height = itemFont.Height * (20 + CurTicket.PosEndBlank + 2 * CurTicket.MdcData.Data.RowCount) + titleFont.Height;

                        }
                        pd.PrintPage += new PrintPageEventHandler(Print58);

                    }
                    if (CurTicket.MDCType == MdcType.Comm)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            // With the sample grids, 2 Western rows and 4 herbs give 22 +
                            // PosEndBlank + 6 + 4 + 6 lines.
                            height = itemFont.Height * (22 + CurTicket.PosEndBlank + 3 * CurTicket.MdcData.Data.RowCount + CurTicket.MdcChsData.Data.RowCount + 6) + titleFont.Height;
                        }
                        else
                        {
                            height = itemFont.Height * (21 + CurTicket.PosEndBlank + 2 * CurTicket.MdcData.Data.RowCount + CurTicket.MdcChsData.Data.RowCount + 6) + titleFont.Height;

                        }
                        pd.PrintPage += new PrintPageEventHandler(CommPrint58);

                    }
                    width = Convert.ToInt32(Math.Truncate(58 * 100 / 25.2));
                    paperSize = new PaperSize("58", width, height);
                    break;
                case "78mm":
                    if (CurTicket.MDCType == MdcType.Chs)
                    {
                        // The 4 sample herbs give GetLine(4, 2) = 2 lines.
                        height = itemFont.Height * (20 + CurTicket.PosEndBlank + GetLine(CurTicket.MdcChsData.Data.RowCount, 2)) + titleFont.Height;
                        pd.PrintPage += new PrintPageEventHandler(ChsPrint78);
                    }
                    if (CurTicket.MDCType == MdcType.Mdc)
                    {
                        int j = CurTicket.MdcData.Data.RowCount;
                        j = CurTicket.MdcData.Data.RowCount * 2;
                        if (CurTicket.MdcData.Style == 3)
                        {
                            height = itemFont.Height * (21 + CurTicket.PosEndBlank + j) + titleFont.Height;
                        }
                        else
                        {
                            height = itemFont.Height * (20 + CurTicket.PosEndBlank + j) + titleFont.Height;
                        }
                        pd.PrintPage += new PrintPageEventHandler(Print78);

                    }
                    if (CurTicket.MDCType == MdcType.Comm)
                    {
                        int i = 1;
                        i = 2;
                        if (CurTicket.MdcData.Style == 3)
                        {
                            height = itemFont.Height * (28 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * i + GetLine(CurTicket.MdcChsData.Data.RowCount, 2)) + titleFont.Height;
                        }
                        else
                        {
                            height = itemFont.Height * (27 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * i + GetLine(CurTicket.MdcChsData.Data.RowCount, 2)) + titleFont.Height;
                        }
                        pd.PrintPage += new PrintPageEventHandler(CommPrint78);
                    }
                    width = Convert.ToInt32(Math.Truncate(78 * 100 / 25.2));
                    paperSize = new PaperSize("78", width, height);
                    break;
                case "120mm":
                    if (CurTicket.MDCType == MdcType.Chs)
                    {
                        // The 4 sample herbs fit on one line: GetLine(4, 4) = 1.
                        height = itemFont.Height * (17 + CurTicket.PosEndBlank + GetLine(CurTicket.MdcChsData.Data.RowCount, 4)) + titleFont.Height;
                        pd.PrintPage += new PrintPageEventHandler(ChsPrint120);
                    }
                    if (CurTicket.MDCType == MdcType.Mdc)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            height = itemFont.Height * (18 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * 2) + titleFont.Height;
                        }
                        else
                        {
                            height = itemFont.Height * (17 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount) + titleFont.Height;

                        }
                        pd.PrintPage += new PrintPageEventHandler(Print120);
                    }
                    if (CurTicket.MDCType == MdcType.Comm)
                    {
                        if (CurTicket.MdcData.Style == 3)
                        {
                            height = itemFont.Height * (25 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount * 2 + GetLine(CurTicket.MdcChsData.Data.RowCount, 4)) + titleFont.Height;
                        }
                        else
                        {
                            height = itemFont.Height * (24 + CurTicket.PosEndBlank + CurTicket.MdcData.Data.RowCount + GetLine(CurTicket.MdcChsData.Data.RowCount, 4)) + titleFont.Height;

                        }
                        pd.PrintPage += new PrintPageEventHandler(CommPrint120);
                    }
                    width = Convert.ToInt32(Math.Truncate(120 * 100 / 25.2));
                    paperSize = new PaperSize("120", width, height);
                    break;
            }
            pd.DefaultPageSettings.PaperSize = paperSize; //设置纸张大小
            // The document is returned without printing so the caller can preview or print it. Its
            // bottom margin is 100 hundredths of an inch, compared with 10 in Print.
            pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 100); //设置打印偏移值
            pd.DefaultPageSettings.Landscape = false; //设置打印方向，false纵向，true横向
            // Nothing is printed here. The caller decides whether to preview or print the returned
            // document.
            return pd;
        } 
        /// <summary>
        /// Fills CurTicket with fixed sample amounts and grids for the current MDCType and returns
        /// the same object. A grid is built only for the section the type uses.
        /// </summary>
        public Ticket TestSetTicket()
        {
            // Amounts are set as preformatted strings, because the handlers pad and print Ticket's
            // strings directly.
            CurTicket.Pay = "8.00";
            CurTicket.RealPay = "8.00";
            CurTicket.Givesmall = "0.00";
            CurTicket.SumFraction = "5.00";
            // LoginID fills the cashier slot on every layout.
            CurTicket.LoginID = "0";
            CurTicket.PayWay = "现金";
            CurTicket.Fraction = "4.00";
            // LoginName is set, but this class's drawing code does not read it.
            CurTicket.LoginName = "abc";

            // Only the sections for the current MDCType are replaced. For Chs, MdcData keeps
            // whatever the passed ticket held.
            if (CurTicket.MDCType == MdcType.Chs)
            {
                // A new TicketData replaces any herbal section data the caller supplied.
                CurTicket.MdcChsData = new TicketData();
                CurTicket.MdcChsData.ConsumptionID = "Z0901110000008";
                CurTicket.MdcChsData.Data = GetTestChsMdcGrid();
                CurTicket.MdcChsData.Sum = "8.00";
                CurTicket.MdcChsData.Fraction = "3.00";
            }
            if (CurTicket.MDCType == MdcType.Mdc)
            {
                CurTicket.MdcData = new TicketData();
                CurTicket.MdcData.ConsumptionID = "X0901110000008";
                CurTicket.MdcData.Data = GetTestMdcGrid();
                CurTicket.MdcData.Sum = "8.00";
                CurTicket.MdcData.Fraction = "1.00";
            }
            if (CurTicket.MDCType == MdcType.Comm)
            {
                CurTicket.MdcData = new TicketData();
                CurTicket.MdcData.ConsumptionID = "X0901110000008";
                CurTicket.MdcData.Data = GetTestMdcGrid();
                CurTicket.MdcData.Sum = "8.00";
                CurTicket.MdcData.Fraction = "1.00";
                CurTicket.MdcChsData = new TicketData();
                CurTicket.MdcChsData.ConsumptionID = "Z0901110000008";
                CurTicket.MdcChsData.Data = GetTestChsMdcGrid();
                CurTicket.MdcChsData.Sum = "8.00";
                CurTicket.MdcChsData.Fraction = "3.00";
                // For a mixed sample, Pay and RealPay are 16.00, the sum of the two 8.00 section
                // totals.
                CurTicket.Pay = "16.00";
                CurTicket.RealPay = "16.00";
            }
            // CurTicket is the very ticket passed to TestPrint, so the caller's object now holds
            // these sample values too.
            return CurTicket;
        }

        /// <summary>
        /// Opens the drawer through CashBox using the given type and port. The type and port are
        /// stored on CashBox before OpenCashBox is called.
        /// </summary>
        public override void OpenCashBox(int boxType, string boxPort)
        {
            CashBox.BoxType = boxType;
            CashBox.BoxPort = boxPort;
            CashBox.OpenCashBox(null);
        }

        /// <summary>
        /// This printer draws with System.Drawing only, so raw text printing is a no-op and
        /// GetPrintTXT returns an empty string.
        /// </summary>
        public override void TestPrint(string txtPrint) { }
        public override string GetPrintTXT() { return ""; }
        #endregion

        #region TestData

        /// <summary>
        /// 测试数据产生，中药
        /// </summary>
        DataGridView GetTestChsMdcGrid()
        {
            // Column names must match the cell keys the herbal handlers read: ID, Name, SellCount,
            // Unit and Amount.
            DataGridView dg = new DataGridView();
            // Columns are added by name so that the handlers' Cells["..."] lookups resolve. A name
            // with no matching column throws ArgumentException at lookup.
            dg.Columns.Add("ID", "ID");
            dg.Columns.Add("Name", "Name");
            dg.Columns.Add("SellCount", "SellCount");
            dg.Columns.Add("Unit", "Unit");
            dg.Columns.Add("Amount", "Amount");
            // The columns from here on are filled but not read by the herbal handlers.
            dg.Columns.Add("ChsMdcID", "ChsMdcID");
            dg.Columns.Add("ProductionArea", "ProductionArea");
            dg.Columns.Add("Standards", "Standards");
            dg.Columns.Add("PriceName", "PriceName");
            dg.Columns.Add("OutPrice", "OutPrice");
            dg.Columns.Add("Discount", "Discount");
            dg.Columns.Add("Fraction", "Fraction");
            dg.Columns.Add("SUM", "SUM");
            dg.Columns.Add("Location", "Location");
            dg.Columns.Add("Type", "Type");

            // Four herbs give two lines on 78 mm and one line on 120 mm, which exercises the
            // multi-column layouts.
            dg.RowCount = 4;
            // ID prints as the number before the herb name.
            dg.Rows[0].Cells["ID"].Value = 1;
            dg.Rows[0].Cells["Name"].Value = "黄连";
            dg.Rows[0].Cells["SellCount"].Value = 5;
            dg.Rows[0].Cells["Unit"].Value = "g";
            // Amount is the dose count. With detail off, row 0's value of 1 is what prints.
            dg.Rows[0].Cells["Amount"].Value = 1;
            dg.Rows[0].Cells["ChsMdcID"].Value = 212;
            dg.Rows[0].Cells["ProductionArea"].Value = "四川";
            dg.Rows[0].Cells["Standards"].Value = "g";
            dg.Rows[0].Cells["PriceName"].Value = "零售价";
            dg.Rows[0].Cells["OutPrice"].Value = "0.0021";
            dg.Rows[0].Cells["Discount"].Value = 90;
            dg.Rows[0].Cells["Fraction"].Value = 1;
            dg.Rows[0].Cells["SUM"].Value = "1.00";
            dg.Rows[0].Cells["Location"].Value = "F20";
            dg.Rows[0].Cells["Type"].Value = "清热药";

            dg.Rows[1].Cells["ID"].Value = 2;
            dg.Rows[1].Cells["Name"].Value = "黄柏";
            dg.Rows[1].Cells["SellCount"].Value = 10;
            dg.Rows[1].Cells["Unit"].Value = "g";
            dg.Rows[1].Cells["Amount"].Value = 1;
            dg.Rows[1].Cells["ChsMdcID"].Value = 213;
            dg.Rows[1].Cells["ProductionArea"].Value = "四川";
            dg.Rows[1].Cells["Standards"].Value = "g";
            dg.Rows[1].Cells["PriceName"].Value = "零售价";
            dg.Rows[1].Cells["OutPrice"].Value = "0.0022";
            dg.Rows[1].Cells["Discount"].Value = 90;
            dg.Rows[1].Cells["Fraction"].Value = 1;
            dg.Rows[1].Cells["SUM"].Value = "1.40";
            dg.Rows[1].Cells["Location"].Value = "F21";
            dg.Rows[1].Cells["Type"].Value = "清热药";

            dg.Rows[2].Cells["ID"].Value = 3;
            dg.Rows[2].Cells["Name"].Value = "黄芩";
            dg.Rows[2].Cells["SellCount"].Value = 20;
            dg.Rows[2].Cells["Unit"].Value = "g";
            dg.Rows[2].Cells["Amount"].Value = 1;
            dg.Rows[2].Cells["ChsMdcID"].Value = 214;
            dg.Rows[2].Cells["ProductionArea"].Value = "四川";
            dg.Rows[2].Cells["Standards"].Value = "g";
            dg.Rows[2].Cells["PriceName"].Value = "零售价";
            dg.Rows[2].Cells["OutPrice"].Value = "0.032";
            dg.Rows[2].Cells["Discount"].Value = 90;
            dg.Rows[2].Cells["Fraction"].Value = 1;
            dg.Rows[2].Cells["SUM"].Value = "2.50";
            dg.Rows[2].Cells["Location"].Value = "F26";
            dg.Rows[2].Cells["Type"].Value = "清热药";

            dg.Rows[3].Cells["ID"].Value = 4;
            dg.Rows[3].Cells["Name"].Value = "大黄";
            dg.Rows[3].Cells["SellCount"].Value = 30;
            dg.Rows[3].Cells["Unit"].Value = "g";
            dg.Rows[3].Cells["Amount"].Value = 1;
            dg.Rows[3].Cells["ChsMdcID"].Value = 212;
            dg.Rows[3].Cells["ProductionArea"].Value = "四川";
            dg.Rows[3].Cells["Standards"].Value = "g";
            dg.Rows[3].Cells["PriceName"].Value = "零售价";
            dg.Rows[3].Cells["OutPrice"].Value = "0.34";
            dg.Rows[3].Cells["Discount"].Value = 90;
            dg.Rows[3].Cells["Fraction"].Value = 1;
            dg.Rows[3].Cells["SUM"].Value = "1.00";
            dg.Rows[3].Cells["Location"].Value = "L20";
            dg.Rows[3].Cells["Type"].Value = "清热药";
            return dg;
        }

        /// <summary>
        /// 测试数据产生，西药
        /// </summary>
        DataGridView GetTestMdcGrid()
        {
            // Column names must match the keys read by the Western handlers, including
            // EffectiveDate, BatchNumber, ProductionFactory, Standards, OutPrice and SUM.
            DataGridView dg = new DataGridView();
            // Standards, BatchNumber, EffectiveDate and ProductionFactory supply the third field
            // and extra lines that vary by style.
            dg.Columns.Add("ID", "ID");
            dg.Columns.Add("Name", "Name");
            dg.Columns.Add("SellCount", "SellCount");
            dg.Columns.Add("Unit", "Unit");
            dg.Columns.Add("Standards", "Standards");
            dg.Columns.Add("BatchNumber", "BatchNumber");
            dg.Columns.Add("EffectiveDate", "EffectiveDate");
            dg.Columns.Add("ProductionFactory", "ProductionFactory");
            dg.Columns.Add("OutPrice", "OutPrice");
            dg.Columns.Add("SUM", "SUM");
            // IDCode through Type are carried in the grid but not drawn by these handlers.
            dg.Columns.Add("IDCode", "IDCode");
            dg.Columns.Add("BarCode", "BarCode");
            dg.Columns.Add("SupervisionCode", "SupervisionCode");
            dg.Columns.Add("LicenseTitle", "LicenseTitle");
            dg.Columns.Add("PriceName", "PriceName");
            dg.Columns.Add("Discount", "Discount"); 
            dg.Columns.Add("Fraction", "Fraction"); 
            dg.Columns.Add("Location", "Location");
            dg.Columns.Add("Type", "Type");

            // Two rows are enough to show a multi-line style. On 58 mm, style 3 adds six lines for
            // them.
            dg.RowCount = 2;
            dg.Rows[0].Cells["ID"].Value = 1;
            dg.Rows[0].Cells["Name"].Value = "三九感冒";
            dg.Rows[0].Cells["SellCount"].Value = 1;
            dg.Rows[0].Cells["Unit"].Value = "瓶";
            dg.Rows[0].Cells["ProductionFactory"].Value = "三九制药";
            dg.Rows[0].Cells["Standards"].Value = "200ml";
            // EffectiveDate is stored as a string and parsed by Convert.ToDateTime in the
            // handlers, so it must be a parseable date.
            dg.Rows[0].Cells["EffectiveDate"].Value = "2014-6-8";
            // BatchNumber shows on the name line in style 1 and on the second line in style 3.
            dg.Rows[0].Cells["BatchNumber"].Value = "20080808";
            dg.Rows[0].Cells["OutPrice"].Value = "2.00";
            dg.Rows[0].Cells["SUM"].Value = "2.00";
            dg.Rows[0].Cells["IDCode"].Value = "4545332";
            dg.Rows[0].Cells["BarCode"].Value = "63233456000932";
            dg.Rows[0].Cells["SupervisionCode"].Value = "300022344411222";
            dg.Rows[0].Cells["LicenseTitle"].Value = "国药准字Ｚ１２６４３８";
            dg.Rows[0].Cells["PriceName"].Value = "零售价";
            dg.Rows[0].Cells["Discount"].Value = "70";
            dg.Rows[0].Cells["Fraction"].Value = "2.00";
            dg.Rows[0].Cells["Location"].Value = "S4";
            dg.Rows[0].Cells["Type"].Value = "感冒类";

            dg.Rows[1].Cells["ID"].Value = 2;
            dg.Rows[1].Cells["Name"].Value = "诺氟沙星胶囊";
            dg.Rows[1].Cells["SellCount"].Value = 1;
            dg.Rows[1].Cells["Unit"].Value = "盒";
            dg.Rows[1].Cells["ProductionFactory"].Value = "陕西龙康医药有限公司";
            dg.Rows[1].Cells["BatchNumber"].Value = "20060606";
            // 2012-12-18 is after 2000-01-01, so it prints as 2012.12.18.
            dg.Rows[1].Cells["EffectiveDate"].Value = "2012-12-18";
            dg.Rows[1].Cells["Standards"].Value = "01g*12粒/板*2板";
            dg.Rows[1].Cells["OutPrice"].Value = "6.00";
            dg.Rows[1].Cells["SUM"].Value = "6.00";
            dg.Rows[1].Cells["IDCode"].Value = "4545332";
            dg.Rows[1].Cells["BarCode"].Value = "93233456000928";
            dg.Rows[1].Cells["SupervisionCode"].Value = "800022344411256";
            dg.Rows[1].Cells["LicenseTitle"].Value = "国药准字Z23543333";
            dg.Rows[1].Cells["PriceName"].Value = "零售价";
            dg.Rows[1].Cells["Discount"].Value = "100";
            dg.Rows[1].Cells["Fraction"].Value = "2.00";
            dg.Rows[1].Cells["Location"].Value = "4Ｌ";
            dg.Rows[1].Cells["Type"].Value = "消炎类";
            return dg;
        }
        #endregion

        #region CommFunc 公共函数

        /// <summary>
        /// Ceiling division: the number of printed lines needed to hold count entries laid out mode
        /// to a line. For example, 5 herbs two to a line gives 5 / 2 = 2 with remainder 1, so 3
        /// lines. A count of 0 gives 0. mode must not be 0, because the division would throw.
        /// </summary>
        private int GetLine(int count, int mode)
        {
            // Integer division truncates. For example, 9 / 4 = 2.
            int intRet = count / mode;
            // A leftover partial line still takes a full line of paper, so any remainder adds one.
            if (count % mode == 0)
            {
                // Exact multiples need no extra line. For example, GetLine(8, 4) = 2.
                return intRet;
            }
            else
            {
                return intRet + 1;
            }
        }
        #endregion

    }
}
