/*
 贸易汇总行情实体类
 */
using System;
using System.ComponentModel;

namespace StockApp
{
    /// <summary>
    /// 贸易汇总行情列表的一行
    /// </summary>
    public class main_hq : INotifyPropertyChanged
    {
        /// <summary>
        /// Each private field is written only by its property's setter, so every change made
        /// through this class raises a notification.
        /// </summary>
        private int m1;
        /// <summary>
        /// 行号(在汇总行情中的位置)
        /// </summary>
        public int M1
        {
            get { return m1; }
            // The setter raises PropertyChanged on every assignment, even when the value is
            // unchanged, so listeners hear each refresh.
            set
            {
                m1 = value;
                // The string must match the property name exactly. A misspelt name still compiles,
                // but bindings then keep showing the old value.
                OnPropertyChanged("M1");
            }
        }

        private string m2;
        /// <summary>
        /// 地区
        /// </summary>
        public string M2
        {
            get { return m2; }
            set
            {
                // Null is accepted and stored as given, and the event still fires.
                m2 = value;
                OnPropertyChanged("M2");
            }
        }

        private string m3;
        /// <summary>
        /// 品种
        /// </summary>
        public string M3
        {
            get { return m3; }
            set
            {
                m3 = value;
                OnPropertyChanged("M3");
            }
        }

        /// <summary>
        /// A float keeps about seven significant digits: 16777217 is stored as 16777216, and a
        /// value such as 0.1 is not exact.
        /// </summary>
        private float m4;
        /// <summary>
        /// 行情数值第4列
        /// </summary>
        public float M4
        {
            get { return m4; }
            set
            {
                m4 = value;
                OnPropertyChanged("M4");
            }
        }

        private float m5;
        /// <summary>
        /// 行情数值第5列
        /// </summary>
        public float M5
        {
            get { return m5; }
            set
            {
                m5 = value;
                OnPropertyChanged("M5");
            }
        }

        private float m6;
        /// <summary>
        /// 行情数值第6列
        /// </summary>
        public float M6
        {
            get { return m6; }
            set
            {
                m6 = value;
                OnPropertyChanged("M6");
            }
        }

        private float m7;
        /// <summary>
        /// 行情数值第7列
        /// </summary>
        public float M7
        {
            get { return m7; }
            set
            {
                m7 = value;
                OnPropertyChanged("M7");
            }
        }

        private float m8;
        /// <summary>
        /// 行情数值第8列
        /// </summary>
        public float M8
        {
            get { return m8; }
            set
            {
                m8 = value;
                OnPropertyChanged("M8");
            }
        }

        private float m9;
        /// <summary>
        /// 行情数值第9列
        /// </summary>
        public float M9
        {
            get { return m9; }
            set
            {
                m9 = value;
                OnPropertyChanged("M9");
            }
        }

        private float m10;
        /// <summary>
        /// 行情数值第10列
        /// </summary>
        public float M10
        {
            get { return m10; }
            set
            {
                m10 = value;
                OnPropertyChanged("M10");
            }
        }

        private float m11;
        /// <summary>
        /// 行情数值第11列
        /// </summary>
        public float M11
        {
            get { return m11; }
            set
            {
                m11 = value;
                OnPropertyChanged("M11");
            }
        }

        private float m12;
        /// <summary>
        /// 行情数值第12列
        /// </summary>
        public float M12
        {
            get { return m12; }
            set
            {
                m12 = value;
                OnPropertyChanged("M12");
            }
        }

        private float m13;
        /// <summary>
        /// 行情数值第13列
        /// </summary>
        public float M13
        {
            get { return m13; }
            set
            {
                m13 = value;
                OnPropertyChanged("M13");
            }
        }

        /// <summary>
        /// Unlike M4 to M13, this is kept as text, so it is never rounded or converted.
        /// </summary>
        private string m14;
        /// <summary>
        /// 牌号
        /// </summary>
        public string M14
        {
            get { return m14; }
            set
            {
                m14 = value;
                OnPropertyChanged("M14");
            }
        }

        private string m15;
        /// <summary>
        /// 汇总行情第15项
        /// </summary>
        public string M15
        {
            get { return m15; }
            set
            {
                m15 = value;
                OnPropertyChanged("M15");
            }
        }

        private string m16;
        /// <summary>
        /// 行的主键(品种+牌号+地区+第15项)
        /// </summary>
        public string M16
        {
            get { return m16; }
            set
            {
                // This is an ordinary settable value. Nothing here derives it from the other
                // properties, so the code that fills a row must keep it consistent with them.
                m16 = value;
                OnPropertyChanged("M16");
            }
        }

        /// <summary>
        /// 属性值改变时通知绑定的表格刷新
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this after storing the new value, so handlers that read the property
        /// see the new value.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied into a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // The sender is this row. Handlers run synchronously on the thread that set the
                // property, before the setter returns.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
