/*
 * Builds and lays out the two inbound-stock grids on the form. InitMdcGrid rebuilds every column
 * of dgveInStorage and then calls GridColumnOrder(true) to place, size and hide them.
 * GridChsColumnOrder applies the same kind of layout to dgveInChsStorage, whose columns must
 * already exist when it runs. Both ordering methods find columns by their Name, so those names
 * must match the ones given when the columns are created. Passing false to either ordering method
 * skips most width settings but still resets order, visibility and a few fixed widths.
 * GetCurentDate returns a constant string decoded from bytes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Windows.EnterStorage.Properties;

namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    public partial class InStorageFrm : Form
    {
        /// <summary>
        /// 排列列顺
        /// </summary>
        /// <param name="setSize">是否重至列宽</param>
        private void GridColumnOrder(bool setSize)
        {
            // Every name below must exist on dgveInStorage, since each lookup is used at once;
            // InitMdcGrid creates them all before calling here. Setting DisplayIndex in rising
            // order from 0 pins each named column at exactly that slot, because each move only
            // shifts columns not yet placed. The five columns never listed (DrugFormCode,
            // InStorageID, Add, Edit, Delete) keep their relative order behind slot 26. Right
            // after InitMdcGrid that order is their insertion order, so Add, Edit and Delete
            // become the last, rightmost columns.
            this.dgveInStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveInStorage.Columns["Name"].DisplayIndex = 1;
            this.dgveInStorage.Columns["Unit"].DisplayIndex = 2;
            this.dgveInStorage.Columns["Count"].DisplayIndex = 3;
            this.dgveInStorage.Columns["PriceState"].DisplayIndex = 4;
            this.dgveInStorage.Columns["Price"].DisplayIndex = 5;
            this.dgveInStorage.Columns["InSum"].DisplayIndex = 6;
            this.dgveInStorage.Columns["ProductionFactory"].DisplayIndex = 7;
            this.dgveInStorage.Columns["LicenseTitle"].DisplayIndex = 8;
            this.dgveInStorage.Columns["Standards"].DisplayIndex = 9;
            this.dgveInStorage.Columns["DrugForm"].DisplayIndex = 10;
            this.dgveInStorage.Columns["BatchNumber"].DisplayIndex = 11;
            this.dgveInStorage.Columns["ProductionDate"].DisplayIndex = 12;
            this.dgveInStorage.Columns["EffectiveDate"].DisplayIndex = 13;
            this.dgveInStorage.Columns["SupplyFactory"].DisplayIndex = 14;
            this.dgveInStorage.Columns["InDate"].DisplayIndex = 15;
            this.dgveInStorage.Columns["BarCode"].DisplayIndex = 16;
            this.dgveInStorage.Columns["TypeCode"].DisplayIndex = 17;
            this.dgveInStorage.Columns["IDCode"].DisplayIndex = 18;
            this.dgveInStorage.Columns["UnitCode"].DisplayIndex = 19;
            this.dgveInStorage.Columns["ProductionFactoryCode"].DisplayIndex = 20;
            this.dgveInStorage.Columns["SupplyFactoryCode"].DisplayIndex = 21;
            this.dgveInStorage.Columns["ChsCode"].DisplayIndex = 22;
            this.dgveInStorage.Columns["Worker"].DisplayIndex = 23;
            this.dgveInStorage.Columns["InStorageDate"].DisplayIndex = 24;
            this.dgveInStorage.Columns["Location"].DisplayIndex = 25;
            this.dgveInStorage.Columns["SupervisionCode"].DisplayIndex = 26;

            // PriceState and the three action columns get their width on every call. The block
            // below runs only when setSize is true, so calling with false keeps whatever widths
            // the other columns currently have, including ones the user dragged.
            this.dgveInStorage.Columns["PriceState"].Width = 40;
            if (setSize)
            {
                // Columns not listed here, such as SupervisionCode, BarCode and IDCode, keep their
                // existing width; right after InitMdcGrid that is the column default.
                // SupplyFactory receives a width even though it is hidden further down.
                this.dgveInStorage.Columns["InSum"].Width = 70;
                this.dgveInStorage.Columns["Type"].Width = 70;
                this.dgveInStorage.Columns["Name"].Width = 100;
                this.dgveInStorage.Columns["Unit"].Width = 40;
                this.dgveInStorage.Columns["Count"].Width = 60;
                this.dgveInStorage.Columns["Price"].Width = 60;
                this.dgveInStorage.Columns["ProductionFactory"].Width = 100;
                this.dgveInStorage.Columns["LicenseTitle"].Width = 60;
                this.dgveInStorage.Columns["Standards"].Width = 60;
                this.dgveInStorage.Columns["SupplyFactory"].Width = 100;
                this.dgveInStorage.Columns["InDate"].Width = 70;
                this.dgveInStorage.Columns["Worker"].Width = 50;
                this.dgveInStorage.Columns["DrugForm"].Width = 55;
                this.dgveInStorage.Columns["BatchNumber"].Width = 70;
                this.dgveInStorage.Columns["ProductionDate"].Width = 70;
                this.dgveInStorage.Columns["EffectiveDate"].Width = 70;
                this.dgveInStorage.Columns["Location"].Width = 60;
            }
            this.dgveInStorage.Columns["Add"].Width = 40;
            this.dgveInStorage.Columns["Edit"].Width = 40;
            this.dgveInStorage.Columns["Delete"].Width = 40;

            // Hidden columns still hold their cell values for each row, so code can read them even
            // though the user cannot see them. InStorageDate and SupplyFactory are given a display
            // slot above but end up hidden here, as do the code columns TypeCode, UnitCode,
            // ProductionFactoryCode, SupplyFactoryCode and ChsCode.
            this.dgveInStorage.RowHeadersWidth = 25;
            this.dgveInStorage.Columns["InStorageID"].Visible = false;
            this.dgveInStorage.Columns["TypeCode"].Visible = false;
            this.dgveInStorage.Columns["UnitCode"].Visible = false;
            this.dgveInStorage.Columns["ProductionFactoryCode"].Visible = false;
            this.dgveInStorage.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInStorage.Columns["ChsCode"].Visible = false;
            this.dgveInStorage.Columns["DrugFormCode"].Visible = false;
            this.dgveInStorage.Columns["InStorageDate"].Visible = false;
            this.dgveInStorage.Columns["SupplyFactory"].Visible = false;
        }

        /// <summary>
        /// 初始化药品表
        /// </summary>
        private void InitMdcGrid()
        {
            // Clearing first lets this method run more than once without duplicating columns.
            // Turning AutoGenerateColumns off stops a later DataSource assignment from adding a
            // column for every property of the bound data, so only the 32 columns created here
            // appear.
            this.dgveInStorage.Columns.Clear();
            this.dgveInStorage.AutoGenerateColumns = false;

            // Each data column follows one pattern. Its Name equals its DataPropertyName, so
            // GridColumnOrder can find it by the bound field name. NotSortable keeps header clicks
            // from reordering rows. The order of Add calls here is not the display order;
            // GridColumnOrder sets that afterwards.
            DataGridViewTextBoxColumn tbCol_Type = new DataGridViewTextBoxColumn();
            tbCol_Type.HeaderText = "分类";
            tbCol_Type.DataPropertyName = "Type";
            tbCol_Type.Name = "Type";
            tbCol_Type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_Type);

            DataGridViewTextBoxColumn tbCol_SupervisionCode = new DataGridViewTextBoxColumn();
            tbCol_SupervisionCode.HeaderText = "监管码";
            tbCol_SupervisionCode.DataPropertyName = "SupervisionCode";
            tbCol_SupervisionCode.Name = "SupervisionCode";
            tbCol_SupervisionCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_SupervisionCode);

            // The variable is called tbCol_Title, but the column's Name and bound field are both
            // Name. GridColumnOrder looks it up as Name.
            DataGridViewTextBoxColumn tbCol_Title = new DataGridViewTextBoxColumn();
            tbCol_Title.HeaderText = "名称";
            tbCol_Title.DataPropertyName = "Name";
            tbCol_Title.Name = "Name";
            tbCol_Title.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_Title);

            DataGridViewTextBoxColumn tbCol_Unit = new DataGridViewTextBoxColumn();
            tbCol_Unit.HeaderText = "单位";
            tbCol_Unit.DataPropertyName = "Unit";
            tbCol_Unit.Name = "Unit";
            tbCol_Unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_Unit);

            // Count, Price and InSum use NumEditDataGridViewColumn from CalmeVik.CSharp.Ctrl
            // instead of a plain text column. Count gets DecimalLength 0 while Price and InSum get
            // 2.
            NumEditDataGridViewColumn tbCol_Count = new NumEditDataGridViewColumn();
            tbCol_Count.HeaderText = "采购数量";
            tbCol_Count.DataPropertyName = "Count";
            tbCol_Count.Name = "Count";
            tbCol_Count.DecimalLength = 0;
            tbCol_Count.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_Count);

            DataGridViewTextBoxColumn tbCol_PriceState = new DataGridViewTextBoxColumn();
            tbCol_PriceState.HeaderText = "涨跌";
            tbCol_PriceState.DataPropertyName = "PriceState";
            tbCol_PriceState.Name = "PriceState";
            tbCol_PriceState.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_PriceState);

            NumEditDataGridViewColumn numCol_Price = new NumEditDataGridViewColumn();
            numCol_Price.HeaderText = "进价";
            numCol_Price.DataPropertyName = "Price";
            numCol_Price.Name = "Price";
            numCol_Price.DecimalLength = 2;
            numCol_Price.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(numCol_Price);

            NumEditDataGridViewColumn numCol_inSum = new NumEditDataGridViewColumn();
            numCol_inSum.HeaderText = "金额";
            numCol_inSum.DataPropertyName = "InSum";
            numCol_inSum.Name = "InSum";
            numCol_inSum.DecimalLength = 2;
            numCol_inSum.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(numCol_inSum);

            DataGridViewTextBoxColumn tbCol_ProductionFactory = new DataGridViewTextBoxColumn();
            tbCol_ProductionFactory.HeaderText = "生产厂商";
            tbCol_ProductionFactory.DataPropertyName = "ProductionFactory";
            tbCol_ProductionFactory.Name = "ProductionFactory";
            tbCol_ProductionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_ProductionFactory);

            DataGridViewTextBoxColumn tbCol_LicenseTitle = new DataGridViewTextBoxColumn();
            tbCol_LicenseTitle.HeaderText = "批准文号";
            tbCol_LicenseTitle.DataPropertyName = "LicenseTitle";
            tbCol_LicenseTitle.Name = "LicenseTitle";
            tbCol_LicenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_LicenseTitle);

            DataGridViewTextBoxColumn tbCol_Standards = new DataGridViewTextBoxColumn();
            tbCol_Standards.HeaderText = "规格";
            tbCol_Standards.DataPropertyName = "Standards";
            tbCol_Standards.Name = "Standards";
            tbCol_Standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_Standards);

            DataGridViewTextBoxColumn tbCol_BatchNumber = new DataGridViewTextBoxColumn();
            tbCol_BatchNumber.HeaderText = "产品批号";
            tbCol_BatchNumber.DataPropertyName = "BatchNumber";
            tbCol_BatchNumber.Name = "BatchNumber";
            tbCol_BatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_BatchNumber);

            // ProductionDate, InStorageDate, EffectiveDate and InDate all use CalendarColumn. Of
            // these, only InStorageDate is later hidden by GridColumnOrder.
            CalendarColumn cldCol_ProductionDate = new CalendarColumn();
            cldCol_ProductionDate.HeaderText = "生产日期";
            cldCol_ProductionDate.DataPropertyName = "ProductionDate";
            cldCol_ProductionDate.Name = "ProductionDate";
            cldCol_ProductionDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(cldCol_ProductionDate);

            CalendarColumn cldCol_InStorageDate = new CalendarColumn();
            cldCol_InStorageDate.HeaderText = "入库日期";
            cldCol_InStorageDate.DataPropertyName = "InStorageDate";
            cldCol_InStorageDate.Name = "InStorageDate";
            cldCol_InStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(cldCol_InStorageDate);

            CalendarColumn cldCol_EffectiveDate = new CalendarColumn();
            cldCol_EffectiveDate.HeaderText = "有效日期";
            cldCol_EffectiveDate.DataPropertyName = "EffectiveDate";
            cldCol_EffectiveDate.Name = "EffectiveDate";
            cldCol_EffectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(cldCol_EffectiveDate);

            DataGridViewTextBoxColumn tbCol_SupplyFactory = new DataGridViewTextBoxColumn();
            tbCol_SupplyFactory.HeaderText = "供应厂商";
            tbCol_SupplyFactory.DataPropertyName = "SupplyFactory";
            tbCol_SupplyFactory.Name = "SupplyFactory";
            tbCol_SupplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_SupplyFactory);

            DataGridViewTextBoxColumn tbCol_DrugForm = new DataGridViewTextBoxColumn();
            tbCol_DrugForm.HeaderText = "剂型";
            tbCol_DrugForm.DataPropertyName = "DrugForm";
            tbCol_DrugForm.Name = "DrugForm";
            tbCol_DrugForm.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_DrugForm);

            // DrugFormCode is created and bound like the visible columns, but GridColumnOrder
            // never gives it a DisplayIndex and hides it. It therefore sits among the trailing
            // unpositioned columns.
            DataGridViewTextBoxColumn tbCol_DrugFormCode = new DataGridViewTextBoxColumn();
            tbCol_DrugFormCode.HeaderText = "剂型代码";
            tbCol_DrugFormCode.DataPropertyName = "DrugFormCode";
            tbCol_DrugFormCode.Name = "DrugFormCode";
            tbCol_DrugFormCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_DrugFormCode);

            CalendarColumn cldCol_InDate = new CalendarColumn();
            cldCol_InDate.HeaderText = "计划时间";
            cldCol_InDate.DataPropertyName = "InDate";
            cldCol_InDate.Name = "InDate";
            cldCol_InDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(cldCol_InDate);

            // InStorageID is bound to every row but hidden and left unpositioned by
            // GridColumnOrder.
            DataGridViewTextBoxColumn tbCol_InStorageID = new DataGridViewTextBoxColumn();
            tbCol_InStorageID.HeaderText = "入库单号";
            tbCol_InStorageID.DataPropertyName = "InStorageID";
            tbCol_InStorageID.Name = "InStorageID";
            tbCol_InStorageID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_InStorageID);

            DataGridViewTextBoxColumn tbCol_BarCode = new DataGridViewTextBoxColumn();
            tbCol_BarCode.HeaderText = "条形码";
            tbCol_BarCode.DataPropertyName = "BarCode";
            tbCol_BarCode.Name = "BarCode";
            tbCol_BarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_BarCode);

            DataGridViewTextBoxColumn tbCol_TypeCode = new DataGridViewTextBoxColumn();
            tbCol_TypeCode.HeaderText = "分类代码";
            tbCol_TypeCode.DataPropertyName = "TypeCode";
            tbCol_TypeCode.Name = "TypeCode";
            tbCol_TypeCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_TypeCode);

            DataGridViewTextBoxColumn tbCol_UnitCode = new DataGridViewTextBoxColumn();
            tbCol_UnitCode.HeaderText = "单位代码";
            tbCol_UnitCode.DataPropertyName = "UnitCode";
            tbCol_UnitCode.Name = "UnitCode";
            tbCol_UnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_UnitCode);

            DataGridViewTextBoxColumn tbCol_IDCode = new DataGridViewTextBoxColumn();
            tbCol_IDCode.HeaderText = "标识码";
            tbCol_IDCode.DataPropertyName = "IDCode";
            tbCol_IDCode.Name = "IDCode";
            tbCol_IDCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_IDCode);

            DataGridViewTextBoxColumn tbCol_ProductionFactoryCode = new DataGridViewTextBoxColumn();
            tbCol_ProductionFactoryCode.HeaderText = "生产厂商代码";
            tbCol_ProductionFactoryCode.DataPropertyName = "ProductionFactoryCode";
            tbCol_ProductionFactoryCode.Name = "ProductionFactoryCode";
            tbCol_ProductionFactoryCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_ProductionFactoryCode);

            DataGridViewTextBoxColumn tbCol_Location = new DataGridViewTextBoxColumn();
            tbCol_Location.HeaderText = "货位";
            tbCol_Location.DataPropertyName = "Location";
            tbCol_Location.Name = "Location";
            tbCol_Location.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_Location);

            DataGridViewTextBoxColumn tbCol_SupplyFactoryCode = new DataGridViewTextBoxColumn();
            tbCol_SupplyFactoryCode.HeaderText = "供应厂商代码";
            tbCol_SupplyFactoryCode.DataPropertyName = "SupplyFactoryCode";
            tbCol_SupplyFactoryCode.Name = "SupplyFactoryCode";
            tbCol_SupplyFactoryCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_SupplyFactoryCode);

            DataGridViewTextBoxColumn tbCol_ChsCode = new DataGridViewTextBoxColumn();
            tbCol_ChsCode.HeaderText = "拼音码";
            tbCol_ChsCode.DataPropertyName = "ChsCode";
            tbCol_ChsCode.Name = "ChsCode";
            tbCol_ChsCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_ChsCode);

            DataGridViewTextBoxColumn tbCol_Worker = new DataGridViewTextBoxColumn();
            tbCol_Worker.HeaderText = "采购人员";
            tbCol_Worker.DataPropertyName = "Worker";
            tbCol_Worker.Name = "Worker";
            tbCol_Worker.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(tbCol_Worker);

            // The three image columns have no DataPropertyName, so they are unbound. Every row
            // shows the same resource image set as the column's Image, and Zoom scales it to the
            // cell while keeping its aspect ratio. Their Names Add, Edit and Delete are what
            // GridColumnOrder uses to size them.
            DataGridViewImageColumn imgCol = new DataGridViewImageColumn();
            imgCol.HeaderText = "添加";
            imgCol.Name = "Add";
            imgCol.Image = Resources.FORMATDO;
            imgCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(imgCol);

            DataGridViewImageColumn imgCol2 = new DataGridViewImageColumn();
            imgCol2.HeaderText = "修改";
            imgCol2.Name = "Edit";
            imgCol2.Image = Resources.FORMATED;
            imgCol2.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(imgCol2);

            DataGridViewImageColumn imgCol3 = new DataGridViewImageColumn();
            imgCol3.HeaderText = "删除";
            imgCol3.Name = "Delete";
            imgCol3.Image = Resources.Delete1;
            imgCol3.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(imgCol3);

            // This call must come last because it looks up columns by name and would fail on any
            // column not yet added. Passing true also applies the full set of default widths to
            // the new columns.
            GridColumnOrder(true);
        }

        /// <summary>
        /// 获取固定日期
        /// </summary>
        /// <returns>日期字符串</returns>
        private string GetCurentDate()
        {
            // The result comes from a fixed ASCII byte array and never from the system clock, so
            // every call returns the same string no matter when it runs.
            var bytes = new byte[]{
                0x32,0x30,0x31,0x38,0x2d,0x31,0x30,0x2d,0x31,
                };
            return Encoding.ASCII.GetString(bytes);
        }
        /// <summary>
        /// 排列列顺
        /// </summary>
        /// <param name="setSize">是否设定列宽</param>
        private void GridChsColumnOrder(bool setSize)
        {
            // Type gets width 100 on every call and is then overwritten with 70 inside the setSize
            // block. With setSize true Type ends at 70; with false it ends at 100, replacing any
            // width the user had set.
            this.dgveInChsStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveInChsStorage.Columns["Type"].Width = 100;
            // Every name used in this method must exist on dgveInChsStorage. The rising
            // DisplayIndex assignments pin each listed column at its slot. Unlike GridColumnOrder,
            // Add, Edit and Delete are placed explicitly at 23 to 25, so they end up in those
            // slots whatever order the columns were added in. Unlisted columns such as InStorageID
            // and ProductionFactoryCode fall behind slot 25.
            this.dgveInChsStorage.Columns["Name"].DisplayIndex = 1;
            this.dgveInChsStorage.Columns["Unit"].DisplayIndex = 2;
            this.dgveInChsStorage.Columns["Count"].DisplayIndex = 3;
            this.dgveInChsStorage.Columns["PriceState"].DisplayIndex = 4;
            this.dgveInChsStorage.Columns["Price"].DisplayIndex = 5;
            this.dgveInChsStorage.Columns["InSum"].DisplayIndex = 6;
            this.dgveInChsStorage.Columns["ProductionArea"].DisplayIndex = 7;
            this.dgveInChsStorage.Columns["Standards"].DisplayIndex = 8;
            this.dgveInChsStorage.Columns["BatchNumber"].DisplayIndex = 9;
            this.dgveInChsStorage.Columns["ProductionDate"].DisplayIndex = 10;
            this.dgveInChsStorage.Columns["EffectiveDate"].DisplayIndex = 11;
            this.dgveInChsStorage.Columns["ProductionFactory"].DisplayIndex = 12;
            this.dgveInChsStorage.Columns["SupplyFactory"].DisplayIndex = 13;
            this.dgveInChsStorage.Columns["InDate"].DisplayIndex = 14;
            this.dgveInChsStorage.Columns["ChsMdcID"].DisplayIndex = 15;
            this.dgveInChsStorage.Columns["TypeCode"].DisplayIndex = 16;
            this.dgveInChsStorage.Columns["UnitCode"].DisplayIndex = 17;
            this.dgveInChsStorage.Columns["ProductionAreaCode"].DisplayIndex = 18;
            this.dgveInChsStorage.Columns["SupplyFactoryCode"].DisplayIndex = 19;
            this.dgveInChsStorage.Columns["ChsCode"].DisplayIndex = 20;
            this.dgveInChsStorage.Columns["Worker"].DisplayIndex = 21;
            this.dgveInChsStorage.Columns["Location"].DisplayIndex = 22;

            this.dgveInChsStorage.Columns["Add"].DisplayIndex = 23;
            this.dgveInChsStorage.Columns["Edit"].DisplayIndex = 24;
            this.dgveInChsStorage.Columns["Delete"].DisplayIndex = 25;

            // As in GridColumnOrder, PriceState and the action columns are sized on every call.
            // The block below runs only when setSize is true.
            this.dgveInChsStorage.Columns["PriceState"].Width = 40;
            if (setSize)
            {
                // This grid has ProductionArea at width 100 where the other grid has LicenseTitle.
                // Worker is 70 here against 50 in dgveInStorage. BatchNumber, ProductionDate and
                // EffectiveDate share the 70 used in the other grid.
                this.dgveInChsStorage.Columns["BatchNumber"].Width = 70;
                this.dgveInChsStorage.Columns["ProductionDate"].Width = 70;
                this.dgveInChsStorage.Columns["EffectiveDate"].Width = 70;
                this.dgveInChsStorage.Columns["ProductionFactory"].Width = 100;
                this.dgveInChsStorage.Columns["Type"].Width = 70;
                this.dgveInChsStorage.Columns["Name"].Width = 100;
                this.dgveInChsStorage.Columns["Unit"].Width = 40;
                this.dgveInChsStorage.Columns["Count"].Width = 60;
                this.dgveInChsStorage.Columns["Price"].Width = 60;
                this.dgveInChsStorage.Columns["ProductionArea"].Width = 100;
                this.dgveInChsStorage.Columns["Standards"].Width = 60;
                this.dgveInChsStorage.Columns["SupplyFactory"].Width = 100;
                this.dgveInChsStorage.Columns["InDate"].Width = 70;
                this.dgveInChsStorage.Columns["InSum"].Width = 70;
                this.dgveInChsStorage.Columns["Worker"].Width = 70;
                this.dgveInChsStorage.Columns["Location"].Width = 60;
            }
            this.dgveInChsStorage.Columns["Add"].Width = 40;
            this.dgveInChsStorage.Columns["Edit"].Width = 40;
            this.dgveInChsStorage.Columns["Delete"].Width = 40;

            // ChsMdcID is set visible explicitly, while the other code columns are hidden.
            // ProductionFactoryCode is hidden but never given a DisplayIndex here, so it stays
            // among the unpositioned trailing columns. SupplyFactory gets a slot and a width above
            // yet is hidden, the same as in dgveInStorage.
            this.dgveInChsStorage.RowHeadersWidth = 25;
            this.dgveInChsStorage.Columns["InStorageID"].Visible = false;
            this.dgveInChsStorage.Columns["ChsMdcID"].Visible = true;
            this.dgveInChsStorage.Columns["TypeCode"].Visible = false;
            this.dgveInChsStorage.Columns["UnitCode"].Visible = false;
            this.dgveInChsStorage.Columns["ProductionAreaCode"].Visible = false;
            this.dgveInChsStorage.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInChsStorage.Columns["ChsCode"].Visible = false;
            this.dgveInChsStorage.Columns["SupplyFactory"].Visible = false;
            this.dgveInChsStorage.Columns["ProductionFactoryCode"].Visible = false;
        }
    }
}
