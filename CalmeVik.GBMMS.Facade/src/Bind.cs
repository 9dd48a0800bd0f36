/*
 * Pairs a name with a code, plus an optional tag, to fill lists from base-information rows. Find
 * returns the first entry whose Code equals the given code, or null when none does.
 */
using System;

namespace CalmeVik.GBMMS.Facade
{
    public class Bind
    {
        /// <summary>
        /// These public fields back the read-only Name and Code properties, so writing a field
        /// changes what its property returns.
        /// </summary>
        public string strName;
        public string strCode;        
        private Object tag;

        public static Bind Find(string code, Bind[] bindList)
        {
            foreach (Bind item in bindList)
            {
                if (item.Code == code)
                    return item;
            }

            return null;
        }

        public Bind(string name, string code)
        {
            this.strName = name;
            this.strCode = code;
        }

        public Bind(string name, string code, Object objTag)
        {
            this.strName = name;
            this.tag = objTag;
            this.strCode = code;
        }
        /// <summary>
        /// This overload leaves strCode null, so Find(null, list) can match such an entry.
        /// </summary>
        public Bind(string name, Object objTag)
        {
            this.strName = name;
            this.tag = objTag;
        }

        public string Name
        {
            get
            {
                return this.strName;
            }
        }

        public string Code
        {
            get
            {
                return this.strCode;
            }
        }
        
        public Object Tag
        {
            get
            {
                return this.tag;
            }
            set { this.tag = value; }
        }
    }
}
