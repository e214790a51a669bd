/*
 * Exposes a COM-visible component that reads the KpData table from a local SQLite file and returns
 * it as DataSet XML, logging each result to a timestamped file. Callers must call Initialize
 * before GetKpDataStr, which uses the connection it opens, and Dispose closes it.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Data.SQLite;

namespace U3KpDataSync.U3KpDataSync
{
    [Guid("6E3C1A52-8F4B-4D17-9B2E-5C0A7D3F91B8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("U3KpDataSync.U3KpDataSync")]
    [ComVisible(true)]
    public class U3KpDataSync : IClass
    {
        private SQLiteConnection conn;

        public void Initialize()
        {
            // The path is relative, so which database is opened depends on the process's working
            // directory.
            conn = new SQLiteConnection("Data Source=" + DingYiZhiFuChuan.PathKpData);
            conn.Open();
        }

        public string GetKpDataStr()
        {
            DataSet ds = new DataSet();
            new SQLiteDataAdapter("select * from KpData", conn).Fill(ds);
            // GetXml gives a document with a single root element, so the logger can parse it; a
            // table with no rows still yields that root.
            string strXml = ds.GetXml();
            // The log result is ignored: a failed write shows a message box, but the XML is still
            // returned.
            Tool.writeLogfile(strXml);
            return strXml;
        }

        public void Dispose()
        {
            conn.Close();
        }
    }

    class Tool
    {
        //默认第一个参数是日志xml字符串
        public static Boolean writeLogfile(String msgstr)
        {
            return writeLogfile(msgstr, true);
        }

        public static Boolean writeLogfile(String msgstr, Boolean bXml)
        {
            try
            {
                if (!System.IO.Directory.Exists(DingYiZhiFuChuan.PathZhiDanLog))
                {
                    System.IO.Directory.CreateDirectory(DingYiZhiFuChuan.PathZhiDanLog);
                }

                // The file name goes down to the millisecond, so logs written within the same second
                // don't overwrite each other.
                string strPath = DingYiZhiFuChuan.PathZhiDanLog + @"\U3KpDataSync" + System.DateTime.Now.ToString(DingYiZhiFuChuan.strYearMonthDayHHmmss_Formart + "fff") + ".xml";

                XmlDocument xmlDocLog = new XmlDocument();
                // Throws if msgstr is not well-formed XML; nothing is then written, and the error
                // only shows in the message box.
                xmlDocLog.LoadXml(msgstr);
                xmlDocLog.Save(strPath);

            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message);
                return false;
            }

            return true;
        }
    }
}
