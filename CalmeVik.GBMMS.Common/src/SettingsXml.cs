/*
 * Holds database settings in static fields and loads or saves them as an XML file whose root has
 * one child element per field, named like the field. Read records the path that Save writes to, so
 * Save needs an earlier Read. Read keeps the current values when the file or an element is
 * missing. Save rewrites the whole file with all six elements under a Settings root.
 */
using System;
using System.IO;
using System.Xml;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// 数据库配置文件(XML)
    /// </summary>
    public sealed class SettingsXml
    {
        private static string file = "";

        public static string DataPath = "";
        public static string Server = "";
        public static string Database = "";
        public static string User = "";
        public static string Password = "";
        /// <summary>
        /// In this default, format argument 0 is the data source and argument 1 is the database
        /// password.
        /// </summary>
        public static string ConnectionStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";

        /// <summary>
        /// 读取配置文件,文件不存在时保留默认值
        /// </summary>
        public static void Read(string fileName)
        {
            // The path is kept even when the file is missing, so a later Save creates the file
            // there.
            file = fileName;
            if (!File.Exists(fileName))
                return;
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws here, before any field has changed.
            doc.Load(fileName);
            DataPath = Get(doc, "DataPath", DataPath);
            Server = Get(doc, "Server", Server);
            Database = Get(doc, "Database", Database);
            User = Get(doc, "User", User);
            Password = Get(doc, "Password", Password);
            ConnectionStr = Get(doc, "ConnectionStr", ConnectionStr);
        }

        /// <summary>
        /// 保存到最近读取的配置文件
        /// </summary>
        public static void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Settings");
            doc.AppendChild(root);
            Set(root, "DataPath", DataPath);
            Set(root, "Server", Server);
            Set(root, "Database", Database);
            Set(root, "User", User);
            Set(root, "Password", Password);
            Set(root, "ConnectionStr", ConnectionStr);
            doc.Save(file);
        }

        private static string Get(XmlDocument doc, string name, string value)
        {
            // The name is an XPath relative to the root, so only direct children match. An element
            // that is present but empty yields an empty string, not the current value.
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            return node == null ? value : node.InnerText;
        }

        private static void Set(XmlElement root, string name, string value)
        {
            XmlElement node = root.OwnerDocument.CreateElement(name);
            node.InnerText = value;
            root.AppendChild(node);
        }
    }
}
