/*
 * Declares three attributes for mapping entities to tables. The first names the table behind a
 * class. The second marks a field or property as the primary key and records whether it
 * auto-increments. The third marks a member as a column taken from another table, given by table,
 * column and key. Every value is fixed by a constructor except Where.
 */
namespace CalmeVik.GBMMS.ORMapping
{
    using System;

    /// <summary>
    /// 实体对应的数据表
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MappingAttribute : Attribute
    {
        public MappingAttribute(string tableName)
        {
            this.TableName = tableName;
        }

        public string TableName { get; private set; }
    }

    /// <summary>
    /// 主键列
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PrimarykeyAttribute : Attribute
    {
        public PrimarykeyAttribute(bool isAutoIncrement)
        {
            this.IsAutoIncrement = isAutoIncrement;
        }

        public bool IsAutoIncrement { get; private set; }
    }

    /// <summary>
    /// 引用其他表的列
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ReferenceColumnAttribute : Attribute
    {
        public ReferenceColumnAttribute(string table, string column, string key)
        {
            this.Table = table;
            this.Column = column;
            this.Key = key;
        }

        public string Table { get; private set; }

        public string Column { get; private set; }

        public string Key { get; private set; }

        /// <summary>
        /// Where is the only settable property, so at a usage site it can only be given as a named
        /// argument after the three positional ones.
        /// </summary>
        public string Where { get; set; }
    }
}
