/*
 * Market tests call the form's timer handlers and load methods against the test server's feeds,
 * then compare grid rows, cell text and order. They cover the summary board and index line,
 * auction offers with sorting and filters, agreement offers, and the product code table. The board
 * test reorders the server's private price list and checks that a refresh adds no rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace StockApp.Tests
{
    /// <summary>
    /// 工作 2～4：行情汇总与指数，竞价报盘(按商品、代码过滤，排序)，协议报盘
    /// </summary>
    public class MarketTests : Window
    {
        [Fact]
        public void BoardAndIndexShowTheSummaryFeed()
        {
            Open("8001", "111111");
            Call("timer2_Tick", Form, EventArgs.Empty);
            Assert.Equal(9, Form.sumHq_list.Rows.Count);
            int row = RowOf(Form.sumHq_list, 1, "T30S");
            Assert.Equal(new[] { "聚丙烯PP", "T30S", "大庆石化", "华东", "7750" }, Enumerable.Range(0, 5).Select(i => Cell(Form.sumHq_list, row, i)).ToArray());
            //再刷新一次，各行都还在
            Call("timer2_Tick", Form, EventArgs.Empty);
            Assert.Equal(9, Form.sumHq_list.Rows.Count);
            //最后一条行情排到最前面，其余各行往后挪一位，刷新后不多出行
            string[] records = CustomerCode.SumStr.Split('@');
            // The server keeps its prices in a private instance field, read here through
            // reflection. Moving the last entry to index 0 makes that record come first in the
            // next feed.
            IList prices = (IList)Server.GetType().GetField("prices", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Server);
            object last = prices[prices.Count - 1];
            prices.RemoveAt(prices.Count - 1);
            prices.Insert(0, last);
            // Waits until the feed begins with the first three fields of the moved record, so the
            // server has sent the new order before the board refreshes.
            WaitFor(() => CustomerCode.SumStr.StartsWith(string.Join("#", records[records.Length - 2].Split('#').Take(3))));
            Call("timer2_Tick", Form, EventArgs.Empty);
            Assert.Equal(9, Form.sumHq_list.Rows.Count);

            // Index_data stays null until the index feed arrives. Its first '#' field is the value
            // shown after the fixed prefix.
            WaitFor(() => CustomerCode.Index_data != null);
            Call("timer1_Tick", Form, EventArgs.Empty);
            Assert.Equal("塑交所·中国塑料价格指数：" + CustomerCode.Index_data.Split('#')[0], Form.ss1.Text);
            Assert.StartsWith("订货量：", Form.ss3.Text);
        }

        [Fact]
        public void AuctionOffersFilterByProductAndCodeAndSort()
        {
            Open("8001", "111111");
            Form.InitData();
            Form.InitData_buy();
            Assert.Equal(new[] { "P000001", "P000002", "P000004", "P000006" }, Column(Form.hq_list_order_buy, 0));
            Assert.Equal(new[] { "P000003", "P000005" }, Column(Form.order_list_sell, 0));
            int row = RowOf(Form.hq_list_order_buy, 0, "P000004");
            Assert.Equal("25 吨/柜", Cell(Form.hq_list_order_buy, row, 10));
            Assert.Equal("华北-天津港", Cell(Form.hq_list_order_buy, row, 12));

            //按价格列排序(表格经 BindingCollection 排序)
            Form.hq_list_order_buy.Sort(Form.hq_list_order_buy.Columns[6], ListSortDirection.Descending);
            Assert.Equal(new[] { "P000006", "P000004", "P000002", "P000001" }, Column(Form.hq_list_order_buy, 0));

            //商品菜单：电石法PVC
            Call("p1_Click", Form, EventArgs.Empty);
            // The product menu narrows the buy list to two offers; the wait keeps reloading until
            // the filter takes effect.
            WaitFor(() => { Form.InitData_buy(); return Column(Form.hq_list_order_buy, 0).SequenceEqual(new[] { "P000002", "P000001" }); });

            //F6 按代码搜索
            Dialog = f => { Find<TextBox>(f).First().Text = "11002"; Find<Button>(f).First(b => b.Text == "搜  索").PerformClick(); };
            Call("mivavanTradeMain_KeyDown", Form, new KeyEventArgs(Keys.F6));
            Assert.Equal("11002", CustomerCode.SearchCode);
            Form.InitData_buy();
            Assert.Equal(new[] { "P000002" }, Column(Form.hq_list_order_buy, 0));

            //Esc 取消过滤
            Call("mivavanTradeMain_KeyDown", Form, new KeyEventArgs(Keys.Escape));
            WaitFor(() => { Form.InitData_buy(); return Column(Form.hq_list_order_buy, 0).Length == 4; });
        }

        [Fact]
        public void AgreementOffersFillBothLists()
        {
            Open("8001", "111111");
            Form.Xy_InitData();
            Form.Xy_InitData_buy();
            Assert.Equal(new[] { "X000007", "X000009" }, Column(Form.xy_list_buy, 0));
            Assert.Equal(new[] { "X000008", "X000010" }, Column(Form.xy_list_sell, 0));
            int row = RowOf(Form.xy_list_sell, 0, "X000008");
            Assert.Equal("11500", Cell(Form.xy_list_sell, row, 6));
            Assert.Equal("承兑", Cell(Form.xy_list_sell, row, 14));
        }

        [Fact]
        public void ProductCodeTableListsTheCatalogue()
        {
            Open("8001", "111111");
            string[] codes = null;
            Dialog = f =>
            {
                codes = Find<ListView>(f).First().Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text).ToArray();
                f.Close();
            };
            Click("toolStripMenuItem3_Click");
            // The expected codes come from the catalogue file: lines starting with the product
            // tag, split on tabs, field 6. Both sides are sorted, so list order does not matter.
            string[] catalogue = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Catalogue.txt"))
                .Where(l => l.StartsWith("商品\t")).Select(l => l.Split('\t')[6]).ToArray();
            Assert.Equal(catalogue.OrderBy(c => c), codes.OrderBy(c => c));
            Assert.All(codes, c => Assert.Matches("^[0-9]{5}$", c));
        }
    }
}
