/*
 * Edits one herbal-medicine stock-intake entry in a modal dialog that runs in one of two modes,
 * chosen by the constructor's isCreate flag. In edit mode the form is shortened and offers only
 * the pending save, which turns the fields into an InChsStorage record. That record either updates
 * the pending row found by its original ID, name and entry number, or is inserted as a new one. In
 * create mode the sale-price grid and storage-limit group stay visible, and approval runs
 * InChsStorage(), which writes the storage record, prices, batch and history through the facades
 * and then removes the pending entry. The controls hold the shared state: hidden boxes keep the
 * original keys and the entry number, and each code picker keeps its chosen code in Tag, which
 * every ToUI converter reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;

namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    /// <summary>
    /// 中药入库
    /// </summary>
    public class InChsStorageEdit : Form
    {
        #region 成员变量

        private const string ID_FORMAT = "00000000";
        /// <summary>
        /// Written into any production or expiry date left blank; when loading, this value and the
        /// DateTime default both count as no date.
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01"; //系统默认时间
        private IContainer components = null;

        /// <summary>
        /// Replaced by the constructor's argument; its InStorageItem flag both shows btnOK in Init
        /// and is checked again inside btnOK_Click.
        /// </summary>
        private InStoragePermission inStoragePermission = new InStoragePermission();
        private TextBoxComm mcbName;
        private EditNumBox nebCount;
        private TextBoxComm txtStandards;
        private DateTimePicker dtpInDate;
        private GroupBox gpbInfo;
        private Label lblID;
        private Label lblStandards;
        private Label lblTypeCode;
        private Label lblName;
        private Label lblProductionFactory;
        private TextBoxComm txtWorker;
        private Label lblWorker;
        private TextBoxComm txtChsMdcID;
        private TextBoxComm txtChsCode;
        private Label lblUnit;
        private Label lblInDate;
        private Label lblChsCode;
        private Label lblSupplyFactory;
        private EditNumBox nebPrice;
        private GroupBox gpbInBatch;
        private Label lblPrice;
        private Label lblCount;
        private Button btnCancel;
        private ImageList imlTable;
        private Button btnSave;
        private ErrorProvider error;
        private Combox cboMdcType;
        private Combox cboUnit;
        private Button btnOK;
        private Button btnMdcType;
        private ImageList imlTreeNode;
        private Button btnUnit;
        private Button btnSupplyFactory;
        private Button btnProductionArea;
        private EditNumBox nebOutPrice;
        private Label lblOutPrice;
        private GroupBox gpbMdcManage;
        private Label lblFrantion;
        private NumericUpDown txtDiscount;
        private EditNumBox txtFractionBase;
        private EditNumBox nebMinStorage;
        private EditNumBox nebMaxStorage;
        private Label lblDiscount;
        private Label lblFractionBase;
        private Label lblMinStorage;
        private Label lblMaxStorage;
        private CheckBox cboIsDiscount;
        private CheckBox cboIsFraction;
        private Label lblPriceType;
        private DataGridView dgvPrice;
        /// <summary>
        /// Hidden label holding the code of the price type ticked as current in dgvPrice;
        /// ToUIMdcChsBatch stores it as the batch's PriceCode.
        /// </summary>
        private Label lblPriceCode;
        /// <summary>
        /// Hidden label holding the entry number, which is part of the key for finding, updating
        /// and deleting the pending entry.
        /// </summary>
        private Label lblNo;
        /// <summary>
        /// Hidden copy of the name as loaded, so btnSave_Click can still find the pending row after
        /// the user renames the item.
        /// </summary>
        private TextBox txtOldName;
        private Button btnBarCode;
        /// <summary>
        /// Hidden copy of the ID as loaded; the ID validator skips the uniqueness check while the
        /// ID still equals it, and btnSave_Click uses it as a lookup key.
        /// </summary>
        private TextBox txtOldID;
        /// <summary>
        /// Public copy of the entered values, refreshed by every ToUIInChsStorage call, so whoever
        /// holds the form can read what was saved.
        /// </summary>
        public InChsStorageView CurInChsStorageView = new InChsStorageView();
        private Button btnProductionFactory;
        private Label label1;
        private InStorageFCD inStorageFCD = new InStorageFCD();
        private StorageManageFCD storageManageFCD = new StorageManageFCD();
        private DateEdit dtpEffectiveDate;
        private DateEdit dtpProductionDate;
        private TextBoxComm txtBatchNumber;
        private Label lblEffectiveDate;
        private Label lblProductionDate;
        private Label lblBatchNumber;
        /// <summary>
        /// True for new stock, which is approved with prices and limits, and false for editing a
        /// pending entry; the constructor sets it after Init, and the save, approve and Enter-key
        /// handlers read it.
        /// </summary>
        private bool IsCreate = true;
        private ComboxChsCode cboSupplyFactory;
        private ComboxChsCode cboProductionArea;
        private ComboxChsCode cboProductionFactory;
        private TextBox txtLocation;
        private Label lblLocation;

        #endregion

        #region 构造函数及主要操作

        /// <summary>
        /// Init runs ShowData before IsCreate is assigned, which works because neither reads it; in
        /// create mode the entry number that ShowData loaded is then overwritten.
        /// </summary>
        public InChsStorageEdit(InChsStorageView editInChsStorage, InStoragePermission permiss, bool isCreate)
        {
            InitializeComponent();
            inStoragePermission = permiss;
            Init(editInChsStorage);
            CheckPermission();
            IsCreate = isCreate;
            // Edit mode hides the approve button even when the permission made it visible in Init,
            // which leaves only the pending save; the price grid and management group are hidden
            // because ToUIInChsStorage does not read them.
            if (!IsCreate)//修改
            {
                //界面缩短
                this.btnOK.Visible = false;
                this.lblOutPrice.Visible = false;
                this.nebOutPrice.Visible = false;
                this.dgvPrice.Visible = false;
                this.lblPriceType.Visible = false;

                // The price, count and location boxes move into the right-hand column freed by the
                // hidden sale-price controls, lining up with the batch number, production date and
                // expiry rows.
                this.lblPrice.Location = new Point(lblSupplyFactory.Location.X, lblBatchNumber.Location.Y);
                this.nebPrice.Location = new Point(cboSupplyFactory.Location.X, txtBatchNumber.Location.Y);

                this.lblCount.Location = new Point(lblSupplyFactory.Location.X, lblProductionDate.Location.Y);
                this.nebCount.Location = new Point(cboSupplyFactory.Location.X, dtpProductionDate.Location.Y);

                this.lblLocation.Location = new Point(lblSupplyFactory.Location.X, lblEffectiveDate.Location.Y);
                this.txtLocation.Location = new Point(cboSupplyFactory.Location.X, dtpEffectiveDate.Location.Y);

                this.nebPrice.Width = txtChsCode.Width;
                this.nebCount.Width = txtChsCode.Width;
                this.txtLocation.Width = txtChsCode.Width;

                // Shrinks the batch group to end 10 pixels below the expiry box; with the sizes
                // set in InitializeComponent that is 80 + 26 + 10 = 116.
                this.gpbInBatch.Height = this.dtpEffectiveDate.Top + this.dtpEffectiveDate.Height + 10;

                // btnSave starts hidden in InitializeComponent, so the pending-save button appears
                // only in edit mode.
                this.btnSave.Visible = true;
                this.gpbMdcManage.Visible = false;

                //调整控件的位置
                int leftHight = gpbInBatch.Location.Y + gpbInBatch.Height + 10;
                // The buttons go 10 pixels below the batch group, 197 + 116 + 10 = 323 with the
                // initial sizes, and the form height becomes 323 plus twice the 44-pixel button
                // height, 411.
                btnOK.Location = new Point(btnOK.Location.X, leftHight);
                btnSave.Location = new Point(btnSave.Location.X, leftHight);
                btnCancel.Location = new Point(btnCancel.Location.X, leftHight);
                this.Height = leftHight + btnSave.Height * 2;
            }
            else
            {
                // New entries get a number made of RZ, the current yyMMdd and 000, 11 characters
                // in all, replacing whatever InStorageID ShowData put into lblNo.
                lblNo.Text = "RZ" + DateTime.Now.ToString("yyMMdd")+"000";
                // Only create mode fills the price grid, because only the approve path writes
                // prices.
                InitPrice();
            }
        }

        /// <summary>
        /// Builds the sale-price grid by hand: a read-only price-name column, an editable
        /// four-decimal price column, a current-price checkbox shown first, and a hidden price-code
        /// column that InChsStorage() reads when writing prices.
        /// </summary>
        private void InitPrice()
        {
            this.dgvPrice.Columns.Clear();
            this.dgvPrice.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvPrice.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dgvPrice.MultiSelect = false;
            this.dgvPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //添加列
            DataGridViewTextBoxColumn textCol = new DataGridViewTextBoxColumn();
            textCol.HeaderText = "价格类型";
            textCol.DataPropertyName = "PriceName";
            textCol.Name = "PriceName";
            // Name cells are coloured like headers, even when selected, so the name column reads
            // as row labels, while the editable price column is green.
            textCol.DefaultCellStyle.BackColor = this.dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            textCol.DefaultCellStyle.SelectionBackColor = this.dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            textCol.DefaultCellStyle.SelectionForeColor = Color.Black;
            textCol.ReadOnly = true;
            textCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvPrice.Columns.Add(textCol);

            NumEditDataGridViewColumn numCol = new NumEditDataGridViewColumn();
            numCol.HeaderText = "所定价格";
            numCol.DataPropertyName = "Price";
            numCol.Name = "Price";
            numCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            numCol.DefaultCellStyle.BackColor = Color.LightGreen;
            numCol.DecimalLength = 4;
            this.dgvPrice.Columns.Add(numCol);

            DataGridViewCheckBoxColumn checkCol = new DataGridViewCheckBoxColumn();
            checkCol.HeaderText = "当前售价";
            checkCol.DataPropertyName = "CurPrice";
            checkCol.Name = "CurPrice";
            checkCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvPrice.Columns.Add(checkCol);

            DataGridViewTextBoxColumn textRCol = new DataGridViewTextBoxColumn();
            textRCol.HeaderText = "价格代码";
            textRCol.DataPropertyName = "PriceCode";
            textRCol.Name = "PriceCode";
            textRCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            textRCol.ReadOnly = true;
            this.dgvPrice.Columns.Add(textRCol);

            this.dgvPrice.RowHeadersWidth = 25;//设定
            this.dgvPrice.RowHeadersVisible = false;//行标题栏不可见
            this.dgvPrice.Columns["CurPrice"].Width = 40;
            this.dgvPrice.Columns["PriceName"].Width = 70;
            this.dgvPrice.Columns["Price"].Width = 80;
            this.dgvPrice.Columns["CurPrice"].DisplayIndex = 0;
            this.dgvPrice.Columns["PriceName"].DisplayIndex = 1;
            this.dgvPrice.Columns["Price"].DisplayIndex = 2;
            this.dgvPrice.Columns["PriceCode"].Visible = false;
            // One row per price type from the facade, each seeded with price 0; rows still at 0
            // are skipped when prices are written.
            Bind[] bind = this.storageManageFCD.GetPriceType();
            dgvPrice.RowCount = bind.Length;
            for (int i = 0; i < bind.Length; i++)
            {
                dgvPrice.Rows[i].Cells["PriceName"].Value = bind[i].Name;
                dgvPrice.Rows[i].Cells["PriceCode"].Value = bind[i].Code;
                dgvPrice.Rows[i].Cells["Price"].Value = 0f;
            }

            // Assumes at least one price type. The first row is pre-ticked as current, but only
            // the grid handlers fill lblPriceType and nebOutPrice. So nebOutPrice stays at 0.0000,
            // and approval is refused as not priced until the user clicks a current-price box or
            // edits the ticked row's price.
            dgvPrice.Rows[0].Selected = true;
            dgvPrice.Rows[0].Cells["CurPrice"].Value = true;
        }

        /// <summary>
        /// 控制菜单权限
        /// </summary>
        private void CheckPermission()
        {
            // Role 0 keeps every button. Any other role with no permission rows under the Z11
            // sub-code loses the four buttons that open base-data editors for type, production
            // area, supply factory and unit; the production-factory button is not touched here.
            DataTable table = new UserFCD().GetRolePermissionSubCode(UserLogin.RoleID, "Z11");
            if (UserLogin.RoleID != 0 && table.Rows.Count <= 0)
            {
                this.btnMdcType.Enabled = false;
                this.btnProductionArea.Enabled = false;
                this.btnSupplyFactory.Enabled = false;
                this.btnUnit.Enabled = false;
            }
        }

        /// <summary>
        /// 加载中药类型
        /// </summary>
        private void LoadMdcType()
        {
            // Clearing first lets btnMdcType_Click call this again after base data was edited
            // without duplicating items; the items are Bind objects whose Code the
            // SelectedIndexChanged handler copies into Tag.
            cboMdcType.Items.Clear();
            this.cboMdcType.ValueMember = "Code";
            this.cboMdcType.DisplayMember = "Name";
            cboMdcType.Items.AddRange(CommonFCD.GetMdsChsType());
        }

        /// <summary>
        /// 加载中药单位
        /// </summary>
        private void LoadMdcUnit()
        {
            // Same reload pattern as LoadMdcType, used at start-up and after btnUnit_Click.
            cboUnit.Items.Clear();
            this.cboUnit.ValueMember = "Code";
            this.cboUnit.DisplayMember = "Name";
            cboUnit.Items.AddRange(CommonFCD.GetMdsChsUnit());
        }


        /// <summary>
        /// 初始化客户端
        /// </summary>
        /// <param name="editInChsStorage"></param>
        public void Init(InChsStorageView editInChsStorage)
        {
            // The five highlighted controls are the ones btnOK_Click insists on: ID, name, supply
            // factory, purchase price and count.
            txtChsMdcID.BackColor = GBMMSColor.Info;
            mcbName.BackColor = GBMMSColor.Info;
            cboSupplyFactory.BackColor = GBMMSColor.Info;
            nebPrice.BackColor = GBMMSColor.Info;
            nebCount.BackColor = GBMMSColor.Info;

            LoadMdcType();
            LoadMdcUnit();

            // Approval is shown only to users holding the InStorageItem permission; the
            // constructor hides it again in edit mode.
            this.btnOK.Visible = this.inStoragePermission.InStorageItem;

            ShowData(editInChsStorage);
            // The height of the three ComboxChsCode pickers is set after ShowData has filled them.
            this.cboProductionArea.Height = 20;
            this.cboSupplyFactory.Height = 20;
            this.cboProductionFactory.Height = 20;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="inChsStorage"></param>
        private void ShowData(InChsStorageView inChsStorage)
        {
            // The original ID and name are kept in hidden boxes before any editing, as keys for
            // later lookups.
            this.txtOldID.Text = txtChsMdcID.Text = inChsStorage.ChsMdcID; //中药ID
            this.txtChsCode.Text = inChsStorage.ChsCode;                   //拼音码
            // Count is shown with three decimals, so 12.5 appears as 12.500, matching nebCount's
            // three-decimal setting.
            this.nebCount.Text = inChsStorage.Count.ToString("0.000");     //采购数

            this.txtOldName.Text = this.mcbName.Text = inChsStorage.Name; //中药名称
            this.nebPrice.Text = inChsStorage.Price.ToString();           //进价
            //产地
            this.cboProductionArea.Text = inChsStorage.ProductionArea;
            // Each picker shows the stored name as text and keeps the code in Tag; the converters
            // read only Tag for codes.
            this.cboProductionArea.Tag = inChsStorage.ProductionAreaCode;
            this.txtStandards.Text = inChsStorage.Standards;
            //供应厂商
            this.cboSupplyFactory.Text = inChsStorage.SupplyFactory;
            this.cboSupplyFactory.Tag = inChsStorage.SupplyFactoryCode;
            txtLocation.Text = inChsStorage.Location;
            //中药类型
            this.cboMdcType.Text = inChsStorage.Type;
            this.cboMdcType.Tag = inChsStorage.TypeCode;

            //单位
            this.cboUnit.Text = inChsStorage.Unit;
            this.cboUnit.Tag = inChsStorage.UnitCode;

            // An entry with no worker takes the logged-in user name, since the worker box itself
            // is disabled. Below, the in-date falls back to today. The expiry and production dates
            // are copied as yyyy-MM-dd text only when they are neither DEFALT_DATE nor the
            // DateTime default; otherwise the DateEdit keeps its blank mask text from
            // InitializeComponent.
            if (inChsStorage.Worker == "")
                this.txtWorker.Text = UserLogin.UserName;//采购人员
            else
                this.txtWorker.Text = inChsStorage.Worker;

            //入库日期
            if (inChsStorage.InDate.ToString("yyyy-MM-dd") != "0001-01-01" &
            inChsStorage.InDate.ToString("yyyy-MM-dd") != DEFALT_DATE)
                this.dtpInDate.Value = inChsStorage.InDate;
            else
                this.dtpInDate.Value = DateTime.Now.Date;

            //入库编号/订单编号
            lblNo.Text = inChsStorage.InStorageID;
            //产品批号            
            this.txtBatchNumber.Text = inChsStorage.BatchNumber;

            //有效日期
            if (inChsStorage.EffectiveDate.ToString("yyyy-MM-dd") != DEFALT_DATE &&
               inChsStorage.EffectiveDate.ToString("yyyy-MM-dd") != "0001-01-01")
                this.dtpEffectiveDate.Value = inChsStorage.EffectiveDate.ToString("yyyy-MM-dd");
            //生产日期
            if (inChsStorage.ProductionDate.ToString("yyyy-MM-dd") != DEFALT_DATE &&
               inChsStorage.ProductionDate.ToString("yyyy-MM-dd") != "0001-01-01")
                dtpProductionDate.Value = inChsStorage.ProductionDate.ToString("yyyy-MM-dd");

            //生产厂商
            this.cboProductionFactory.Text = inChsStorage.ProductionFactory;
            this.cboProductionFactory.Tag = inChsStorage.ProductionFactoryCode;


            // Price and location are written again here. When the price is still zero for a known
            // ID, the block below replaces both with the last batch's purchase price and location
            // from the facade.
            this.nebPrice.Text = inChsStorage.Price.ToString();           //进价
            txtLocation.Text = inChsStorage.Location;

            //判断价格是否为0，并且不为新建药品，则对价格进行自动赋值
            if (inChsStorage.Price == 0)
            {
                // A new item has no ID yet, so there is no earlier batch to take a price from.
                if (!string.IsNullOrEmpty(inChsStorage.ChsMdcID))
                {
                    MdcChsBatchView mdcBatchView = this.inStorageFCD.GetMdcChsBatchView(inChsStorage.ChsMdcID);
                    this.txtLocation.Text = mdcBatchView.Location;
                    this.nebPrice.Text = mdcBatchView.InPrice.ToString();
                }
            }
        }

        /// <summary>
        /// 显示中药存储信息
        /// </summary>
        /// <param name="mdcChsRoom"></param>
        private void ShowData(MdcChsRoomView mdcChsRoom)
        {
            this.nebMaxStorage.Text = mdcChsRoom.MaxStorage.ToString();
            this.nebMinStorage.Text = mdcChsRoom.MinStorage.ToString();
            this.cboIsDiscount.Checked = mdcChsRoom.IsDiscount;
            this.cboIsFraction.Checked = mdcChsRoom.IsFraction;
            this.txtFractionBase.Text = mdcChsRoom.FractionBase.ToString();
            this.txtDiscount.Value = Convert.ToDecimal(mdcChsRoom.Discount);
        }

        private void ShowData(MdcChsBatchView mdcChsBatchView)
        {
            this.nebCount.Text = mdcChsBatchView.Count.ToString();
            this.nebPrice.Text = mdcChsBatchView.InPrice.ToString();
            this.cboSupplyFactory.Text = mdcChsBatchView.SupplyFactory;
            this.cboSupplyFactory.Tag = mdcChsBatchView.SupplyFactoryCode;
            this.nebOutPrice.Text = mdcChsBatchView.OutPrice.ToString();
            this.txtLocation.Text = mdcChsBatchView.Location;
        }

        //转换成UI层对象
        private InChsStorage ToUIInChsStorage()
        {
            // Reads the form into a new pending-entry record and mirrors each value into
            // CurInChsStorageView. float.Parse throws FormatException on non-numeric count or
            // price text; the calling click handlers catch it and show the message. Display names
            // reach the view only when the matching picker has a code in Tag; otherwise the view
            // keeps the name it already had.
            InChsStorage inChsStorage = new InChsStorage();

            CurInChsStorageView.ChsMdcID = inChsStorage.ChsMdcID = this.txtChsMdcID.Text;
            CurInChsStorageView.ChsCode = inChsStorage.ChsCode = this.txtChsCode.Text;
            CurInChsStorageView.Worker = inChsStorage.Worker = this.txtWorker.Text;
            CurInChsStorageView.Count = inChsStorage.Count = float.Parse(this.nebCount.Text);
            CurInChsStorageView.InDate = inChsStorage.InDate = dtpInDate.Value.Date;
            CurInChsStorageView.Name = inChsStorage.Name = this.mcbName.Text;
            CurInChsStorageView.Price = inChsStorage.Price = float.Parse(this.nebPrice.Text); ;
            //原售价暂时不用不用,售价保存到药品存储信息表中
            CurInChsStorageView.Location = inChsStorage.Location = txtLocation.Text;

            // No Tag means no production area was picked, which is stored as an empty code.
            if (cboProductionArea.Tag == null)
                CurInChsStorageView.ProductionAreaCode = inChsStorage.ProductionAreaCode = "";
            else
            {
                CurInChsStorageView.ProductionAreaCode = inChsStorage.ProductionAreaCode = this.cboProductionArea.Tag as string;
                CurInChsStorageView.ProductionArea = this.cboProductionArea.Text;
            }


            CurInChsStorageView.Standards = inChsStorage.Standards = this.txtStandards.Text;

            if (cboSupplyFactory.Tag == null)
            {
                CurInChsStorageView.SupplyFactoryCode = inChsStorage.SupplyFactoryCode = "";
            }
            else
            {
                CurInChsStorageView.SupplyFactoryCode = inChsStorage.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
                CurInChsStorageView.SupplyFactory = this.cboSupplyFactory.Text;
            }

            // No type and an empty type code both become 000000, so the record always carries a
            // type code.
            if (cboMdcType.Tag == null)
            {
                CurInChsStorageView.TypeCode = inChsStorage.TypeCode = "000000";
            }
            else
            {
                if (cboMdcType.Tag.Equals(""))
                {
                    CurInChsStorageView.TypeCode = inChsStorage.TypeCode = "000000";
                }
                else
                {
                    CurInChsStorageView.TypeCode = inChsStorage.TypeCode = this.cboMdcType.Tag as string;
                    CurInChsStorageView.Type = this.cboMdcType.Text;
                }
            }

            if (cboUnit.Tag == null)
            {
                CurInChsStorageView.UnitCode = inChsStorage.UnitCode = "";
            }
            else
            {
                CurInChsStorageView.UnitCode = inChsStorage.UnitCode = this.cboUnit.Tag as string;
                CurInChsStorageView.Unit = this.cboUnit.Text;
            }

            CurInChsStorageView.InStorageID = inChsStorage.InStorageID = lblNo.Text;
            CurInChsStorageView.BatchNumber = inChsStorage.BatchNumber = this.txtBatchNumber.Text;
            // The DateEdit value is text. Both the blank mask it starts with and 0001-01-01 are
            // stored as DEFALT_DATE. Any other text goes through DateTime.Parse, which throws on a
            // partly typed date.
            if (dtpProductionDate.Value.Equals("0001-01-01") | dtpProductionDate.Value.Equals("    -  -"))
                CurInChsStorageView.ProductionDate = inChsStorage.ProductionDate = DateTime.Parse(DEFALT_DATE);
            else
                CurInChsStorageView.ProductionDate = inChsStorage.ProductionDate = DateTime.Parse(dtpProductionDate.Value);
            if (dtpEffectiveDate.Value.Equals("0001-01-01") | dtpEffectiveDate.Value.Equals("    -  -"))
                CurInChsStorageView.EffectiveDate = inChsStorage.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            else
                CurInChsStorageView.EffectiveDate = inChsStorage.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value);
            if (cboProductionFactory.Tag == null)
            {
                CurInChsStorageView.ProductionFactoryCode = inChsStorage.ProductionFactoryCode = "";
            }
            else
            {
                CurInChsStorageView.ProductionFactoryCode = inChsStorage.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
                CurInChsStorageView.ProductionFactory = this.cboProductionFactory.Text;
            }

            return inChsStorage;
        }

        //转换成UI层对象
        private InChsStorageHistory ToUIInChsStorageHistory()
        {
            // Same mapping as ToUIInChsStorage, but into a history record and without touching
            // CurInChsStorageView. InDate and InStorageDate both get the in-date, and
            // InChsStorage() uses the ID plus InStorageDate to spot a second intake on the same
            // day.
            InChsStorageHistory inChsStorageHistory = new InChsStorageHistory();

            inChsStorageHistory.ChsMdcID = this.txtChsMdcID.Text;
            inChsStorageHistory.ChsCode = this.txtChsCode.Text;
            inChsStorageHistory.Worker = this.txtWorker.Text;
            inChsStorageHistory.Count = float.Parse(this.nebCount.Text);
            inChsStorageHistory.InDate = inChsStorageHistory.InStorageDate = dtpInDate.Value.Date;
            inChsStorageHistory.Name = this.mcbName.Text;
            inChsStorageHistory.Location = txtLocation.Text;
            inChsStorageHistory.Price = float.Parse(this.nebPrice.Text); ;//原售价暂时不用不用,售价保存到药品存储信息表中

            if (cboProductionArea.Tag == null)
                inChsStorageHistory.ProductionAreaCode = "";
            else
            {
                inChsStorageHistory.ProductionAreaCode = this.cboProductionArea.Tag as string;
            }
            inChsStorageHistory.Standards = this.txtStandards.Text;

            if (cboSupplyFactory.Tag == null)
            {
                inChsStorageHistory.SupplyFactoryCode = "";
            }
            else
            {
                inChsStorageHistory.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
            }

            // Same 000000 fallback for a missing or empty type code as the pending record.
            if (cboMdcType.Tag == null)
            {
                inChsStorageHistory.TypeCode = "000000";
            }
            else
            {
                if (cboMdcType.Tag.Equals(""))
                {
                    inChsStorageHistory.TypeCode = "000000";
                }
                else
                {
                    inChsStorageHistory.TypeCode = this.cboMdcType.Tag as string;
                }
            }

            if (cboUnit.Tag == null)
            {
                inChsStorageHistory.UnitCode = "";
            }
            else
            {
                inChsStorageHistory.UnitCode = this.cboUnit.Tag as string;
            }
            inChsStorageHistory.InStorageID = lblNo.Text;
            inChsStorageHistory.BatchNumber = this.txtBatchNumber.Text;
            // Blank-mask and 0001-01-01 dates become DEFALT_DATE here too.
            if (dtpProductionDate.Value.Equals("0001-01-01") | dtpProductionDate.Value.Equals("    -  -"))
                inChsStorageHistory.ProductionDate = DateTime.Parse(DEFALT_DATE);
            else
                inChsStorageHistory.ProductionDate = DateTime.Parse(dtpProductionDate.Value);
            if (dtpEffectiveDate.Value.Equals("0001-01-01") | dtpEffectiveDate.Value.Equals("    -  -"))
                inChsStorageHistory.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            else
                inChsStorageHistory.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value);
            if (cboProductionFactory.Tag == null)
            {
                inChsStorageHistory.ProductionFactoryCode = "";
            }
            else
            {
                inChsStorageHistory.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
            }

            return inChsStorageHistory;
        }

        //转换成UI层对象
        private MdcChsRoom ToUIMdcChsRoom()
        {
            // Builds the per-item storage record written on approval, from the item fields plus
            // the storage-limit group, which is visible only in create mode.
            MdcChsRoom mdcChsRoom = new MdcChsRoom();
            mdcChsRoom.ID = txtChsMdcID.Text;
            mdcChsRoom.ChsCode = this.txtChsCode.Text;

            mdcChsRoom.Name = this.mcbName.Text;
            if (this.cboProductionArea.Tag == null)
                mdcChsRoom.ProductionAreaCode = "";
            else
            {
                mdcChsRoom.ProductionAreaCode = this.cboProductionArea.Tag as string;
            }
            mdcChsRoom.Standards = this.txtStandards.Text;
            if (this.cboMdcType.Tag == null || cboMdcType.Tag.Equals(""))
                mdcChsRoom.TypeCode = "000000";
            else
            {
                mdcChsRoom.TypeCode = this.cboMdcType.Tag as string;
            }
            if (this.cboUnit.Tag == null)
                mdcChsRoom.UnitCode = "";
            else
            {
                mdcChsRoom.UnitCode = this.cboUnit.Tag as string;
            }

            // int.Parse needs whole-number text: 10 parses, while 10.5 or an empty box throws
            // FormatException, which btnOK_Click catches and shows.
            mdcChsRoom.MaxStorage = int.Parse(nebMaxStorage.Text);//最大库存量
            mdcChsRoom.MinStorage = int.Parse(nebMinStorage.Text);//最小库存量
            mdcChsRoom.IsDiscount = cboIsDiscount.Checked;//大众折扣
            mdcChsRoom.IsFraction = this.cboIsFraction.Checked;//积分
            mdcChsRoom.FractionBase = float.Parse(this.txtFractionBase.Text);//积分基数
            // The discount box holds a decimal; with no decimal places its default 100 becomes the
            // text 100 and then the integer 100.
            mdcChsRoom.Discount = Int32.Parse(txtDiscount.Value.ToString());
            if (cboProductionFactory.Tag == null)
            {
                mdcChsRoom.ProductionFactoryCode = "";
            }
            else
            {
                mdcChsRoom.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
            }
            return mdcChsRoom;
        }

        //转换成UI层对象
        private MdcChsBatch ToUIMdcChsBatch()
        {
            // Builds the batch written on approval. Count and InCount both take the entered
            // quantity; OutPrice comes from nebOutPrice and PriceCode from lblPriceCode, and the
            // price-grid handlers set both.
            MdcChsBatch mdcChsBatch = new MdcChsBatch();
            mdcChsBatch.ID = this.txtChsMdcID.Text;
            mdcChsBatch.Count = float.Parse(this.nebCount.Text);
            mdcChsBatch.InPrice = float.Parse(this.nebPrice.Text);
            // Gives null when Tag is missing; btnOK_Click stops before this point unless a supply
            // factory code is present.
            mdcChsBatch.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
            mdcChsBatch.InCount = float.Parse(this.nebCount.Text);
            mdcChsBatch.OutPrice = float.Parse(this.nebOutPrice.Text);
            mdcChsBatch.InStorageDate = this.dtpInDate.Value.Date;
            mdcChsBatch.PriceCode = this.lblPriceCode.Text;
            mdcChsBatch.Location = txtLocation.Text;
            // Same blank-date rule as the other converters.
            if (dtpEffectiveDate.Value.Equals("0001-01-01") | dtpEffectiveDate.Value.Equals("    -  -"))
                mdcChsBatch.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            else
                mdcChsBatch.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value);
            if (dtpProductionDate.Value.Equals("0001-01-01") | dtpProductionDate.Value.Equals("    -  -"))
                mdcChsBatch.ProductionDate = DateTime.Parse(DEFALT_DATE);
            else
                mdcChsBatch.ProductionDate = DateTime.Parse(dtpProductionDate.Value);
            mdcChsBatch.BatchNumber = txtBatchNumber.Text;

            return mdcChsBatch;
        }

        /// <summary>
        /// 中药采购入库
        /// </summary>
        /// <returns></returns>
        private bool InChsStorage()
        {
            // Approves an intake. All three records are built from the form first, and then a
            // second intake of the same ID on the same in-date is refused. An existing storage
            // record is updated; otherwise a new ID is drawn and, once the user confirms, the item
            // and its non-zero prices are created. In both branches the batch insert gates the
            // history insert and the pending-entry delete. Returns false only for the same-day
            // refusal or a declined prompt; every other outcome returns true, including facade
            // calls that report no rows.
            MdcChsRoom mdcChsRoom = ToUIMdcChsRoom();
            MdcChsBatch mdcChsBatch = ToUIMdcChsBatch();
            InChsStorageHistory inHistory = ToUIInChsStorageHistory();
            inHistory.Worker = this.txtWorker.Text;


            // For a new item this check uses the ID typed into the form, since the new ID is drawn
            // only in the else branch.
            if (inStorageFCD.IsInChsStoreHistory(inHistory.ChsMdcID, inHistory.InStorageDate))
            {
                MessageBox.Show(string.Format("［{0}］批次今天已经入库!", inHistory.Name), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            //若中药储存信息已经存在
            if (inStorageFCD.IsMdcChsRoomExistID(mdcChsRoom.ID))
            {
                // Each step runs only when the previous one reports at least one row.
                if (inStorageFCD.UpdateMdcChsRoom(mdcChsRoom) > 0)//  更新或者新增中药储存信息
                {
                    if (inStorageFCD.IntertMdcChsBatch(mdcChsBatch) > 0)//插入中药批次信息
                    {
                        inStorageFCD.InstorageDeleteChsBatch(mdcChsRoom.ID);//删除中药批次信息
                        inStorageFCD.InsertInChsStorageHistory(inHistory);//插入更入库历史记录
                        // The pending entry is removed by item ID, name and entry number, so it no
                        // longer shows as waiting.
                        inStorageFCD.DeleteInChsStorage(mdcChsRoom.ID, mdcChsRoom.Name, lblNo.Text);//删除购入库
                    }
                }
            }
            else
            {
                // The new ID is drawn and copied into all three records before the prompt.
                // Declining therefore leaves the form's ID box unchanged and nothing written.
                inHistory.ChsMdcID = mdcChsBatch.ID = mdcChsRoom.ID = inStorageFCD.GetNewMdcChsRoomID();

                if (MessageBox.Show(string.Format("是否新增中药品种［{0}］?", mdcChsRoom.Name), "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;

                if (inStorageFCD.InsertMdcChsRoom(mdcChsRoom) > 0)//更新或者新增中药储存信息
                {
                    // Old price rows for the new ID are removed first, and then one row per price
                    // type is written; a grid holding 12.5 and 0 writes only the 12.5 row.
                    storageManageFCD.DeleteMdcChsPrice(mdcChsBatch.ID);
                    foreach (DataGridViewRow row in dgvPrice.Rows)//插入中药价格信息
                    {
                        MdcChsPrice mdcChsPrice = new MdcChsPrice();
                        mdcChsPrice.ChsMdcID = mdcChsBatch.ID;
                        mdcChsPrice.PriceCode = row.Cells["PriceCode"].Value.ToString();
                        // InitPrice seeds every price cell with 0, so Value has something to
                        // convert.
                        mdcChsPrice.PriceValue = float.Parse(row.Cells["Price"].Value.ToString());
                        if (mdcChsPrice.PriceValue != 0)
                        {
                            storageManageFCD.InsertMdcChsPrice(mdcChsPrice);
                        }
                    }

                    if (inStorageFCD.IntertMdcChsBatch(mdcChsBatch) > 0)//插入中药批次信息
                    {
                        inStorageFCD.InsertInChsStorageHistory(inHistory);//插入更入库历史记录
                        // The pending entry is matched here by an empty ID plus its name and entry
                        // number.
                        inStorageFCD.DeleteInChsStorage("", mdcChsRoom.Name, lblNo.Text);//删除购入库
                    }
                }
            }

            return true;
        }

        //清除控件里的值
        private void Clear()
        {
            this.txtChsMdcID.Text = "";
            this.txtChsCode.Text = "";
            this.nebCount.Text = "0";
            this.dtpInDate.Value = DateTime.Now;
            this.mcbName.Text = "";
            this.nebPrice.Text = "0";
            this.cboProductionArea.Items.Clear();
            this.cboProductionArea.Text = "";
            this.cboProductionArea.Tag = null;
            this.txtStandards.Text = "";
            this.cboSupplyFactory.Text = "";
            this.cboSupplyFactory.Tag = null;
            this.txtWorker.Text = UserLogin.UserName;
            txtLocation.Text = "";
        }

        #endregion

        #region 事件

        private void mcbMdcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the chosen Bind's code into Tag, the value every converter reads; a null
            // SelectedItem leaves the previous Tag in place.
            Bind selBind = this.cboMdcType.SelectedItem as Bind;
            if (selBind != null) this.cboMdcType.Tag = selBind.Code;
        }

        /// <summary>
        /// Saves the form as a pending entry; used in edit mode. The checks run in order and stop
        /// at the first failure, marking the control with the error icon and focusing it. An
        /// existing pending row is looked up by the original ID, original name and entry number, so
        /// edits to the ID or name still update that row; otherwise a new one is inserted. The
        /// dialog closes with OK only when the facade reports rows written. Exceptions are shown
        /// and leave the form open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.error.Clear();
                if (this.txtChsMdcID.Text == string.Empty)
                {
                    this.error.SetError(this.txtChsMdcID, "中药ID不能为空值！");
                    this.txtChsMdcID.Focus();
                    return;
                }

                if (this.mcbName.Text == string.Empty)
                {
                    this.error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }

                // A price whose number is 0 ("0", "0.0000" ...) is refused.
                if (this.nebPrice.Value == 0)
                {
                    this.error.SetError(this.nebPrice, "进价不能为空值！");
                    this.nebPrice.Focus();
                    return;
                }

                if (this.nebCount.Value == 0)
                {
                    this.error.SetError(this.nebCount, "采购数量不能为空值！");
                    this.nebCount.Focus();
                    return;
                }

                InChsStorage inChsStorage = this.ToUIInChsStorage();
                if (inStorageFCD.IsInChsStorageExistName(txtOldID.Text, txtOldName.Text, lblNo.Text))
                {
                    if (inStorageFCD.UpdateInChsStorage(inChsStorage, lblNo.Text, txtOldID.Text, txtOldName.Text) > 0)
                        this.DialogResult = DialogResult.OK;
                }
                else
                {
                    if (inStorageFCD.InsertInChsStorage(inChsStorage) > 0)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the pinyin code from the name via Tool.ToChsCode only when the code box is empty,
        /// so a typed code is kept and a later name change does not regenerate it.
        /// </summary>
        private void mcbName_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtChsCode.Text == string.Empty)
            {
                this.txtChsCode.Text = Tool.ToChsCode(this.mcbName.Text);
            }
        }

        /// <summary>
        /// btnCancel has CausesValidation off, so an ID error that cancels validation cannot block
        /// leaving the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// As with the other ComboxChsCode pickers, the selection is handled by the control's
        /// SelectTagCode; the converters read the picker's Tag as the code.
        /// </summary>
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboProductionArea.SelectTagCode();
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboSupplyFactory.SelectTagCode();
        }

        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same Tag copy as the type picker, for units.
            Bind selBind = this.cboUnit.SelectedItem as Bind;
            if (selBind != null) this.cboUnit.Tag = selBind.Code;
        }

        /// <summary>
        /// Approves new stock. The permission is checked again because Enter in the discount box
        /// calls this handler directly, not only through the button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.inStoragePermission.InStorageItem) return; //权限不够足

                this.error.Clear();
                if (this.txtChsMdcID.Text == string.Empty)
                {
                    this.error.SetError(this.txtChsMdcID, "中药ID不能为空值！");
                    this.txtChsMdcID.Focus();
                    return;
                }

                if (this.mcbName.Text == string.Empty)
                {
                    this.error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }

                // A null Tag is tested first so the following Tag.ToString() cannot throw; the
                // second test catches a Tag that holds an empty code.
                if (this.cboSupplyFactory.Tag == null | cboSupplyFactory.Text == "")
                {
                    this.error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                if (this.cboSupplyFactory.Tag.ToString() == "" | cboSupplyFactory.Text == "")
                {
                    this.error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                if (this.nebPrice.Value == 0)
                {
                    this.error.SetError(this.nebPrice, "进价不能为空值！");
                    this.nebPrice.Focus();
                    return;
                }

                if (this.nebCount.Value == 0)
                {
                    this.error.SetError(this.nebCount, "采购数量不能为空值！");
                    this.nebCount.Focus();
                    return;
                }

                if (IsCreate)
                {
                    // Create mode also needs a sale price. nebOutPrice gets one only from the
                    // price grid, because the box is disabled.
                    if (this.nebOutPrice.Value == 0)
                    {
                        this.error.SetError(this.nebOutPrice, "未定价！");
                        return;
                    }

                    // A minimum above the maximum is refused and marked on the maximum box, for
                    // example minimum 50 with maximum 20.
                    if (int.Parse(nebMinStorage.Text) > int.Parse(nebMaxStorage.Text))
                    {
                        this.error.SetError(this.nebMaxStorage, "最大库存量已经小于最小库存量！");
                        return;
                    }

                    if (!this.InChsStorage())
                    {
                        return;
                    }

                    // A finished approval closes the dialog with Cancel, not OK; a false result
                    // keeps the form open.
                    this.DialogResult = DialogResult.Cancel;

                    return;
                }

                InChsStorage inChsStorage = this.ToUIInChsStorage();

                if (inStorageFCD.IsInChsStorageExistName(inChsStorage.ChsMdcID, inChsStorage.Name, lblNo.Text))
                {
                    if (inStorageFCD.UpdateInChsStorage(inChsStorage) > 0)
                        this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    if (inStorageFCD.InsertInChsStorage(inChsStorage) > 0)
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnProductionFactory_Click(object sender, EventArgs e)
        {
            // Wired to btnProductionArea in InitializeComponent; it opens the base-data editor for
            // production areas, and the picker list is not reloaded afterwards.
            BaseInfoFrm baseInfo = new BaseInfoFrm(false, "产地");
            baseInfo.ShowDialog();
            baseInfo.Dispose();
        }

        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            // Opens the supply-factory base-data editor; nothing is reloaded afterwards.
            BaseInfoFrm baseInfo = new BaseInfoFrm(false, "供应厂商");
            baseInfo.ShowDialog();
            baseInfo.Dispose();
        }

        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm baseInfo = new BaseInfoFrm(false, "单位");
                baseInfo.ShowDialog();
                baseInfo.Dispose();
                // Reloads units after the editor closes so new or renamed entries appear.
                this.LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnMdcType_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm baseInfo = new BaseInfoFrm(false, "分类");
                baseInfo.ShowDialog();
                baseInfo.Dispose();
                // Same reload, for types.
                this.LoadMdcType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Makes the current-price column behave like a radio group. The clicked row is ticked and
        /// every other row unticked, and the row's name, code and price are copied to lblPriceType,
        /// lblPriceCode and nebOutPrice, which approval reads.
        /// </summary>
        private void dgvPrice_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string columnName = dgvPrice.Columns[e.ColumnIndex].Name;
            if (columnName == "CurPrice")
            {
                foreach (DataGridViewRow row in dgvPrice.Rows)
                {
                    if (row.Index == e.RowIndex)
                    {
                        row.Cells[e.ColumnIndex].Value = true;
                        this.lblPriceType.Text = row.Cells["PriceName"].Value.ToString();
                        this.lblPriceCode.Text = row.Cells["PriceCode"].Value.ToString();
                        this.nebOutPrice.Text = row.Cells["Price"].Value.ToString();
                        continue;
                    }
                    row.Cells[e.ColumnIndex].Value = false;
                }
            }
        }

        /// <summary>
        /// When an edited price cell is left and the selected row is ticked as current, the typed
        /// value goes straight into nebOutPrice. With full-row selection and no multi-select,
        /// SelectedRows[0] is the single selected row. Editing the price on an unticked row changes
        /// only the grid, and that grid value is what InChsStorage() writes as a price row.
        /// </summary>
        private void dgvPrice_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string columnName = dgvPrice.Columns[e.ColumnIndex].Name;
            if (columnName == "Price")
            {
                // The checkbox cell stays null until something sets it, which is why it is tested
                // before bool.Parse.
                if (dgvPrice.SelectedRows[0].Cells["CurPrice"].Value != null)
                    if (bool.Parse(dgvPrice.SelectedRows[0].Cells["CurPrice"].Value.ToString()))
                    {
                        this.nebOutPrice.Text = e.FormattedValue.ToString();
                        this.lblPriceType.Text = dgvPrice.SelectedRows[0].Cells["PriceName"].Value.ToString();
                        this.lblPriceCode.Text = dgvPrice.SelectedRows[0].Cells["PriceCode"].Value.ToString();
                    }
            }
        }

        /// <summary>
        /// Fills the ID with a new system ID, asking first when an ID is already present. The
        /// button has CausesValidation off, so it works even while the ID box holds a rejected
        /// value.
        /// </summary>
        private void btnBarCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtChsMdcID.Text == "")
                {
                    this.txtChsMdcID.Text = CommonFCD.GetNewSysID();
                }
                else
                {
                    if (MessageBox.Show("该中药已经有ID号，是否还需系统分配？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        this.txtChsMdcID.Text = CommonFCD.GetNewSysID();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears all error marks, not only the ID's. A changed ID already known to the system
        /// cancels the focus move. Separately, an ID whose trimmed length is 8 must be exactly
        /// eight digits: 1234567A fails, 12345 is not checked, and 12345678 followed by a space
        /// fails because the pattern tests the untrimmed text. Errors thrown by the lookup are
        /// shown on the icon without cancelling.
        /// </summary>
        private void txtChsMdcID_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                this.error.Clear();

                if (this.txtChsMdcID.Text != this.txtOldID.Text)
                {
                    if (CommonFCD.IsSysExistID(this.txtChsMdcID.Text))
                    {
                        this.error.SetError(this.txtChsMdcID, "该ID已经分配，请重新分配！");
                        e.Cancel = true;
                    }
                }

                if (this.txtChsMdcID.Text.Trim().Length == 8)
                {
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^[0-9]{8}$");
                    if (!regex.IsMatch(this.txtChsMdcID.Text))
                    {
                        this.error.SetError(this.txtChsMdcID, "该ID为系统ID，但不符合系统ID生成规则！");
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.error.SetError(this.txtChsMdcID, ex.Message);
            }
        }

        /// <summary>
        /// Enter on the count box saves at once in edit mode, where count is the last field; in
        /// create mode it moves on to the price grid.
        /// </summary>
        private void nebCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!this.IsCreate) //修改
                {
                    this.btnSave_Click(null, null);
                }
                else
                {
                    this.dgvPrice.Focus();
                    this.dgvPrice.Select();
                }
            }
        }

        private void txtDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the discount box, the last field of the management group, approves in
                // create mode.
                if (IsCreate)
                {
                    this.btnOK_Click(null, null);
                }
            }
        }

        private void dgvPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (IsCreate)
                {
                    // Only Enter on the last row leaves the grid, for the minimum storage box;
                    // with three price types that is row index 2, since 2 + 1 equals a RowCount of
                    // 3.
                    if (dgvPrice.SelectedRows[0].Index + 1 == dgvPrice.RowCount)
                    {
                        nebMinStorage.Focus();
                    }
                }
            }
        }

        #region 添加的代码

        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        private void btnProductionFactory_Click_1(object sender, EventArgs e)
        {
            // Opens the base-data editor for production factories with the first argument true,
            // unlike the other editor buttons; the picker is not reloaded.
            BaseInfoFrm baseInfo = new BaseInfoFrm(true, "生产厂商");
            baseInfo.ShowDialog();
            baseInfo.Dispose();
        }

        #endregion

        #endregion

        #region 设计器中的代码

        /// <summary>
        /// Disposes the container, which owns the image lists, the error provider and the Combox
        /// pickers created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Worth knowing when changing behaviour: btnSave starts hidden, and the
        /// in-date, worker and sale-price boxes are disabled. Both DateEdits start at the blank
        /// mask text the converters test for, the discount starts at 100, and lblPriceCode has a
        /// preset code. btnCancel and btnBarCode skip validation. The Fouc* properties chain which
        /// control receives focus on the arrow keys and Enter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InChsStorageEdit));
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            this.gpbInfo = new System.Windows.Forms.GroupBox();
            this.cboProductionArea = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtBatchNumber = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.dtpProductionDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.dtpEffectiveDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.nebOutPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebMinStorage = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebMaxStorage = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtFractionBase = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.txtDiscount = new System.Windows.Forms.NumericUpDown();
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.mcbName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.dgvPrice = new System.Windows.Forms.DataGridView();
            this.btnProductionArea = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.btnProductionFactory = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOldID = new System.Windows.Forms.TextBox();
            this.btnBarCode = new System.Windows.Forms.Button();
            this.txtOldName = new System.Windows.Forms.TextBox();
            this.lblNo = new System.Windows.Forms.Label();
            this.btnMdcType = new System.Windows.Forms.Button();
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.lblID = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.txtWorker = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblWorker = new System.Windows.Forms.Label();
            this.txtChsMdcID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblInDate = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.gpbInBatch = new System.Windows.Forms.GroupBox();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.lblProductionDate = new System.Windows.Forms.Label();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.lblPriceType = new System.Windows.Forms.Label();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.gpbMdcManage = new System.Windows.Forms.GroupBox();
            this.lblFrantion = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblFractionBase = new System.Windows.Forms.Label();
            this.lblMinStorage = new System.Windows.Forms.Label();
            this.lblMaxStorage = new System.Windows.Forms.Label();
            this.cboIsDiscount = new System.Windows.Forms.CheckBox();
            this.cboIsFraction = new System.Windows.Forms.CheckBox();
            this.gpbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.gpbInBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.gpbMdcManage.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Enabled = false;
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(67, 160);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(113, 21);
            this.dtpInDate.TabIndex = 68;
            // 
            // gpbInfo
            // 
            this.gpbInfo.Controls.Add(this.cboProductionArea);
            this.gpbInfo.Controls.Add(this.cboSupplyFactory);
            this.gpbInfo.Controls.Add(this.cboProductionFactory);
            this.gpbInfo.Controls.Add(this.btnProductionFactory);
            this.gpbInfo.Controls.Add(this.label1);
            this.gpbInfo.Controls.Add(this.txtOldID);
            this.gpbInfo.Controls.Add(this.btnBarCode);
            this.gpbInfo.Controls.Add(this.txtOldName);
            this.gpbInfo.Controls.Add(this.lblNo);
            this.gpbInfo.Controls.Add(this.btnMdcType);
            this.gpbInfo.Controls.Add(this.btnUnit);
            this.gpbInfo.Controls.Add(this.btnSupplyFactory);
            this.gpbInfo.Controls.Add(this.btnProductionArea);
            this.gpbInfo.Controls.Add(this.cboUnit);
            this.gpbInfo.Controls.Add(this.cboMdcType);
            this.gpbInfo.Controls.Add(this.mcbName);
            this.gpbInfo.Controls.Add(this.dtpInDate);
            this.gpbInfo.Controls.Add(this.lblID);
            this.gpbInfo.Controls.Add(this.lblStandards);
            this.gpbInfo.Controls.Add(this.lblTypeCode);
            this.gpbInfo.Controls.Add(this.lblName);
            this.gpbInfo.Controls.Add(this.lblProductionFactory);
            this.gpbInfo.Controls.Add(this.txtStandards);
            this.gpbInfo.Controls.Add(this.txtWorker);
            this.gpbInfo.Controls.Add(this.lblWorker);
            this.gpbInfo.Controls.Add(this.txtChsMdcID);
            this.gpbInfo.Controls.Add(this.txtChsCode);
            this.gpbInfo.Controls.Add(this.lblUnit);
            this.gpbInfo.Controls.Add(this.lblInDate);
            this.gpbInfo.Controls.Add(this.lblChsCode);
            this.gpbInfo.Controls.Add(this.lblSupplyFactory);
            this.gpbInfo.Location = new System.Drawing.Point(12, 3);
            this.gpbInfo.Name = "gpbInfo";
            this.gpbInfo.Size = new System.Drawing.Size(505, 188);
            this.gpbInfo.TabIndex = 78;
            this.gpbInfo.TabStop = false;
            this.gpbInfo.Text = "中药信息";
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FoucDownContrl = this.cboSupplyFactory;
            this.cboProductionArea.FoucEnterContrl = this.cboProductionFactory;
            this.cboProductionArea.FoucLeftContrl = this.txtStandards;
            this.cboProductionArea.FoucRightContrl = this.cboProductionFactory;
            this.cboProductionArea.FoucUpContrl = this.txtChsCode;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(334, 77);
            this.cboProductionArea.MaxDropDownItems = 6;
            this.cboProductionArea.MdcType = 'Z';
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(94, 22);
            this.cboProductionArea.TabIndex = 94;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.BackColor = System.Drawing.Color.LemonChiffon;
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = this.cboUnit;
            this.cboSupplyFactory.FoucEnterContrl = this.cboUnit;
            this.cboSupplyFactory.FoucLeftContrl = this.cboProductionFactory;
            this.cboSupplyFactory.FoucRightContrl = this.btnProductionArea;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(334, 104);
            this.cboSupplyFactory.MaxDropDownItems = 6;
            this.cboSupplyFactory.MdcType = 'Z';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(94, 30);
            this.cboSupplyFactory.TabIndex = 92;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = null;
            this.cboUnit.Location = new System.Drawing.Point(336, 134);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(94, 20);
            this.cboUnit.TabIndex = 73;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = this.txtBatchNumber;
            this.cboProductionFactory.FoucEnterContrl = this.cboSupplyFactory;
            this.cboProductionFactory.FoucLeftContrl = null;
            this.cboProductionFactory.FoucRightContrl = this.cboSupplyFactory;
            this.cboProductionFactory.FoucUpContrl = this.txtStandards;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(67, 104);
            this.cboProductionFactory.MaxDropDownItems = 6;
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(94, 22);
            this.cboProductionFactory.TabIndex = 90;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.FoucDownContrl = this.dtpProductionDate;
            this.txtBatchNumber.FoucEnterContrl = this.dtpProductionDate;
            this.txtBatchNumber.FoucLeftContrl = this.dgvPrice;
            this.txtBatchNumber.FoucRightContrl = this.nebPrice;
            this.txtBatchNumber.FoucUpContrl = this.cboProductionFactory;
            this.txtBatchNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBatchNumber.Location = new System.Drawing.Point(76, 20);
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(118, 21);
            this.txtBatchNumber.TabIndex = 173;
            // 
            // dtpProductionDate
            // 
            this.dtpProductionDate.FoucDownContrl = this.dtpEffectiveDate;
            this.dtpProductionDate.FoucEnterContrl = this.dtpEffectiveDate;
            this.dtpProductionDate.FoucLeftContrl = this.txtBatchNumber;
            this.dtpProductionDate.FoucRightContrl = this.nebCount;
            this.dtpProductionDate.FoucUpContrl = this.txtBatchNumber;
            this.dtpProductionDate.Location = new System.Drawing.Point(75, 47);
            this.dtpProductionDate.Name = "dtpProductionDate";
            this.dtpProductionDate.Size = new System.Drawing.Size(121, 27);
            this.dtpProductionDate.TabIndex = 174;
            this.dtpProductionDate.Value = "    -  -";
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.FoucDownContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucEnterContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucLeftContrl = this.dtpProductionDate;
            this.dtpEffectiveDate.FoucRightContrl = this.nebCount;
            this.dtpEffectiveDate.FoucUpContrl = this.dtpProductionDate;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(75, 80);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(121, 26);
            this.dtpEffectiveDate.TabIndex = 175;
            this.dtpEffectiveDate.Value = "    -  -";
            // 
            // nebPrice
            // 
            this.nebPrice.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebPrice.DecimalLength = 4;
            this.nebPrice.FoucDownContrl = this.nebCount;
            this.nebPrice.FoucEnterContrl = this.nebCount;
            this.nebPrice.FoucLeftContrl = this.txtBatchNumber;
            this.nebPrice.FoucRightContrl = this.nebCount;
            this.nebPrice.FoucUpContrl = this.dtpEffectiveDate;
            this.nebPrice.Location = new System.Drawing.Point(75, 115);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(105, 21);
            this.nebPrice.TabIndex = 53;
            this.nebPrice.Text = "0.0000";
            // 
            // nebCount
            // 
            this.nebCount.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebCount.DecimalLength = 3;
            this.nebCount.FoucDownContrl = this.btnSave;
            this.nebCount.FoucEnterContrl = this.nebOutPrice;
            this.nebCount.FoucLeftContrl = this.dtpProductionDate;
            this.nebCount.FoucRightContrl = this.btnSave;
            this.nebCount.FoucUpContrl = this.nebPrice;
            this.nebCount.Location = new System.Drawing.Point(75, 142);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(105, 21);
            this.nebCount.TabIndex = 52;
            this.nebCount.Text = "0.000";
            this.nebCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCount_KeyDown);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageIndex = 4;
            this.btnSave.ImageList = this.imlTable;
            this.btnSave.Location = new System.Drawing.Point(313, 559);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 44);
            this.btnSave.TabIndex = 76;
            this.btnSave.Text = "等待入库";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // imlTable
            // 
            this.imlTable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTable.ImageStream")));
            this.imlTable.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTable.Images.SetKeyName(0, "Database-Add.ico");
            this.imlTable.Images.SetKeyName(1, "Database-Edit.ico");
            this.imlTable.Images.SetKeyName(2, "Database-Delete.ico");
            this.imlTable.Images.SetKeyName(3, "Database-Close.ico");
            this.imlTable.Images.SetKeyName(4, "Database-Save.ico");
            this.imlTable.Images.SetKeyName(5, "Database-Close.ico");
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.BackColor = System.Drawing.Color.Empty;
            this.nebOutPrice.DecimalLength = 4;
            this.nebOutPrice.Enabled = false;
            this.nebOutPrice.FoucDownContrl = this.nebMinStorage;
            this.nebOutPrice.FoucEnterContrl = this.nebMinStorage;
            this.nebOutPrice.FoucLeftContrl = this.nebPrice;
            this.nebOutPrice.FoucRightContrl = this.nebCount;
            this.nebOutPrice.FoucUpContrl = this.nebPrice;
            this.nebOutPrice.Location = new System.Drawing.Point(334, 20);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(96, 21);
            this.nebOutPrice.TabIndex = 157;
            this.nebOutPrice.Text = "0.0000";
            // 
            // nebMinStorage
            // 
            this.nebMinStorage.FoucDownContrl = this.nebMaxStorage;
            this.nebMinStorage.FoucEnterContrl = this.nebMaxStorage;
            this.nebMinStorage.FoucLeftContrl = this.cboUnit;
            this.nebMinStorage.FoucRightContrl = this.txtFractionBase;
            this.nebMinStorage.FoucUpContrl = this.txtStandards;
            this.nebMinStorage.Location = new System.Drawing.Point(75, 33);
            this.nebMinStorage.Name = "nebMinStorage";
            this.nebMinStorage.Size = new System.Drawing.Size(105, 21);
            this.nebMinStorage.TabIndex = 110;
            // 
            // nebMaxStorage
            // 
            this.nebMaxStorage.FoucDownContrl = this.txtFractionBase;
            this.nebMaxStorage.FoucEnterContrl = this.txtFractionBase;
            this.nebMaxStorage.FoucLeftContrl = this.nebMinStorage;
            this.nebMaxStorage.FoucRightContrl = this.txtDiscount;
            this.nebMaxStorage.FoucUpContrl = this.nebMinStorage;
            this.nebMaxStorage.Location = new System.Drawing.Point(75, 103);
            this.nebMaxStorage.Name = "nebMaxStorage";
            this.nebMaxStorage.Size = new System.Drawing.Size(105, 21);
            this.nebMaxStorage.TabIndex = 111;
            // 
            // txtFractionBase
            // 
            this.txtFractionBase.FoucDownContrl = this.txtDiscount;
            this.txtFractionBase.FoucEnterContrl = this.txtDiscount;
            this.txtFractionBase.FoucLeftContrl = this.nebMinStorage;
            this.txtFractionBase.FoucRightContrl = this.txtDiscount;
            this.txtFractionBase.FoucUpContrl = this.cboUnit;
            this.txtFractionBase.Location = new System.Drawing.Point(335, 36);
            this.txtFractionBase.Name = "txtFractionBase";
            this.txtFractionBase.Size = new System.Drawing.Size(86, 21);
            this.txtFractionBase.TabIndex = 121;
            // 
            // txtDiscount
            // 
            this.txtDiscount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDiscount.Location = new System.Drawing.Point(335, 103);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.Size = new System.Drawing.Size(128, 21);
            this.txtDiscount.TabIndex = 123;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDiscount_KeyDown);
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = this.cboProductionFactory;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = this.txtChsCode;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = this.mcbName;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(67, 79);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(113, 21);
            this.txtStandards.TabIndex = 63;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = null;
            this.txtChsCode.FoucEnterContrl = this.txtStandards;
            this.txtChsCode.FoucLeftContrl = this.mcbName;
            this.txtChsCode.FoucRightContrl = this.txtStandards;
            this.txtChsCode.FoucUpContrl = this.cboMdcType;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(335, 52);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(128, 21);
            this.txtChsCode.TabIndex = 61;
            // 
            // mcbName
            // 
            this.mcbName.BackColor = System.Drawing.Color.LemonChiffon;
            this.mcbName.FoucDownContrl = this.txtStandards;
            this.mcbName.FoucEnterContrl = this.txtChsCode;
            this.mcbName.FoucLeftContrl = this.cboMdcType;
            this.mcbName.FoucRightContrl = this.txtChsCode;
            this.mcbName.FoucUpContrl = this.cboMdcType;
            this.mcbName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.mcbName.Location = new System.Drawing.Point(67, 52);
            this.mcbName.Name = "mcbName";
            this.mcbName.Size = new System.Drawing.Size(113, 21);
            this.mcbName.TabIndex = 71;
            this.mcbName.Validating += new System.ComponentModel.CancelEventHandler(this.mcbName_Validating);
            // 
            // cboMdcType
            // 
            this.cboMdcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = this.mcbName;
            this.cboMdcType.Location = new System.Drawing.Point(335, 26);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(94, 20);
            this.cboMdcType.TabIndex = 72;
            this.cboMdcType.SelectedIndexChanged += new System.EventHandler(this.mcbMdcType_SelectedIndexChanged);
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dgvPrice.Location = new System.Drawing.Point(280, 50);
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(210, 138);
            this.dgvPrice.TabIndex = 162;
            this.dgvPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPrice_KeyDown);
            this.dgvPrice.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPrice_CellValidating);
            this.dgvPrice.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrice_CellContentClick);
            // 
            // btnProductionArea
            // 
            this.btnProductionArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionArea.ImageIndex = 3;
            this.btnProductionArea.ImageList = this.imlTreeNode;
            this.btnProductionArea.Location = new System.Drawing.Point(435, 77);
            this.btnProductionArea.Name = "btnProductionArea";
            this.btnProductionArea.Size = new System.Drawing.Size(28, 23);
            this.btnProductionArea.TabIndex = 74;
            this.btnProductionArea.UseVisualStyleBackColor = true;
            this.btnProductionArea.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(2, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(6, "24.ico");
            this.imlTreeNode.Images.SetKeyName(7, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(8, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(9, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(10, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(11, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(12, "orange_jam.ico");
            this.imlTreeNode.Images.SetKeyName(13, "Info.ico");
            this.imlTreeNode.Images.SetKeyName(14, "OutDatabase.ico");
            // 
            // btnProductionFactory
            // 
            this.btnProductionFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionFactory.ImageIndex = 3;
            this.btnProductionFactory.ImageList = this.imlTreeNode;
            this.btnProductionFactory.Location = new System.Drawing.Point(166, 104);
            this.btnProductionFactory.Name = "btnProductionFactory";
            this.btnProductionFactory.Size = new System.Drawing.Size(28, 23);
            this.btnProductionFactory.TabIndex = 89;
            this.btnProductionFactory.UseVisualStyleBackColor = true;
            this.btnProductionFactory.Click += new System.EventHandler(this.btnProductionFactory_Click_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 88;
            this.label1.Text = "生产厂商";
            // 
            // txtOldID
            // 
            this.txtOldID.Location = new System.Drawing.Point(153, 125);
            this.txtOldID.Name = "txtOldID";
            this.txtOldID.Size = new System.Drawing.Size(100, 21);
            this.txtOldID.TabIndex = 84;
            this.txtOldID.Visible = false;
            // 
            // btnBarCode
            // 
            this.btnBarCode.CausesValidation = false;
            this.btnBarCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBarCode.Location = new System.Drawing.Point(187, 22);
            this.btnBarCode.Name = "btnBarCode";
            this.btnBarCode.Size = new System.Drawing.Size(66, 23);
            this.btnBarCode.TabIndex = 81;
            this.btnBarCode.Text = "系统分配";
            this.btnBarCode.UseVisualStyleBackColor = true;
            this.btnBarCode.Click += new System.EventHandler(this.btnBarCode_Click);
            // 
            // txtOldName
            // 
            this.txtOldName.Location = new System.Drawing.Point(175, 51);
            this.txtOldName.Name = "txtOldName";
            this.txtOldName.Size = new System.Drawing.Size(100, 21);
            this.txtOldName.TabIndex = 80;
            this.txtOldName.Visible = false;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(232, 88);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(41, 12);
            this.lblNo.TabIndex = 79;
            this.lblNo.Text = "label1";
            this.lblNo.Visible = false;
            // 
            // btnMdcType
            // 
            this.btnMdcType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMdcType.ImageKey = "01012.ICO";
            this.btnMdcType.ImageList = this.imlTreeNode;
            this.btnMdcType.Location = new System.Drawing.Point(435, 23);
            this.btnMdcType.Name = "btnMdcType";
            this.btnMdcType.Size = new System.Drawing.Size(28, 23);
            this.btnMdcType.TabIndex = 77;
            this.btnMdcType.UseVisualStyleBackColor = true;
            this.btnMdcType.Click += new System.EventHandler(this.btnMdcType_Click);
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(435, 136);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 76;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(435, 104);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 75;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(15, 26);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(17, 12);
            this.lblID.TabIndex = 38;
            this.lblID.Text = "ID";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(16, 82);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 45;
            this.lblStandards.Text = "规格";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(280, 26);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 39;
            this.lblTypeCode.Text = "分类";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 40;
            this.lblName.Text = "名称";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(280, 82);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(29, 12);
            this.lblProductionFactory.TabIndex = 46;
            this.lblProductionFactory.Text = "产地";
            // 
            // txtWorker
            // 
            this.txtWorker.Enabled = false;
            this.txtWorker.FoucDownContrl = null;
            this.txtWorker.FoucEnterContrl = null;
            this.txtWorker.FoucLeftContrl = null;
            this.txtWorker.FoucRightContrl = null;
            this.txtWorker.FoucUpContrl = null;
            this.txtWorker.Location = new System.Drawing.Point(68, 133);
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(112, 21);
            this.txtWorker.TabIndex = 67;
            // 
            // lblWorker
            // 
            this.lblWorker.AutoSize = true;
            this.lblWorker.Location = new System.Drawing.Point(16, 136);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(53, 12);
            this.lblWorker.TabIndex = 65;
            this.lblWorker.Text = "采购人员";
            // 
            // txtChsMdcID
            // 
            this.txtChsMdcID.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtChsMdcID.FoucDownContrl = null;
            this.txtChsMdcID.FoucEnterContrl = this.mcbName;
            this.txtChsMdcID.FoucLeftContrl = null;
            this.txtChsMdcID.FoucRightContrl = null;
            this.txtChsMdcID.FoucUpContrl = null;
            this.txtChsMdcID.Location = new System.Drawing.Point(67, 24);
            this.txtChsMdcID.Name = "txtChsMdcID";
            this.txtChsMdcID.Size = new System.Drawing.Size(113, 21);
            this.txtChsMdcID.TabIndex = 60;
            this.txtChsMdcID.Validating += new System.ComponentModel.CancelEventHandler(this.txtChsMdcID_Validating);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(280, 133);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 43;
            this.lblUnit.Text = "单位";
            // 
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(16, 164);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 48;
            this.lblInDate.Text = "计划时间";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(280, 55);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 41;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(280, 107);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 47;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // gpbInBatch
            // 
            this.gpbInBatch.Controls.Add(this.txtLocation);
            this.gpbInBatch.Controls.Add(this.lblLocation);
            this.gpbInBatch.Controls.Add(this.dtpEffectiveDate);
            this.gpbInBatch.Controls.Add(this.lblEffectiveDate);
            this.gpbInBatch.Controls.Add(this.dtpProductionDate);
            this.gpbInBatch.Controls.Add(this.txtBatchNumber);
            this.gpbInBatch.Controls.Add(this.lblProductionDate);
            this.gpbInBatch.Controls.Add(this.lblBatchNumber);
            this.gpbInBatch.Controls.Add(this.lblPriceType);
            this.gpbInBatch.Controls.Add(this.dgvPrice);
            this.gpbInBatch.Controls.Add(this.lblPriceCode);
            this.gpbInBatch.Controls.Add(this.nebOutPrice);
            this.gpbInBatch.Controls.Add(this.lblOutPrice);
            this.gpbInBatch.Controls.Add(this.lblPrice);
            this.gpbInBatch.Controls.Add(this.nebPrice);
            this.gpbInBatch.Controls.Add(this.lblCount);
            this.gpbInBatch.Controls.Add(this.nebCount);
            this.gpbInBatch.Location = new System.Drawing.Point(12, 197);
            this.gpbInBatch.Name = "gpbInBatch";
            this.gpbInBatch.Size = new System.Drawing.Size(505, 203);
            this.gpbInBatch.TabIndex = 79;
            this.gpbInBatch.TabStop = false;
            this.gpbInBatch.Text = "入库批次";
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(75, 172);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(105, 21);
            this.txtLocation.TabIndex = 177;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(15, 180);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(29, 12);
            this.lblLocation.TabIndex = 176;
            this.lblLocation.Text = "货位";
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AutoSize = true;
            this.lblEffectiveDate.Location = new System.Drawing.Point(16, 93);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(53, 12);
            this.lblEffectiveDate.TabIndex = 172;
            this.lblEffectiveDate.Text = "有效日期";
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.AutoSize = true;
            this.lblProductionDate.Location = new System.Drawing.Point(16, 58);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(53, 12);
            this.lblProductionDate.TabIndex = 171;
            this.lblProductionDate.Text = "生产日期";
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(16, 23);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(53, 12);
            this.lblBatchNumber.TabIndex = 170;
            this.lblBatchNumber.Text = "产品批号";
            // 
            // lblPriceType
            // 
            this.lblPriceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriceType.Location = new System.Drawing.Point(436, 19);
            this.lblPriceType.Name = "lblPriceType";
            this.lblPriceType.Size = new System.Drawing.Size(54, 21);
            this.lblPriceType.TabIndex = 163;
            this.lblPriceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(234, 50);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 161;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(278, 23);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(29, 12);
            this.lblOutPrice.TabIndex = 156;
            this.lblOutPrice.Text = "售价";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(14, 115);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 42;
            this.lblPrice.Text = "进价";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(14, 145);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 49;
            this.lblCount.Text = "采购数量";
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(406, 559);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 44);
            this.btnCancel.TabIndex = 77;
            this.btnCancel.Text = "退出";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ImageIndex = 5;
            this.btnOK.ImageList = this.imlTable;
            this.btnOK.Location = new System.Drawing.Point(198, 559);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 44);
            this.btnOK.TabIndex = 80;
            this.btnOK.Text = "审核并入库";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpbMdcManage
            // 
            this.gpbMdcManage.Controls.Add(this.lblFrantion);
            this.gpbMdcManage.Controls.Add(this.txtDiscount);
            this.gpbMdcManage.Controls.Add(this.txtFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblDiscount);
            this.gpbMdcManage.Controls.Add(this.lblFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblMinStorage);
            this.gpbMdcManage.Controls.Add(this.lblMaxStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsDiscount);
            this.gpbMdcManage.Controls.Add(this.nebMinStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsFraction);
            this.gpbMdcManage.Controls.Add(this.nebMaxStorage);
            this.gpbMdcManage.Location = new System.Drawing.Point(12, 406);
            this.gpbMdcManage.Name = "gpbMdcManage";
            this.gpbMdcManage.Size = new System.Drawing.Size(505, 130);
            this.gpbMdcManage.TabIndex = 125;
            this.gpbMdcManage.TabStop = false;
            this.gpbMdcManage.Text = "中药管理";
            // 
            // lblFrantion
            // 
            this.lblFrantion.AutoSize = true;
            this.lblFrantion.Location = new System.Drawing.Point(428, 44);
            this.lblFrantion.Name = "lblFrantion";
            this.lblFrantion.Size = new System.Drawing.Size(35, 12);
            this.lblFrantion.TabIndex = 124;
            this.lblFrantion.Text = "元/分";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(279, 103);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 119;
            this.lblDiscount.Text = "大众折扣";
            // 
            // lblFractionBase
            // 
            this.lblFractionBase.AutoSize = true;
            this.lblFractionBase.Location = new System.Drawing.Point(279, 39);
            this.lblFractionBase.Name = "lblFractionBase";
            this.lblFractionBase.Size = new System.Drawing.Size(53, 12);
            this.lblFractionBase.TabIndex = 118;
            this.lblFractionBase.Text = "积分基数";
            // 
            // lblMinStorage
            // 
            this.lblMinStorage.AutoSize = true;
            this.lblMinStorage.Location = new System.Drawing.Point(8, 33);
            this.lblMinStorage.Name = "lblMinStorage";
            this.lblMinStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMinStorage.TabIndex = 100;
            this.lblMinStorage.Text = "最小库存量";
            // 
            // lblMaxStorage
            // 
            this.lblMaxStorage.AutoSize = true;
            this.lblMaxStorage.Location = new System.Drawing.Point(8, 103);
            this.lblMaxStorage.Name = "lblMaxStorage";
            this.lblMaxStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMaxStorage.TabIndex = 101;
            this.lblMaxStorage.Text = "最大库存量";
            // 
            // cboIsDiscount
            // 
            this.cboIsDiscount.Location = new System.Drawing.Point(335, 63);
            this.cboIsDiscount.Name = "cboIsDiscount";
            this.cboIsDiscount.Size = new System.Drawing.Size(128, 34);
            this.cboIsDiscount.TabIndex = 114;
            this.cboIsDiscount.Text = "会员不参与大众折扣(享受会员折扣)";
            this.cboIsDiscount.UseVisualStyleBackColor = true;
            // 
            // cboIsFraction
            // 
            this.cboIsFraction.AutoSize = true;
            this.cboIsFraction.Location = new System.Drawing.Point(334, 14);
            this.cboIsFraction.Name = "cboIsFraction";
            this.cboIsFraction.Size = new System.Drawing.Size(96, 16);
            this.cboIsFraction.TabIndex = 112;
            this.cboIsFraction.Text = "会员参与积分";
            this.cboIsFraction.UseVisualStyleBackColor = true;
            // 
            // InChsStorageEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 615);
            this.Controls.Add(this.gpbMdcManage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gpbInfo);
            this.Controls.Add(this.gpbInBatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InChsStorageEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中药入库";
            this.gpbInfo.ResumeLayout(false);
            this.gpbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.gpbInBatch.ResumeLayout(false);
            this.gpbInBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.gpbMdcManage.ResumeLayout(false);
            this.gpbMdcManage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
