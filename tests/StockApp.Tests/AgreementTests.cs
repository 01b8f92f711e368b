/*
 * Agreement tests place and cancel agreement orders, bargain on another account's offer, and
 * answer those bids as the offering account. Each step clicks a form handler, reads the reported
 * message, then reloads a list inside WaitFor until the server's change appears. Bargain and
 * Answer8001 both work on offer X000008. Account 8002 bids on it; after signing in as 8001, the
 * same bids are accepted or rejected, which shrinks the offer and produces held goods.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace StockApp.Tests
{
    /// <summary>
    /// 工作 6：协议挂单与撤单，议价(同意、拒绝)，自己的议价与撤销
    /// </summary>
    public class AgreementTests : Window
    {
        [Fact]
        public void NewAgreementOrderShowsAndCanBeCancelled()
        {
            Open("8002", "222222");
            Form.t.SelectedIndex = 1;
            Form.xy_check3.Checked = true;
            Choose(Form.codeType, "ABS");
            Form.codeName.SelectedIndex = 0;
            Assert.Equal("15001", Form.xx_pn_in.Text);
            Choose(Form.xy_area, "华东");
            Choose(Form.pa_order_xx, "宁波港");
            Form.pd_xx_order.Value = DateTime.Today.AddDays(10);
            Form.xso.Checked = true;
            Form.x_price.Text = "11400";
            Form.x_sl.Text = "10";
            Click("button1_Click");
            Assert.StartsWith("协议挂单成功", LastMessage());
            // The new id is taken from the success message by its leading letter. It is then
            // looked for in the market buy list and in the user's own order grid.
            string id = IdIn(LastMessage(), 'X');
            WaitFor(() => { Form.Xy_InitData_buy(); return Column(Form.xy_list_buy, 0).Contains(id); });
            WaitFor(() => { Form.getX_Trade_listByUser(); return Column(Form.order_list_grid, 0).Contains(id); });

            Form.order_list_grid.Rows[RowOf(Form.order_list_grid, 0, id)].Selected = true;
            Click("button3_Click_1");
            Assert.StartsWith("撤单成功", LastMessage());
            WaitFor(() => { Form.getX_Trade_listByUser(); return !Column(Form.order_list_grid, 0).Contains(id); });
        }

        [Fact]
        public void AgreementOrderChecksItsInput()
        {
            Open("8002", "222222");
            Form.t.SelectedIndex = 1;
            Form.xy_check3.Checked = true;
            Choose(Form.codeType, "ABS");
            Choose(Form.xy_area, "华东");
            Choose(Form.pa_order_xx, "宁波港");
            Form.xso.Checked = true;
            Form.x_price.Text = "11400";
            Form.x_sl.Text = "10";
            //还没选商品
            Click("x_price_Click");
            // The faults are met one at a time: no product, then an unreadable price, then a past
            // delivery date. Each later case fixes the earlier fault, so only one check fails each
            // time.
            Click("button1_Click");
            Assert.Equal("请选择商品进行交易!", LastMessage());

            Form.codeName.SelectedIndex = 0;
            Choose(Form.xy_area, "华东");
            Choose(Form.pa_order_xx, "宁波港");
            Form.xso.Checked = true;
            Form.x_price.Text = "abc";
            Form.x_sl.Text = "10";
            Click("button1_Click");
            Assert.Equal("请输入正确的价格!", LastMessage());

            Form.x_price.Text = "11400";
            Form.pd_xx_order.Value = DateTime.Today.AddDays(-1);
            Click("button1_Click");
            Assert.Equal("交收时间不正确,请重新选择交收日期", LastMessage());
        }

        /// <summary>
        /// 8002 对 8001 的协议买单 X000008 议价
        /// </summary>
        private string Bargain(string price, string count)
        {
            Form.Xy_InitData();
            // Double-clicking the offer row loads that offer into the agreement form, as the two
            // asserts below confirm.
            DoubleClick("xy_list_sell_CellDoubleClick", RowOf(Form.xy_list_sell, 0, "X000008"));
            Assert.Equal("X000008", Form.xx1.Text);
            Assert.True(Form.xso.Checked);
            Form.x_price.Text = price;
            Form.x_sl.Text = count;
            Click("button1_Click");
            Assert.StartsWith("议价已提交", LastMessage());
            return IdIn(LastMessage(), 'Y');
        }

        /// <summary>
        /// 报盘方在议价列表里双击一条议价
        /// </summary>
        private void Answer8001(string bid, string button)
        {
            // On each try the X000008 row is selected and the list reloaded, so the bid sub-list
            // belongs to that offer; this repeats until the new bid id appears.
            WaitFor(() =>
            {
                Form.getX_Trade_listByUser();
                Form.order_list_grid.Rows[RowOf(Form.order_list_grid, 0, "X000008")].Selected = true;
                Form.getX_Trade_listByUser();
                return Form.xx_order_list_sublist.Items.Cast<ListViewItem>().Any(i => i.Text == bid);
            });
            ListViewItem item = Form.xx_order_list_sublist.Items.Cast<ListViewItem>().First(i => i.Text == bid);
            item.Selected = true;
            Rectangle r = item.Bounds;
            // Answer chooses the reply to the confirmation box that the double-click opens. It is
            // set back to OK afterwards so later boxes are not affected.
            Answer = button;
            // The mouse point lies 5 pixels inside the item's left edge, at half its height, so
            // the event lands on the chosen item.
            Call("xx_order_list_sublist_MouseDoubleClick", Form, new MouseEventArgs(MouseButtons.Left, 2, r.X + 5, r.Y + r.Height / 2, 0));
            Answer = "OK";
        }

        [Fact]
        public void BargainIsAcceptedOrRejectedByTheOwner()
        {
            Open("8002", "222222");
            string accepted = Bargain("11450", "10.5");
            string rejected = Bargain("11400", "5");

            Assert.True(SignIn("8001", "111111"));
            Fresh();
            Answer8001(accepted, "Yes");
            Assert.StartsWith("议价成交", LastMessage());
            Answer8001(rejected, "No");
            Assert.StartsWith("已拒绝议价", LastMessage());
            // The accepted bid of 10.5 must leave 19.5 in column 2 of X000008, while the rejected
            // bid of 5 takes nothing off.
            WaitFor(() => { Form.getX_Trade_listByUser(); return Cell(Form.order_list_grid, RowOf(Form.order_list_grid, 0, "X000008"), 2) == "19.5"; });
            WaitFor(() => { Form.ViewTransAtionData("协议"); return Column(Form.trancs_list, 13).Contains("协议"); });

            //成交得到的订货 10.5 吨，双击转让
            WaitFor(() => { Form.OrderGoods(); return Form.xy_order_goods_list.Rows.Count == 1; });
            // Double-clicking the 10.5 of held goods from the deal starts a transfer, which copies
            // the amount into the transfer form.
            DoubleClick("xy_order_goods_list_CellDoubleClick", 0);
            Assert.Equal("10.5", Form.x7.Text);
        }

        [Fact]
        public void OwnBargainIsListedAndCancelled()
        {
            Open("8002", "222222");
            string bid = Bargain("11450", "10");
            WaitFor(() => { Form.ViewAGREEMENT_BARGAINData(""); return Column(Form.ArgemHqBid_list, 0).Contains(bid); });
            // Double-clicking one's own bid cancels it; the bid list must then come back empty.
            DoubleClick("ArgemHqBid_list_CellDoubleClick", RowOf(Form.ArgemHqBid_list, 0, bid));
            Assert.StartsWith("议价撤单成功", LastMessage());
            WaitFor(() => { Form.ViewAGREEMENT_BARGAINData(""); return Form.ArgemHqBid_list.Rows.Count == 0; });
        }
    }
}
