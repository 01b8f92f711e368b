/*
 商品目录、交收地、交收日期与价格范围
 商品目录与交收地读自程序目录下的 Data/Catalogue.txt(交易服务器读同一个文件)
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace StockApp
{
    /// <summary>
    /// Holds the product catalogue in static dictionaries, which are filled once from
    /// Data/Catalogue.txt. Its instance methods check an order price against the quote summary in
    /// CustomerCode.SumStr.
    /// </summary>
    public class getCodeMessage
    {
        /// <summary>
        /// 下单价格偏离市场行情的幅度(最新价上下 10%)
        /// </summary>
        private const decimal PRICE_BAND = 0.1m;

        /// <summary>
        /// 商品类别 -> 名称#型号#品牌#代码@名称#型号#品牌#代码@…
        /// </summary>
        public static Dictionary<string, string> MyDic;

        /// <summary>
        /// 地区 -> 交收地#交收地#…#
        /// </summary>
        public static Dictionary<string, string> MyDic_place;

        /// <summary>
        /// Runs LoadCatalogue before any static member is first used. A missing file or a short row
        /// surfaces as a TypeInitializationException.
        /// </summary>
        static getCodeMessage()
        {
            LoadCatalogue();
        }

        /// <summary>
        /// 今天与第5天的日期：yyyy-MM-dd#yyyy-MM-dd
        /// (交收时间不能早于今天，塑易通商品不能晚于第5天)
        /// </summary>
        public static string WorkAndDay
        {
            get
            {
                // Today is read once, so both dates fall on the same day even if the clock passes
                // midnight between the two formats.
                DateTime today = DateTime.Today;
                return today.ToString("yyyy-MM-dd") + "#" + today.AddDays(5).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 读商品目录：商品类别、交收地，并设置 CustomerCode.code_title_customer
        /// </summary>
        internal static void LoadCatalogue()
        {
            // MyDic is assigned after MyDic_place, so a non-null MyDic means both dictionaries are
            // filled and a repeated call does nothing.
            if (MyDic != null)
            {
                return;
            }
            // Rows are parsed into locals and published only at the end. A throw midway therefore
            // leaves the statics null, and a later call starts over.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            Dictionary<string, string> dic_place = new Dictionary<string, string>();
            string title = "";
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Catalogue.txt");
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                //空行与注释行
                if (line.Trim() == "" || line.StartsWith(";"))
                {
                    continue;
                }
                // A row with fewer fields than the indexes read below throws
                // IndexOutOfRangeException and stops the whole load. Rows with any other first
                // field are ignored.
                string[] item = line.Split('\t');
                if (item[0] == "商品")
                {
                    //商品<TAB>品种<TAB>品种代码<TAB>名称<TAB>型号<TAB>品牌<TAB>代码
                    if (!dic.ContainsKey(item[1]))
                    {
                        dic.Add(item[1], "");
                        // The title lists categories in order of first appearance, with no
                        // trailing '#': rows of A, B, A give "A#B".
                        if (title == "")
                        {
                            title = item[1];
                        }
                        else
                        {
                            title = title + "#" + item[1];
                        }
                    }
                    // Every product appends four fields and '@', so the value always ends in '@'.
                    // The variety code in item[2] is not kept here.
                    dic[item[1]] = dic[item[1]] + item[3] + "#" + item[4] + "#" + item[5] + "#" + item[6] + "@";
                }
                else if (item[0] == "交收地")
                {
                    //交收地<TAB>地区<TAB>交收地名
                    if (!dic_place.ContainsKey(item[1]))
                    {
                        dic_place.Add(item[1], "");
                    }
                    // Place names are appended with a trailing '#', so two rows for one region
                    // give "P1#P2#".
                    dic_place[item[1]] = dic_place[item[1]] + item[2] + "#";
                }
            }
            MyDic_place = dic_place;
            MyDic = dic;
            CustomerCode.code_title_customer = title;
        }

        /// <summary>
        /// 检查下单价格是否偏离市场行情
        /// </summary>
        /// <param name="type">商品类别(通用商品带"(通用)")</param>
        /// <param name="area">地区，如 华南</param>
        /// <param name="price">下单价格</param>
        /// <param name="brand">牌号(可带"-品牌")，"--"或空为不分牌号</param>
        /// <returns>价格在该商品最新价上下 10% 之内，或行情中没有该商品的价格时为 true</returns>
        public bool checkPrice(string type, string area, string price, string brand)
        {
            decimal low, high;
            // With no matching quote the order passes at once, before price is even parsed.
            if (!PriceRange(type, area, brand, out low, out high))
            {
                return true;
            }
            // Parsed with the current culture. Text that is not a plain number, including one with
            // thousands separators, throws FormatException.
            decimal p = decimal.Parse(price, NumberStyles.Float);
            // Both bounds are inclusive. With one quote at 1000 the range is 900 to 1100, so 1100
            // passes and 1100.01 fails.
            return p >= low && p <= high;
        }

        /// <summary>
        /// 显示允许的价格范围
        /// </summary>
        /// <param name="type">商品类别</param>
        /// <param name="area">地区</param>
        /// <param name="brand">牌号，空为不分牌号</param>
        /// <returns>价格范围的文字，行情中没有该商品的价格时为空</returns>
        public string ViewBeturnPrice(string type, string area, string brand)
        {
            decimal low, high;
            if (!PriceRange(type, area, brand, out low, out high))
            {
                return "";
            }
            // "0.##" drops trailing zeros, so 900.00 shows as 900 and 1099.50 as 1099.5.
            return "价格范围：" + low.ToString("0.##") + "～" + high.ToString("0.##");
        }

        /// <summary>
        /// 从贸易汇总行情(CustomerCode.SumStr)求价格范围
        /// 行情每条以@结束，各项以#分隔：0 品种，1 牌号，2 地区，3 最新价 …
        /// 符合的商品有多条时，范围从最低的最新价下 10% 到最高的最新价上 10%
        /// </summary>
        private static bool PriceRange(string type, string area, string brand, out decimal low, out decimal high)
        {
            low = 0;
            high = 0;
            bool found = false;
            string sum = CustomerCode.SumStr;
            // With no summary there is no range, so checkPrice accepts any price and
            // ViewBeturnPrice shows nothing.
            if (sum == null || sum == "")
            {
                return false;
            }
            //通用商品按品种比较
            string goodsType = type.Replace("(通用)", "");
            // Splitting leaves an empty piece after the final '@', and the loop bound skips it.
            string[] records = sum.Split('@');
            for (int i = 0; i < records.Length - 1; i++)
            {
                string[] hq = records[i].Split('#');
                // The region matches by prefix, so an empty area accepts every region. A matching
                // record with fewer than four fields throws.
                if (hq[0] == goodsType && hq[2].StartsWith(area) && SameBrand(hq[1], brand))
                {
                    decimal last = decimal.Parse(hq[3], NumberStyles.Float);
                    // The found flag lets the first match set both bounds; otherwise the starting
                    // zero would stay the low.
                    if (!found || last < low)
                    {
                        low = last;
                    }
                    if (!found || last > high)
                    {
                        high = last;
                    }
                    found = true;
                }
            }
            // Matches at 980 and 1020 give a low of 980 × 0.9 = 882 and a high of 1020 × 1.1 =
            // 1122.
            low = low * (1 - PRICE_BAND);
            high = high * (1 + PRICE_BAND);
            return found;
        }

        /// <summary>
        /// 行情的牌号与下单的牌号是否相同
        /// 下单的牌号可以是"牌号-品牌"，"--"或空为不分牌号
        /// </summary>
        private static bool SameBrand(string hqBrand, string brand)
        {
            if (brand == null || brand == "" || brand == "--")
            {
                return true;
            }
            // Matches exactly or by the "brand-" prefix: an order brand "A1-X" matches a quote
            // brand "A1", but "A12" does not.
            return brand == hqBrand || brand.StartsWith(hqBrand + "-");
        }
    }
}
