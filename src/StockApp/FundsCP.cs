/*
 资金管理类
 */
using System;
using System.Web.Services.Protocols;
using StockApp.TradeMessage;
using StockApp.tools;

namespace StockApp
{
    /// <summary>
    /// Sends one 90005 request built from the stored user name and password, AES-encrypted with
    /// ServerData.key. The decrypted '#'-separated reply is cached in CustomerCode.FundCapital and
    /// its fields are copied into SaveUserPass.
    /// </summary>
    class FundsCP
    {

        /// <summary>
        /// 获取资金
        /// </summary>
        /// <returns></returns>
        public bool setFundsCP_User()
        {
            bool tag = false;
            
            //获取资金
            String text = AESHelper.Encrypt("90005#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, ServerData.key);
            TradeMessageImplService tm = new TradeMessageImplService();
            CustomerCode.FundCapital = AESHelper.Decrypt(tm.TradeMessage(text), ServerData.key);
            if (CustomerCode.FundCapital == ""||CustomerCode.FundCapital==null)
            {
                // On an empty or null reply the SaveUserPass fields keep their old values and the
                // method returns false.
                System.Windows.Forms.MessageBox.Show("用户数据加载失败");
            }
            else
            {
                // Fields 2 to 8 are read, so the reply needs at least nine fields; a shorter one
                // throws IndexOutOfRangeException out of this method. The index order is not the
                // assignment order: Float_pl takes field 8 and Expendable_fund takes field 6.
                String[] temp = CustomerCode.FundCapital.Split('#');
                SaveUserPass.Company_code = temp[2];
                SaveUserPass.Company_name = temp[3];
                SaveUserPass.Current_capital_balance = temp[4];
                SaveUserPass.Current_caution_money = temp[5];
                SaveUserPass.Float_pl = temp[8];
                SaveUserPass.Expendable_fund = temp[6];
                SaveUserPass.Capita_date = temp[7];
                tag = true;
            }
            return tag;
        }

    }
}
