/*
 * Holds the logged-in session's values in static fields that any code in the application reads and
 * writes, with no instance ever needed. SaveUser encrypts UserName and PassWd with
 * RijndaelSimple.Encrypt and writes them under the UserPass section of TradeCount.ini in the
 * startup folder. The trading form appends the same two fields to every order message it passes to
 * the socket client.
 */
using System.Windows.Forms;


namespace StockApp
{
    class SaveUserPass
    {
        public static string UserName = "";
        public static string PassWd = "";
        public static int count = 0;
        public static string Company_code = "";
        public static string Company_name = "";
        public static string Current_capital_balance = "";
        public static string Current_caution_money = "";
        public static string Float_pl = "";
        public static string Expendable_fund = "";
        public static string Capita_date = "";
        public static bool IsOrderNow = false;

         public static void SaveUser() 
    

        {
            FileIni iniFile = new FileIni();
            iniFile.WriteIni("UserPass", "UserName", Obrito.RijndaelSimple.Encrypt(UserName, "ENCRYPTION_KEY_PLACEHOLDER"), System.Windows.Forms.Application.StartupPath + "\\TradeCount.ini");
            iniFile.WriteIni("UserPass", "PassWord", Obrito.RijndaelSimple.Encrypt(PassWd, "ENCRYPTION_KEY_PLACEHOLDER"), System.Windows.Forms.Application.StartupPath + "\\TradeCount.ini");
            


           }
    }
}
