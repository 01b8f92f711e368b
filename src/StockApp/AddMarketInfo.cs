/*
 * Inserts one trade row (kind, price, time) into the Market table of an Access database over OLE
 * DB. It opens a new connection on each call and closes it afterwards.
 */
using System;
using System.Data.OleDb;

namespace StockApp
{
    class AddMarketInfo
    {

        /// <summary>
        /// 把成交行情信息添加到数据库
        /// </summary>
        /// <param name="stockKind">交易品种</param>
        /// <param name="tradePrice">成交价格</param>
        /// <param name="tradeTime">成交时间</param>
        public static void addMarketInfo(String stockKind, double tradePrice, String tradeTime)
        {
            OleDbConnection myConnection = null;
            try
            {
                String connStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=Market.accdb";
                myConnection = new OleDbConnection(connStr);
                // OLE DB binds the ? placeholders by position and ignores the parameter names, so
                // the three AddWithValue calls below must stay in this column order.
                String sql = "INSERT INTO Market(stockKind,tradePrice,tradeTime) values(?,?,?)";

                OleDbCommand myCommand = new OleDbCommand();
                myCommand.CommandText = sql;
                myCommand.Parameters.AddWithValue("@stockKind", stockKind ?? "");
                // The price is bound as text from double.ToString, which uses the current
                // culture's decimal separator.
                myCommand.Parameters.AddWithValue("@tradePrice", tradePrice.ToString());
                myCommand.Parameters.AddWithValue("@tradeTime", tradeTime ?? "");
                myCommand.Connection = myConnection;
                myConnection.Open();
                myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Errors are only written to the console and then swallowed, so the caller cannot
                // tell whether the row was saved.
                Console.WriteLine(e.ToString());
            }
            finally
            {
                myConnection.Close();
            }
        }
    }
}
