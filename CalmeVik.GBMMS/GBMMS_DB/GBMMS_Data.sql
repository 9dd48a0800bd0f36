-- GBMMS database: schema and seed rows (SQLite). The build runs
--   sqlite3 bin/GBMMS_DB/GBMMS_Data.mdb < GBMMS_Data.sql
-- Tables and columns are those the program's SQL uses. Dates are stored as text
-- 'yyyy-MM-dd HH:mm:ss', Yes/No as 0/1.

CREATE TABLE BaseInfo (
  MdsType VARCHAR(1),
  NodeType VARCHAR(2),
  Code VARCHAR(8),
  Name VARCHAR(60),
  ChsCode VARCHAR(30)
);

CREATE TABLE SysDisposition (
  ID INTEGER,
  KeyCode VARCHAR(20),
  Name VARCHAR(20),
  Value VARCHAR(255)
);

CREATE TABLE UserInfo (
  ID INTEGER,
  Name VARCHAR(20),
  Password TEXT,
  RoleID INTEGER,
  IsEffective BIT
);

CREATE TABLE Role (
  ID INTEGER,
  Name VARCHAR(20)
);

CREATE TABLE Permission (
  Code VARCHAR(4),
  Name VARCHAR(20),
  "Key" VARCHAR(20)
);

CREATE TABLE RolePermission (
  RoleID INTEGER,
  Code VARCHAR(20)
);

CREATE TABLE DictionaryMdc (
  No INTEGER,
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  UnitCode VARCHAR(8),
  LicenseTitle VARCHAR(60),
  Standards VARCHAR(40),
  ProductionFactoryCode VARCHAR(8),
  IsSysMdc BIT,
  DrugFormCode VARCHAR(8),
  BarCode VARCHAR(30)
);

CREATE TABLE DictionaryMdcChs (
  No INTEGER,
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  UnitCode VARCHAR(8),
  Standards VARCHAR(40),
  ProductionAreaCode VARCHAR(8),
  IsSysMdc BIT
);

CREATE TABLE MdcRoom (
  BarCode VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  UnitCode VARCHAR(8),
  LicenseTitle VARCHAR(60),
  Standards VARCHAR(40),
  ProductionFactoryCode VARCHAR(8),
  MinStorage INTEGER,
  MaxStorage INTEGER,
  IsFraction BIT,
  IsDiscount BIT,
  IsUnSell BIT,
  FractionBase REAL,
  Discount SMALLINT,
  DrugFormCode VARCHAR(20),
  IDCode VARCHAR(30),
  WorkMoney REAL,
  LimiteCount INTEGER
);

CREATE TABLE MdcChsRoom (
  ID VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  UnitCode VARCHAR(8),
  Standards VARCHAR(40),
  ProductionAreaCode VARCHAR(8),
  MinStorage INTEGER,
  MaxStorage INTEGER,
  IsFraction BIT,
  IsDiscount BIT,
  IsUnSell BIT,
  FractionBase REAL,
  Discount SMALLINT,
  ProductionFactoryCode VARCHAR(8)
);

CREATE TABLE MdcBatch (
  BarCode VARCHAR(30),
  InPrice REAL,
  OutPrice REAL,
  BatchNumber VARCHAR(40),
  ProductionDate DATETIME,
  EffectiveDate DATETIME,
  SupplyFactoryCode VARCHAR(8),
  InStorageDate DATETIME,
  Count INTEGER,
  InCount INTEGER,
  PriceCode VARCHAR(8),
  Location VARCHAR(16),
  SupervisionCode VARCHAR(30),
  PriceEditDate DATETIME
);

CREATE TABLE MdcChsBatch (
  ID VARCHAR(30),
  InPrice REAL,
  OutPrice REAL,
  SupplyFactoryCode VARCHAR(8),
  InStorageDate DATETIME,
  Count REAL,
  InCount REAL,
  PriceCode VARCHAR(8),
  BatchNumber VARCHAR(40),
  ProductionDate DATETIME,
  EffectiveDate DATETIME,
  Location VARCHAR(16),
  PriceEditDate DATETIME
);

CREATE TABLE MdcPrice (
  BarCode VARCHAR(30),
  PriceCode VARCHAR(8),
  PriceValue REAL
);

CREATE TABLE MdcChsPrice (
  ChsMdcID VARCHAR(30),
  PriceCode VARCHAR(8),
  PriceValue REAL
);

CREATE TABLE MdcPriceTag (
  BarCode VARCHAR(30),
  Type VARCHAR(30),
  Name VARCHAR(40),
  LicenseTitle VARCHAR(60),
  Standards VARCHAR(40),
  ProductionFactory VARCHAR(60),
  Unit VARCHAR(10),
  OutPrice REAL,
  InStorageDate DATETIME
);

CREATE TABLE MdcChsPriceTag (
  ID VARCHAR(30),
  Type VARCHAR(30),
  Name VARCHAR(40),
  Standards VARCHAR(40),
  ProductionArea VARCHAR(60),
  Unit VARCHAR(10),
  OutPrice REAL,
  InStorageDate DATETIME
);

CREATE TABLE InStorage (
  BarCode VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  Count INTEGER,
  UnitCode VARCHAR(8),
  LicenseTitle VARCHAR(60),
  Standards VARCHAR(40),
  BatchNumber VARCHAR(40),
  ProductionDate DATETIME,
  EffectiveDate DATETIME,
  InDate DATETIME,
  ProductionFactoryCode VARCHAR(8),
  InStorageID VARCHAR(20),
  SupplyFactoryCode VARCHAR(8),
  Worker VARCHAR(20),
  DrugFormCode VARCHAR(8),
  Location VARCHAR(16),
  SupervisionCode VARCHAR(30),
  IDCode VARCHAR(30)
);

CREATE TABLE InStorageHistory (
  BarCode VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  Count INTEGER,
  UnitCode VARCHAR(8),
  LicenseTitle VARCHAR(60),
  Standards VARCHAR(40),
  BatchNumber VARCHAR(40),
  ProductionDate DATETIME,
  EffectiveDate DATETIME,
  InDate DATETIME,
  ProductionFactoryCode VARCHAR(8),
  InStorageID VARCHAR(20),
  SupplyFactoryCode VARCHAR(8),
  Worker VARCHAR(20),
  DrugFormCode VARCHAR(20),
  Location VARCHAR(16),
  SupervisionCode VARCHAR(30),
  IDCode VARCHAR(30),
  InStorageDate DATETIME,
  PriceState INTEGER
);

CREATE TABLE InChsStorage (
  ChsMdcID VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  Count REAL,
  UnitCode VARCHAR(8),
  Standards VARCHAR(40),
  ProductionAreaCode VARCHAR(8),
  SupplyFactoryCode VARCHAR(8),
  InStorageID VARCHAR(20),
  InDate DATETIME,
  Worker VARCHAR(20),
  BatchNumber VARCHAR(40),
  ProductionDate DATETIME,
  EffectiveDate DATETIME,
  ProductionFactoryCode VARCHAR(8),
  Location VARCHAR(16)
);

CREATE TABLE InChsStorageHistory (
  ChsMdcID VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  Count REAL,
  UnitCode VARCHAR(8),
  Standards VARCHAR(40),
  ProductionAreaCode VARCHAR(8),
  SupplyFactoryCode VARCHAR(8),
  InStorageID VARCHAR(20),
  InDate DATETIME,
  Worker VARCHAR(20),
  BatchNumber VARCHAR(40),
  ProductionDate DATETIME,
  EffectiveDate DATETIME,
  ProductionFactoryCode VARCHAR(8),
  Location VARCHAR(16),
  InStorageDate DATETIME,
  PriceState INTEGER
);

CREATE TABLE MdcInVouchers (
  ID VARCHAR(20),
  SupplyFactoryCode VARCHAR(8),
  VoucherNo VARCHAR(20),
  InWorker VARCHAR(20),
  VoucherDate DATETIME,
  InStorageTypeCode VARCHAR(8),
  Memo VARCHAR(100),
  PayState VARCHAR(10),
  IsIn BIT
);

CREATE TABLE MdcChsInVouchers (
  ID VARCHAR(20),
  SupplyFactoryCode VARCHAR(8),
  VoucherNo VARCHAR(20),
  InWorker VARCHAR(20),
  VoucherDate DATETIME,
  InStorageTypeCode VARCHAR(8),
  Memo VARCHAR(100),
  PayState VARCHAR(10),
  IsIn BIT
);

CREATE TABLE InterPlan (
  BarCode VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  Count INTEGER,
  UnitCode VARCHAR(8),
  LicenseTitle VARCHAR(60),
  Standards VARCHAR(40),
  ProductionFactoryCode VARCHAR(8),
  SupplyFactoryCode VARCHAR(8),
  InDate DATETIME,
  DrugFormCode VARCHAR(8),
  Worker VARCHAR(20)
);

CREATE TABLE InterChsPlan (
  ChsMdcID VARCHAR(30),
  TypeCode VARCHAR(8),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  Count REAL,
  UnitCode VARCHAR(8),
  Standards VARCHAR(40),
  ProductionAreaCode VARCHAR(8),
  SupplyFactoryCode VARCHAR(8),
  InDate DATETIME,
  Worker VARCHAR(20)
);

CREATE TABLE SupplyMdc (
  ID VARCHAR(30),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  UnitCode VARCHAR(8),
  LicenseTitle VARCHAR(60),
  Standards VARCHAR(40),
  ProductionFactoryCode VARCHAR(8),
  SupplyFactoryCode VARCHAR(8),
  LoginDate DATETIME,
  DrugFormCode VARCHAR(8)
);

CREATE TABLE SupplyMdcChs (
  ID VARCHAR(30),
  Name VARCHAR(40),
  ChsCode VARCHAR(20),
  Price REAL,
  UnitCode VARCHAR(8),
  Standards VARCHAR(40),
  ProductionAreaCode VARCHAR(8),
  SupplyFactoryCode VARCHAR(8),
  LoginDate DATETIME
);

CREATE TABLE SupplyFactoryMdc (
  SupplyFactoryCode VARCHAR(8),
  Telephone VARCHAR(16),
  ContactPerson VARCHAR(20),
  Memo VARCHAR(200),
  UnitName VARCHAR(40),
  Address VARCHAR(50),
  LicenceEnableDate DATETIME,
  LicenceName VARCHAR(40),
  LicenceID VARCHAR(40),
  LicenceSendDate DATETIME,
  RegisterNo VARCHAR(30),
  RegisterCash VARCHAR(30),
  RegisterPerson VARCHAR(20),
  RegisterDate DATETIME,
  GSPNo VARCHAR(30),
  GSPEnableDate DATETIME,
  ManageRange VARCHAR(255),
  FirstManageDate DATETIME
);

CREATE TABLE SupplyFactoryMdcChs (
  SupplyFactoryCode VARCHAR(8),
  Telephone VARCHAR(16),
  ContactPerson VARCHAR(20),
  Memo VARCHAR(200),
  UnitName VARCHAR(40),
  Address VARCHAR(50),
  LicenceEnableDate DATETIME,
  LicenceName VARCHAR(40),
  LicenceID VARCHAR(40),
  LicenceSendDate DATETIME,
  RegisterNo VARCHAR(30),
  RegisterCash VARCHAR(30),
  RegisterPerson VARCHAR(20),
  RegisterDate DATETIME,
  GSPNo VARCHAR(30),
  GSPEnableDate DATETIME,
  ManageRange VARCHAR(255),
  FirstManageDate DATETIME
);

CREATE TABLE Consumption (
  ID VARCHAR(18),
  Cost REAL,
  RealPay REAL,
  PayDate DATETIME,
  Amount SMALLINT,
  Worker VARCHAR(20),
  IsPrescribe BIT
);

CREATE TABLE ConsumptionPay (
  ConsumptionID VARCHAR(18),
  Pay REAL,
  PayWay VARCHAR(8)
);

CREATE TABLE GuideRecord (
  ConsumptionID VARCHAR(18),
  Guider INTEGER
);

CREATE TABLE Retail (
  BarCode VARCHAR(30),
  Count INTEGER,
  UnitCode VARCHAR(8),
  InPrice REAL,
  OutPrice REAL,
  ConsumptionID VARCHAR(18),
  Discount REAL,
  RetailDate DATETIME,
  InStorageDate DATETIME,
  PriceCode VARCHAR(8),
  SupervisionCode VARCHAR(30),
  SNO VARCHAR(4)
);

CREATE TABLE RetailChs (
  ChsMdcID VARCHAR(30),
  Count REAL,
  UnitCode VARCHAR(8),
  InPrice REAL,
  OutPrice REAL,
  ConsumptionID VARCHAR(18),
  Discount REAL,
  RetailDate DATETIME,
  InStorageDate DATETIME,
  PriceCode VARCHAR(8)
);

CREATE TABLE ReturnedMedicine (
  ConsumptionID VARCHAR(20),
  BarCode VARCHAR(30),
  InPrice REAL,
  OutPrice REAL,
  Count REAL,
  Discount SMALLINT,
  PayWay VARCHAR(8),
  RetailDate DATETIME,
  RetailWorker VARCHAR(20),
  ReturnDate DATETIME,
  ReturnWorker VARCHAR(20),
  UnitCode VARCHAR(8),
  Reason TEXT,
  InStorageDate DATETIME
);

CREATE TABLE OutContactShop (
  ConsumptionID VARCHAR(18),
  ContactShopCode VARCHAR(8)
);

CREATE TABLE OutMdcStorage (
  BarCode VARCHAR(30),
  OutPrice REAL,
  SellCount INTEGER
);

CREATE TABLE OutMdcChsStorage (
  ChsMdcID VARCHAR(30),
  OutPrice REAL,
  SellCount REAL
);

CREATE TABLE MdcSale (
  BarCode VARCHAR(30),
  OutPrice REAL,
  SellCount INTEGER,
  Discount SMALLINT
);

CREATE TABLE MdcChsSale (
  ChsMdcID VARCHAR(30),
  OutPrice REAL,
  SellCount REAL,
  Discount SMALLINT
);

CREATE TABLE MdcMaintenance (
  ID VARCHAR(20),
  InStorageDate DATETIME,
  BarCode VARCHAR(30),
  MaintenancePerson VARCHAR(20),
  MaintenanceCount INTEGER,
  MaintenanceDate DATETIME,
  MaintenanceInfo VARCHAR(200),
  Memo VARCHAR(200)
);

CREATE TABLE MdcChsMaintenance (
  ID VARCHAR(20),
  InStorageDate DATETIME,
  ChsMdcID VARCHAR(30),
  MaintenancePerson VARCHAR(20),
  MaintenanceCount REAL,
  MaintenanceDate DATETIME,
  MaintenanceInfo VARCHAR(200),
  Memo VARCHAR(200)
);

CREATE TABLE RegisterPrescribe (
  ConsumptionID VARCHAR(20),
  Name VARCHAR(20),
  Sex BIT,
  Age INTEGER,
  Telephone VARCHAR(16),
  Address VARCHAR(30),
  RegDate DATETIME,
  RegAddress VARCHAR(30),
  RegPartType VARCHAR(40),
  Doctor VARCHAR(20),
  Checker VARCHAR(20),
  Taker VARCHAR(20),
  Illness VARCHAR(50),
  Memo VARCHAR(100),
  PersonID VARCHAR(20)
);

CREATE TABLE MemberCard (
  ID VARCHAR(20),
  Name VARCHAR(20),
  Sex BIT,
  Birthday DATETIME,
  IdentityCard VARCHAR(20),
  Telephone VARCHAR(16),
  Mobilephone VARCHAR(16),
  Address VARCHAR(50),
  IsEffective BIT,
  Cash REAL,
  Fraction REAL,
  Discount SMALLINT,
  LoginDate DATETIME,
  StateChangeDate DATETIME,
  Remarks VARCHAR(100),
  Worker VARCHAR(20),
  CardState VARCHAR(1),
  DrugName VARCHAR(100)
);

CREATE TABLE MemberConsumption (
  CardID VARCHAR(20),
  IdentityCard VARCHAR(20),
  Fraction REAL,
  ConsumptionID VARCHAR(18),
  Consumption REAL
);

-- ID is an AutoNumber: the insert leaves it out and GetMemberFillCashByID selects by it.
CREATE TABLE MemberFillCash (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CardID VARCHAR(20),
  IdentityCard VARCHAR(20),
  Cash REAL,
  Surplus REAL,
  FillDate DATETIME,
  Worker VARCHAR(20)
);

-- ID is an AutoNumber: MemberDayDAL inserts without it and deletes by it.
CREATE TABLE MemberDay (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  StartDate DATETIME,
  EndDate DATETIME,
  CreateDate DATETIME
);

-- Work tables that ReportTemplate (022) fills, reads and empties.
CREATE TABLE WorkOverReport (
  MdcType VARCHAR(10),
  MdcID VARCHAR(30),
  Count REAL,
  Discont REAL,
  OutPrice REAL,
  Name VARCHAR(40),
  Worker VARCHAR(20),
  Amount INTEGER,
  PayWayName VARCHAR(60),
  Standards VARCHAR(40),
  Unit VARCHAR(60),
  ProductionFactory VARCHAR(60)
);

CREATE TABLE MemberConsumptionReport (
  MdcType VARCHAR(10),
  ConsumptionID VARCHAR(18),
  ID VARCHAR(30),
  RetailDate DATETIME,
  Name VARCHAR(40),
  ProductionFactoryName VARCHAR(60),
  Unit VARCHAR(60),
  OutPrice REAL,
  Discount REAL,
  Count REAL
);

-- Seed rows

-- BaseInfoDal.Init
INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000001','现金','XJ');
INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000002','会员卡','HYK');
INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('X','FL','000000','未分类','WFL');
INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('Z','FL','000000','未分类','WFL');

-- Price types: MdcBatchBLL.GetPriceCode's default 000001 is 零售价; SQL_SELECT_JG names both
INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JG','000001','零售价','LSJ');
INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JG','000002','批发价','PFJ');

-- SysManageFCD.InitDataBase. The password is SecurityDES.ConvertSecString("111111");
-- the login password is 111111.
INSERT INTO UserInfo(ID,Name,Password,RoleID,IsEffective) VALUES(0,'Admin','tcAJbqW/j1TgRVE3xwNp5Q==',0,1);
INSERT INTO Role(ID,Name) VALUES(0,'超级管理员');

-- One row for each KeyCode SysDispositionFCD loads and saves, valued as its field initialiser
-- and written the way Save writes it. DBVersion is DataBaseInfo's database version; DBType
-- 'Person' is what AccessData.IsEffective accepts.
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(1,'ArriveEffectiveDay','有效天数','0');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(2,'ReturnCashBase','退货基数','100');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(3,'Medicine','药品','True');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(4,'MedicineChinese','中药','True');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(5,'ReturnOption','是否自动退货到财务室','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(6,'AutoReturnDate','自动退货日期','1月1号');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(7,'IsSysDB','是否为本机数据库类型','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(8,'IsFillCash','是否录入现金','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(9,'DBVersion','数据库版本','3.8');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(10,'MdcUnSelledDays','入库商品未售期限','60');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(11,'DBType','数据库类型','Person');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(12,'IsBackUpPath','是否使用数据备份路径','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(13,'BackUpPath','数据备份路径','');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(14,'IsBackUpTime','是否使用数据定时备份','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(15,'BackUpPerDay','每天数据备份次数','2');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(16,'BackUpTime','定时备份时间','11:50');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(17,'BackUpFileMax','保留数据文件的最大个数','4');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(18,'BackUpLastTime','备份最后保存时间','2000-01-01 00:00');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(19,'MdcChsDoctor','中药医生','1.00');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(20,'ReportPrinter','报表打印机','默认打印机');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(21,'BillReportPrinter','票据打印机','默认打印机');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(22,'TicketPrinter','小票打印机','默认打印机');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(23,'OutStorageSellReport','出库商品未售是否合并','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(24,'InCountTogether','入库商品滞销是否合并','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(25,'IsPayDiscount','是否允许下浮','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(26,'MinDiscount','最低折扣','90');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(27,'IsSellerTogether','营业员是否同时显示编码和名称','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(28,'MdcInCome','成本价上浮','1.30');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(29,'MdcChsInCome','中药进价成本价上浮','1.30');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(30,'IsSellMessageBox','是否显示销售单标语','False');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(31,'SellMessageBox','销售单标语的内容','');
INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(32,'EnableMemberDay','是否要打开会员日界面','False');

-- The permission tree UserFrm shows: a root 'NN00' for each code prefix the screens read
-- (01 and 02 on the general panel, the rest once per X/Z page), its items 'NNxx' below it.
-- Key holds the PermissionConst member whose value is the code. 1401 is the retail return,
-- which UserFrm leaves off the Chinese-medicine page. Role 0 needs no rows: every screen
-- grants it all permissions in code.
INSERT INTO Permission(Code,Name,"Key") VALUES('0100','系统管理','SysManage');
INSERT INTO Permission(Code,Name,"Key") VALUES('0101','初始化数据','SysManage_Init');
INSERT INTO Permission(Code,Name,"Key") VALUES('0102','优化数据库','SysManage_Optimize');
INSERT INTO Permission(Code,Name,"Key") VALUES('0103','整理数据','SysManage_Adjust');
INSERT INTO Permission(Code,Name,"Key") VALUES('0104','备份数据','SysManage_BackUp');
INSERT INTO Permission(Code,Name,"Key") VALUES('0105','还原数据','SysManage_Restore');
INSERT INTO Permission(Code,Name,"Key") VALUES('0200','会员管理','Member');
INSERT INTO Permission(Code,Name,"Key") VALUES('0201','查看','Member_View');
INSERT INTO Permission(Code,Name,"Key") VALUES('0202','办卡','Member_Login');
INSERT INTO Permission(Code,Name,"Key") VALUES('0203','充值','Member_Fill');
INSERT INTO Permission(Code,Name,"Key") VALUES('0204','挂失','Member_Lost');
INSERT INTO Permission(Code,Name,"Key") VALUES('0205','启用','Member_Effective');
INSERT INTO Permission(Code,Name,"Key") VALUES('0206','注销','Member_Logout');
INSERT INTO Permission(Code,Name,"Key") VALUES('0207','积分返利','Member_ReturnMoney');
INSERT INTO Permission(Code,Name,"Key") VALUES('0208','删除','Member_Delete');
INSERT INTO Permission(Code,Name,"Key") VALUES('0209','编辑','Member_Edit');
INSERT INTO Permission(Code,Name,"Key") VALUES('0210','导出','Member_ToExcel');
INSERT INTO Permission(Code,Name,"Key") VALUES('1100','基础数据','BaseInfo');
INSERT INTO Permission(Code,Name,"Key") VALUES('1101','查看','BaseInfo_View');
INSERT INTO Permission(Code,Name,"Key") VALUES('1102','添加','BaseInfo_Add');
INSERT INTO Permission(Code,Name,"Key") VALUES('1103','编辑','BaseInfo_Edit');
INSERT INTO Permission(Code,Name,"Key") VALUES('1104','删除','BaseInfo_Delete');
INSERT INTO Permission(Code,Name,"Key") VALUES('1200','采购计划','InterPlan');
INSERT INTO Permission(Code,Name,"Key") VALUES('1201','添加','InterPlan_Add');
INSERT INTO Permission(Code,Name,"Key") VALUES('1202','编辑','InterPlan_Edit');
INSERT INTO Permission(Code,Name,"Key") VALUES('1203','删除','InterPlan_Delete');
INSERT INTO Permission(Code,Name,"Key") VALUES('1204','自动计划','InterPlan_Sys');
INSERT INTO Permission(Code,Name,"Key") VALUES('1205','报表','InterPlan_Report');
INSERT INTO Permission(Code,Name,"Key") VALUES('1206','导出','InterPlan_Excel');
INSERT INTO Permission(Code,Name,"Key") VALUES('1207','查询','InterPlan_Find');
INSERT INTO Permission(Code,Name,"Key") VALUES('1208','查看进价','InterPlan_InPrice');
INSERT INTO Permission(Code,Name,"Key") VALUES('1209','供货登记','InterPlan_Supply');
INSERT INTO Permission(Code,Name,"Key") VALUES('1300','入库','InStorage');
INSERT INTO Permission(Code,Name,"Key") VALUES('1301','查看','InStorage_View');
INSERT INTO Permission(Code,Name,"Key") VALUES('1302','添加','InStorage_Add');
INSERT INTO Permission(Code,Name,"Key") VALUES('1303','编辑','InStorage_Edit');
INSERT INTO Permission(Code,Name,"Key") VALUES('1304','删除','InStorage_Delete');
INSERT INTO Permission(Code,Name,"Key") VALUES('1305','导出','InStorage_Excel');
INSERT INTO Permission(Code,Name,"Key") VALUES('1306','载入计划','InStorage_Load');
INSERT INTO Permission(Code,Name,"Key") VALUES('1307','入库','InStorage_Item');
INSERT INTO Permission(Code,Name,"Key") VALUES('1308','查询','InStorage_Find');
INSERT INTO Permission(Code,Name,"Key") VALUES('1309','新建药品库','InStorage_CreateDB');
INSERT INTO Permission(Code,Name,"Key") VALUES('1310','新建入库单','InStorage_Order');
INSERT INTO Permission(Code,Name,"Key") VALUES('1311','打印入库单','InStorage_Report');
INSERT INTO Permission(Code,Name,"Key") VALUES('1312','修改入库单','InStorage_EditOrder');
INSERT INTO Permission(Code,Name,"Key") VALUES('1400','零售','Sell');
INSERT INTO Permission(Code,Name,"Key") VALUES('1401','退药','SellOut_Return');
INSERT INTO Permission(Code,Name,"Key") VALUES('1402','查询','Sell_Find');
INSERT INTO Permission(Code,Name,"Key") VALUES('1403','改价','Sell_EditPrice');
INSERT INTO Permission(Code,Name,"Key") VALUES('1404','改积分','Sell_EditFraction');
INSERT INTO Permission(Code,Name,"Key") VALUES('1405','拆零','Sell_Scarps');
INSERT INTO Permission(Code,Name,"Key") VALUES('1406','折扣','Sell_Discount');
INSERT INTO Permission(Code,Name,"Key") VALUES('1600','批发','Sale');
INSERT INTO Permission(Code,Name,"Key") VALUES('1601','退货','SaleOut_Return');
INSERT INTO Permission(Code,Name,"Key") VALUES('1602','查询','Sale_Find');
INSERT INTO Permission(Code,Name,"Key") VALUES('1603','改价','Sale_EditPrice');
INSERT INTO Permission(Code,Name,"Key") VALUES('1604','改积分','Sale_EditFraction');
INSERT INTO Permission(Code,Name,"Key") VALUES('1605','拆零','Sale_Scarps');
INSERT INTO Permission(Code,Name,"Key") VALUES('1606','折扣','Sale_Discount');
INSERT INTO Permission(Code,Name,"Key") VALUES('1700','药品养护','Maintenance');
INSERT INTO Permission(Code,Name,"Key") VALUES('1701','查看','Maintenance_View');
INSERT INTO Permission(Code,Name,"Key") VALUES('1702','养护','Maintenance_Edit');
INSERT INTO Permission(Code,Name,"Key") VALUES('1703','报表','Maintenance_Report');
INSERT INTO Permission(Code,Name,"Key") VALUES('1704','导出','Maintenance_ToExcel');
INSERT INTO Permission(Code,Name,"Key") VALUES('2100','出库','OutStorage');
INSERT INTO Permission(Code,Name,"Key") VALUES('2101','出库','OutStorage_Out');
INSERT INTO Permission(Code,Name,"Key") VALUES('2102','查询','OutStorage_Find');
INSERT INTO Permission(Code,Name,"Key") VALUES('2103','查看进价','OutStorage_InPrice');
INSERT INTO Permission(Code,Name,"Key") VALUES('3100','盘点','CheckStorage');
INSERT INTO Permission(Code,Name,"Key") VALUES('3101','盘点','CheckStorage_Check');
INSERT INTO Permission(Code,Name,"Key") VALUES('3102','报表','CheckStorage_Report');
INSERT INTO Permission(Code,Name,"Key") VALUES('3103','导出','CheckStorage_Excel');
INSERT INTO Permission(Code,Name,"Key") VALUES('3104','查询','CheckStorage_Find');
INSERT INTO Permission(Code,Name,"Key") VALUES('5600','统计报表','Report');
INSERT INTO Permission(Code,Name,"Key") VALUES('5601','查看','Report_View');
INSERT INTO Permission(Code,Name,"Key") VALUES('5602','常用报表','Report_Common');
INSERT INTO Permission(Code,Name,"Key") VALUES('5603','GSP报表','Report_GSP');
