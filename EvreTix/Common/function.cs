/*
 * Parses an XML string into a DataSet, inferring tables and columns from the XML when it carries
 * no schema.
 */
using System.Data;
using System.IO;

namespace EvreTix.Common
{
    public static class function
    {
        /// <summary>
        /// 由 XML 读出 DataSet
        /// </summary>
        public static DataSet XmlToTable(string xml)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(xml));
            return ds;
        }
    }
}
