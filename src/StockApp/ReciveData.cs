/*
 用户委托、成交数据实体类
 */
using System;
using System.ComponentModel;

namespace StockApp
{
    /// <summary>
    /// 用户数据列表的一行(委托单、成交单、议价单)，P1～P18 依次为表格各列
    /// </summary>
    public class ReciveData : INotifyPropertyChanged
    {
        /// <summary>
        /// This is the first of eighteen generic string columns. Every field starts as null, so a
        /// fresh row displays empty cells until it is filled.
        /// </summary>
        private string p1;
        /// <summary>
        /// 第1列
        /// </summary>
        public string P1
        {
            // The getters hand back the stored string unchanged, so any formatting of amounts or
            // times must happen before the value is assigned.
            get { return p1; }
            set
            {
                // The value is stored first and the notice sent second, so a handler that reads P1
                // during the event gets the new value.
                p1 = value;
                // This string must equal the property name exactly, since bound controls use it to
                // find the column to refresh; a typo silently leaves the cell stale. The event
                // fires on every set, even when the value is unchanged.
                OnPropertyChanged("P1");
            }
        }

        /// <summary>
        /// P2 through P18 copy this pattern exactly: a private field, a getter, and a setter that
        /// saves the value and raises PropertyChanged with its own name.
        /// </summary>
        private string p2;
        /// <summary>
        /// 第2列
        /// </summary>
        public string P2
        {
            get { return p2; }
            set
            {
                p2 = value;
                OnPropertyChanged("P2");
            }
        }

        private string p3;
        /// <summary>
        /// 第3列
        /// </summary>
        public string P3
        {
            get { return p3; }
            set
            {
                p3 = value;
                OnPropertyChanged("P3");
            }
        }

        private string p4;
        /// <summary>
        /// 第4列
        /// </summary>
        public string P4
        {
            get { return p4; }
            set
            {
                p4 = value;
                OnPropertyChanged("P4");
            }
        }

        private string p5;
        /// <summary>
        /// 第5列
        /// </summary>
        public string P5
        {
            get { return p5; }
            set
            {
                p5 = value;
                OnPropertyChanged("P5");
            }
        }

        private string p6;
        /// <summary>
        /// 第6列
        /// </summary>
        public string P6
        {
            get { return p6; }
            set
            {
                p6 = value;
                OnPropertyChanged("P6");
            }
        }

        private string p7;
        /// <summary>
        /// 第7列
        /// </summary>
        public string P7
        {
            get { return p7; }
            set
            {
                p7 = value;
                OnPropertyChanged("P7");
            }
        }

        private string p8;
        /// <summary>
        /// 第8列
        /// </summary>
        public string P8
        {
            get { return p8; }
            set
            {
                p8 = value;
                OnPropertyChanged("P8");
            }
        }

        private string p9;
        /// <summary>
        /// 第9列
        /// </summary>
        public string P9
        {
            get { return p9; }
            set
            {
                p9 = value;
                OnPropertyChanged("P9");
            }
        }

        /// <summary>
        /// Because the columns are numbered, what P10 means can differ between the lists that use
        /// this row type. Check the code that fills the row before reusing a column for new data.
        /// </summary>
        private string p10;
        /// <summary>
        /// 第10列
        /// </summary>
        public string P10
        {
            get { return p10; }
            set
            {
                p10 = value;
                OnPropertyChanged("P10");
            }
        }

        private string p11;
        /// <summary>
        /// 第11列
        /// </summary>
        public string P11
        {
            get { return p11; }
            set
            {
                p11 = value;
                OnPropertyChanged("P11");
            }
        }

        private string p12;
        /// <summary>
        /// 第12列
        /// </summary>
        public string P12
        {
            get { return p12; }
            set
            {
                p12 = value;
                OnPropertyChanged("P12");
            }
        }

        private string p13;
        /// <summary>
        /// 第13列
        /// </summary>
        public string P13
        {
            get { return p13; }
            set
            {
                p13 = value;
                OnPropertyChanged("P13");
            }
        }

        private string p14;
        /// <summary>
        /// 第14列
        /// </summary>
        public string P14
        {
            get { return p14; }
            set
            {
                p14 = value;
                OnPropertyChanged("P14");
            }
        }

        private string p15;
        /// <summary>
        /// 第15列
        /// </summary>
        public string P15
        {
            get { return p15; }
            set
            {
                p15 = value;
                OnPropertyChanged("P15");
            }
        }

        private string p16;
        /// <summary>
        /// 第16列
        /// </summary>
        public string P16
        {
            get { return p16; }
            set
            {
                p16 = value;
                OnPropertyChanged("P16");
            }
        }

        private string p17;
        /// <summary>
        /// 第17列
        /// </summary>
        public string P17
        {
            get { return p17; }
            set
            {
                p17 = value;
                OnPropertyChanged("P17");
            }
        }

        /// <summary>
        /// P18 is the last column. A new column needs its own field and a property whose
        /// notification string matches its name, following the same pattern.
        /// </summary>
        private string p18;
        /// <summary>
        /// 第18列
        /// </summary>
        public string P18
        {
            get { return p18; }
            set
            {
                p18 = value;
                OnPropertyChanged("P18");
            }
        }

        /// <summary>
        /// 属性值改变时通知绑定的表格刷新
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this after its field is written. It is private, so outside code
        /// cannot raise change notices for this row.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Reading the event into a local once means the null check and the call see the same
            // delegate, even if a handler is detached on another thread in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            // Before the row is added to a bound list nothing is subscribed, so setting values
            // raises nothing and costs only the field write.
            if (handler != null)
            {
                // Handlers run synchronously on the calling thread, with this row as the sender
                // and the changed property's name in the event arguments.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
