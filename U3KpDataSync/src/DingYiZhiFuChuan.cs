/*
 * Read-only paths for a log folder and the invoicing data file, plus date and time pattern strings
 * in .NET custom format syntax.
 */
using System;

namespace U3KpDataSync.U3KpDataSync
{
    class DingYiZhiFuChuan
    {
        public static readonly String PathZhiDanLog = @"c:\temp";
        /// <summary>
        /// Invoicing data file, relative to the working directory.
        /// </summary>
        public static readonly String PathKpData = "KpData.db";
        public static String strYear_Month_Day_Formart = "yyyy-MM-dd";
        public static String strYear_Month_Day_HHmmss_Formart = "yyyy-MM-dd HH:mm:ss";
        public static String strMonth_Day_Year_Formart = "MM/dd/yyyy";

        /// <summary>
        /// Patterns without separators yield fixed-width digits, so yyyyMMddHHmmss gives 14
        /// characters.
        /// </summary>
        public static String strYearMonthDayHHmmss_Formart = "yyyyMMddHHmmss";
        public static String strYearMonthDay_Formart = "yyyyMMdd";
        /// <summary>
        /// HH is the 24-hour clock, so 14:05:09 formats as 140509.
        /// </summary>
        public static String strHHmmss_Formart = "HHmmss";
        public static String strHH_mm_ss_Formart = "HH:mm:ss";
        
    }
}
