using System;
using System.Windows.Forms;
using System.Xml;
using System.Data.SQLite;

namespace U3KpDataSync.U3KpDataSync
{
    class Tool
    {
        //默认第一个参数是日志xml字符串
        public static Boolean writeLogfile(String msgstr)
        {
            // Writes nothing and always returns true.
            return true;
        }

        public static Boolean writeLogfile(String msgstr, Boolean bXml)
        {
            try
            {
                if (!System.IO.Directory.Exists(DingYiZhiFuChuan.PathZhiDanLog))
                {
                    System.IO.Directory.CreateDirectory(DingYiZhiFuChuan.PathZhiDanLog);
                }

                // File name uses second precision, so two logs written within the same second
                // overwrite each other.
                string strPath = DingYiZhiFuChuan.PathZhiDanLog + @"\U3KpDataSync" + System.DateTime.Now.ToString(DingYiZhiFuChuan.strYearMonthDayHHmmss_Formart) + ".xml";

                XmlDocument xmlDocLog = new XmlDocument();
                // Throws if msgstr is not well-formed XML; nothing is then written, and the error
                // only shows in the message box.
                xmlDocLog.LoadXml(msgstr);
                xmlDocLog.Save(strPath);

            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message);
            }

            // Returns true even when the save failed.
            return true;
        }
    }
}
