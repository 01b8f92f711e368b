/*
 订货实体类
 */
using System;
using System.ComponentModel;

namespace StockApp
{
    /// <summary>
    /// 订货(持仓)列表的一行，OrderGoods1～OrderGoods20 依次为表格各列
    /// </summary>
    public class OrderGoods : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for the first column. Like every field here it starts as null, so a new
        /// row shows empty cells until its setters run.
        /// </summary>
        private string ordergoods1;
        /// <summary>
        /// 订货第1列
        /// </summary>
        public string OrderGoods1
        {
            // The getter returns the stored string as it is, with no trimming, formatting or null
            // replacement, so the grid shows exactly what was assigned.
            get { return ordergoods1; }
            set
            {
                // The field is written before the event is raised, so a handler that reads
                // OrderGoods1 back already sees the new value.
                ordergoods1 = value;
                // This name must match the property name exactly, because a bound grid finds the
                // column by this string; a mismatch leaves that cell stale. The event fires on
                // every assignment, even when the value is unchanged.
                OnPropertyChanged("OrderGoods1");
            }
        }

        /// <summary>
        /// Columns 2 to 20 repeat the pattern of column 1: a private string field, and a property
        /// whose setter stores the value and then raises PropertyChanged with its own name.
        /// </summary>
        private string ordergoods2;
        /// <summary>
        /// 订货第2列
        /// </summary>
        public string OrderGoods2
        {
            get { return ordergoods2; }
            set
            {
                // Assigning the private field directly, as code inside this class could, would
                // skip the notification. Go through the property so that bound cells refresh.
                ordergoods2 = value;
                OnPropertyChanged("OrderGoods2");
            }
        }

        private string ordergoods3;
        /// <summary>
        /// 订货第3列
        /// </summary>
        public string OrderGoods3
        {
            get { return ordergoods3; }
            set
            {
                ordergoods3 = value;
                OnPropertyChanged("OrderGoods3");
            }
        }

        private string ordergoods4;
        /// <summary>
        /// 订货第4列
        /// </summary>
        public string OrderGoods4
        {
            get { return ordergoods4; }
            set
            {
                ordergoods4 = value;
                OnPropertyChanged("OrderGoods4");
            }
        }

        private string ordergoods5;
        /// <summary>
        /// 订货第5列
        /// </summary>
        public string OrderGoods5
        {
            get { return ordergoods5; }
            set
            {
                ordergoods5 = value;
                OnPropertyChanged("OrderGoods5");
            }
        }

        private string ordergoods6;
        /// <summary>
        /// 订货第6列
        /// </summary>
        public string OrderGoods6
        {
            get { return ordergoods6; }
            set
            {
                ordergoods6 = value;
                OnPropertyChanged("OrderGoods6");
            }
        }

        private string ordergoods7;
        /// <summary>
        /// 订货第7列
        /// </summary>
        public string OrderGoods7
        {
            get { return ordergoods7; }
            set
            {
                ordergoods7 = value;
                OnPropertyChanged("OrderGoods7");
            }
        }

        private string ordergoods8;
        /// <summary>
        /// 订货第8列
        /// </summary>
        public string OrderGoods8
        {
            get { return ordergoods8; }
            set
            {
                ordergoods8 = value;
                OnPropertyChanged("OrderGoods8");
            }
        }

        private string ordergoods9;
        /// <summary>
        /// 订货第9列
        /// </summary>
        public string OrderGoods9
        {
            get { return ordergoods9; }
            set
            {
                ordergoods9 = value;
                OnPropertyChanged("OrderGoods9");
            }
        }

        /// <summary>
        /// The properties are numbered rather than named, so what each column holds depends on the
        /// code that fills the row, not on this class.
        /// </summary>
        private string ordergoods10;
        /// <summary>
        /// 订货第10列
        /// </summary>
        public string OrderGoods10
        {
            get { return ordergoods10; }
            set
            {
                ordergoods10 = value;
                OnPropertyChanged("OrderGoods10");
            }
        }

        private string ordergoods11;
        /// <summary>
        /// 订货第11列
        /// </summary>
        public string OrderGoods11
        {
            get { return ordergoods11; }
            set
            {
                ordergoods11 = value;
                OnPropertyChanged("OrderGoods11");
            }
        }

        private string ordergoods12;
        /// <summary>
        /// 订货第12列
        /// </summary>
        public string OrderGoods12
        {
            get { return ordergoods12; }
            set
            {
                ordergoods12 = value;
                OnPropertyChanged("OrderGoods12");
            }
        }

        private string ordergoods13;
        /// <summary>
        /// 订货第13列
        /// </summary>
        public string OrderGoods13
        {
            get { return ordergoods13; }
            set
            {
                ordergoods13 = value;
                OnPropertyChanged("OrderGoods13");
            }
        }

        private string ordergoods14;
        /// <summary>
        /// 订货第14列
        /// </summary>
        public string OrderGoods14
        {
            get { return ordergoods14; }
            set
            {
                ordergoods14 = value;
                OnPropertyChanged("OrderGoods14");
            }
        }

        private string ordergoods15;
        /// <summary>
        /// 订货第15列
        /// </summary>
        public string OrderGoods15
        {
            get { return ordergoods15; }
            set
            {
                ordergoods15 = value;
                OnPropertyChanged("OrderGoods15");
            }
        }

        private string ordergoods16;
        /// <summary>
        /// 订货第16列
        /// </summary>
        public string OrderGoods16
        {
            get { return ordergoods16; }
            set
            {
                ordergoods16 = value;
                OnPropertyChanged("OrderGoods16");
            }
        }

        private string ordergoods17;
        /// <summary>
        /// 订货第17列
        /// </summary>
        public string OrderGoods17
        {
            get { return ordergoods17; }
            set
            {
                ordergoods17 = value;
                OnPropertyChanged("OrderGoods17");
            }
        }

        private string ordergoods18;
        /// <summary>
        /// 订货第18列
        /// </summary>
        public string OrderGoods18
        {
            get { return ordergoods18; }
            set
            {
                ordergoods18 = value;
                OnPropertyChanged("OrderGoods18");
            }
        }

        private string ordergoods19;
        /// <summary>
        /// 订货第19列
        /// </summary>
        public string OrderGoods19
        {
            get { return ordergoods19; }
            set
            {
                ordergoods19 = value;
                OnPropertyChanged("OrderGoods19");
            }
        }

        /// <summary>
        /// Column 20 is the last one. Adding a column takes a new field and property in the same
        /// pattern, with the string passed to OnPropertyChanged equal to the new property name.
        /// </summary>
        private string ordergoods20;
        /// <summary>
        /// 订货第20列
        /// </summary>
        public string OrderGoods20
        {
            get { return ordergoods20; }
            set
            {
                ordergoods20 = value;
                OnPropertyChanged("OrderGoods20");
            }
        }

        /// <summary>
        /// 属性值改变时通知绑定的表格刷新
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for one property. Every setter in this class calls it after its
        /// field is updated.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first. If the last subscriber is removed on
            // another thread between the null check and the call, the local copy is still non-null
            // and no NullReferenceException occurs.
            PropertyChangedEventHandler handler = PropertyChanged;
            // With no subscribers, as before the row is bound to any list, setting a property only
            // stores the value and raises nothing.
            if (handler != null)
            {
                // The sender is this row. Handlers run synchronously on whatever thread called the
                // setter.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
