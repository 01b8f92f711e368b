/*
 * Order tests fill the form's standard, general and bid order controls, press the submit handler,
 * and check the reported message and the lists reloaded from the server. They cover a standard
 * order, refusals for price and date, a general order, a bid that deals against offer P000001
 * followed by a transfer of the held goods, and cancelling one's own order. New ids are read from
 * the success message and waited for in the lists.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace StockApp.Tests
{
    /// <summary>
    /// 工作 5 与 7：标准单、通用单、竞价成交、订货转让，委托与撤单
    /// </summary>
    public class OrderTests : Window
    {
        /// <summary>
        /// 标准单：选类别、商品、交收地、时间，卖出 10 吨
        /// </summary>
        private void FillStandardOrder(decimal price)
        {
            // Callers pass only the price and may then change one field, such as the delivery
            // date, so that a single check fails.
            Form.biao.Checked = true;
            Choose(Form.lb, "聚丙烯PP");
            Form.g2.SelectedIndex = 0;
            Choose(Form.area_up, "华东");
            Choose(Form.g4, "宁波港");
            Form.g9.Value = DateTime.Today.AddDays(10);
            Form.s.Checked = true;
            Form.p_price.Value = price;
            Form.p_mount.Value = 10;
        }

        [Fact]
        public void StandardOrderShowsInOffersAndMyOrders()
        {
            Open("8002", "222222");
            FillStandardOrder(7750);
            Assert.Equal("13001", Form.g_1_1.Text);
            Click("button7_Click");
            Assert.StartsWith("挂单成功", LastMessage());
            string id = IdIn(LastMessage(), 'P');
            WaitFor(() => { Form.ViewUserData(); return Column(Form.order_event, 0).Contains(id); });
            WaitFor(() => { Form.InitData_buy(); return Column(Form.hq_list_order_buy, 0).Contains(id); });
            int row = RowOf(Form.hq_list_order_buy, 0, id);
            Assert.Equal("7750", Cell(Form.hq_list_order_buy, row, 6));
            Assert.Equal("华东-宁波港", Cell(Form.hq_list_order_buy, row, 12));
        }

        [Fact]
        public void OrderOffTheMarketOrInThePastIsRefused()
        {
            Open("8002", "222222");
            //还没选商品就点价格
            Form.biao.Checked = true;
            Choose(Form.lb, "聚丙烯PP");
            Choose(Form.area_up, "华东");
            Click("p_price_Click");
            FillStandardOrder(9000);
            Click("button7_Click");
            // Under the ten-percent band tested in RuleTests, a latest price of 7750 allows at
            // most 8525, so 9000 is refused.
            Assert.Equal("输入的当前价格偏离市场行情!", LastMessage());
            FillStandardOrder(7750);
            // The price goes back to 7750 first, so the price check passes and the past delivery
            // date is the only fault.
            Form.g9.Value = DateTime.Today.AddDays(-1);
            Click("button7_Click");
            Assert.Equal("交收时间不正确,必须大于或等于当前日期", LastMessage());
            // Neither refused attempt may have left a success message anywhere among the recorded
            // messages.
            Assert.DoesNotContain(Messages, m => m.StartsWith("挂单成功"));
        }

        [Fact]
        public void GeneralOrderIsPlaced()
        {
            Open("8002", "222222");
            Form.tong.Checked = true;
            Choose(Form.genal_type, "聚丙烯PP(通用)");
            Choose(Form.genal_area, "华东");
            Form.genal_date.SelectedIndex = 1;
            Form.b.Checked = true;
            Form.settle_o.Checked = true;
            Form.p_price.Value = 7700;
            Form.p_mount.Value = 20;
            Click("button7_Click");
            Assert.StartsWith("通用挂单成功", LastMessage());
            string id = IdIn(LastMessage(), 'P');
            WaitFor(() => { Form.ViewUserData(); return Column(Form.order_event, 0).Contains(id); });
        }

        [Fact]
        public void BidDealsAtOnceAndHeldGoodsCanBeTransferred()
        {
            Open("8002", "222222");
            Form.InitData_buy();
            // Double-clicking P000001 copies the offer's id, name, side, price, amount, place and
            // payment into the form's labels.
            DoubleClick("hq_list_order_buy_CellDoubleClick", RowOf(Form.hq_list_order_buy, 0, "P000001"));
            Assert.Equal(new[] { "P000001", "电石法PVC/SG-5/北元化工", "卖出", "6150", "100", "华南-黄埔港", "现汇" },
                new[] { Form.pc.Text, Form.pn.Text, Form.pt.Text, Form.pp.Text, Form.pm.Text, Form.pa.Text, Form.payment_lab.Text });
            Assert.True(Form.b.Checked);
            Form.p_price.Value = 6150;
            Form.p_mount.Value = 10;
            Click("button7_Click");
            Assert.StartsWith("竞价成交", LastMessage());

            //报盘剩 90 吨，成交和订货各一条
            WaitFor(() => { Form.InitData_buy(); return Cell(Form.hq_list_order_buy, RowOf(Form.hq_list_order_buy, 0, "P000001"), 9) == "90"; });
            WaitFor(() => { Form.ViewTransAtionData("竞价"); return Form.trancs_list.Rows.Count == 1; });
            Assert.Equal("买入", Cell(Form.trancs_list, 0, 1));
            WaitFor(() => { Form.OrderGoods(); return Form.order_goods_gridview.Rows.Count == 1; });

            //双击订货转让
            DoubleClick("order_goods_gridview_CellDoubleClick", 0);
            Assert.True(Form.settle_l.Checked);
            Assert.Equal("10", Form.pm.Text);
            Form.p_price.Value = 6200;
            Form.p_mount.Value = 10;
            Click("button7_Click");
            Assert.StartsWith("转让挂单成功", LastMessage());
            string id = IdIn(LastMessage(), 'P');
            WaitFor(() => { Form.InitData_buy(); return Column(Form.hq_list_order_buy, 0).Contains(id); });
        }

        [Fact]
        public void CancelTakesTheOrderOffTheLists()
        {
            Open("8001", "111111");
            Form.ViewUserData();
            //按备注列(空值)排序
            Form.order_event.Sort(Form.order_event.Columns[10], ListSortDirection.Ascending);
            Assert.Equal(new[] { "P000001", "P000005" }, Column(Form.order_event, 0));
            DoubleClick("order_event_CellDoubleClick", 0);
            Assert.StartsWith("撤单成功", LastMessage());
            WaitFor(() => { Form.ViewUserData(); return Column(Form.order_event, 0).SequenceEqual(new[] { "P000005" }); });
            // The cancelled order must leave both the user's order list and the market buy list.
            WaitFor(() => { Form.InitData_buy(); return !Column(Form.hq_list_order_buy, 0).Contains("P000001"); });
        }
    }
}
