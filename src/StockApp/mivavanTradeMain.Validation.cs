/*
 * Event handlers and checks for the trading form. Double-clicking an order row copies its cells
 * into the transfer or negotiation panel and fixes which direction and settlement options can be
 * chosen. The validation methods total the quantities of matching order rows and switch the
 * settlement buttons back when a transfer cannot be covered. Cancel requests, password changes and
 * machine binding each go through a new SocketClient as '#'-joined strings: a prefix, the user
 * name and password, the payload, then the user name and password again. Handlers share state
 * through static members (SaveUserPass, AreaStr, CustomerCode, ProductOrderFind, TransCostQuery)
 * and through flag labels such as flg_l and xy_flg_l, which decide whether checking a settlement
 * option starts validation. KeyPreview is off while price and quantity boxes are being typed in,
 * so the form-level Escape and F6 shortcuts act only elsewhere.
 */
using System;
using System.Drawing;
using System.Web;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Management;
using System.Net.NetworkInformation;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace StockApp
{
    public partial class mivavanTradeMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 订货列表双击时的事件，跳转到界面转让商品交易时，获取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void order_goods_gridview_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A header-row click reports RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {
                // Cells[9] holds the transferable quantity. float.Parse throws FormatException on
                // non-numeric text, and a value of zero or below stops the handler before any
                // control is changed.
                if (float.Parse(order_goods_gridview.Rows[e.RowIndex].Cells[9].Value.ToString()) <= 0)
                {
                    MessageBox.Show("该单转让数量不符合，不能小于等于0!");
                    return;
                }
                // flg_l is set to "0" so that checking settle_l a few steps below does not run
                // validOrder through settle_l_CheckedChanged. If tong is checked, validGenalOrder
                // still runs at that point.
                flg_l.Text = "0";
                L_trancs.Checked = true;
                L_trancs.Enabled = false;
                bid_check.Checked = false;
                bid_check.Enabled = false;
                // The trade area is rebuilt to hold only groupBox2, and page 0 of t is selected.
                trade_form.Controls.Clear();
                trade_form.Controls.Add(groupBox2);
                t.SelectedIndex = 0;
                settle_o.Enabled = false;
                settle_o.Checked = false;
                settle_l.Enabled = true;
                settle_l.Checked = true;
                String goods_id = order_goods_gridview.Rows[e.RowIndex].Cells[1].Value.ToString();
                pc.Text = order_goods_gridview.Rows[e.RowIndex].Cells[1].Value.ToString();
                // pn shows the name column, then '/', then Cells[19]. The negotiation handler
                // takes its second part from Cells[18].
                pn.Text = order_goods_gridview.Rows[e.RowIndex].Cells[2].Value.ToString() + "/" + order_goods_gridview.Rows[e.RowIndex].Cells[19].Value.ToString();
                pt.Text = order_goods_gridview.Rows[e.RowIndex].Cells[6].Value.ToString();
                pp.Text = order_goods_gridview.Rows[e.RowIndex].Cells[4].Value.ToString();
                lb_unit.Text = order_goods_gridview.Rows[e.RowIndex].Cells[10].Value.ToString();
                pa.Text = order_goods_gridview.Rows[e.RowIndex].Cells[8].Value.ToString();
                pm.Text = order_goods_gridview.Rows[e.RowIndex].Cells[9].Value.ToString();
                pd.Text = order_goods_gridview.Rows[e.RowIndex].Cells[5].Value.ToString();
                unit_lb.Text = order_goods_gridview.Rows[e.RowIndex].Cells[10].Value.ToString();
                // trans_goods_id takes Cells[11], the same column that validOrder compares with
                // goodsId.Text.
                trans_goods_id.Text = order_goods_gridview.Rows[e.RowIndex].Cells[11].Value.ToString();
                g_1_trancs.Text = "0";
                order_goods_id.Text = order_goods_gridview.Rows[e.RowIndex].Cells[1].Value.ToString();
                // trans_costs is also written by the negotiation double-click, so it holds the
                // value from whichever row was opened last.
                trans_costs.Text = order_goods_gridview.Rows[e.RowIndex].Cells[15].Value.ToString();
                order_settle_type.Text = order_goods_gridview.Rows[e.RowIndex].Cells[16].Value.ToString();
                payment_lab.Text = order_goods_gridview.Rows[e.RowIndex].Cells[17].Value.ToString();
                feel_end.Text = "0";

                // The allowed direction is the counterpart of the order. A row of type "卖出" leaves
                // only b selectable, and any other type leaves only s. validGenalOrder maps b back
                // to "卖出" and s to "买入" when it matches rows.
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

        private void xy_order_goods_list_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            else
            {
                // xy_flg_l is set to "0" so that checking l further down does not run
                // validOrder_xy through l_CheckedChanged.
                xy_flg_l.Text = "0";

                // The panel switch and check-box changes happen before the quantity test. A
                // zero-quantity row therefore still leaves groupBox6 showing, with the field
                // values of the row opened before.
                t.SelectedIndex = 1;
                xx_panel.Controls.Clear();
                xx_panel.Controls.Add(groupBox6);
                xy_check1.Checked = true;
                xy_check2.Checked = false;
                xy_check2.Enabled = false;
                if (float.Parse(xy_order_goods_list.Rows[e.RowIndex].Cells[9].Value.ToString())<=0)
                {
                    MessageBox.Show("可转数量为0!");
                    return;
                }
                x3.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[2].Value.ToString() + "/" + xy_order_goods_list.Rows[e.RowIndex].Cells[18].Value.ToString();
                x2.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[1].Value.ToString();
                x1.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[11].Value.ToString();
                x4.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[6].Value.ToString();
                x5.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[4].Value.ToString();
                x6.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[8].Value.ToString();
                x7.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[9].Value.ToString();
                x8.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[5].Value.ToString();
                label13.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[10].Value.ToString();
                trans_costs.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[15].Value.ToString();
                xy_settle_type.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[16].Value.ToString();
                xy_payment_lab.Text = xy_order_goods_list.Rows[e.RowIndex].Cells[17].Value.ToString();
                feel_end.Text = "0";
                // The editable price and quantity start as the row's price (x5) and transferable
                // quantity (x7).
                x_price.Text = x5.Text;
                x_sl.Text = x7.Text;
                xy_check1.Checked = true;
                xy_check2.Checked = false;

                // Substring(0, 2) reads the first two characters of the type, so a type text
                // shorter than two characters throws ArgumentOutOfRangeException. A "买入" row
                // enables only xso, and any other row enables only xbo. Both branches uncheck and
                // disable o and check l.
                if (x4.Text.Substring(0, 2) == "买入")
                {
                    xso.Enabled = true;
                    xso.Checked = true;
                    o.Checked = false;
                    o.Enabled = false;
                    l.Enabled = true;
                    l.Checked = true;
                    xbo.Checked = false;
                    xbo.Enabled = false;
                }
                else
                {
                    xbo.Enabled = true;
                    xbo.Checked = true;
                    o.Checked = false;
                    o.Enabled = false;
                    l.Enabled = true;
                    l.Checked = true;
                    xso.Enabled = false;
                    xso.Checked = false;
                }
            }
        }

        private void xy_trancs_list_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
        }

        private void xy_m_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {

        }

        /// <summary>
        /// 转让列表双击取消单子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ArgemHqBid_list_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // Cells[7] holds the bid status. Withdrawn, completed and rejected bids get a message,
            // and no request is built for them.
            if (ArgemHqBid_list.Rows[e.RowIndex].Cells[7].Value.ToString() == "已撤单")
            {
                MessageBox.Show("已是撤单状态，不能重复操作！"); return;
            }
            else if (ArgemHqBid_list.Rows[e.RowIndex].Cells[7].Value.ToString() == "已成交")
            {
                MessageBox.Show("已经成交，不能进行撤单操作！"); return;
            }
            else if (ArgemHqBid_list.Rows[e.RowIndex].Cells[7].Value.ToString() == "已拒绝")
            {
                MessageBox.Show("已经拒绝，不能进行重复操作！"); return;
            }
            SocketClient s = new SocketClient();
            MessageBoxButtons btn = MessageBoxButtons.OKCancel;
            DialogResult rr = MessageBox.Show("是否确定撤消该议价单?", "撤单操作", btn);
            if (rr == DialogResult.OK)
            {

                // The request is "9", the user name, the password, the bid id from Cells[0] and
                // the literal "撤单", joined by '#'. The user name and password are appended again
                // when it is sent. button15_Click sends the same prefix without the "撤单" field.
                string tempdata = "9" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + ArgemHqBid_list.Rows[e.RowIndex].Cells[0].Value.ToString() + "#撤单";
                s.ClientMethod(tempdata + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
            }
        }

        private void pa_order_xx_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any exception raised while resetting the controls is caught and discarded.
            try
            {
                if (pa_order_xx.SelectedIndex == -1)
                {
                    return;
                }
                else
                {
                    // Choosing a new entry clears the price, quantity and direction choices, hides
                    // the unit picker x_uu and resets xx_unit_lb_check to "1". A later x_uu
                    // selection overwrites that "1".
                    x_sl.Size = new System.Drawing.Size(71, 21);

                    x_uu.Visible = false;
                    x_ll.Visible = true;
                    x_price.Text = "0";
                    x_sl.Text = "0";
                    xbo.Checked = false;
                    xso.Checked = false;
                    x_uu.SelectedIndex = -1;
                    xx_unit_lb_check.Text = "1";
                }
            }
            catch (Exception x)
            {

            }
        }

        private void x_uu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (x_uu.SelectedIndex < 0)
            {
                return;
            }
            // The unit factor is the text before the first space of the selected item; for
            // example, "50 bags" gives "50". An item with no space is used whole.
            string units = x_uu.SelectedItem.ToString();
            string[] units2 = units.Split(' ');
            xx_unit_lb_check.Text = units2[0];
        }

        /// <summary>
        /// 计算比例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // Recomputes through sumHq on every timer2 tick.
            sumHq();
        }

        /// <summary>
        /// 撤单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void order_list_grid_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            SocketClient s = new SocketClient();
            // The SocketClient is created before the header-row check, so it exists even when the
            // click is ignored.
            if(e.RowIndex<0)
            {
                return;
            }
            MessageBoxButtons btn = MessageBoxButtons.OKCancel;
            DialogResult rr = MessageBox.Show("是否确定撤消该单?", "撤单操作", btn);
            if (rr == DialogResult.OK)
            {

                // The cancel request is "8", the user name, the password and the order id from
                // Cells[0], joined by '#', with '#' + user name + '#' + password appended.
                // button3_Click_1 builds the same message from the selected row.
                string tempdata = "8" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + order_list_grid.Rows[e.RowIndex].Cells[0].Value.ToString();
                s.ClientMethod(tempdata + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                // The sub-list is cleared as soon as ClientMethod has been called. No return value
                // from the call is examined.
                xx_order_list_sublist.Items.Clear();
            }
        }

        private void order_list_grid_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            string id = order_list_grid.Rows[e.RowIndex].Cells[0].Value.ToString();
        }

        /// <summary>
        /// 现货转让时，确认协议选项时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settle_l_CheckedChanged(object sender, System.EventArgs e)
        {
            // Validation runs only when flg_l is "1", because the double-click handler sets it to
            // "0" before it checks settle_l in code. When validOrder fails, it unchecks settle_l,
            // which raises this handler again. Both branches need settle_l to be checked, so
            // neither runs a second time.
            if (flg_l.Text == "1" && settle_l.Checked == true)
            {
                validOrder("");
            }
           
            // When tong is checked, validGenalOrder also runs, so one click can show the messages
            // of both checks.
            if (tong.Checked && settle_l.Checked == true)
            {
                validGenalOrder("");
            }
        }

        /// <summary>
        /// 现货确认协议时
        /// </summary>
        /// <param name="flg"></param>
        /// <returns></returns>
        public bool validOrder(string flg)
        {
            // one stays true unless a check fails. Every failing path also moves the settlement
            // choice from settle_l to settle_o.
            Boolean one = true;
            if (order_goods_gridview.RowCount > 0)
            {
                float order_sum = 0;
                string type = pt.Text;
                string unit_k="";
                for (int i = 0; i < order_goods_gridview.RowCount; i++)
                {
                    string ss = order_goods_gridview.Rows[i].Cells[6].Value.ToString();
                    string goodsId = order_goods_gridview.Rows[i].Cells[11].Value.ToString();
                    string unit_list = order_goods_gridview.Rows[i].Cells[9].Value.ToString();
                    string model = order_goods_gridview.Rows[i].Cells[8].Value.ToString();
                    string area = order_goods_gridview.Rows[i].Cells[5].Value.ToString();
                    string trans_type = order_goods_gridview.Rows[i].Cells[15].Value.ToString();
                    unit_k = order_goods_gridview.Rows[i].Cells[10].Value.ToString();
                    string paytype= payment_lab.Text;
                    string paytype_ok = order_goods_gridview.Rows[i].Cells[17].Value.ToString();
                    
                    // A row counts only if its direction (Cells[6]), goods id (Cells[11]), area
                    // (Cells[5]), model (Cells[8]), payment type (Cells[17]) and trimmed unit
                    // (Cells[10]) all equal the form's values. The form's unit lb_unit is compared
                    // untrimmed.
                    if (paytype==paytype_ok&&ss == type && this.goodsId.Text == goodsId && pd.Text == area && pa.Text == model && lb_unit.Text == unit_k.Trim())
                    {
                        // Example: two matching rows with quantities 5 and 3 give an order_sum of
                        // 8. Non-matching rows add nothing.
                        order_sum = order_sum + float.Parse(unit_list);
                    }
                }

                // The unit in the message is unit_k, which holds Cells[10] of the last row
                // scanned.
                if (order_sum > 0)
                {
                    MessageBox.Show("最大可转让数量为: " + order_sum + " 单位：" + unit_k);
                    // With flg "send", p_mount is parsed and compared with the sum. Using the 8
                    // above, an entry of 10 fails and switches to settle_o, while 8 passes. Any
                    // other flg only shows the maximum and returns true.
                    if (flg == "send" && float.Parse(p_mount.Text) > order_sum)
                    {
                        MessageBox.Show("输入交易数量不能大于当前品牌订货量");
                        settle_l.Checked = false;
                        settle_o.Checked = true;
                        one = false;
                    }
                }
                else
                {
                    MessageBox.Show("最大可转让数量为: 0");
                    settle_l.Checked = false;
                    settle_o.Checked = true;
                    one = false;
                }
            }
            else
            {
                // An empty grid fails at once, with the same switch to settle_o.
                MessageBox.Show("没有订货数据");
                settle_l.Checked = false;
                settle_o.Checked = true;
                one = false;
            }
            return one;
        }
        /// <summary>
        /// 现货确认协议时
        /// </summary>
        /// <param name="flg"></param>
        /// <returns></returns>
        public bool validOrder_xy(string flg)
        {
            // Runs the same check as validOrder against the negotiation grid and fields (xx4,
            // goodsId_xy, xx7, xx3, xx_lb), without the payment-type comparison. A failure moves l
            // to o instead of settle_l to settle_o.
            Boolean one = true;
            if (xy_order_goods_list.RowCount > 0)
            {
                float order_sum = 0;
                string type = xx4.Text;
                string unit_k = "";
                for (int i = 0; i < xy_order_goods_list.RowCount; i++)
                {
                    string ss = xy_order_goods_list.Rows[i].Cells[6].Value.ToString();
                    string goodsId = xy_order_goods_list.Rows[i].Cells[11].Value.ToString();
                    string unit_list = xy_order_goods_list.Rows[i].Cells[9].Value.ToString();
                    string model = xy_order_goods_list.Rows[i].Cells[8].Value.ToString();
                    string area = xy_order_goods_list.Rows[i].Cells[5].Value.ToString();
                    string trans_type = xy_order_goods_list.Rows[i].Cells[15].Value.ToString();
                    unit_k = xy_order_goods_list.Rows[i].Cells[10].Value.ToString();
                    if (ss == type && goodsId_xy.Text == goodsId && xx7.Text == area && xx3.Text == model && xx_lb.Text == unit_k.Trim())
                    {
                        order_sum = order_sum + float.Parse(unit_list);
                    }
                }

                if (order_sum > 0)
                {
                    MessageBox.Show("最大可转让数量为:" + order_sum + "  单位：" + unit_k);
                    // With flg "send", the amount compared with the sum is parsed from p_mount.
                    if (flg == "send" && float.Parse(p_mount.Text) > order_sum)
                    {
                        MessageBox.Show("输入交易数量不能大于当前品牌订货量");
                        l.Checked = false;
                        o.Checked = true;
                        one = false;
                    }
                }
                else
                {
                    MessageBox.Show("最大可转让数量为: 0");
                    l.Checked = false;
                    o.Checked = true;
                    one = false;
                }
            }
            else
            {
                MessageBox.Show("没有订货数据");
                l.Checked = false;
                o.Checked = true;
                one = false;
            }
            return one;
        }
        /// <summary>
        /// 期转现点击时的事件
        /// </summary>
        /// <param name="flg"></param>
        /// <returns></returns>
        public bool validGenalOrder(string flg)
        {
            // Matches rows against the tong panel's type, date, area and unit fields rather than a
            // single goods id.
            Boolean one = true;
            if (order_goods_gridview.RowCount > 0)
            {
                float order_sum = 0;
                string strTemp2 = "";
                // The direction text comes from b and s: b selects rows of type "卖出", s selects
                // rows of type "买入". If s is checked it wins, because it is tested second. If
                // neither is checked, strTemp2 stays empty.
                if(this.b.Checked)
                {
                    strTemp2 = "卖出";
                }
                if(this.s.Checked)
                {
                    strTemp2 = "买入";
                }

                string unit_k = "";
                for (int i = 0; i < order_goods_gridview.RowCount; i++)
                {
                    string ss = order_goods_gridview.Rows[i].Cells[6].Value.ToString();
                    string order_type = order_goods_gridview.Rows[i].Cells[16].Value.ToString();
                    string unit_list = order_goods_gridview.Rows[i].Cells[9].Value.ToString();
                    string model = order_goods_gridview.Rows[i].Cells[8].Value.ToString();
                    string order_date = order_goods_gridview.Rows[i].Cells[5].Value.ToString();
                    string trans_type = order_goods_gridview.Rows[i].Cells[15].Value.ToString();
                    unit_k = order_goods_gridview.Rows[i].Cells[10].Value.ToString();
                    // The date test compares genal_date with the first seven characters of
                    // Cells[5]. The area test compares genal_area with the first two characters of
                    // Cells[8]. Either Substring throws ArgumentOutOfRangeException on a shorter
                    // cell, and string.Equals compares ordinally and case-sensitively.
                    if (ss.Equals(strTemp2) && this.genal_type.Text.Equals(order_type) && this.genal_date.Text.Equals(order_date.Substring(0, 7)) && this.genal_area.Text.Equals(model.Substring(0, 2))&&this.genal_unit.Text.Trim().Equals(unit_k.Trim()))
                    {
                        order_sum = order_sum + float.Parse(unit_list);
                    }
                }

                if (order_sum > 0)
                {
                    MessageBox.Show("最大可转让数量为: " + order_sum + " 单位："+unit_k);
                    // As in validOrder, only flg "send" compares p_mount with the sum. A larger
                    // entry switches the settlement back to settle_o.
                    if (flg == "send" && float.Parse(p_mount.Text) > order_sum)
                    {
                        MessageBox.Show("输入交易数量不能大于当前品牌订货量");
                        settle_l.Checked = false;
                        settle_o.Checked = true;
                        one = false;
                    }
                }
                else
                {
                    MessageBox.Show("最大可转让数量为: 0");
                    settle_l.Checked = false;
                    settle_o.Checked = true;
                    one = false;
                }
            }
            else
            {
                MessageBox.Show("没有订货数据");
                settle_l.Checked = false;
                settle_o.Checked = true;
                one = false;
            }
            return one;
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Tabs 1 and 2 select page 0 of t, and tabs 3 and 4 select page 1.
            if (tabControl1.SelectedIndex == 1 || tabControl1.SelectedIndex == 2)
            {
                t.SelectedIndex = 0;
            }
            if (tabControl1.SelectedIndex == 3 || tabControl1.SelectedIndex == 4)
            {
                t.SelectedIndex = 1;
            }
            // Each of tabs 5 to 8 empties both position collections and sets TransCostQuery.Area3
            // and Area4 for one region. Any other tab leaves those statics as they were.
            if (tabControl1.SelectedIndex == 5)
            {
                positions_ware_money_sell.Clear();
                positions_ware_money.Clear();

                TransCostQuery.Area3 = "华南-黄埔港";
                TransCostQuery.Area4 = "华南";
            }

            if (tabControl1.SelectedIndex == 6)
            {
                positions_ware_money_sell.Clear();
                positions_ware_money.Clear();

                TransCostQuery.Area3 = "华东-宁波港";
                TransCostQuery.Area4 = "华东";
            }

            if (tabControl1.SelectedIndex == 7)
            {
                positions_ware_money_sell.Clear();
                positions_ware_money.Clear();

                TransCostQuery.Area3 = "华北-天津港";
                TransCostQuery.Area4 = "华北";
            }
            if (tabControl1.SelectedIndex == 8)
            {
                positions_ware_money_sell.Clear();
                positions_ware_money.Clear();

                TransCostQuery.Area3 = "西南";
                TransCostQuery.Area4 = "西南";
            }
        }

        //撤单
        private void button2_Click_1(object sender, System.EventArgs e)
        {
            // RowCount only shows that the grid has rows. The order id is read from the first
            // entry of SelectedRows.
            if (order_event.RowCount > 0)
            {
                SocketClient s = new SocketClient();
                MessageBoxButtons btn = MessageBoxButtons.OKCancel;
                DialogResult rr = MessageBox.Show("是否确定撤消该挂单?", "撤单操作", btn);
                if (rr == DialogResult.OK)
                {
                    // Uses prefix "6" with the same '#' layout as the other cancels. ViewUserData
                    // runs after the request is sent.
                    string tempdata = "6" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + order_event.SelectedRows[0].Cells[0].Value.ToString();
                    s.ClientMethod(tempdata + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                    ViewUserData();
                }
            }
            else
            {
                MessageBox.Show("请选择挂单进行撤销！");
            }
        }

        private void button3_Click_1(object sender, System.EventArgs e)
        {
            // Sends the same request as order_list_grid_CellDoubleClick, using the selected row
            // instead of the clicked one.
            if (order_list_grid.RowCount > 0)
            {
                SocketClient s = new SocketClient();
                MessageBoxButtons btn = MessageBoxButtons.OKCancel;
                DialogResult rr = MessageBox.Show("是否确定撤消该单?", "撤单操作", btn);
                if (rr == DialogResult.OK)
                {

                    string tempdata = "8" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + order_list_grid.SelectedRows[0].Cells[0].Value.ToString();
                    s.ClientMethod(tempdata + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                    xx_order_list_sublist.Items.Clear();
                }
            }
            else
            {
                MessageBox.Show("请选择挂单进行撤销！");
            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            if (ArgemHqBid_list.RowCount > 0)
            {
                // The status tests match the double-click handler's, checked in a different order.
                if (ArgemHqBid_list.SelectedRows[0].Cells[7].Value.ToString() == "已撤单")
                {
                    MessageBox.Show("已是撤单状态，不能重复操作！"); return;
                }
                else if (ArgemHqBid_list.SelectedRows[0].Cells[7].Value.ToString() == "已拒绝")
                {
                    MessageBox.Show("已是拒绝状态，不能重复操作！"); return;
                }
                else if (ArgemHqBid_list.SelectedRows[0].Cells[7].Value.ToString() == "已成交")
                {
                    MessageBox.Show("已经成交，不能进行撤单操作！"); return;
                }
                SocketClient s = new SocketClient();
                MessageBoxButtons btn = MessageBoxButtons.OKCancel;
                DialogResult rr = MessageBox.Show("是否确定撤消该挂单?", "撤单操作", btn);
                if (rr == DialogResult.OK)
                {
                    // Unlike the double-click path, no "#撤单" field follows the bid id.
                    string tempdata = "9" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + ArgemHqBid_list.SelectedRows[0].Cells[0].Value.ToString();
                    s.ClientMethod(tempdata + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                }
            }
            else
            {
                MessageBox.Show("请选择要撤销的议价单！");
            }
        }

        private void l_CheckedChanged(object sender, EventArgs e)
        {
            // validOrder_xy runs only once xy_flg_l is "1" and l becomes checked.
            if (xy_flg_l.Text == "1" && l.Checked == true)
            {
                validOrder_xy("");
            }
        }

        private void o_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void settle_o_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void mivavanTradeMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Returns while any price, quantity or password box has focus, so Escape and F6
            // pressed there do nothing at form level.
            if (this.p_price.Focused || this.p_mount.Focused || this.x_price.Focused || this.x_sl.Focused || this.pw1.Focused || this.pw2.Focused || this.pw_n1.Focused || this.pw_n2.Focused)
            {
                return;
            }

            // Escape (key value 27) clears the static area, product-type and customer-code
            // filters.
            if (e.KeyValue == 27)
            {
                AreaStr.Area_view = null;
                ProductOrderFind.productType = null;
                CustomerCode.SearchCode = null;
            }
            else if (e.KeyValue == 117)
            {
                // A new searchCode is built only to read its Name. If an MDI child with that name
                // already exists, it is activated and maximised, and the new instance is never
                // shown.
                StockApp.FindForm.searchCode fDlg = new StockApp.FindForm.searchCode();
                Boolean flg = true;
                foreach (System.Windows.Forms.Form form in this.MdiChildren)
                {
                    if (form.Name == fDlg.Name)
                    {
                        form.Activate();
                        form.WindowState = FormWindowState.Maximized;
                        form.BringToFront();
                        flg = false;
                        break;
                    }
                }
                if (flg)
                {
                    System.Drawing.Rectangle MyScreeen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                    // The dialog's location is set 300 pixels in from the right and bottom edges
                    // of the primary screen's working area before it is shown modally.
                    System.Drawing.Point MdiAttActForm = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 300, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - 300);
                    fDlg.Location = MdiAttActForm;
                    fDlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 期货时，现货价格时，获取的质保金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void p_price_Click(object sender, EventArgs e)
        {
            // KeyPreview stays off while the price box is in use, and p_price_Leave turns it back
            // on.
            KeyPreview = false;
            // The biao path needs both an lb and an area_up selection. A missing one returns at
            // once, which also skips the tong branch.
            if (this.biao.Checked == true)
            {
                getCodeMessage code = new getCodeMessage();
                string goodsType = "";
                if (this.lb.SelectedIndex == -1)
                {
                    return;
                }
                goodsType = lb.SelectedItem.ToString();

                string area = "";
                if (this.area_up.SelectedIndex == -1)
                {
                    return;
                }
                area = area_up.SelectedItem.ToString();

                // The third argument is the part of g2 after "--". For example, "A--B" becomes
                // "A*B", and Split('*')[1] gives "B". Without "--", an empty string is passed.
                this.view_price_lab.Text = code.ViewBeturnPrice(goodsType, area, this.g2.Text.Contains("--") ? this.g2.Text.Replace("--", "*").Split('*')[1] : "");
            }
            // If biao and tong are both checked, this result replaces the one written above.
            if (this.tong.Checked == true)
            {
                getCodeMessage code = new getCodeMessage();
                string goodsType = "";
                if (this.genal_type.SelectedIndex == -1)
                {
                    return;
                }
                goodsType = genal_type.SelectedItem.ToString();

                string area = "";
                if (this.genal_area.SelectedIndex == -1)
                {
                    return;
                }
                area = genal_area.SelectedItem.ToString();

                this.view_price_lab.Text = code.ViewBeturnPrice(goodsType, area, "");
            }
        }

        /// <summary>
        /// Restores form key handling and clears the price hint that the click displayed.
        /// </summary>
        private void p_price_Leave(object sender, EventArgs e)
        {
            KeyPreview = true;
            this.view_price_lab.Text = "";
        }

        private void p_mount_KeyDown(object sender, KeyEventArgs e)
        {
            // Each KeyDown/Leave pair turns KeyPreview off on the first key pressed in a box and
            // back on when the box loses focus.
            KeyPreview = false;
        }

        private void p_mount_Leave(object sender, EventArgs e)
        {
            KeyPreview = true;
        }

        private void x_price_KeyDown(object sender, KeyEventArgs e)
        {
            KeyPreview = false;
        }

        private void x_price_Leave(object sender, EventArgs e)
        {
            // Also clears the negotiation panel's price hint.
            KeyPreview = true;
            this.view_price_lab_xy.Text = "";
        }

        private void x_sl_KeyDown(object sender, KeyEventArgs e)
        {
            KeyPreview = false;
        }

        private void x_sl_Leave(object sender, EventArgs e)
        {
            KeyPreview = true;
        }

        private void button16_Click(object sender, EventArgs e)
        {

        }

        public void InitData_Row()
        {
            // Adds ten placeholder rows, labelled "卖10:" down to "卖1:", to both
            // positions_ware_money and lists, using "--" text and zero numbers. Each call appends
            // ten more. The tab handler clears positions_ware_money but not lists.
            for (int i = 10; i > 0; i--)
            {
                positions_ware_money.Add(new Position() { O_buy_xh = "--", Code_name = "--", Id_Code = "卖" + i + ":", Id_Code_Type = "--", P_name = "--", Lx = "--", Maijia = 0, Price_sucess = "--", Model = "--", Mount_list = 0, Unit_list = "--", Settle_time = "--", Settle_place = "--", Ware_money = "--" });
                lists.Add(new Position() { O_buy_xh = "--", Code_name = "--", Id_Code = "卖" + i + ":", Id_Code_Type = "--", P_name = "--", Lx = "--", Maijia = 0, Price_sucess = "--", Model = "--", Mount_list = 0, Unit_list = "--", Settle_time = "--", Settle_place = "--", Ware_money = "--" });
            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            UserData md = new UserData();
            // pass1 is the Md5 of the typed old password and is computed before any field is
            // checked.
            string pass1 = md.Md5(pw2.Text);
            SocketClient s = new SocketClient();
            // Only the first failing check shows a message, and nothing is sent in those cases.
            if (pw2.Text == "")
            {
                MessageBox.Show("请输入旧密码!");
            }
            else if (pw_n1.Text == "")
            {
                MessageBox.Show("请输入新密码!");
            }
            else if (pw_n2.Text == "")
            {
                MessageBox.Show("请确认新密码!");
            }
            else if (pw1.Text != pass1)
            {
                MessageBox.Show("输入的两次旧密码不一致，请确认!");
            }
            else if (pw_n1.Text != pw_n2.Text)
            {
                MessageBox.Show("输入的两次新密码不一致，请确认!");
            }
            else
            {
                // The new password is sent as an Md5 hash under the prefix "up". The unhashed text
                // is kept in Modity_pass.
                string unm = "up" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + md.Md5(pw_n1.Text);
                Modity_pass = pw_n1.Text;
                s.ClientMethod(unm + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                this.pw1.Text = SaveUserPass.PassWd;
                this.pw2.Text = "";
                this.pw_n1.Text = "";
                this.pw_n2.Text = "";
            }
        }

        private void area_up_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (area_up.SelectedIndex == -1)
            {
                return;
            }
            string[] ss = null;
            // g4 is emptied first so that places from the previous area do not pile up.
            this.g4.SelectedIndex = -1;
            this.g4.Items.Clear();
            // The area's entry in MyDic_place is a '#'-separated list. The loop stops before the
            // last piece, so "X#Y#" yields X and Y and drops the trailing empty string.
            ss = getCodeMessage.MyDic_place[area_up.SelectedItem.ToString()].Split('#');
            if (ss != null)
            {
                for (int i = 0; i < ss.Length - 1; i++)
                {
                    this.g4.Items.Add(ss[i]);
                }
            }
        }

        private void xy_area_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (xy_area.SelectedIndex == -1)
            {
                return;
            }
            string[] ss = null;
            // Setting SelectedIndex to -1 can raise pa_order_xx_SelectedIndexChanged, which
            // returns at once for -1.
            this.pa_order_xx.SelectedIndex = -1;
            this.pa_order_xx.Items.Clear();
            ss = getCodeMessage.MyDic_place[xy_area.SelectedItem.ToString()].Split('#');
            if (ss != null)
            {
                for (int i = 0; i < ss.Length - 1; i++)
                {
                    this.pa_order_xx.Items.Add(ss[i]);
                }
            }
        }

        private void binthismac_Click(object sender, EventArgs e)
        {
            // Sends the hardware string from getMac under the prefix "bind", in the usual '#'
            // layout.
            string get_mac = getMac();
            SocketClient s = new SocketClient();
            s.ClientMethod("bind" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + get_mac + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
        }

        private void password_menu_Click(object sender, System.EventArgs e)
        {
            // The password menu selects page 3 of t.
            t.SelectedIndex = 3;
        }

        private void 退出系统ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void about_Click(object sender, EventArgs e)
        {
            MessageBox.Show("版权所属：示例公司");
        }

        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns></returns>
        public string getMac()
        {
            // Builds one string from three WMI queries: the MacAddress of the last IP-enabled
            // adapter, the ProcessorId of the last processor and the Model of the last disk drive.
            // The three are joined with no separator.
            string macAddresses = "";

            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");

            ManagementObjectCollection managementObjects = managementClass.GetInstances();

            // Each loop keeps only the last value it meets, and a query with no match adds an
            // empty string.
            foreach (ManagementObject managementObject in managementObjects)
            {
                if (Convert.ToBoolean(managementObject["IPEnabled"]))
                {
                    macAddresses = managementObject.Properties["MacAddress"].Value.ToString();
                }
            }

            string getMac_s = "";
            ManagementClass cimobject = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = cimobject.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                getMac_s = mo.Properties["ProcessorId"].Value.ToString();

            }



            string getMac_n = "";
            ManagementClass hdID = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection moc3 = hdID.GetInstances();
            foreach (ManagementObject mo in moc3)
            {
                getMac_n = mo.Properties["Model"].Value.ToString();



            }

            return macAddresses + getMac_s + getMac_n;
        }

        private void hn_Click(object sender, EventArgs e)
        {
            // Each region item sets the static area filter and clears the customer-code search.
            // Escape clears both, along with the product type.
            AreaStr.Area_view = "华南";
            CustomerCode.SearchCode = null;
        }

        private void hd_Click(object sender, EventArgs e)
        {
            AreaStr.Area_view = "华东";
            CustomerCode.SearchCode = null;
        }

        private void hb_Click(object sender, EventArgs e)
        {
            AreaStr.Area_view = "华北";
            CustomerCode.SearchCode = null;
        }

        private void xn_Click(object sender, EventArgs e)
        {
            AreaStr.Area_view = "西南";
            CustomerCode.SearchCode = null;
        }

        private void xb_Click(object sender, EventArgs e)
        {
            AreaStr.Area_view = "西北";
            CustomerCode.SearchCode = null;
        }
    }
}
