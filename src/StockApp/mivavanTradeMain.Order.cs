/*
 * Handles the order panel of the trading form. Switching tabs resets entry fields or points
 * embedded browsers at server pages. The two order buttons check the entered price, quantity and
 * buy/sell direction before sending a '#'-joined order string through a new SocketClient.
 * button7_Click picks one of five order paths from checkbox, radio and label state, tested in a
 * fixed order so the first match wins. Most paths share the p_price/p_mount inputs and the b/s
 * direction radios, ask for confirmation, run getCodeMessage.checkPrice and then clear the fields.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;
using System.Management;
namespace StockApp
{
    public partial class mivavanTradeMain : System.Windows.Forms.Form
    {

        /// <summary>
        /// Runs when the user changes tabs in t and compares t.SelectedTab with each known tab page
        /// in separate if blocks, so only the matching block acts and any other tab is left
        /// untouched.
        /// </summary>
        private void t_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
           
            if (t.SelectedTab==t1) {
                // For the funds tab, a new FundsCP is built and setFundsCP_User is called on it,
                // then setItemFunds runs on this form; the FundsCP instance itself is not kept.
                FundsCP funds = new FundsCP();
                funds.setFundsCP_User();
                this.setItemFunds();
            }

            if (t.SelectedTab == t3)
            {
                // Entering t3 returns that order form to a blank state. Text boxes are emptied and
                // combo selections cleared with SelectedIndex -1. Price, quantity and transaction
                // id go back to "0", both order checkboxes are unticked, the unit checks return to
                // "1", x_uu is hidden and x_sl gets a fixed 71 by 21 size.
                xx_pn_in.Text = "";
                x_price.Text = "";
                pa_order_xx.Text = "";
                x_sl.Text = "";
                pd_xx_order.Text = "";
                codeType.SelectedIndex = -1;
                // codeName's item list is emptied along with codeType's selection, so no entries
                // from an earlier choice remain.
                codeName.Items.Clear();
                pa_order_xx.SelectedIndex = -1;
                x_price.Text = "0";
                x_sl.Text = "0";
                trancs_id_xy.Text = "0";
                this.x_uu.SelectedIndex = -1;
                this.xx_unit_lb_check.Text = "1";
                this.x_sl.Size = new System.Drawing.Size(71, 21);
                this.xbo.Checked = false;
                this.xso.Checked = false;
                this.unit_lb_check.Text = "1";
                this.x_uu.Visible = false;
                x1.Text = "";
                x2.Text = "";
                x3.Text = "";
                x4.Text = "";
                x5.Text = "";
                x6.Text = "";
                x7.Text = "";
                x8.Text = "";
                x_price.Text = "0";
                x_sl.Text = "0";
                trancs_id_xy.Text = "0";
            }

            if (t.SelectedTab == t4)
            {
                // Entering t4 clears the listing inputs used by the biao path of button7_Click:
                // goods codes, category lb, goods g2, place g4, date g9, and the price and
                // quantity controls. It also clears the pc, pn, pt, pp, pa, pm and pd quote fields
                // used by the transfer paths, and resets the unit check to "1", meaning plain
                // tons.
                this.g_1.Text = "";
                this.g_1_1.Text = "";
                this.lb.SelectedIndex = -1;
                this.g2.SelectedIndex = -1;
                this.g4.SelectedIndex = -1;
                this.g9.Text = "";
                this.p_price.Value = 0;
                this.p_mount.Value = 0;
                this.unit_lb_check.Text = "1";
                pc.Text = "";
                pn.Text = "";
                pt.Text = "";
                pp.Text = "";
                pa.Text = "";
                pm.Text = "";
                pd.Text = "";
                p_price.Text="0";
                p_mount.Text="0";
            }

            if (t.SelectedTab == t5) {
                // Opening t5 navigates online_send_web_1 to the delivery list page, with the
                // SaveUserPass user name and password passed through UrlArg into the query string;
                // this happens on every visit to the tab.
                online_send_web_1.Url = new Uri("http://jy2.tradeserver.example:1999/trade_app/tradeApplyDeliveryAction.do?method=toList" + "&username=" + UrlArg(SaveUserPass.UserName) + "&password=" + UrlArg(SaveUserPass.PassWd));
            }

            if (t.SelectedTab == bankMount)
            {
                // The bankMount tab likewise loads its browser with a bank transfer page, keyed by
                // the same SaveUserPass credentials run through UrlArg.
                bankMountWEB.Url = new Uri("http://bank.tradeserver.example:8081/business/on_BankToExchange.action?type=out&code=" + UrlArg(SaveUserPass.UserName) + "&pass=" + UrlArg(SaveUserPass.PassWd));
            }
        }
        public void setItemFunds() {

        }
                          
        private void g9_Leave(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The else-if chain is ordered, so the first matching state decides the path. flg_l "1"
        /// with settle_l sends a transfer against a quote (prefix "settle"). bid_check with
        /// settle_o sends a bid (prefix "4"). biao sends a new listing (prefix "2"), and tong a
        /// general order (prefix "genal"). flg_l "0" with settle_l sends a transfer as a listing
        /// (prefix "2"). When none match, nothing happens.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // The client is created before any check, so a click that fails validation still
            // constructs it; each path uses it for at most one ClientMethod call.
            SocketClient client = new SocketClient();

            if (flg_l.Text == "1" && settle_l.Checked)
            {
                // The quote being answered comes from pc, pn, pt, pp, pm, pa and pd (type, name,
                // goods id, quoted price and quantity, delivery place and date), while p_price and
                // p_mount hold the user's own price and quantity.
                string trancs_type = this.pc.Text, trancs_goldname = this.pn.Text, goodsid = this.pt.Text;
                string sellupPrice = this.pp.Text, sellupMount = this.pm.Text, deliveryAdd = this.pa.Text;
                string deliveryDate = this.pd.Text, userName = this.firmid.Text, current_price = this.p_price.Text, current_mount = this.p_mount.Text;
                // Checks run in order: a goods type must be present, then price and quantity must
                // parse above zero. The empty-string test comes before float.Parse, so empty
                // fields show a message, while non-numeric text makes float.Parse throw.
                if (trancs_type == "")
                {
                    MessageBox.Show("请选择商品交易!");
                }
                else if (current_price == "" || float.Parse(current_price) <= 0)
                {
                    MessageBox.Show("请输入正确的价格!");
                }
                else if (current_mount == "" || float.Parse(current_mount) <= 0)
                {
                    MessageBox.Show("请输入正确的交易数量!");
                }
                else
                {
                    string orderType = "";
                    // A buy must offer at least the quoted price and no more than the quoted
                    // quantity; a sell must ask no more than the quoted price, again within the
                    // quoted quantity. With a quote of 5000 for 100, a buy at 4900 or a buy for
                    // 120 returns early. With neither radio set, the click ends with a message.
                    if (b.Checked)
                    {
                        orderType = "买入";
                        if (float.Parse(sellupPrice) > float.Parse(current_price))
                        {
                            MessageBox.Show("竞价买入单价小于挂单卖价!");
                            return;
                        }
                        if (float.Parse(sellupMount) < float.Parse(current_mount))
                        {
                            MessageBox.Show(sellupMount + "竞价买量必须小于等于挂单卖量" );
                            return;
                        }
                    }
                    else if (s.Checked)
                    {
                        orderType = "卖出";
                        if (float.Parse(sellupPrice) < float.Parse(current_price))
                        {
                            MessageBox.Show("竞价卖出单价大于等于挂单买价!");
                            return;
                        }
                        if (float.Parse(sellupMount) < float.Parse(current_mount))
                        {
                            MessageBox.Show("竞价卖量必须小于等于挂单买量");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("请选择买卖类型！");
                        return;
                    }
                    // Quantity is converted to tons for the confirmation text. Unless lb_unit
                    // reads exactly "吨", its first space-separated token is taken as a multiplier:
                    // lb_unit "20 吨/柜" with quantity 3 gives toUnit "20" and toMount 60. For plain
                    // tons, toUnit stays "1" and toMount is the entered quantity.
                    float toMount = float.Parse(current_mount);
                    string toUnit = "1";
                    string[] strUnit = lb_unit.Text.Split(' ');
                    string unitMount = strUnit[0];
                    if (lb_unit.Text != "吨")
                    {
                        toUnit = unitMount;
                        toMount = float.Parse(current_mount) * float.Parse(strUnit[0]);
                    }
                    // validOrder("send") gates the confirmation in this path only. A false result
                    // ends the click without a message, and Cancel on the dialog likewise sends
                    // nothing and leaves the fields filled.
                    if (validOrder("send"))
                    {
                        MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                        DialogResult dr = MessageBox.Show("商品名称：" + trancs_goldname + "   商品类型：" + orderType + "  交收地：" + deliveryAdd + "  交收时间：" + deliveryDate + "\n下单价格：" + current_price + "  下单数量：" + toMount+ "  吨", "竞价下单信息", messButton);
                        if (dr == DialogResult.OK)
                        {
                            ValiData data = new ValiData();
                            // The message is a series of '#'-joined positional fields starting
                            // with "settle" plus the direction word and ending with the unit
                            // multiplier, two "转让" markers and trans_costs. Fields carry no names,
                            // so inserting or reordering one shifts every later position.
                            string sss = "settle" + orderType + "#" + trancs_type + "#" + trancs_goldname + "#" + goodsid + "#" + sellupPrice + "#" + pm.Text + "#" + deliveryAdd + "#" + deliveryDate + "#" + userName + "#" + current_price + "#" + current_mount + "#" + toUnit + "#转让#转让#" + trans_costs.Text;
                            
                            // Sending needs CheckOrderData to accept the goods type and then
                            // checkPrice to accept the price net of feel_end; 5000 minus 30 is
                            // passed as "4970". The area is the first two characters of the
                            // delivery place, so a shorter place throws. The model is the second
                            // '/'-separated piece of pn, so a name without '/' throws
                            // IndexOutOfRangeException.
                            if (data.CheckOrderData(trancs_type))
                            {
                                getCodeMessage gcm = new getCodeMessage();
                                if (gcm.checkPrice(order_settle_type.Text, deliveryAdd.Substring(0,2), (float.Parse(current_price) - float.Parse(feel_end.Text)).ToString(), trancs_goldname.Split('/')[1]))
                                {
                                    client.ClientMethod(sss + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show("输入的当前价格偏离市场行情!");

                                }
                            }
                            else
                            {
                                MessageBox.Show("没有下单行情");
                            }
                            // The quote fields are cleared after OK whether or not the order was
                            // sent, so a refused price or missing quote means picking the quote
                            // again.
                            pc.Text = "";
                            pn.Text = "";
                            pt.Text = "";
                            pp.Text = "";
                            pa.Text = "";
                            pm.Text = "";
                            pd.Text = "";
                            p_price.Text = "0";
                            p_mount.Text = "0";
                        }
                    }
                }
            }
            else if (bid_check.Checked && settle_o.Checked)
            {
                // Uses the same validation and ton conversion as the transfer path above, but
                // reads trans_costs up front and also shows payment_lab in the confirmation.
                // Before sending it calls only CheckOrderData, with no validOrder or checkPrice,
                // and the message starts with "4" instead of "settle".
                string trancs_type = this.pc.Text, trancs_goldname = this.pn.Text, goodsid = this.pt.Text;
                string sellupPrice = this.pp.Text, sellupMount = this.pm.Text, deliveryAdd = this.pa.Text;
                string deliveryDate = this.pd.Text, userName = this.firmid.Text, current_price = this.p_price.Text, current_mount = this.p_mount.Text, trans_costs_xx = this.trans_costs.Text;
                if (trancs_type == "")
                {
                    MessageBox.Show("请选择商品交易!");
                }
                else if (current_price == "" || float.Parse(current_price) <= 0)
                {
                    MessageBox.Show("请输入正确的价格!");
                }
                else if (current_mount == "" || float.Parse(current_mount) <= 0)
                {
                    MessageBox.Show("请输入正确的交易数量!");
                }
                else
                {
                    string orderType = "";
                    if (b.Checked)
                    {
                        orderType = "买入";
                        if (float.Parse(sellupPrice) > float.Parse(current_price))
                        {
                            MessageBox.Show("竞价买入单价小于挂单卖价!");
                            return;
                        }
                        if (float.Parse(sellupMount) < float.Parse(current_mount))
                        {
                            MessageBox.Show(sellupMount + "竞价买量必须小于等于挂单卖量");
                            return;
                        }
                    }
                    else if (s.Checked)
                    {
                        orderType = "卖出";
                        if (float.Parse(sellupPrice) < float.Parse(current_price))
                        {
                            MessageBox.Show("竞价卖出单价大于等于挂单买价!");
                            return;
                        }
                        if (float.Parse(sellupMount) < float.Parse(current_mount))
                        {
                            MessageBox.Show("竞价卖量必须小于等于挂单买量");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("请选择买卖类型！");
                        return;
                    }
                    float toMount = float.Parse(current_mount);
                    string toUnit = "1";
                    string[] strUnit = lb_unit.Text.Split(' ');
                    string unitMount = strUnit[0];
                    if (lb_unit.Text != "吨")
                    {
                        toUnit = unitMount;
                        toMount = float.Parse(current_mount) * float.Parse(strUnit[0]);
                    }
                    MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                    DialogResult dr = MessageBox.Show("商品名称：" + trancs_goldname + "   商品类型：" + orderType + "  交收地：" + deliveryAdd + "  交收时间：" + deliveryDate + "\n下单价格：" + current_price + "  下单数量：" + toMount + "  吨\n支付方式：" + payment_lab.Text, "竞价下单信息", messButton);
                    if (dr == DialogResult.OK)
                    {
                        ValiData data = new ValiData();

                        string sss = "4" + orderType + "#" + trancs_type + "#" + trancs_goldname + "#" + goodsid + "#" + sellupPrice + "#" + pm.Text + "#" + deliveryAdd + "#" + deliveryDate + "#" + userName + "#" + current_price + "#" + current_mount + "#" + toUnit + "#转让#转让#" + trans_costs_xx;
                        if (data.CheckOrderData(trancs_type))
                        {
                            getCodeMessage gcm = new getCodeMessage();
                            client.ClientMethod(sss + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                        }
                        else
                        {
                            MessageBox.Show("没有下单行情");
                        }
                        // As above, the fields reset after OK even when CheckOrderData refuses the
                        // type.
                        pc.Text = "";
                        pn.Text = "";
                        pt.Text = "";
                        pp.Text = "";
                        pa.Text = "";
                        pm.Text = "";
                        pd.Text = "";
                        p_price.Text = "0";
                        p_mount.Text = "0";
                    }
                }
            }
            else if (biao.Checked)
            {
                // The listing path returns without a message when either goods code box is empty;
                // g_1_1 then supplies both the goods code and the goods name fields of the
                // message.
                if (this.g_1.Text == "" || this.g_1_1.Text == "") return;
                string settle_direct = "", settle_type = "";
                if (s.Checked)
                {
                    settle_direct = "卖出";
                }
                else if (b.Checked)
                {
                    settle_direct = "买入";
                }
                else
                {
                    MessageBox.Show("请选择买卖类型！");
                    return;
                }
                // Payment defaults to "现汇" and switches to "承兑" when payment2 is checked; the
                // value appears in both the confirmation and the message.
                string payment_type = "现汇";
                if (this.payment2.Checked)
                {
                    payment_type = "承兑";
                }
                // With settle_l checked, the listing is a transfer ("转让") and may not exceed the
                // held amount in l_mount, which must parse as an int: p_mount 60 against l_mount
                // "50" returns. Otherwise the listing is a new order ("订立").
                if (settle_l.Checked)
                {
                    settle_type = "转让";
                    if (this.p_mount.Value > int.Parse(this.l_mount.Text))
                    {
                        MessageBox.Show("转让的数量必须小于或等于订货量");
                        return;
                    }
                }
                else
                {
                    settle_type = "订立";
                }
                // Area, delivery place and goods selections are required in that order; each miss
                // shows a message and leaves the if chain without sending.
                if (area_up.SelectedIndex==-1)
                {
                    MessageBox.Show("请选择交收地!");
                }
                else if (g4.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择交收地!");
                }
                else if (g2.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择交易商品!");
                }
                else
                {
                        string goodsCode = this.g_1_1.Text;
                        string firmId = SaveUserPass.UserName;
                        string goodsName = this.g_1_1.Text;
                        string endCount = p_mount.Text;
                        string settlePrice = p_price.Text;
                        string updateSettlePrice = "2013-06-13";
                        string deliveryArea = area_up.Text + '-' + g4.Text;
                        string settleDirect = settle_direct;
                        // The delivery date comes from g9's value formatted as yyyy-MM-dd and is
                        // converted back into dt for the range checks below.
                        string deliveryDate = g9.Value.ToString("yyyy-MM-dd");
                        string settleState = "未结算";
                        if (deliveryDate.Equals(""))
                        {
                            MessageBox.Show("请选择交收时间!");
                            return;
                        }
                        DateTime dt = System.Convert.ToDateTime(deliveryDate);
                        if (lb.Text.Length == 0)
                        {
                            MessageBox.Show("请选择交易挂单的商口类别！");
                            return;
                        }
                        // getCodeMessage.WorkAndDay must hold at least two '#'-separated dates.
                        // For categories starting with "塑易通", the delivery date may not be later
                        // than the second date and the quantity may not exceed 500. For every
                        // other category, the date may not be earlier than the first date. With
                        // WorkAndDay "A#B", a 塑易通 date after B is refused, and any other date
                        // before A is refused.
                        if (lb.Text.StartsWith("塑易通"))
                        {
                            if (lb.Text.Substring(0, 3).Equals("塑易通"))
                            {
                                DateTime dts = System.Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[1]);
                                if (System.DateTime.Compare(dt, dts) > 0)
                                {
                                    MessageBox.Show("交收时间不正确,选择的塑易通商品交易交收时间不能超过5天");
                                    return;
                                }
                                if (500 < float.Parse(endCount) && lb.Text.Substring(0, 3).Equals("塑易通"))
                                {
                                    MessageBox.Show("塑易通单笔挂单量不能超过500吨!");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            DateTime dts = System.Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[0]);
                            if (System.DateTime.Compare(dt, dts) < 0)
                            {
                                MessageBox.Show("交收时间不正确,必须大于或等于当前日期");
                                return;
                            }
                        }
                        // Final checks before confirming: quantity and price must be above zero to
                        // reach the dialog.
                        if (goodsCode == "")
                        {
                            MessageBox.Show("请选择买卖商品!");
                        }
                        else if (deliveryArea == "")
                        {
                            MessageBox.Show("请选择商品商品交收地!");
                        }
                        else if (deliveryDate == "")
                        {
                            MessageBox.Show("交收时间不能为空!");
                        }
                        else if (float.Parse(endCount) <= 0)
                        {
                            MessageBox.Show("请输入挂单数量!");
                        }
                        else if (float.Parse(settlePrice) <= 0)
                        {
                            MessageBox.Show("请输入挂单价格!");
                        }
                        else
                        {
                            MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                            // The unit shown is plain tons when unit_lb_check is "1"; any other
                            // value is shown with a 吨/柜 suffix, so "25" shows as "25   吨/柜". The
                            // same unit_lb_check value is also sent as a message field.
                            string unitmt = " 吨";
                            if (this.unit_lb_check.Text != "1")
                            {
                                unitmt = this.unit_lb_check.Text + "   吨/柜";
                            }
                            DialogResult dr = MessageBox.Show("商品名称：" + this.g2.Text + "   交易类型：" + settle_direct + "  交收地：" + deliveryArea + "  交收时间：" + deliveryDate + "\n下单价格：" + settlePrice + "元  下单数量：" + endCount + "  单位：" + unitmt + "\n支付方式：" + payment_type, "竞价下单信息", messButton);
                            if (dr == DialogResult.OK)
                            {
                                // Listing message with prefix "2". Its fields are goods code,
                                // firm, name, quantity, price, a fixed string, area, direction,
                                // delivery date, state, unit, settle type, order and trade ids, a
                                // literal 1, payment type and category. Positions are fixed, and
                                // the flg_l "0" path builds the same layout.
                                string mess = "2" + goodsCode + "#" + firmId + "#" + goodsName + "#" + endCount + "#" + settlePrice + "#" + updateSettlePrice + "#" + deliveryArea + "#" + settleDirect + "#" + deliveryDate + "#" + settleState + "#" + this.unit_lb_check.Text + "#" + settle_type + "#" + this.order_goods_id.Text + "#" + this.g_1_trancs.Text + "#1#" + payment_type + "#"+lb.Text;
                                getCodeMessage gcm = new getCodeMessage();
                                // checkPrice receives the category, the area and the part of g2
                                // after "--". The "--" is replaced with '*' before splitting, so
                                // "X--Y" yields "Y"; g2 text without "--" makes the index throw.
                                if (gcm.checkPrice(lb.Text, area_up.Text, settlePrice, g2.Text.Replace("--", "*").Split('*')[1]))
                                {
                                    client.ClientMethod(mess + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                                    // Only a sent listing clears the inputs; a price outside the
                                    // market range keeps them so the user can correct it and
                                    // retry.
                                    this.g_1.Text = "";
                                    this.g_1_1.Text = "";
                                    this.lb.SelectedIndex = -1;
                                    this.g2.SelectedIndex = -1;
                                    this.g4.SelectedIndex = -1;
                                    this.g9.Text = "";
                                    this.area_up.SelectedIndex = -1;
                                    this.p_price.Value = 0;
                                    this.p_mount.Value = 0;
                                    this.unit_lb_check.Text = "1";

                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show("输入的当前价格偏离市场行情!");

                                }
                            }
                        }
                }
            }else if (tong.Checked)
            {
                // The general path reads category, model, area, date and unit from the genal_*
                // combos and requires each to be selected, then requires price and quantity above
                // zero. Direction comes from b/s and settle type from settle_o/settle_l; missing
                // either ends the click with a message.
                string genal_type_c = this.genal_type.Text;
                string genal_model_c = this.genal_model.Text;
                string genal_area_c = this.genal_area.Text;
                string genal_date_c = this.genal_date.Text;
                string genal_unit_c = this.genal_unit.Text;
                string genal_price_c = this.p_price.Text;
                string genal_mount_c = this.p_mount.Text;
                string type_c;
                string type_sub;
                string firmid_c=this.firmid.Text;
                if (genal_type.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择商品类别!");
                }
                else if (genal_model.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择商品型号!");
                }
                else if (genal_area.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择交收地区!");
                }
                else if (genal_date.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择交收时间!");
                }else if(genal_unit.SelectedIndex==-1){
                       MessageBox.Show("请选择成交单位!");
                }
                else if (float.Parse(genal_price_c) <= 0)
                {
                    MessageBox.Show("请输入价格!");
                }
                else if (float.Parse(genal_mount_c) <= 0)
                {
                    MessageBox.Show("请输入数量!");
                }
                else
                {
                    if (b.Checked)
                    {
                        type_c = "买入";
                    }
                    else if (s.Checked)
                    {
                        type_c = "卖出";
                    }
                    else
                    {
                        MessageBox.Show("请选择买卖类型！");
                        return;
                    }
                    if (settle_o.Checked)
                    {
                        type_sub = "订立";
                    }
                    else if (settle_l.Checked)
                    {
                        type_sub = "转让";
                    }
                    else
                    {
                        MessageBox.Show("请选择转让类型！");
                        return;
                    }
                    MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                    // sunit is the first space-separated token of the unit text, with "吨" mapped
                    // to "1": "20 吨/柜" gives "20" and plain "吨" gives "1". Unlike the other paths,
                    // the confirmation shows the raw unit text and quantity without conversion.
                    string sunit = genal_unit_c.Split(' ')[0];
                    if (sunit.Equals("吨")) {
                        sunit = "1";
                    }
                    DialogResult dr = MessageBox.Show("商品类别：" + genal_type_c + "   交易类型：" + type_c + "  交收地：" + genal_area_c + "  交收时间：" + genal_date_c + "\n下单价格：" + genal_price_c + "元  下单数量：" + genal_mount_c + "  单位：" + genal_unit_c, "竞价下单信息", messButton);
                    if (dr == DialogResult.OK)
                    {
                        string mess = "genal" + genal_type_c + "#" + type_c + "#" + genal_area_c + "#" + genal_date_c + "#" + genal_price_c + "#" + genal_mount_c + "#" +sunit+ "#" + firmid_c + "#" + type_sub + "#"+genal_model_c;
                        getCodeMessage gcm = new getCodeMessage();
                        // checkPrice receives "--" in place of a model, and the genal message
                        // carries no payment type.
                        if (gcm.checkPrice(genal_type_c, genal_area_c, genal_price_c, "--"))
                        {
                            client.ClientMethod(mess + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                            // After sending, genal_model and genal_unit keep their selections,
                            // while the other combos, the price, the quantity and all four radio
                            // buttons are cleared.
                            this.genal_type.SelectedIndex = -1;
                            this.genal_area.SelectedIndex = -1;
                            this.genal_date.SelectedIndex = -1;
                            this.p_price.Text = "";
                            this.p_mount.Text = "";
                            this.b.Checked = false;
                            this.s.Checked = false;
                            this.settle_o.Checked = false;
                            this.settle_l.Checked = false;
                        }
                        else
                        {
                            MessageBox.Show("输入的当前价格偏离市场行情!");
                        }
                    }
                }
            }
            else if (flg_l.Text == "0" && settle_l.Checked)
            {
                // This flg_l "0" transfer skips the goods-type check and the price comparisons; in
                // either direction, only the quantity is checked against the quoted amount in pm.
                string trancs_type = this.pc.Text, trancs_goldname = this.pn.Text, goodsid = this.pt.Text;
                string sellupPrice = this.pp.Text, sellupMount = this.pm.Text, deliveryAdd = this.pa.Text;
                string deliveryDate = this.pd.Text, userName = this.firmid.Text, current_price = this.p_price.Text, current_mount = this.p_mount.Text;
                
                if (current_price == "" || float.Parse(current_price) <= 0)
                {
                    MessageBox.Show("请输入正确的价格!");
                }
                else if (current_mount == "" || float.Parse(current_mount) <= 0)
                {
                    MessageBox.Show("请输入正确的交易数量!");
                }
                else
                {
                    string orderType = "";
                    if (b.Checked)
                    {
                        orderType = "买入";
                        if (float.Parse(sellupMount) < float.Parse(current_mount))
                        {
                            MessageBox.Show("输入买量必须小于等于交易卖量");
                            return;
                        }
                    }
                    else if (s.Checked)
                    {
                        orderType = "卖出";
                        if (float.Parse(sellupMount) < float.Parse(current_mount))
                        {
                            MessageBox.Show("输入卖量必须小于等于交易买量");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("请选择买卖类型！");
                        return;
                    }
                    // In this path toMount stays the entered quantity and the displayed unit is
                    // unit_lb's text. toUnit becomes the lb_unit token whenever unit_lb differs
                    // from " 吨" with its leading space.
                    float toMount = float.Parse(current_mount);
                    string toUnit = "1";
                    string[] strUnit = this.lb_unit.Text.Split(' ');
                    string unitMount = strUnit[0];
                    if (unit_lb.Text != " 吨")
                    {
                        toUnit = unitMount;
                    }
                    MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                    DialogResult dr = MessageBox.Show("商品名称：" + trancs_goldname + "   交易类型：" + orderType + "  交收地：" + deliveryAdd + "  交收时间：" + deliveryDate + "\n下单价格：" + current_price + "  下单数量：" + toMount + "  单位:" + unit_lb.Text + "\n支付方式：" + payment_lab.Text, "竞价下单信息", messButton);
                    if (dr == DialogResult.OK)
                    {
                        // Built as a "2" listing like the biao path, but from the quote fields.
                        // trans_goods_id takes the goods-name slot, deliveryDate fills both the
                        // fixed-string slot and the delivery-date slot, payment_lab supplies the
                        // payment type, and no trailing category field follows. checkPrice is
                        // called exactly as in the flg_l "1" path.
                        string sss = "2" + trancs_type + "#" + SaveUserPass.UserName + "#" + trans_goods_id.Text + "#" + current_mount + "#" + current_price + "#" + deliveryDate + "#" + deliveryAdd + "#" + orderType + "#" + deliveryDate + "#未结算#" + toUnit + "#转让#" + order_goods_id.Text + "#" + g_1_trancs.Text + "#1#" + payment_lab.Text;
                        getCodeMessage gcm = new getCodeMessage();
                        if (gcm.checkPrice(order_settle_type.Text, deliveryAdd.Substring(0,2), (float.Parse(current_price) - float.Parse(feel_end.Text)).ToString(), trancs_goldname.Split('/')[1]))
                        {
                            client.ClientMethod(sss + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("输入的当前价格偏离市场行情!");
                        }
                        // The fields clear after OK regardless of the checkPrice result.
                        pc.Text = "";
                        pn.Text = "";
                        pt.Text = "";
                        pp.Text = "";
                        pa.Text = "";
                        pm.Text = "";
                        pd.Text = "";
                        p_price.Text = "0";
                        p_mount.Text = "0";
                    }
                }
            }
        }
        //竞价点击竞价下单按钮（询价）
        private void button3_Click(object sender, EventArgs e)
        {
           // Sends a bid against the selected quote with the same direction, price and quantity
           // rules as the transfer paths of button7_Click, but parses with Int32.Parse, so a
           // decimal entry such as "12.5" throws instead of passing.
           string trancs_type = this.pc.Text, trancs_goldname = this.pn.Text, goodsid = this.pt.Text;
           string sellupPrice = this.pp.Text, sellupMount = this.pm.Text, deliveryAdd = this.pa.Text;
           string deliveryDate = this.pd.Text, userName = this.firmid.Text, current_price = this.p_price.Text, current_mount=this.p_mount.Text;
           SocketClient client = new SocketClient();
            if (trancs_type == "")
            {
                MessageBox.Show("请选择商品交易!");
            }
            else if (current_price == "" || Int32.Parse(current_price) <= 0)
            {
                MessageBox.Show("请输入正确的价格!");
            }
            else if (current_mount == "" || Int32.Parse(current_mount) <= 0)
            {
                MessageBox.Show("请输入正确的交易数量!");
            }
            else
            {
                string orderType = "";
                if (b.Checked)
                {
                    orderType = "买入";
                    if (Int32.Parse(sellupPrice) > Int32.Parse(current_price))
                    {
                        MessageBox.Show("竞价买入单价小于挂单卖价!");
                        return;
                    }
                    if (Int32.Parse(sellupMount) < Int32.Parse(current_mount))
                    {
                        MessageBox.Show(sellupMount + "竞价买量必须小于等于挂单卖量"+current_mount);
                        return;
                    }
                }
                else if (s.Checked)
                {
                    orderType = "卖出";
                    if (Int32.Parse(sellupPrice) < Int32.Parse(current_price))
                    {
                        MessageBox.Show("竞价卖出单价大于等于挂单买价!");
                        return;
                    }
                    if (Int32.Parse(sellupMount) < Int32.Parse(current_mount))
                    {
                        MessageBox.Show("竞价卖量必须小于等于挂单买量");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("请选择买卖类型！");
                    return;
                }
                // The ton conversion matches button7_Click; here the confirmation shows goodsid in
                // the goods-type slot rather than the direction word.
                float toMount = float.Parse(current_mount);
                string toUnit = "1";
                string[] strUnit = this.lb_unit.Text.Split(' ');
                string unitMount = strUnit[0];
                if (lb_unit.Text != "吨")
                {
                    toUnit = unitMount;
                    toMount = float.Parse(current_mount) * float.Parse(strUnit[0]);
                }
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                DialogResult dr = MessageBox.Show("商品名称：" + trancs_goldname + "   商品类型：" + goodsid + "  交收地：" + deliveryAdd + "  交收时间：" + deliveryDate + "\n下单价格：" + current_price + "  下单数量：" + toMount+ "  吨", "竞价下单信息", messButton);
                if (dr == DialogResult.OK)
                {
                    // The "4" message ends with "#O#O" and is sent without CheckOrderData or
                    // checkPrice, and without the SaveUserPass credentials that every
                    // button7_Click path appends.
                    string sss = "4" + orderType + "#"+trancs_type + "#" + trancs_goldname + "#" + goodsid + "#" + sellupPrice + "#" + pm.Text+ "#" + deliveryAdd + "#" + deliveryDate + "#" + userName + "#" + current_price + "#" + current_mount + "#" + toUnit + "#O#O";
                    client.ClientMethod(sss);
                    pc.Text = "";
                    pn.Text = "";
                    pt.Text = "";
                    pp.Text = "";
                    pa.Text = "";
                    pm.Text = "";
                    pd.Text = "";
                    p_price.Text = "0";
                    p_mount.Text = "0";
                }
            }
        }
    }
}
