/*
 * Reads and writes member-card data through the static SQLHelper, in the Jet/Access SQL dialect
 * (iif, format, cstr, mid, cdate, top). It works on three tables linked by IdentityCard:
 * MemberCard holds the card record, MemberConsumption holds per-purchase points and amounts, and
 * MemberFillCash holds top-ups. Each method builds its own OleDbParameter array and passes it with
 * a SQL string to ExecuteNonQuery for writes or ExecuteDataTable for reads. OleDbCommand binds
 * text-command parameters by position, not by name, so every array is ordered to match the
 * placeholders in its SQL text. UpdateIdentityCard is the one method that sends several
 * statements, carrying a renamed IdentityCard into the two child tables.
 */
namespace CalmeVik.GBMMS.DAL
{
    using CalmeVik.GBMMS.DBUtility;
    using CalmeVik.GBMMS.Model;
    using System;
    using System.Data;
    using System.Data.OleDb;

    /// <summary>
    /// Has no instance state beyond constant strings, so calls are independent of each other and
    /// may come in any order; each method only assembles SQL and parameters for SQLHelper.
    /// </summary>
    public class MemberCardDAL
    {
        private const string SQL_CLEAR_FUNCTION = "UPDATE  MemberCard  SET Fraction=0";
        private const string SQL_SELECT_ALL = "select   iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,  LoginDate, iif(format(StateChangeDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(StateChangeDate)) as  StateChangeDate ,Sex_Name as Sex , Card_State as CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from     \r\n                                                   (select  Birthday , StateChangeDate  ,LoginDate,\r\n                                                   iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName\r\n                                                FROM MemberCard) as Member";
        private const string SQL_SELECT_FRACTION = "select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker from \r\n                                                     (SELECT Birthday, LoginDate ,  StateChangeDate ,\r\n                                                     iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,\r\n                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName\r\n                                            FROM MemberCard WHERE Fraction>=@Fraction) as Member";
        private const string SQL_SELECT_ID = "select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName from \r\n                                                  (SELECT Birthday, LoginDate ,  StateChangeDate ,\r\n                                                  iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,\r\n                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName\r\n                                           FROM MemberCard WHERE ID=@ID) as Member";
        private const string SQL_SELECT_IDENTITYCARD = "select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from \r\n                                                             (SELECT Birthday, LoginDate ,  StateChangeDate ,\r\n                                                             iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,\r\n                                                             ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName\r\n                                                     FROM MemberCard WHERE IdentityCard=@IdentityCard) as Member";
        private const string SQL_SELECT_LOGOUT = "SELECT ID,IdentityCard  FROM MemberCard where CardState='2'";
        private const string SQL_SELECT_MAX_ICID = "SELECT top 1 IdentityCard FROM MemberCard where IdentityCard like '{0}%' order by IdentityCard desc";
        private const string SQL_SELECT_MEMBER_INFO = "select MemberCount,  Card_State as  CardState from  (select count(IdentityCard) as MemberCount, iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State  from MemberCard group by  CardState) as MemberCount";
        private const string SQL_SELECT_MFC_ID = "Select  CardID, IdentityCard, Cash,Surplus, FillDate,iif(Worker= 'SS', 'SysAuto', (select Name from UserInfo where \r\n                                                  cstr(ID)=mid (Worker , 2 ,4) ))  as Worker  from MemberFillCash where ID=@ID order by FillDate desc";
        private const string SQL_SELECT_MFC_IDENTITYCARD = "Select  CardID, IdentityCard, Cash,Surplus, FillDate,iif(Worker= 'SS', 'SysAuto', (select Name from UserInfo where \r\n                                                           cstr(ID)=mid (Worker , 2 ,4 ) ))  as Worker from MemberFillCash where IdentityCard=@IdentityCard order by FillDate desc";
        private const string SQL_SELECT_MOBILEPHONE = "select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from \r\n                                                             (SELECT Birthday, LoginDate ,  StateChangeDate ,\r\n                                                             iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,\r\n                                                             ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName\r\n                                                     FROM MemberCard WHERE Mobilephone=@Mobilephone) as Member";
        private const string SQL_SELECT_MC = "SELECT MemberConsumption.CardID, MemberConsumption.IdentityCard, \r\n                                                      MemberConsumption.Fraction, MemberConsumption.ConsumptionID, MemberConsumption.Consumption, Consumption.PayDate \r\n                                                      FROM Consumption RIGHT OUTER JOIN    MemberConsumption ON  Consumption.ID = MemberConsumption.ConsumptionID \r\n                                           WHERE (IdentityCard=@IdentityCard and CardID=@CardID) order by Consumption.PayDate desc ";
        private const string SQL_SELECT_MC_CON = "SELECT * FROM MemberConsumption WHERE (ConsumptionID=@ConsumptionID)";
        private const string SQL_SELECT_MC_DATE = "SELECT   (select  top 1 Name from BaseInfo, ConsumptionPay where BaseInfo.Code=ConsumptionPay.PayWay and BaseInfo.NodeType = 'JS' and ConsumptionPay.ConsumptionID=Consumption.ID) as PayWayName,\r\n                                                      MemberConsumption.CardID, MemberConsumption.IdentityCard, \r\n                                                      MemberConsumption.Fraction, MemberConsumption.ConsumptionID, MemberConsumption.Consumption, Consumption.PayDate \r\n                                                      FROM Consumption RIGHT OUTER JOIN    MemberConsumption ON  Consumption.ID = MemberConsumption.ConsumptionID \r\n                                           WHERE (IdentityCard=@IdentityCard and CardID=@CardID and Consumption.PayDate >=cdate('{0}') and Consumption.PayDate <=cdate('{1}')) order by Consumption.PayDate desc ";
        private const string SQL_SELECT_NAME = "select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from \r\n                                                     (SELECT Birthday, LoginDate ,  StateChangeDate ,\r\n                                                     iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,\r\n                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName\r\n                                            FROM MemberCard WHERE Name like '{0}%' or DrugName like '{0}%') as Member";
        private const string SQL_SELECT_PHONE = "select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from \r\n                                                             (SELECT Birthday, LoginDate ,  StateChangeDate ,\r\n                                                             iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,\r\n                                                             ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName\r\n                                                     FROM MemberCard WHERE Telephone=@Telephone) as Member";
        private const string SQL_SELECT_WHERE = "select   iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,  LoginDate, iif(format(StateChangeDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(StateChangeDate)) as  StateChangeDate ,Sex_Name as Sex , Card_State as CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from     \r\n                                                   (select  Birthday , StateChangeDate  ,LoginDate,\r\n                                                   iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName\r\n                                                FROM MemberCard {0}) as Member";
        private const string SQL_SUM_MFC = "SELECT iif(IsNull(SUM(Cash)),0,SUM(Cash)) AS FillCash FROM MemberFillCash WHERE (Worker = '{0}') AND (YEAR(FillDate) ='{1}') AND (MONTH(FillDate) = '{2}') AND \r\n                                           (DAY(FillDate) = '{3}')";
        private const string SQL_USER_FILL_MFC = "SELECT  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,                                                  \r\n                                                      iif(Sex=0 ,'女','男')  as Sex,iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as  Card_State,\r\n                                                     MemberCard.ID,Name,MemberCard.IdentityCard,Telephone,Mobilephone,Address,IsEffective,MemberCard.Cash,Fraction,Discount,Remarks, MemberFillCash.Cash AS FillCash,FillDate\r\n                                            FROM MemberFillCash INNER JOIN  MemberCard ON MemberFillCash.IdentityCard = MemberCard.IdentityCard  WHERE (MemberFillCash.Worker = 'C{0}') AND (YEAR(FillDate) ='{1}') AND (MONTH(FillDate) = '{2}') AND  (DAY(FillDate) = '{3}')";

        /// <summary>
        /// Removes the MemberCard rows with this IdentityCard and returns the affected-row count
        /// from ExecuteNonQuery, 0 when nothing matches. Rows with the same IdentityCard in
        /// MemberConsumption and MemberFillCash are left alone; DeleteMemberConsumption and
        /// DeleteMemberFillCash remove those.
        /// </summary>
        public int Delete(string identityCard)
        {
            OleDbParameter parameter = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 0x12) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MemberCard  WHERE (IdentityCard=@IdentityCard)", oleDbParameterArray1);
        }

        /// <summary>
        /// Has no WHERE clause, so it empties MemberCard completely; null goes in place of the
        /// parameter array because the statement has no placeholders.
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MemberCard", null);
        }

        /// <summary>
        /// Clears the consumption history of one card holder: every MemberConsumption row with this
        /// IdentityCard, whatever its CardID.
        /// </summary>
        public int DeleteMemberConsumption(string identityCard)
        {
            OleDbParameter parameter = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 0x12) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MemberConsumption WHERE (IdentityCard=@IdentityCard)", oleDbParameterArray1);
        }

        /// <summary>
        /// Empties MemberConsumption of all rows, with no parameters.
        /// </summary>
        public int DeleteMemberConsumption()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MemberConsumption", null);
        }

        /// <summary>
        /// Removes every top-up record of one IdentityCard from MemberFillCash; the card row and
        /// its Cash balance stay as they are.
        /// </summary>
        public int DeleteMemberFillCash(string identityCard)
        {
            OleDbParameter parameter = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 0x12) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MemberFillCash  WHERE (IdentityCard=@IdentityCard)", oleDbParameterArray1);
        }

        /// <summary>
        /// Empties MemberFillCash of all rows, with no parameters.
        /// </summary>
        public int DeleteMemberFillCash()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete  from  MemberFillCash ", null);
        }

        /// <summary>
        /// Returns cards whose Fraction is at least the given value, so 100 returns a card with 100
        /// but not one with 99.5. The inner query selects DrugName but the outer list does not, so
        /// this table has no DrugName column. StateChangeDate comes back as stored, without the
        /// blanking that GetMemberCard applies.
        /// </summary>
        public DataTable GetMemberAutoFraction(float fraction)
        {
            OleDbParameter parameter = new OleDbParameter("@Fraction", OleDbType.Single) {
                Value = fraction
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(@"select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker from 
                                                     (SELECT Birthday, LoginDate ,  StateChangeDate ,
                                                     iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,
                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName
                                            FROM MemberCard WHERE Fraction>=@Fraction) as Member", oleDbParameterArray1);
        }

        /// <summary>
        /// Lists every card. The inner query turns Sex into a text label (0, which a Boolean false
        /// is stored as, gives the first label; anything else gives the second) and CardState into
        /// one of three labels: 1 and 2 each have their own, and every other value gets the third.
        /// The outer query renders Birthday and StateChangeDate as text and replaces the fixed date
        /// the query compares against with an empty string. It then renames Sex_Name and Card_State
        /// back to Sex and CardState for the caller.
        /// </summary>
        public DataTable GetMemberCard()
        {
            return SQLHelper.ExecuteDataTable(@"select   iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,  LoginDate, iif(format(StateChangeDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(StateChangeDate)) as  StateChangeDate ,Sex_Name as Sex , Card_State as CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from     
                                                   (select  Birthday , StateChangeDate  ,LoginDate,
                                                   iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName
                                                FROM MemberCard) as Member", null);
        }

        /// <summary>
        /// Same projection as GetMemberCard(), but the caller's text is inserted right after FROM
        /// MemberCard in the inner query. It must therefore be a complete clause with its own WHERE
        /// keyword. It can refer to raw columns, such as the numeric CardState, rather than the
        /// labels. An empty string, or null, which string.Format renders as empty, returns every
        /// card.
        /// </summary>
        public DataTable GetMemberCard(string where)
        {
            return SQLHelper.ExecuteDataTable(string.Format(@"select   iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,  LoginDate, iif(format(StateChangeDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(StateChangeDate)) as  StateChangeDate ,Sex_Name as Sex , Card_State as CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from     
                                                   (select  Birthday , StateChangeDate  ,LoginDate,
                                                   iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName
                                                FROM MemberCard {0}) as Member", where), null);
        }

        /// <summary>
        /// Builds the 18 parameters shared by Insert(MemberCard) and Update(MemberCard). Because
        /// the provider fills placeholders by position, the returned array follows those
        /// statements' column order, not the order of creation. Telephone comes right after
        /// Birthday, DrugName before CardState, and IdentityCard last, where Update uses it as the
        /// WHERE key. Reordering this array, or either statement's column list, would write values
        /// into the wrong columns without any error.
        /// </summary>
        private OleDbParameter[] GetParamArr(MemberCard memberCard)
        {
            OleDbParameter parameter = new OleDbParameter("@ID", OleDbType.VarChar, 20) {
                Value = memberCard.Id
            };
            OleDbParameter parameter2 = new OleDbParameter("@Name", OleDbType.VarChar, 20) {
                Value = memberCard.Name
            };
            // Sex is sent as a Boolean; the SELECT statements test Sex=0, so false gets the first
            // label and true the second.
            OleDbParameter parameter3 = new OleDbParameter("@Sex", OleDbType.Boolean) {
                Value = memberCard.Sex
            };
            OleDbParameter parameter4 = new OleDbParameter("@Birthday", OleDbType.DBDate) {
                Value = memberCard.Birthday
            };
            OleDbParameter parameter5 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = memberCard.IdentityCard
            };
            OleDbParameter parameter6 = new OleDbParameter("@Telephone", OleDbType.VarChar, 0x10) {
                Value = memberCard.Telephone
            };
            OleDbParameter parameter7 = new OleDbParameter("@Mobilephone", OleDbType.VarChar, 0x10) {
                Value = memberCard.Mobilephone
            };
            OleDbParameter parameter8 = new OleDbParameter("@Address", OleDbType.VarChar, 30) {
                Value = memberCard.Address
            };
            OleDbParameter parameter9 = new OleDbParameter("@IsEffective", OleDbType.Boolean) {
                Value = memberCard.IsEffective
            };
            OleDbParameter parameter10 = new OleDbParameter("@Cash", OleDbType.Single) {
                Value = memberCard.Cash
            };
            OleDbParameter parameter11 = new OleDbParameter("@Fraction", OleDbType.Single) {
                Value = memberCard.Fraction
            };
            OleDbParameter parameter12 = new OleDbParameter("@Discount", OleDbType.SmallInt) {
                Value = memberCard.Discount
            };
            // OleDbType.DBDate carries year, month and day, so the time of day in LoginDate,
            // StateChangeDate and Birthday is not sent.
            OleDbParameter parameter13 = new OleDbParameter("@LoginDate", OleDbType.DBDate) {
                Value = memberCard.LoginDate
            };
            OleDbParameter parameter14 = new OleDbParameter("@StateChangeDate", OleDbType.DBDate) {
                Value = memberCard.StateChangeDate
            };
            OleDbParameter parameter15 = new OleDbParameter("@Remarks", OleDbType.VarChar, 100) {
                Value = memberCard.Remarks
            };
            OleDbParameter parameter16 = new OleDbParameter("@Worker", OleDbType.VarChar, 20) {
                Value = memberCard.Worker
            };
            // CardState goes as a single Char. The queries treat 1 and 2 as the two special
            // states, and GetMemberCardLogout compares against the text '2'.
            OleDbParameter parameter17 = new OleDbParameter("@CardState", OleDbType.Char) {
                Value = memberCard.CardState
            };
            OleDbParameter parameter18 = new OleDbParameter("@DrugName", OleDbType.VarChar, 100) {
                Value = memberCard.DrugName
            };
            return new OleDbParameter[] { parameter, parameter2, parameter3, parameter4, parameter6, parameter7, parameter8, parameter9, parameter10, parameter11, parameter12, parameter13, parameter14, parameter15, parameter16, parameter18, parameter17, parameter5 };
        }

        /// <summary>
        /// Parameters for Insert(MemberConsumption), in the order of its column list (CardID,
        /// IdentityCard, Fraction, ConsumptionID, Consumption), which positional binding depends
        /// on.
        /// </summary>
        private OleDbParameter[] GetParamArr(MemberConsumption memberConsumption)
        {
            OleDbParameter parameter = new OleDbParameter("@CardID", OleDbType.VarChar, 20) {
                Value = memberConsumption.CardID
            };
            OleDbParameter parameter2 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = memberConsumption.IdentityCard
            };
            OleDbParameter parameter3 = new OleDbParameter("@Fraction", OleDbType.Single) {
                Value = memberConsumption.Fraction
            };
            OleDbParameter parameter4 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 0x12) {
                Value = memberConsumption.ConsumptionID
            };
            OleDbParameter parameter5 = new OleDbParameter("@Consumption", OleDbType.Single) {
                Value = memberConsumption.Consumption
            };
            return new OleDbParameter[] { parameter, parameter2, parameter3, parameter4, parameter5 };
        }

        /// <summary>
        /// Makes a fresh New/Cur pair for UpdateIdentityCard, in that order because each statement
        /// sets IdentityCard before its WHERE test. A null ID becomes an empty string, so a null
        /// current ID matches rows whose IdentityCard is empty. No size is given, so the size is
        /// inferred from each value.
        /// </summary>
        private OleDbParameter[] GetIdentityCardParamArr(string newIdentityID, string curIdentityID)
        {
            OleDbParameter parameter = new OleDbParameter("@NewIdentityCard", OleDbType.VarChar) {
                Value = newIdentityID ?? string.Empty
            };
            OleDbParameter parameter2 = new OleDbParameter("@CurIdentityCard", OleDbType.VarChar) {
                Value = curIdentityID ?? string.Empty
            };
            return new OleDbParameter[] { parameter, parameter2 };
        }

        /// <summary>
        /// Substring search: the text is wrapped in % on both sides and matched against Name or
        /// DrugName, so 'ab' finds 'xaby' as well as 'abc'. The same value goes into two parameters
        /// because each placeholder needs its own positional entry. A null or empty name gives
        /// '%%', which matches every row whose Name or DrugName is not null.
        /// </summary>
        public DataTable GetMemberCardByDrugName(string name)
        {
            OleDbParameter parameter = new OleDbParameter("@Name", OleDbType.VarChar) {
                Value = "%" + name + "%"
            };
            OleDbParameter parameter2 = new OleDbParameter("@DrugName", OleDbType.VarChar) {
                Value = "%" + name + "%"
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter, parameter2 };
            return SQLHelper.ExecuteDataTable(@"select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from 
                                                     (SELECT Birthday, LoginDate ,  StateChangeDate ,
                                                     iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,
                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName
                                            FROM MemberCard WHERE Name like @Name or DrugName like @DrugName) as Member", oleDbParameterArray1);
        }

        /// <summary>
        /// Exact match on the ID column. Birthday is blanked for the fixed date, but
        /// StateChangeDate is returned as stored, unlike GetMemberCard.
        /// </summary>
        public DataTable GetMemberCardByID(string id)
        {
            OleDbParameter parameter = new OleDbParameter("@ID", OleDbType.VarChar, 20) {
                Value = id
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(@"select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName from 
                                                  (SELECT Birthday, LoginDate ,  StateChangeDate ,
                                                  iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,
                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName
                                           FROM MemberCard WHERE ID=@ID) as Member", oleDbParameterArray1);
        }

        /// <summary>
        /// Exact match on IdentityCard; the table has one row per matching card, and zero rows when
        /// none exists.
        /// </summary>
        public DataTable GetMemberCardByIdentity(string identityCard)
        {
            OleDbParameter parameter = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(@"select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from 
                                                             (SELECT Birthday, LoginDate ,  StateChangeDate ,
                                                             iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,
                                                             ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName
                                                     FROM MemberCard WHERE IdentityCard=@IdentityCard) as Member", oleDbParameterArray1);
        }

        /// <summary>
        /// Prefix search on Name or DrugName: 'ab' becomes 'ab%', which finds 'abc' but not 'xab'.
        /// A null name becomes just '%', matching every row with a non-null Name or DrugName.
        /// </summary>
        public DataTable GetMemberCardByName(string name)
        {
            OleDbParameter parameter = new OleDbParameter("@Name", OleDbType.VarChar) {
                Value = name + "%"
            };
            OleDbParameter parameter2 = new OleDbParameter("@DrugName", OleDbType.VarChar) {
                Value = name + "%"
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter, parameter2 };
            return SQLHelper.ExecuteDataTable(@"select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from 
                                                     (SELECT Birthday, LoginDate ,  StateChangeDate ,
                                                     iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,
                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName
                                            FROM MemberCard WHERE Name like @Name or DrugName like @DrugName) as Member", oleDbParameterArray1);
        }

        /// <summary>
        /// Exact match on the Telephone column only; Mobilephone is searched by
        /// GetMemberCardByMobilephone.
        /// </summary>
        public DataTable GetMemberCardByPhone(string phone)
        {
            OleDbParameter parameter = new OleDbParameter("@Telephone", OleDbType.VarChar, 0x10) {
                Value = phone
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(@"select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from 
                                                             (SELECT Birthday, LoginDate ,  StateChangeDate ,
                                                             iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,
                                                             ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName
                                                     FROM MemberCard WHERE Telephone=@Telephone) as Member", oleDbParameterArray1);
        }

        /// <summary>
        /// Exact match on Mobilephone, with the same projection as the other single-key lookups.
        /// </summary>
        public DataTable GetMemberCardByMobilephone(string mobilephone)
        {
            OleDbParameter parameter = new OleDbParameter("@Mobilephone", OleDbType.VarChar, 0x10) {
                Value = mobilephone
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(@"select  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday, LoginDate ,  StateChangeDate ,Sex_Name as Sex , Card_State as  CardState, ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker,DrugName from 
                                                             (SELECT Birthday, LoginDate ,  StateChangeDate ,
                                                             iif(Sex=0 ,'女','男')  as Sex_Name , iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State ,
                                                             ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker ,DrugName
                                                     FROM MemberCard WHERE Mobilephone=@Mobilephone) as Member", oleDbParameterArray1);
        }

        /// <summary>
        /// Returns only ID and IdentityCard for cards whose CardState is '2', the code that the
        /// other queries map to the second special label.
        /// </summary>
        public DataTable GetMemberCardLogout()
        {
            return SQLHelper.ExecuteDataTable("SELECT ID,IdentityCard  FROM MemberCard where CardState='2'", null);
        }

        /// <summary>
        /// Counts cards per raw CardState value, labelled as in the other queries. Only values that
        /// occur produce a row. Distinct values other than 1 and 2, for example 0 and 3, each give
        /// their own row under the same third label. States 0, 0, 2 give a count of 2 under the
        /// third label and 1 under the state-2 label. count(IdentityCard) skips rows with a null
        /// IdentityCard.
        /// </summary>
        public DataTable GetMemberCardsStateInfo()
        {
            return SQLHelper.ExecuteDataTable(@"select MemberCount,  Card_State as  CardState from  (select count(IdentityCard) as MemberCount, iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as Card_State  from MemberCard group by  CardState) as MemberCount", null);
        }

        /// <summary>
        /// History of one card: MemberConsumption rows matching both IdentityCard and CardID,
        /// newest PayDate first. The RIGHT OUTER JOIN keeps a consumption row even when no
        /// Consumption row has its ID, leaving its PayDate null. The array lists IdentityCard
        /// before CardID to follow the WHERE clause.
        /// </summary>
        public DataTable GetMemberConsumption(string id, string identityCard)
        {
            OleDbParameter parameter = new OleDbParameter("@CardID", OleDbType.VarChar, 20) {
                Value = id
            };
            OleDbParameter parameter1 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter1, parameter };
            return SQLHelper.ExecuteDataTable(@"SELECT MemberConsumption.CardID, MemberConsumption.IdentityCard, 
                                                      MemberConsumption.Fraction, MemberConsumption.ConsumptionID, MemberConsumption.Consumption, Consumption.PayDate 
                                                      FROM Consumption RIGHT OUTER JOIN    MemberConsumption ON  Consumption.ID = MemberConsumption.ConsumptionID 
                                           WHERE (IdentityCard=@IdentityCard and CardID=@CardID) order by Consumption.PayDate desc ", oleDbParameterArray1);
        }

        /// <summary>
        /// Like the two-key overload, but limited to PayDates from start to end inclusive. The
        /// dates are not parameters: string.Format writes each DateTime with its default
        /// current-culture ToString into cdate('...'). The time of day is kept, so an end at
        /// midnight excludes later payments on that day. Rows without a Consumption match have a
        /// null PayDate and fail both tests, so only the overload without dates returns them.
        /// </summary>
        public DataTable GetMemberConsumption(string id, string identityCard, DateTime start, DateTime end)
        {
            OleDbParameter parameter = new OleDbParameter("@CardID", OleDbType.VarChar, 20) {
                Value = id
            };
            OleDbParameter parameter1 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter1, parameter };
            // PayWayName is the Name of a BaseInfo entry with NodeType 'JS' whose Code equals a
            // PayWay recorded in ConsumptionPay for this consumption. With several pay rows, top 1
            // picks one; with none, the column is null.
            return SQLHelper.ExecuteDataTable(string.Format(@"SELECT   (select  top 1 Name from BaseInfo, ConsumptionPay where BaseInfo.Code=ConsumptionPay.PayWay and BaseInfo.NodeType = 'JS' and ConsumptionPay.ConsumptionID=Consumption.ID) as PayWayName,
                                                      MemberConsumption.CardID, MemberConsumption.IdentityCard, 
                                                      MemberConsumption.Fraction, MemberConsumption.ConsumptionID, MemberConsumption.Consumption, Consumption.PayDate 
                                                      FROM Consumption RIGHT OUTER JOIN    MemberConsumption ON  Consumption.ID = MemberConsumption.ConsumptionID 
                                           WHERE (IdentityCard=@IdentityCard and CardID=@CardID and Consumption.PayDate >=cdate('{0}') and Consumption.PayDate <=cdate('{1}')) order by Consumption.PayDate desc ", start, end), oleDbParameterArray1);
        }

        /// <summary>
        /// Returns all columns of the MemberConsumption rows with this ConsumptionID; no other key
        /// narrows the match, so several rows can come back.
        /// </summary>
        public DataTable GetMemberConsumption(string consumptionID)
        {
            OleDbParameter parameter = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 0x12) {
                Value = consumptionID
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable("SELECT * FROM MemberConsumption WHERE (ConsumptionID=@ConsumptionID)", oleDbParameterArray1);
        }

        /// <summary>
        /// Top-ups filtered by the MemberFillCash ID column, newest FillDate first. Worker is
        /// replaced by text: 'SS' becomes 'SysAuto'. Any other value is looked up in UserInfo by
        /// comparing cstr(ID) with up to four characters of Worker, starting at the second. 'C12'
        /// therefore matches user 12, skipping the one-letter prefix that GetUserFillMemberCash
        /// also uses. Without a UserInfo match, Worker is null.
        /// </summary>
        public DataTable GetMemberFillCashByID(string id)
        {
            OleDbParameter parameter = new OleDbParameter("@ID", OleDbType.VarChar, 20) {
                Value = id
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(@"Select  CardID, IdentityCard, Cash,Surplus, FillDate,iif(Worker= 'SS', 'SysAuto', (select Name from UserInfo where 
                                                  cstr(ID)=mid (Worker , 2 ,4) ))  as Worker  from MemberFillCash where ID=@ID order by FillDate desc", oleDbParameterArray1);
        }

        /// <summary>
        /// Same columns and Worker mapping as GetMemberFillCashByID, keyed on IdentityCard instead,
        /// so it lists every top-up of that card holder.
        /// </summary>
        public DataTable GetMemberFillCashByIdentity(string identityCard)
        {
            OleDbParameter parameter = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(@"Select  CardID, IdentityCard, Cash,Surplus, FillDate,iif(Worker= 'SS', 'SysAuto', (select Name from UserInfo where 
                                                           cstr(ID)=mid (Worker , 2 ,4 ) ))  as Worker from MemberFillCash where IdentityCard=@IdentityCard order by FillDate desc", oleDbParameterArray1);
        }

        /// <summary>
        /// Finds the greatest IdentityCard that starts with pres, as a one-row table, or an empty
        /// table when none does. The ordering is by text, not by number: with pres 'A', 'A9'
        /// outranks 'A10'. The text maximum equals the numeric maximum only when the suffixes have
        /// the same length.
        /// </summary>
        public DataTable GetMemberIdentityCardMaxID(string pres)
        {
            OleDbParameter parameter = new OleDbParameter("@IdentityCard", OleDbType.VarChar) {
                Value = pres + "%"
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable("SELECT top 1 IdentityCard FROM MemberCard where IdentityCard like @IdentityCard order by IdentityCard desc", oleDbParameterArray1);
        }

        public DataTable GetUserFillMemberCash(string userid, DateTime date)
        {
            OleDbParameter parameter = new OleDbParameter("@Worker", OleDbType.VarChar) {
                Value = "C" + userid
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            // After the join, the card balance comes back as Cash and the top-up amount as
            // FillCash. The state label keeps the name Card_State here, unlike the other member
            // queries, which rename it CardState.
            return SQLHelper.ExecuteDataTable(string.Format(@"SELECT  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,                                                  
                                                      iif(Sex=0 ,'女','男')  as Sex,iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as  Card_State,
                                                     MemberCard.ID,Name,MemberCard.IdentityCard,Telephone,Mobilephone,Address,IsEffective,MemberCard.Cash,Fraction,Discount,Remarks, MemberFillCash.Cash AS FillCash,FillDate
                                            FROM MemberFillCash INNER JOIN  MemberCard ON MemberFillCash.IdentityCard = MemberCard.IdentityCard  WHERE (MemberFillCash.Worker = @Worker) AND (YEAR(FillDate) ='{1}') AND (MONTH(FillDate) = '{2}') AND  (DAY(FillDate) = '{3}')", new object[] { userid, date.Year, date.Month, date.Day }), oleDbParameterArray1);
        }

        /// <summary>
        /// Total of one worker's top-ups on one day, as a one-row table with column FillCash. SUM
        /// over no rows is null, and the iif turns that into 0. Unlike GetUserFillMemberCash,
        /// userid is compared with Worker as given, with no 'C' prefix, and a null userid becomes
        /// an empty string.
        /// </summary>
        public DataTable GetUserMemberFillCash(string userid, DateTime date)
        {
            OleDbParameter parameter = new OleDbParameter("@Worker", OleDbType.VarChar) {
                Value = userid ?? string.Empty
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter };
            return SQLHelper.ExecuteDataTable(string.Format(@"SELECT iif(IsNull(SUM(Cash)),0,SUM(Cash)) AS FillCash FROM MemberFillCash WHERE (Worker = @Worker) AND (YEAR(FillDate) ='{1}') AND (MONTH(FillDate) = '{2}') AND 
                                           (DAY(FillDate) = '{3}')", new object[] { userid, date.Year, date.Month, date.Day }), oleDbParameterArray1);
        }

        /// <summary>
        /// Adds one card using the positional array from GetParamArr, so this column list must keep
        /// exactly that array's order, with IdentityCard last.
        /// </summary>
        public int Insert(MemberCard memberCard)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO MemberCard(ID,Name,Sex,Birthday,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,LoginDate,StateChangeDate,Remarks,Worker,DrugName,CardState,IdentityCard) \r\n                                                         VALUES(@ID,@Name,@Sex,@Birthday,@Telephone,@Mobilephone,@Address,@IsEffective,@Cash,@Fraction,@Discount,@LoginDate,@StateChangeDate,@Remarks,@Worker,@DrugName,@CardState,@IdentityCard)", this.GetParamArr(memberCard));
        }

        /// <summary>
        /// Records one consumption entry for a card, using the MemberConsumption overload of
        /// GetParamArr, whose order matches this column list.
        /// </summary>
        public int Insert(MemberConsumption memberConsumption)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES(@CardID,@IdentityCard,@Fraction,@ConsumptionID,@Consumption)", this.GetParamArr(memberConsumption));
        }

        /// <summary>
        /// Logs one top-up. FillDate takes the model's Date property, and the array follows the
        /// column list CardID, IdentityCard, Cash, Surplus, FillDate, Worker. The Cash balance in
        /// MemberCard is not changed here; the Update overloads that take cash write it.
        /// </summary>
        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            OleDbParameter parameter = new OleDbParameter("@CardID", OleDbType.VarChar, 20) {
                Value = memberFillCash.CardID
            };
            OleDbParameter parameter2 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = memberFillCash.IdentityCard
            };
            OleDbParameter parameter3 = new OleDbParameter("@Cash", OleDbType.Single) {
                Value = memberFillCash.Cash
            };
            OleDbParameter parameter4 = new OleDbParameter("@Surplus", OleDbType.Single) {
                Value = memberFillCash.Surplus
            };
            OleDbParameter parameter5 = new OleDbParameter("@FillDate", OleDbType.DBDate) {
                Value = memberFillCash.Date
            };
            OleDbParameter parameter6 = new OleDbParameter("@Worker", OleDbType.VarChar, 20) {
                Value = memberFillCash.Worker
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter, parameter2, parameter3, parameter4, parameter5, parameter6 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO MemberFillCash(CardID,IdentityCard,Cash,Surplus,FillDate,Worker) VALUES(@CardID,@IdentityCard,@Cash,@Surplus,@FillDate,@Worker)", oleDbParameterArray1);
        }

        /// <summary>
        /// Sets Fraction to 0 on every MemberCard row. The UPDATE goes through ExecuteDataTable, so
        /// the caller receives a DataTable rather than the affected-row count that the other writes
        /// return.
        /// </summary>
        public DataTable MemberCardClearFraction()
        {
            return SQLHelper.ExecuteDataTable("UPDATE  MemberCard  SET Fraction=0", null);
        }

        /// <summary>
        /// Reverses part of a consumption by subtracting from the stored values on every row with
        /// this ConsumptionID. Fraction 50 and Consumption 100, with arguments 10 and 20, become 40
        /// and 80. No lower bound is applied, so subtracting 60 from 50 leaves -10. The array is
        /// ordered Fraction, Consumption, ConsumptionID to follow the statement.
        /// </summary>
        public int ReturnMemberConsumption(string consumptionID, float fraction, float consumption)
        {
            OleDbParameter parameter = new OleDbParameter("@Fraction", OleDbType.Single) {
                Value = fraction
            };
            OleDbParameter parameter2 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar, 0x12) {
                Value = consumptionID
            };
            OleDbParameter parameter3 = new OleDbParameter("@Consumption", OleDbType.Single) {
                Value = consumption
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter, parameter3, parameter2 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MemberConsumption  SET Fraction=Fraction-@Fraction,Consumption=Consumption-@Consumption where  ConsumptionID=@ConsumptionID", oleDbParameterArray1);
        }

        /// <summary>
        /// Overwrites every column of the card found by IdentityCard, including ID. IdentityCard
        /// itself is only the key, so renaming goes through UpdateIdentityCard. Uses the same
        /// positional array as Insert, whose last entry supplies the WHERE value.
        /// </summary>
        public int Update(MemberCard memberCard)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MemberCard  SET ID=@ID,Name=@Name,Sex=@Sex,Birthday=@Birthday,Telephone=@Telephone,Mobilephone=@Mobilephone,Address=@Address,IsEffective=@IsEffective,Cash=@Cash,Fraction=@Fraction,Discount=@Discount,LoginDate=@LoginDate,StateChangeDate=@StateChangeDate,Remarks=@Remarks,Worker=@Worker,DrugName=@DrugName,CardState=@CardState\r\n                                       where  IdentityCard=@IdentityCard", this.GetParamArr(memberCard));
        }

        /// <summary>
        /// Sets Cash to the given value instead of adding to it: a card holding 50, updated with
        /// 20, ends at 20. Callers therefore pass the new total, and every row with this
        /// IdentityCard gets it.
        /// </summary>
        public int Update(string identityCard, float cash)
        {
            OleDbParameter parameter = new OleDbParameter("@Cash", OleDbType.Single) {
                Value = cash
            };
            OleDbParameter parameter2 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = identityCard
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter, parameter2 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MemberCard  SET Cash=@Cash where  IdentityCard=@IdentityCard", oleDbParameterArray1);
        }

        /// <summary>
        /// Sets Cash and Fraction only where both IdentityCard and ID match, so a pair that does
        /// not belong together changes nothing and returns 0. The array order Cash, Fraction,
        /// IdentityCard, ID follows the statement text.
        /// </summary>
        public int Update(string id, string identityCard, float cash, float fraction)
        {
            OleDbParameter parameter = new OleDbParameter("@ID", OleDbType.VarChar, 20) {
                Value = id
            };
            OleDbParameter parameter2 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = identityCard
            };
            OleDbParameter parameter3 = new OleDbParameter("@Cash", OleDbType.Single) {
                Value = cash
            };
            OleDbParameter parameter4 = new OleDbParameter("@Fraction", OleDbType.Single) {
                Value = fraction
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter3, parameter4, parameter2, parameter };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MemberCard  SET Cash=@Cash,Fraction=@Fraction\r\n                                              where  IdentityCard=@IdentityCard and ID=@ID", oleDbParameterArray1);
        }

        /// <summary>
        /// Changes only the validity flag, state code, state-change date and Worker of one card,
        /// leaving balances and personal data as they are. Parameters are listed in SET order, with
        /// IdentityCard last for the WHERE.
        /// </summary>
        public int Update(string identityCard, bool isEffective, char cardState, DateTime stateChangeDate, string worker)
        {
            OleDbParameter parameter = new OleDbParameter("@IsEffective", OleDbType.Boolean) {
                Value = isEffective
            };
            OleDbParameter parameter2 = new OleDbParameter("@IdentityCard", OleDbType.VarChar, 20) {
                Value = identityCard
            };
            OleDbParameter parameter3 = new OleDbParameter("@CardState", OleDbType.Char) {
                Value = cardState
            };
            OleDbParameter parameter4 = new OleDbParameter("@StateChangeDate", OleDbType.DBDate) {
                Value = stateChangeDate
            };
            OleDbParameter parameter5 = new OleDbParameter("@Worker", OleDbType.VarChar, 20) {
                Value = worker
            };
            OleDbParameter[] oleDbParameterArray1 = new OleDbParameter[] { parameter, parameter3, parameter4, parameter5, parameter2 };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "UPDATE  MemberCard  SET  IsEffective=@IsEffective,CardState=@CardState,StateChangeDate=@StateChangeDate,Worker=@Worker where  IdentityCard=@IdentityCard", oleDbParameterArray1);
        }

        /// <summary>
        /// Renames an IdentityCard in MemberCard and then, only when that matched at least one row,
        /// in MemberConsumption and MemberFillCash. An unknown current ID therefore changes nothing
        /// anywhere. Each statement gets its own parameter array from GetIdentityCardParamArr. The
        /// result is the MemberCard count alone; the two follow-up counts are discarded, so a card
        /// with no history still reports its own row.
        /// </summary>
        public int UpdateIdentityCard(string curIdentityID, string newIdentityID)
        {
            int num = 0;
            string cmdText = "update MemberCard set IdentityCard=@NewIdentityCard where IdentityCard=@CurIdentityCard";
            num = SQLHelper.ExecuteNonQuery(CommandType.Text, cmdText, this.GetIdentityCardParamArr(newIdentityID, curIdentityID));
            // Skipping the child tables when nothing was renamed keeps their rows from moving to
            // an IdentityCard that no card in MemberCard carries.
            if (num > 0)
            {
                cmdText = "update MemberConsumption set IdentityCard=@NewIdentityCard where IdentityCard=@CurIdentityCard";
                SQLHelper.ExecuteNonQuery(CommandType.Text, cmdText, this.GetIdentityCardParamArr(newIdentityID, curIdentityID));
                cmdText = "update MemberFillCash set IdentityCard=@NewIdentityCard where IdentityCard=@CurIdentityCard";
                SQLHelper.ExecuteNonQuery(CommandType.Text, cmdText, this.GetIdentityCardParamArr(newIdentityID, curIdentityID));
            }
            return num;
        }
    }
}
