/*
 * Holds one process-wide string in a static field, read and written through the MainData property,
 * plus a shared static object o.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Web;


using System.Security.Cryptography;




namespace StockApp.UtilPag
{
    class DataView
    {
        public static object o = new object();
        public DataView() { }

        private static String mainData ;

        public static String MainData
        {
            get { return DataView.mainData; }
            set { DataView.mainData = value; }
        }
    }
}
