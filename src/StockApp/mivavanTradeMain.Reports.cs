/*
 * Handles several report queries and order-entry actions on the main trading form. The fund,
 * trade, order and settlement reports each build a '#'-joined request headed by a numeric code and
 * the saved user name and password. They send it AES-encrypted with the form's key through
 * TradeMessageImplService, decrypt the reply, and turn each '@'-separated record into a ListView
 * row. Double-click handlers copy a quote row's cells into the order panel (tab 0) or the
 * negotiation panel (tab 1) and preselect the trade side opposite to the row's side. Negotiation
 * replies and order cancellations go out as plain '#' strings through SocketClient.ClientMethod.
 * timer3 periodically re-runs the data refresh methods in a fixed order.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data.Sql;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Media;
using System.Net.Sockets;

using StockApp.tools;
using StockApp.TradeMessage;

using System.Management;


namespace StockApp
{
    public partial class mivavanTradeMain : Form

    {
        //议价列表双击事件
        private void xx_order_list_sublist_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            // Hit-tests the mouse position so that a double click on empty space below the last
            // row does nothing.
            ListViewHitTestInfo info = this.xx_order_list_sublist.HitTest(e.X, e.Y);
            // The client is created before the hit test succeeds, so one is built even when the
            // click misses every row.
            SocketClient client = new SocketClient();
            if (info.Item != null)
            {
                if ((this.xx_order_list_sublist.SelectedIndices != null) && this.xx_order_list_sublist.SelectedIndices.Count > 0)
                {
                    // Only the first selected index is used. The checks below also read
                    // SelectedRows[0] of order_list_grid, so that grid must have a selected row;
                    // column 2 of that row is parsed with float.Parse and must hold a number. A
                    // value of 0 or less stops the handler before any dialog appears.
                    ListView.SelectedIndexCollection c = this.xx_order_list_sublist.SelectedIndices;
                    //自己发起的议价转让数量小于已成交数量信息
                    if (float.Parse(order_list_grid.SelectedRows[0].Cells[2].Value.ToString()) <= 0)
                    {
                        MessageBox.Show("该议价数量已议完,无成交数量提供!");
                        return;
                    }
                    // The status text in column 4 is compared exactly; a row marked as already
                    // traded cannot be answered again.
                    if (this.xx_order_list_sublist.Items[c[0]].SubItems[4].Text == "已成交")
                    {
                        MessageBox.Show("该议价不能做重复操作");
                        return;
                    }
                    // Yes accepts and No refuses; Cancel, or closing the dialog, sends nothing.
                    MessageBoxButtons messButton = MessageBoxButtons.YesNoCancel;
                    //转让数量大于协议数量
                    if (float.Parse(this.xx_order_list_sublist.Items[c[0]].SubItems[3].Text) > float.Parse(this.order_list_grid.SelectedRows[0].Cells[2].Value.ToString()))
                    {
                        // This branch runs when the offered quantity (sublist column 3) is larger
                        // than the grid's remaining quantity. For example, with 15 offered and 10
                        // remaining, the dialog shows 10 as both the available and the offered
                        // amount. The messages sent after the dialog are identical in both
                        // branches.
                        DialogResult dr = MessageBox.Show("议价价格为:" + this.xx_order_list_sublist.Items[c[0]].SubItems[2].Text + "\n可协议转让数量:" + this.order_list_grid.SelectedRows[0].Cells[2].Value.ToString() + "\n议价数量:" + this.order_list_grid.SelectedRows[0].Cells[2].Value.ToString() + "" + "\n确定要同意该议价价格和数量吗？", "议价内容提示", messButton);
                        //同议价价格和数量
                        if (dr == DialogResult.Yes)
                        {
                            //此处应该往后台发送同议价的消息了:
                            //7#议价编号#账号#密码#去父类账号#密码7
                            string normal = "7#" + this.xx_order_list_sublist.Items[c[0]].SubItems[0].Text + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#同意";
                            // The accept message starts with "7#", followed by the negotiation id
                            // from sublist column 0, the credentials and the accept word. The
                            // credentials are then appended a second time before the string is
                            // passed to ClientMethod.
                            client.ClientMethod(normal + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);

                        }//拒绝议价
                        else if (dr == DialogResult.No)
                        {

                            // The refuse message starts with "9", followed directly by the user
                            // name, then the password, the negotiation id and the refuse word. As
                            // with accept, the credentials are appended once more before sending.
                            string negotiated = "9" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + this.xx_order_list_sublist.Items[c[0]].SubItems[0].Text + "#拒绝";
                            client.ClientMethod(negotiated + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                        }
                    }
                    //转让数量小于协议数量
                    else
                    {
                        // This branch runs when the offered quantity does not exceed the remaining
                        // quantity, equal amounts included. For example, with 8 offered and 10
                        // remaining, the dialog shows 10 available and 8 offered.
                        DialogResult dr = MessageBox.Show("议价价格为:" + this.xx_order_list_sublist.Items[c[0]].SubItems[2].Text + "\n可协议转让数量:" + this.order_list_grid.SelectedRows[0].Cells[2].Value.ToString() + "\n议价数量:" + this.xx_order_list_sublist.Items[c[0]].SubItems[3].Text + "" + "\n确定要同意该议价价格和数量吗？", "议价内容提示", messButton);
                        //同议价价格和数量
                        if (dr == DialogResult.Yes)
                        {
                            //此处应该往后台发送同议价的消息了:
                            //7#议价编号#账号#密码#去父类账号#密码7
                            string normal = "7#" + this.xx_order_list_sublist.Items[c[0]].SubItems[0].Text + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#同意";
                            client.ClientMethod(normal + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);

                        }//拒绝议价
                        else if (dr == DialogResult.No)
                        {

                            string negotiated = "9" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + this.xx_order_list_sublist.Items[c[0]].SubItems[0].Text + "#拒绝";
                            client.ClientMethod(negotiated + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                        }
                    }




                }

            }

        }


        /// <summary>
        /// Both this button and button11 only re-run the pending-order query OrderGoods.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            //查询挂单
            OrderGoods();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            OrderGoods();
        }

        /// <summary>
        /// Each tick reloads the trade lists, the negotiation results, the bid list and the pending
        /// orders, in this order, and then calls the focus check, whose body is empty.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            //交易完成后控制数据
            getX_Trade_listByUser();
            getXABB_Trade_listByUser();
            getXx_order_sucessByUser();
            getXx_bid_listByUser();
            OrderGoods();
            ComFoucsCheck();
        }


        /// <summary>
        /// Has no body, so the timer's final call has no effect.
        /// </summary>
        public void ComFoucsCheck()
        {
        }

        private void funds_search_Click(object sender, EventArgs e)
        {
            GetFundDataByDate();
        }

        /// <summary>
        /// Queries the fund statement for the single day in startTextFunds. An empty field only
        /// shows a prompt and sends nothing.
        /// </summary>
        public void GetFundDataByDate()
        {
            if (startTextFunds.Text == "")
            {
                MessageBox.Show("请选择查询日期!");

            }
            else
            {
                // Copies the queried day into the report header label before the request is sent,
                // so the label changes even when the reply has no data.
                report_date_value.Text = startTextFunds.Text;
                //资金流水查询
                TradeMessageImplService service = new TradeMessageImplService();
                // Request code 90009. The same day is sent as both of the trailing fields, so the
                // query covers exactly one day.
                String allMess = service.TradeMessage(AESHelper.Encrypt("90009#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + this.startTextFunds.Text + "#" + this.startTextFunds.Text, key));
                String de_allMess = StockApp.tools.AESHelper.Decrypt(allMess, key);
                // The list is cleared before the empty-reply check, so old rows disappear even
                // when the server returns nothing.
                funds_list_report.Items.Clear();
                if (de_allMess == "")
                {
                    MessageBox.Show("没有相关数据");
                    return;

                }
                else
                {

                    // The reply is expected to end with '@'. For example, "r1@r2@" splits into
                    // "r1", "r2" and "", and the loop bound of Length - 1 turns only the first two
                    // into rows.
                    String[] positionList = de_allMess.Split('@');
                    for (int i = 0; i < positionList.Length - 1; i++)
                    {
                        string[] position = positionList[i].Split('#');
                        ListViewItem tmp = null;
                        // Field 18 becomes the first column and is repeated as the last. Each
                        // record therefore needs at least 19 '#'-separated fields, or indexing
                        // throws IndexOutOfRangeException.
                        tmp = new ListViewItem(position[18]);
                        tmp.SubItems.Add(position[0]);
                        tmp.SubItems.Add(position[1]);
                        tmp.SubItems.Add(position[2]);
                        tmp.SubItems.Add(position[3]);
                        tmp.SubItems.Add(position[4]);
                        tmp.SubItems.Add(position[5]);
                        tmp.SubItems.Add(position[6]);
                        tmp.SubItems.Add(position[7]);
                        tmp.SubItems.Add(position[8]);
                        tmp.SubItems.Add(position[9]);
                        tmp.SubItems.Add(position[10]);
                        tmp.SubItems.Add(position[11]);
                        tmp.SubItems.Add(position[12]);
                        tmp.SubItems.Add(position[13]);
                        tmp.SubItems.Add(position[14]);
                        tmp.SubItems.Add(position[15]);
                        tmp.SubItems.Add(position[16]);
                        tmp.SubItems.Add(position[17]);
                        tmp.SubItems.Add(position[18]);
                        funds_list_report.Items.Add(tmp);
                    }
                }
            }
        }

        private void button5_Click_1(object sender, EventArgs e)
        {
            TradeDataByDate();
        }
        /// <summary>
        /// Queries the trade report for the range trade1 to trade2. Both fields must be non-empty
        /// before the range is checked.
        /// </summary>
        public void TradeDataByDate()
        {
            if (trade1.Text == "")
            {
                MessageBox.Show("请选择查询日期!");
                return;
            }
            if (trade2.Text == "")
            {
                MessageBox.Show("请选择查询日期!");
                return;
            }
            else
            {
                // CompareTo is greater than zero only when the start is after the end. A start on
                // the same day as the end passes, so one-day ranges are allowed.
                if (trade1.Value.CompareTo(trade2.Value) > 0)
                {
                    MessageBox.Show("结束日期必须大于开始日期!");
                    return;
                }
                //交易报表查询
                TradeMessageImplService service = new TradeMessageImplService();
                // Request code 90015 carries the start and end text as the last two fields.
                String allMess = service.TradeMessage(AESHelper.Encrypt("90015#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + this.trade1.Text + "#" + this.trade2.Text, key));
                String de_allMess = StockApp.tools.AESHelper.Decrypt(allMess, key);
                tradeReportList.Items.Clear();
                if (de_allMess == "")
                {
                    MessageBox.Show("没有相关数据");
                    return;

                }
                else
                {

                    String[] positionList = de_allMess.Split('@');
                    // The loop follows the same trailing-'@' rule as the fund report. Fields 0 to
                    // 11 and 13 are read, so each record needs at least 14 fields.
                    for (int i = 0; i < positionList.Length - 1; i++)
                    {
                        string[] position = positionList[i].Split('#');
                        ListViewItem tmp = null;
                        tmp = new ListViewItem(position[0]);
                        tmp.SubItems.Add(position[1]);
                        tmp.SubItems.Add(position[2]);
                        tmp.SubItems.Add(position[3]);
                        tmp.SubItems.Add(position[4]);
                        tmp.SubItems.Add(position[5]);
                        tmp.SubItems.Add(position[6]);
                        tmp.SubItems.Add(position[7]);
                        tmp.SubItems.Add(position[8]);
                        tmp.SubItems.Add(position[9]);
                        tmp.SubItems.Add(position[10]);
                        tmp.SubItems.Add(position[11]);
                        // Column 12 always shows the fixed unit text 吨 instead of field 12 from
                        // the reply.
                        tmp.SubItems.Add("吨");
                        tmp.SubItems.Add(position[13]);
                        tradeReportList.Items.Add(tmp);
                    }
                }
            }

        }

        private void button6_Click(object sender, EventArgs e)
        {
            OrderDataByDate();
        }

        /// <summary>
        /// Queries the order report for the single day in order1. With no day chosen it only shows
        /// a prompt.
        /// </summary>
        public void OrderDataByDate()
        {
            if (order1.Text == "")
            {
                MessageBox.Show("请选择查询日期!");

            }
            else
            {
                TradeMessageImplService service = new TradeMessageImplService();
                // Request code 90016, with the same day sent as both start and end.
                String allMess = service.TradeMessage(AESHelper.Encrypt("90016#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + this.order1.Text + "#" + this.order1.Text, key));
                String de_allMess = StockApp.tools.AESHelper.Decrypt(allMess, key);
                order_goods_list_report.Items.Clear();
                if (de_allMess == "")
                {
                    MessageBox.Show("没有相关数据");
                    return;

                }
                else
                {

                    String[] positionList = de_allMess.Split('@');
                    for (int i = 0; i < positionList.Length - 1; i++)
                    {
                        string[] position = positionList[i].Split('#');
                        ListViewItem tmp = null;
                        tmp = new ListViewItem(position[0]);
                        tmp.SubItems.Add(position[1]);
                        tmp.SubItems.Add(position[2]);
                        tmp.SubItems.Add(position[3]);
                        tmp.SubItems.Add(position[4]);
                        tmp.SubItems.Add(position[5]);
                        tmp.SubItems.Add(position[6]);
                        tmp.SubItems.Add(position[7]);
                        tmp.SubItems.Add(position[8]);
                        tmp.SubItems.Add(position[9]);
                        // Field 10 is replaced by the fixed unit text 吨. Fields up to 13 are read,
                        // so each record needs at least 14 fields.
                        tmp.SubItems.Add("吨");
                        tmp.SubItems.Add(position[11]);
                        tmp.SubItems.Add(position[12]);
                        tmp.SubItems.Add(position[13]);
                        order_goods_list_report.Items.Add(tmp);
                    }
                }
            }

        }

        private void button8_Click(object sender, EventArgs e)
        {
            SettleDataByDate();
        }

        /// <summary>
        /// Queries settlement statements between settle1 and settle2, using the same empty-field
        /// and start-after-end checks as the trade report.
        /// </summary>
        public void SettleDataByDate()
        {
            if (settle1.Text == "")
            {
                MessageBox.Show("请选择查询日期!");
                return;
            }
            if (settle2.Text == "")
            {
                MessageBox.Show("请选择查询日期!");
                return;
            }
            else
            {
                // Equal start and end values pass; only a start after the end is rejected.
                if (settle1.Value.CompareTo(settle2.Value) > 0)
                {
                    MessageBox.Show("结束日期必须大于开始日期!");
                    return;
                }
                //结算单查询
                TradeMessageImplService service = new TradeMessageImplService();
                String allMess = service.TradeMessage(AESHelper.Encrypt("90017#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + this.settle1.Text + "#" + this.settle2.Text, key));
                String de_allMess = StockApp.tools.AESHelper.Decrypt(allMess, key);
                settle_list_report.Items.Clear();
                if (de_allMess == "")
                {
                    MessageBox.Show("没有相关数据");
                    return;

                }
                else
                {

                    String[] positionList = de_allMess.Split('@');
                    // Each record needs at least 12 fields. The text after the final '@' is
                    // skipped as in the other reports.
                    for (int i = 0; i < positionList.Length - 1; i++)
                    {
                        string[] position = positionList[i].Split('#');
                        ListViewItem tmp = null;
                        tmp = new ListViewItem(position[0]);
                        tmp.SubItems.Add(position[1]);
                        tmp.SubItems.Add(position[2]);
                        tmp.SubItems.Add(position[3]);
                        tmp.SubItems.Add(position[4]);
                        tmp.SubItems.Add(position[5]);
                        tmp.SubItems.Add(position[6]);
                        tmp.SubItems.Add(position[7]);
                        tmp.SubItems.Add(position[8]);
                        tmp.SubItems.Add(position[9]);
                        tmp.SubItems.Add(position[10]);
                        tmp.SubItems.Add(position[11]);
                        settle_list_report.Items.Add(tmp);
                    }
                }

            }
        }


        /// <summary>
        /// p1 to p4 each store a fixed product-type code in the static ProductOrderFind.productType
        /// and clear AreaStr.Area_view. Code that reads these statics then filters by the new type.
        /// </summary>
        private void p1_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = "100001";
            AreaStr.Area_view = null;
        }

        private void p2_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = "100002";
            AreaStr.Area_view = null;
        }

        private void p3_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = "100003";
            AreaStr.Area_view = null;
        }

        private void p4_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = "100004";
            AreaStr.Area_view = null;
        }



        /// <summary>
        /// Setting productType to null removes the type filter; the area view is cleared as in the
        /// single-type items.
        /// </summary>
        private void 全部商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = null;
            AreaStr.Area_view = null;
        }

        private void hq_list_SelectedIndexChanged(object sender, EventArgs e)
        {



        }

        /// <summary>
        /// Row index -1 is the header row, so header double clicks are ignored. Any other row is
        /// copied into the order-entry group, which is placed in trade_form, and tab 0 is selected
        /// with the first settlement option checked.
        /// </summary>
        private void hq_list_order_buy_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {

                flg_l.Text = "1";
                bid_check.Checked = true;
                bid_check.Enabled = false;
                trade_form.Controls.Clear();
                trade_form.Controls.Add(groupBox2);
                t.SelectedIndex = 0;
                settle_o.Enabled = true;
                settle_o.Checked = true;
                settle_l.Enabled = true;
                settle_l.Checked = false;
                string a1;
                a1 = (hq_list_order_buy.Rows[e.RowIndex].Cells[0].Value.ToString());
                pc.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[0].Value.ToString();
                // Drops the first three characters of cell 3 to get the goods id. Text shorter
                // than three characters makes Substring throw ArgumentOutOfRangeException.
                goodsId.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[3].Value.ToString().Substring(3, hq_list_order_buy.Rows[e.RowIndex].Cells[3].Value.ToString().Length - 3);
                // The product label joins cells 2, 4 and 8 with '/'.
                pn.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[2].Value.ToString() + "/" + hq_list_order_buy.Rows[e.RowIndex].Cells[4].Value.ToString() + "/" + hq_list_order_buy.Rows[e.RowIndex].Cells[8].Value.ToString();
                pt.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[5].Value.ToString();
                pp.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[6].Value.ToString();
                lb_unit.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[10].Value.ToString();
                pa.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[12].Value.ToString();
                pm.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[9].Value.ToString();
                pd.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[11].Value.ToString();

                unit_lb.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[10].Value.ToString();
                order_settle_type.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[2].Value.ToString();
                payment_lab.Text = hq_list_order_buy.Rows[e.RowIndex].Cells[14].Value.ToString();
                // Resets fee, price and amount to "0" and restores the default amount box width
                // and unit label, so values from an earlier order do not carry over.
                feel_end.Text = "0";
                p_mount.Size = new System.Drawing.Size(80, 21);
                unit_lb.Visible = true;
                unitq.Visible = false;
                p_price.Text = "0";
                p_mount.Text = "0";
                unit_lb_check.Text = "1";
                trans_costs.Text = "-";
                // Preselects the side opposite to the row. A sell row (卖出) enables and checks b
                // and disables s; any other text does the reverse, so the user can only answer the
                // quote.
                if (pt.Text == "卖出")
                {
                    b.Enabled = true;
                    b.Checked = true;
                    s.Enabled = false;
                    s.Checked = false;

                }
                else
                {
                    s.Enabled = true;
                    s.Checked = true;
                    b.Enabled = false;
                    b.Checked = false;
                }
            }
        }

        /// <summary>
        /// Copies a negotiation-list row into groupBox10, which replaces the contents of xx_panel,
        /// and switches to tab 1. Unlike the order handlers, goodsId_xy takes cell 3 unchanged.
        /// </summary>
        private void xy_list_buy_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {

                xy_flg_l.Text = "1";
                t.SelectedIndex = 1;
                this.xx_panel.Controls.Clear();
                this.xx_panel.Controls.Add(this.groupBox10);
                xy_check1.Checked = false;
                xy_check2.Checked = true;
                xx1.Text = xy_list_buy.Rows[e.RowIndex].Cells[0].Value.ToString();
                goodsId_xy.Text = xy_list_buy.Rows[e.RowIndex].Cells[3].Value.ToString();
                xx2.Text = xy_list_buy.Rows[e.RowIndex].Cells[2].Value.ToString() + "/" + xy_list_buy.Rows[e.RowIndex].Cells[4].Value.ToString() + "/" + xy_list_buy.Rows[e.RowIndex].Cells[8].Value.ToString();
                xx3.Text = xy_list_buy.Rows[e.RowIndex].Cells[12].Value.ToString();
                xx4.Text = xy_list_buy.Rows[e.RowIndex].Cells[5].Value.ToString();
                xx_lb.Text = xy_list_buy.Rows[e.RowIndex].Cells[10].Value.ToString();
                x_ll.Text = xy_list_buy.Rows[e.RowIndex].Cells[10].Value.ToString();
                xx5.Text = xy_list_buy.Rows[e.RowIndex].Cells[6].Value.ToString();
                xx6.Text = xy_list_buy.Rows[e.RowIndex].Cells[9].Value.ToString();
                xx7.Text = xy_list_buy.Rows[e.RowIndex].Cells[11].Value.ToString();
                xy_settle_type.Text = xy_list_buy.Rows[e.RowIndex].Cells[2].Value.ToString();
                xy_payment_lab_bid.Text = xy_list_buy.Rows[e.RowIndex].Cells[14].Value.ToString();
                //除去手续费当做初始值
                trans_costs.Text = "-";
                x_sl.Size = new System.Drawing.Size(71, 21);
                x_uu.Visible = false;
                x_ll.Visible = true;
                x_price.Text = "0";
                x_sl.Text = "0";
                // Only the first two characters of cell 12 are compared with 买入 (buy), and
                // Substring throws if that text is shorter than two characters. A buy row enables
                // and checks xso; any other text enables and checks xbo. In both cases o is
                // checked and l stays enabled but unchecked.
                if (xx3.Text.Substring(0, 2) == "买入")
                {
                    xso.Enabled = true;
                    xso.Checked = true;
                    xbo.Enabled = false;
                    xbo.Checked = false;
                    o.Checked = true;
                    o.Enabled = true;
                    l.Checked = false;
                    l.Enabled = true;
                }
                else
                {
                    xbo.Enabled = true;
                    xbo.Checked = true;
                    xso.Enabled = false;
                    xso.Checked = false;
                    o.Checked = true;
                    o.Enabled = true;
                    l.Checked = false;
                    l.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Same steps as the buy-quote double click, applied to order_list_sell, including the
        /// three-character trim of the goods id and the opposite-side preselection.
        /// </summary>
        private void order_list_sell_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {
                flg_l.Text = "1";
                bid_check.Checked = true;
                bid_check.Enabled = false;
                trade_form.Controls.Clear();
                trade_form.Controls.Add(groupBox2);
                t.SelectedIndex = 0;
                settle_o.Enabled = true;
                settle_o.Checked = true;
                settle_l.Enabled = true;
                settle_l.Checked = false;
                string a1;
                a1 = (order_list_sell.Rows[e.RowIndex].Cells[0].Value.ToString());
                pc.Text = order_list_sell.Rows[e.RowIndex].Cells[0].Value.ToString();
                goodsId.Text = order_list_sell.Rows[e.RowIndex].Cells[3].Value.ToString().Substring(3, order_list_sell.Rows[e.RowIndex].Cells[3].Value.ToString().Length - 3);
                pn.Text = order_list_sell.Rows[e.RowIndex].Cells[2].Value.ToString() + "/" + order_list_sell.Rows[e.RowIndex].Cells[4].Value.ToString() + "/" + order_list_sell.Rows[e.RowIndex].Cells[8].Value.ToString();
                pt.Text = order_list_sell.Rows[e.RowIndex].Cells[5].Value.ToString();
                pp.Text = order_list_sell.Rows[e.RowIndex].Cells[6].Value.ToString();
                lb_unit.Text = order_list_sell.Rows[e.RowIndex].Cells[10].Value.ToString();
                pa.Text = order_list_sell.Rows[e.RowIndex].Cells[12].Value.ToString();
                this.pm.Text = order_list_sell.Rows[e.RowIndex].Cells[9].Value.ToString();

                pd.Text = order_list_sell.Rows[e.RowIndex].Cells[11].Value.ToString();

                unit_lb.Text = order_list_sell.Rows[e.RowIndex].Cells[10].Value.ToString();
                order_settle_type.Text = order_list_sell.Rows[e.RowIndex].Cells[2].Value.ToString();
                payment_lab.Text = order_list_sell.Rows[e.RowIndex].Cells[14].Value.ToString();
                feel_end.Text = "0";
                p_mount.Size = new System.Drawing.Size(80, 21);
                unit_lb.Visible = true;
                unitq.Visible = false;
                p_price.Text = "0";
                p_mount.Text = "0";
                unit_lb_check.Text = "1";
                trans_costs.Text = "-";
                if (pt.Text == "卖出")
                {
                    b.Enabled = true;
                    b.Checked = true;
                    s.Enabled = false;
                    s.Checked = false;

                }
                else
                {
                    s.Enabled = true;
                    s.Checked = true;
                    b.Enabled = false;
                    b.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same steps as xy_list_buy_CellDoubleClick, applied to xy_list_sell, with two differences
        /// noted below.
        /// </summary>
        private void xy_list_sell_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {

                xy_flg_l.Text = "1";
                t.SelectedIndex = 1;
                this.xx_panel.Controls.Clear();
                this.xx_panel.Controls.Add(this.groupBox10);
                xy_check1.Checked = false;
                xy_check2.Checked = true;
                xx1.Text = xy_list_sell.Rows[e.RowIndex].Cells[0].Value.ToString();
                goodsId_xy.Text = xy_list_sell.Rows[e.RowIndex].Cells[3].Value.ToString();
                // Only cells 4 and 8 form the product label here; cell 2 is left out.
                xx2.Text = xy_list_sell.Rows[e.RowIndex].Cells[4].Value.ToString() + "/" + xy_list_sell.Rows[e.RowIndex].Cells[8].Value.ToString();
                xx3.Text = xy_list_sell.Rows[e.RowIndex].Cells[12].Value.ToString();
                xx4.Text = xy_list_sell.Rows[e.RowIndex].Cells[5].Value.ToString();
                xx_lb.Text = xy_list_sell.Rows[e.RowIndex].Cells[10].Value.ToString();
                x_ll.Text = xy_list_sell.Rows[e.RowIndex].Cells[10].Value.ToString();
                xx5.Text = xy_list_sell.Rows[e.RowIndex].Cells[6].Value.ToString();
                xx6.Text = xy_list_sell.Rows[e.RowIndex].Cells[9].Value.ToString();
                xx7.Text = xy_list_sell.Rows[e.RowIndex].Cells[11].Value.ToString();
                xy_settle_type.Text = xy_list_sell.Rows[e.RowIndex].Cells[2].Value.ToString();
                xy_payment_lab_bid.Text = xy_list_sell.Rows[e.RowIndex].Cells[14].Value.ToString();
                trans_costs.Text = "-";
                x_sl.Size = new System.Drawing.Size(71, 21);
                x_uu.Visible = false;
                x_ll.Visible = true;
                x_price.Text = "0";
                x_sl.Text = "0";
                // The side is chosen from cell 5 (xx4), compared as a whole with 卖出. A sell row
                // selects xbo and any other text selects xso.
                if (xx4.Text == "卖出")
                {
                    xso.Enabled = false;
                    xso.Checked = false;
                    xbo.Enabled = true;
                    xbo.Checked = true;
                    o.Checked = true;
                    o.Enabled = true;
                    l.Checked = false;
                    l.Enabled = true;
                }
                else
                {
                    xbo.Enabled = false;
                    xbo.Checked = false;
                    xso.Enabled = true;
                    xso.Checked = true;
                    o.Checked = true;
                    o.Enabled = true;
                    l.Checked = false;
                    l.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Header double clicks are ignored. Any other row asks for confirmation before cancelling
        /// the pending order whose id is in cell 0.
        /// </summary>
        private void order_event_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {
                SocketClient client = new SocketClient();
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                DialogResult dr = MessageBox.Show("是否确定撤消该挂单?", "撤单操作", messButton);
                if (dr == DialogResult.OK)
                {
                    //委托单撤单
                    string message = "6" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + this.order_event.Rows[e.RowIndex].Cells[0].Value.ToString() + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd;
                    // The cancel message begins with "6" joined directly to the user name. The
                    // credentials already appear twice in the string and ClientMethod receives
                    // them a third time.
                    client.ClientMethod(message + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                    // Reloads the user's data right after sending, but only when the user
                    // confirmed with OK.
                    ViewUserData();
                }
            }
        }



        private void hq_list_order_buy_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void order_list_sell_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void sumHq_list_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void sumHq_list_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Returns on the header row and does nothing for other rows either.
        /// </summary>
        private void trancs_list_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
        }

        /// <summary>
        /// Acts only when the box becomes checked; unchecking leaves the panel as it is. It swaps
        /// groupBox1 into xx_panel, enables both sides unchecked, disables l, clears the payment
        /// choice and sets the unit to 吨.
        /// </summary>
        private void xy_check3_CheckedChanged(object sender, EventArgs e)
        {
            if (xy_check3.Checked)
            {
                this.xx_panel.Controls.Clear();
                this.xx_panel.Controls.Add(this.groupBox1);
                xso.Enabled = true;
                xso.Checked = false;
                xbo.Enabled = true;
                xbo.Checked = false;
                o.Checked = true;
                pa_order_xx.SelectedIndex = -1;
                l.Enabled = false;
                l.Checked = false;
                x_ll.Text = "吨";
                codeType.Items.Clear();
                codeName.Items.Clear();
                // The static code_title_customer string is split on '#' and the parts are added to
                // codeType as categories. The codeName list is cleared first, so it stays empty
                // until a category is chosen.
                string[] dss = CustomerCode.code_title_customer.Split('#');
                this.codeType.Items.AddRange(dss);
            }
        }

        /// <summary>
        /// SelectedIndex becomes -1 when codeType's handler clears the selection, so this early
        /// return also runs during that reset.
        /// </summary>
        private void codeName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (codeName.SelectedIndex < 0)
            {
                return;
            }
            else
            {
                //选中项末尾五位为编码
                int len = this.codeName.SelectedItem.ToString().Length;
                // The code is taken as the last five characters of the item. For example,
                // "ab--cd-ef--12345" has length 16, so start is 11 and the code is "12345". An
                // item shorter than five characters makes start negative and Substring throws.
                int start = len - 5;
                string code = this.codeName.SelectedItem.ToString().Substring(start, 5);
                xx_pn_in.Text = code;
            }
        }

        /// <summary>
        /// Choosing a category resets the amount, price, side and unit fields and then rebuilds
        /// codeName from the code dictionary.
        /// </summary>
        private void codeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (codeType.SelectedIndex < 0)
            {
                return;
            }
            else
            {
                xx_unit_lb_check.Text = "1";
                x_sl.Size = new System.Drawing.Size(71, 21);
                x_price.Text = "0";
                x_sl.Text = "0";
                xbo.Checked = false;
                xso.Checked = false;
                unit_lb_check.Text = "1";
                x_uu.Visible = false;
                string[] tempAry = null;
                // The selection is cleared before the items, so codeName's handler sees -1 and
                // returns without writing a code.
                codeName.SelectedIndex = -1;
                codeName.Items.Clear();
                // Looks up the chosen category text in getCodeMessage.MyDic. A category missing
                // from the dictionary throws KeyNotFoundException.
                string temp = getCodeMessage.MyDic[codeType.SelectedItem.ToString()];
                tempAry = temp.Split('@');
                if (tempAry != null)
                {
                    string[] tempAry2 = null;
                    // Records are '@'-terminated, so the empty text after the final '@' is
                    // skipped. Each record needs at least four '#' fields.
                    for (int i = 0; i < tempAry.Length - 1; i++)
                    {
                        tempAry2 = tempAry[i].Split('#');
                        // Builds items as field0--field1-field2--field3.
                        // codeName_SelectedIndexChanged later takes the last five characters of
                        // this text, so field 3 is the part it reads.
                        this.codeName.Items.Add(tempAry2[0] + "--" + tempAry2[1] + "-" + tempAry2[2] + "--" + tempAry2[3]);
                    }
                }
            }
        }
    }

}
