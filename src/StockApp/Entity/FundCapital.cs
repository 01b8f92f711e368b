/*
 资金帐户实体类
 */
using System;
using System.ComponentModel;

namespace StockApp.Entity
{
    /// <summary>
    /// 资金帐户列表的一行
    /// </summary>
    public class FundCapital : INotifyPropertyChanged
    {
        /// <summary>
        /// Every field is a string and each setter stores the value without conversion or checks,
        /// so a bound grid shows exactly what a caller assigns.
        /// </summary>
        private string company_code;
        /// <summary>
        /// 交易商代码
        /// </summary>
        public string Company_code
        {
            get { return company_code; }
            set
            {
                company_code = value;
                // The string must match the property name exactly, because data binding uses it to
                // find the changed column; a misspelled name means that column stops refreshing.
                OnPropertyChanged("Company_code");
            }
        }

        private string company_name;
        /// <summary>
        /// 交易商名称
        /// </summary>
        public string Company_name
        {
            get { return company_name; }
            set
            {
                company_name = value;
                OnPropertyChanged("Company_name");
            }
        }

        private string current_capital_balance;
        /// <summary>
        /// 当前资金余额
        /// </summary>
        public string Current_capital_balance
        {
            get { return current_capital_balance; }
            set
            {
                current_capital_balance = value;
                OnPropertyChanged("Current_capital_balance");
            }
        }

        private string current_caution_money;
        /// <summary>
        /// 当前保证金
        /// </summary>
        public string Current_caution_money
        {
            get { return current_caution_money; }
            set
            {
                current_caution_money = value;
                OnPropertyChanged("Current_caution_money");
            }
        }

        private string float_pl;
        /// <summary>
        /// 浮动盈亏
        /// </summary>
        public string Float_pl
        {
            get { return float_pl; }
            set
            {
                float_pl = value;
                OnPropertyChanged("Float_pl");
            }
        }

        private string expendable_fund;
        /// <summary>
        /// 可用资金
        /// </summary>
        public string Expendable_fund
        {
            get { return expendable_fund; }
            set
            {
                expendable_fund = value;
                OnPropertyChanged("Expendable_fund");
            }
        }

        private string capita_date;
        /// <summary>
        /// 资金日期
        /// </summary>
        public string Capita_date
        {
            get { return capita_date; }
            set
            {
                capita_date = value;
                OnPropertyChanged("Capita_date");
            }
        }

        /// <summary>
        /// 属性值改变时通知绑定的表格刷新
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this, even when the new value equals the old one, so each assignment
        /// causes a refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            // When nothing is bound to this object there are no subscribers, and the event is
            // skipped.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
