/*
 报盘行情实体类
 */
using System;
using System.ComponentModel;

namespace StockApp
{
    /// <summary>
    /// 报盘列表的一行(竞价、协议的买卖报盘)
    /// </summary>
    public class Position : INotifyPropertyChanged
    {
        /// <summary>
        /// Id_Code and O_buy_xh are separate string fields and nothing here links them, so the code
        /// that builds the row must set each one.
        /// </summary>
        private string id_code;
        /// <summary>
        /// 序号
        /// </summary>
        public string Id_Code
        {
            get { return id_code; }
            set
            {
                id_code = value;
                OnPropertyChanged("Id_Code");
            }
        }

        private string o_buy_xh;
        /// <summary>
        /// 报盘编号
        /// </summary>
        public string O_buy_xh
        {
            get { return o_buy_xh; }
            set
            {
                o_buy_xh = value;
                OnPropertyChanged("O_buy_xh");
            }
        }

        private string id_code_type;
        /// <summary>
        /// 商品类别
        /// </summary>
        public string Id_Code_Type
        {
            get { return id_code_type; }
            set
            {
                id_code_type = value;
                OnPropertyChanged("Id_Code_Type");
            }
        }

        private string code_name;
        /// <summary>
        /// 商品代码
        /// </summary>
        public string Code_name
        {
            get { return code_name; }
            set
            {
                code_name = value;
                OnPropertyChanged("Code_name");
            }
        }

        private string p_name;
        /// <summary>
        /// 品名
        /// </summary>
        public string P_name
        {
            get { return p_name; }
            set
            {
                p_name = value;
                OnPropertyChanged("P_name");
            }
        }

        /// <summary>
        /// The direction is held as free text. The class does not limit it to particular values, so
        /// the grid shows whatever string the filling code supplies.
        /// </summary>
        private string lx;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public string Lx
        {
            get { return lx; }
            set
            {
                lx = value;
                OnPropertyChanged("Lx");
            }
        }

        /// <summary>
        /// This is one of two float fields. Left unset it is 0 rather than null, so an unfilled row
        /// carries a zero price instead of an empty value.
        /// </summary>
        private float maijia;
        /// <summary>
        /// 报盘价格
        /// </summary>
        public float Maijia
        {
            get { return maijia; }
            set
            {
                // Setting Maijia does not touch Price_sucess, and the reverse is also true. The
                // numeric and text forms of the price stay in step only if both setters are
                // called.
                maijia = value;
                OnPropertyChanged("Maijia");
            }
        }

        /// <summary>
        /// This is the text form of the price, kept alongside the float Maijia. It is shown exactly
        /// as supplied, with no number formatting applied by this class.
        /// </summary>
        private string price_sucess;
        /// <summary>
        /// 报盘价格(文本)
        /// </summary>
        public string Price_sucess
        {
            get { return price_sucess; }
            set
            {
                price_sucess = value;
                OnPropertyChanged("Price_sucess");
            }
        }

        private string model;
        /// <summary>
        /// 型号
        /// </summary>
        public string Model
        {
            get { return model; }
            set
            {
                model = value;
                OnPropertyChanged("Model");
            }
        }

        /// <summary>
        /// The quantity is a float, so fractional amounts can be stored. The unit is carried
        /// separately as a string in Unit_list.
        /// </summary>
        private float mount_list;
        /// <summary>
        /// 报盘数量
        /// </summary>
        public float Mount_list
        {
            get { return mount_list; }
            set
            {
                mount_list = value;
                OnPropertyChanged("Mount_list");
            }
        }

        private string unit_list;
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit_list
        {
            get { return unit_list; }
            set
            {
                unit_list = value;
                OnPropertyChanged("Unit_list");
            }
        }

        /// <summary>
        /// The settlement time is a string, so the class neither parses nor checks it as a date.
        /// Any text, including null, is accepted.
        /// </summary>
        private string settle_time;
        /// <summary>
        /// 交收时间
        /// </summary>
        public string Settle_time
        {
            get { return settle_time; }
            set
            {
                settle_time = value;
                OnPropertyChanged("Settle_time");
            }
        }

        private string settle_place;
        /// <summary>
        /// 交收地
        /// </summary>
        public string Settle_place
        {
            get { return settle_place; }
            set
            {
                settle_place = value;
                OnPropertyChanged("Settle_place");
            }
        }

        /// <summary>
        /// Freight is text, not a number as Maijia is, so a caller must parse it before doing any
        /// arithmetic.
        /// </summary>
        private string ware_money;
        /// <summary>
        /// 运费
        /// </summary>
        public string Ware_money
        {
            get { return ware_money; }
            set
            {
                ware_money = value;
                OnPropertyChanged("Ware_money");
            }
        }

        private string payment;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayMent
        {
            get { return payment; }
            set
            {
                payment = value;
                // The event name must equal the property name with its exact casing, here PayMent,
                // or bindings to this column will not refresh.
                OnPropertyChanged("PayMent");
            }
        }

        private string company_name_ab;
        /// <summary>
        /// 公司简称
        /// </summary>
        public string Company_Name_Ab
        {
            get { return company_name_ab; }
            set
            {
                company_name_ab = value;
                OnPropertyChanged("Company_Name_Ab");
            }
        }

        /// <summary>
        /// 属性值改变时通知绑定的表格刷新
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this row as the sender. Every setter here calls it after
        /// updating its field, and it does nothing while no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local guards against the last handler being removed on
            // another thread between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
