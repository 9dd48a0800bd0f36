/*
 * Serializable instance holder with the same ten field names that RegisterInfo and MakeFile keep
 * as statics.
 */
using System;
namespace CalmeVik.GBMMS.Common
{
	[Serializable()]
	public sealed class UserPK
	{
		#region 属性定义
		public string User;
		public string Drugstore;
		public string Address;
		public string MailCode;
		public string Phone;
		public string Code;
		public string IdentityNo;
		public string ArchivesID;
		public string ValidDate;
		public string State;
		#endregion 属性定义
	}
}
