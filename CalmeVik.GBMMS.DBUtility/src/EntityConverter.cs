/*
 * Maps database results onto entity objects by reflection: each public writable property whose
 * name matches a column receives that column's value. The public ToEntity and ToEntityList
 * overloads handle null or empty input, then pass each row to one of two private GetEntity
 * methods. One reads the current row of an IDataReader; the other reads a DataRow and checks
 * column names against its table. Both use the same conversion rules: DBNull becomes null, date,
 * decimal and int properties (nullable or not) are filled by parsing the value's text, and every
 * other property takes the raw value. The IDataReader path closes the reader after mapping, so it
 * yields one entity.
 */
namespace CalmeVik.GBMMS.DBUtility
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Globalization;

    public class EntityConverter
    {
        /// <summary>
        /// 将SqlDataReader装换为Entity
        /// </summary>
        public static T ToEntity<T>(IDataReader reader)
        {
            try
            {
                // The caller must already have moved the reader onto a row, because GetEntity
                // reads the current row without calling Read and then closes the reader.
                if (reader == null)
                {
                    return default(T);
                }

                return GetEntity<T>(reader);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将DataTable转换为实体
        /// </summary>
        public static T ToEntity<T>(DataTable dt)
        {
            try
            {
                // Only the first row is mapped and further rows are ignored; a null or row-less
                // table gives default(T), which is null for class entities.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    T entity = GetEntity<T>(dt, dr);

                    return entity;
                }

                return default(T);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将DataTable转换为实体
        /// </summary>
        public static List<T> ToEntityList<T>(DataTable dt)
        {
            List<T> entityList = new List<T>();

            try
            {
                // A null table yields an empty list rather than null; otherwise the list holds one
                // entity per row, in row order.
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        T entity = GetEntity<T>(dt, row);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 私有方法装换SqlDataReader
        /// </summary>
        private static T GetEntity<T>(IDataReader reader)
        {
            // T needs a public parameterless constructor, and the properties come from the runtime
            // type of the new instance.
            T entityInstance = Activator.CreateInstance<T>();
            PropertyInfo[] pros = entityInstance.GetType().GetProperties();
            foreach (PropertyInfo pro in pros)
            {
                if (pro.CanWrite)
                {
                    // -1 marks a missing column: GetOrdinal throws when the name isn't found, the
                    // empty catch swallows that, and the property keeps its constructed value.
                    int ordinal = -1;
                    try
                    {
                        //列名，不区分大小写
                        ordinal = reader.GetOrdinal(pro.Name);
                    }
                    catch
                    {
                    }


                    if (ordinal >= 0)
                    {
                        object value = reader[pro.Name];

                        if (value != DBNull.Value)
                        {
                            if (pro.PropertyType == typeof(DateTime?) || pro.PropertyType == typeof(DateTime))
                            {
                                DateTime dtime = DateTime.MaxValue;
                                // The culture-aware parse works on the value's text; if it fails,
                                // TryParse sets dtime to DateTime.MinValue, so the MaxValue start
                                // value is never what gets stored.
                                DateTime.TryParse(value.ToString(), CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out dtime);
                                pro.SetValue(entityInstance, dtime, null);//日期不加是否为空测试
                            }
                            else if (pro.PropertyType == typeof(decimal?) || pro.PropertyType == typeof(decimal))
                            {
                                decimal de = 0;
                                // decimal.TryParse here uses the current culture; text that
                                // doesn't parse stores 0.
                                decimal.TryParse(value.ToString(), out de);
                                pro.SetValue(entityInstance, de, null);
                            }
                            else if (pro.PropertyType == typeof(int?) || pro.PropertyType == typeof(int))
                            {
                                int i = 0;
                                // Text that isn't a whole number, for example 12.5 from a decimal
                                // column, fails the parse and stores 0.
                                int.TryParse(value.ToString(), out i);
                                pro.SetValue(entityInstance, i, null);
                            }
                            else
                            {
                                // Any other type is assigned exactly as read, so the column's CLR
                                // type must match the property type or SetValue throws.
                                pro.SetValue(entityInstance, value, null);
                            }
                        }
                        else
                        {
                            pro.SetValue(entityInstance, null, null);
                        }
                    }
                }
            }

            // Closing here ends use of the reader after this single row, so the caller can't read
            // further rows from it.
            if (!reader.IsClosed)
            {
                reader.Close();
            }

            return entityInstance;
        }

        /// <summary>
        /// 私有方法装换DataTable
        /// </summary>
        private static T GetEntity<T>(DataTable dt, DataRow row)
        {
            T entityInstance = Activator.CreateInstance<T>();

            PropertyInfo[] pros = entityInstance.GetType().GetProperties();
            foreach (PropertyInfo pro in pros)
            {
                // Read-only properties and properties without a column of the same name are
                // skipped and keep their constructed values.
                if (dt.Columns.Contains(pro.Name) && pro.CanWrite)
                {
                    object value = row[pro.Name];

                    if (value != DBNull.Value)
                    {
                        try
                        {
                            if (pro.PropertyType == typeof(DateTime?) || pro.PropertyType == typeof(DateTime))
                            {
                                DateTime dtime = DateTime.MaxValue;
                                DateTime.TryParse(value.ToString(), CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out dtime);
                                pro.SetValue(entityInstance, dtime, null);//日期不加是否为空测试
                            }
                            else if (pro.PropertyType == typeof(decimal?) || pro.PropertyType == typeof(decimal))
                            {
                                decimal de = 0;
                                decimal.TryParse(value.ToString(), out de);
                                pro.SetValue(entityInstance, de, null);
                            }
                            else if (pro.PropertyType == typeof(int?) || pro.PropertyType == typeof(int))
                            {
                                int i = 0;
                                int.TryParse(value.ToString(), out i);
                                pro.SetValue(entityInstance, i, null);
                            }
                            else
                            {
                                pro.SetValue(entityInstance, value, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Conversion or assignment failures are rethrown with the column name
                            // put in front of the message, so a type mismatch names the column it
                            // came from.
                            throw new Exception("列名：" + pro.Name + ex.Message);
                        }
                    }
                    else
                    {
                        // DBNull is stored as null rather than parsed, so nullable and reference
                        // properties come out null.
                        pro.SetValue(entityInstance, null, null);
                    }
                }
            }

            return entityInstance;
        }
    }
}
