/*
 * Validates order and transfer input on the trading form, builds a '#'-delimited order message and
 * passes it to SocketClient.ClientMethod. button1_Click picks one of five message variants from
 * the form's check boxes. Each variant checks price, quantity and side, asks for confirmation,
 * runs getCodeMessage.checkPrice, and appends the credentials held in SaveUserPass. button2_Click
 * builds a shorter "5"-prefixed message with no price check and no credentials.
 * lb_SelectedIndexChanged fills the second-level menu g2 from getCodeMessage.MyDic. ViewUserData
 * syncs order_list_possio in place with the '@'/'#' records in CustomerCode.User_data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;


namespace StockApp
{
    public partial class mivavanTradeMain : Form
    {
        /// <summary>
        /// The first checked option decides the branch: xy_check3 (new "订立" listing, prefix "3"),
        /// xy_check1 (transfer from x1..x8, prefix "3"), l with xy_flg_l "1" (prefix "xy"),
        /// xy_check2 (prefix "5" plus payment type), and otherwise prefix "5". Each branch returns
        /// early with a message box on the first failed check, so nothing is sent or reset. After
        /// the user confirms, the branch sends only if checkPrice passes. It clears its input
        /// controls either way, so a price rejected as off-market has to be typed again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            
            // One client is created up front and used by whichever branch ends up sending;
            // branches that return early never use it.
            SocketClient socketclient = new SocketClient();

            // New listing: the goods come from codeName and codeType, and the delivery place is
            // built from two drop-downs.
            if (xy_check3.Checked)
            {
                // Both delivery-place drop-downs must have a selection, because the place sent is
                // "xy_area-pa_order_xx".
                if (xy_area.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择交收地!");
                    return;
                }

                if (pa_order_xx.SelectedIndex == -1)
                {
                    MessageBox.Show("请选择交收地!");
                    return;
                }

                // The payment field defaults to "现汇"; it becomes "承兑" only when xy_payment_2 is
                // checked, and it is both shown in the confirmation and sent in the message.
                string xx_clXX = "现汇";

                if (xy_payment_2.Checked)
                {
                    xx_clXX = "承兑";
                }

                string xx_codeXX = xx_pn_in.Text;
                // codeName.Text is split on "--" by first turning it into '*'. For "PP--7042", the
                // name is "PP" and the code rule is "7042". Without "--", the whole text is the
                // name and the code rule is empty. The code rule is passed only to checkPrice.
                string xx_codenameXX = codeName.Text.Replace("--", "*").Split('*')[0];
                string xx_codegzr = codeName.Text.Contains("--") ? codeName.Text.Replace("--", "*").Split('*')[1] : "";
                string xx_priceXX = x_price.Text;
                // For example, area "AB" with point "CD" gives "AB-CD".
                string xx_areaXX = xy_area.Text + "-" + pa_order_xx.Text;
                string xx_slXX = x_sl.Text;
                // The delivery date is taken from the picker's Value, not from its Text, so the
                // message always carries yyyy-MM-dd whatever the display format is.
                string xx_deliveryXX = pd_xx_order.Value.ToString("yyyy-MM-dd");   
                string xx_userXX = username.Text;
                string __Price = x_price.Text;
                string __count = x_sl.Text;

                if (xx_codeXX == "")
                {
                    MessageBox.Show("请选择商品进行交易!");
                    return;
                }
                // The same rule is used in every branch: the text must parse as a float greater
                // than zero, so empty, non-numeric, 0 and negative values are all refused before
                // any message is built.
                if (__Price == "" || !(float.TryParse(__Price, out float price_in) && price_in > 0))
                {
                    MessageBox.Show("请输入正确的价格!");
                    return;
                }
                if (__count == "" || !(float.TryParse(__count, out float count_in) && count_in > 0))
                {
                    MessageBox.Show("请输入正确的交易数量!");
                    return;
                }


                if (codeType.Text.Length == 0)
                {
                    MessageBox.Show("请选择交易挂单的商口类别！");
                    return;
                }

                // "买入" (buy) or "卖出" (sell) becomes the first word after the numeric prefix; with
                // neither radio checked, this branch stops here.
                string bottpye = "";
                if (xbo.Checked)
                {
                    bottpye = "买入";
                }
                else if (xso.Checked)
                {
                    bottpye = "卖出";
                }
                else
                {
                    MessageBox.Show("请选择交易类型!");
                    return;
                }



                if (pd_xx_order.Text == "")
                {
                    MessageBox.Show("请输入交收时间");
                    return;
                }

                if (codeType.Text.Length == 0)
                {
                    MessageBox.Show("请选择交易商品类别！");
                    return;
                }
                //交收时间判断
                if (codeType.Text.Length > 0)
                {
                    // getCodeMessage.WorkAndDay holds two dates separated by '#': index 1 is the
                    // latest delivery allowed for 塑易通 goods, and index 0 is the earliest allowed
                    // for all other goods.
                    DateTime deliveryTime = Convert.ToDateTime(pd_xx_order.Text);

                    // For codeType text starting with 塑易通, a delivery date later than the limit is
                    // refused. Only when the date passes is the single-order cap of 500 checked,
                    // so a count of 600 is refused while 500 passes.
                    if (codeType.Text.StartsWith("塑易通"))
                    {
                        DateTime ssttDateTime = (Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[1]));
                        if (DateTime.Compare(deliveryTime, ssttDateTime) > 0)
                        {
                            MessageBox.Show("交收时间不正确,选择的塑易通商品交易交收时间不能超过5天");
                            return;
                        }
                        else if (500 < float.Parse(__count) && codeType.Text.Substring(0, 3).Equals("塑易通"))
                        {
                            MessageBox.Show("塑易通单笔挂单量不能超过500吨!");
                            return;
                        }

                    }
                    else
                    {
                        // For other goods only a lower bound applies: a delivery before the
                        // WorkAndDay index-0 date is refused, and any later date is accepted.
                        DateTime default_dateTime = (Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[0]));
                        if (DateTime.Compare(deliveryTime, default_dateTime) < 0)
                        {
                            MessageBox.Show("交收时间不正确,请重新选择交收日期");
                            return;
                        }
                    }
                }
                
                    // xx_unit_lb_check holds tons per container. "1" means plain tons ("吨"), and
                    // for example "25" is shown as "25吨/柜". The raw value, not the display text,
                    // goes into the message.
                    float count_cc = float.Parse(__count);
                    String unit_x = xx_unit_lb_check.Text;
                    string unit_xxType = "吨";

                    if (unit_x != "1")
                    {
                        unit_xxType = unit_x + "吨/柜";
                    }

                MessageBoxButtons btns = MessageBoxButtons.OKCancel;
                // The order is sent only on OK; Cancel leaves every input as it is so the user can
                // edit and try again.
                DialogResult string_btn = MessageBox.Show("商品名称：" + xx_codenameXX + "   交易类型："
                    + bottpye + "  交收地：" + xx_areaXX + "\n交收时间：" + xx_deliveryXX + "\n下单价格："
                    + __Price + "  下单数量：" + __count + " 单位：" + unit_xxType + "\n支付方式:" + xx_clXX, "交易信息", btns);
                if (string_btn == DialogResult.OK)
                {
                    // Fields in order: prefix+side, code, name, "订立", price, quantity text, area,
                    // delivery, user, price again, parsed count, unit, two zeros, payment,
                    // category. Quantity appears twice in different forms: a typed "10.50" is sent
                    // as "10.50" and then as 10.5 from the float.
                    string strXML = "3" + bottpye + "#" + xx_codeXX + "#" + xx_codenameXX
                        + "#订立#" + xx_priceXX + "#" + xx_slXX
                        + "#" + xx_areaXX + "#" + xx_deliveryXX
                        + "#" + xx_userXX + "#" + __Price + "#" + count_cc + "#"
                        + unit_x + "#0#0#" + xx_clXX + "#" + codeType.Text;
                    getCodeMessage getcodemessage = new getCodeMessage();
                    // checkPrice receives the category, the first drop-down's area, the price and
                    // the code rule from codeName. Only on success are SaveUserPass.UserName and
                    // PassWd added as the last two '#' fields and the message passed on.
                    if (getcodemessage.checkPrice(codeType.Text, xy_area.Text, __Price, xx_codegzr))
                    {
                        socketclient.ClientMethod(strXML + "#" + StockApp.SaveUserPass.UserName + "#" + StockApp.SaveUserPass.PassWd);
                    }
                    else
                    {
                        MessageBox.Show("输入的当前价格偏离市场行情!");
                    }
                    // The reset runs whether or not checkPrice passed. It also clears the product
                    // list, restores the unit labels to "1", hides x_uu and gives x_sl its default
                    // size.
                    xx_pn_in.Text = "";
                    x_price.Text = "";
                    pa_order_xx.Text = "";
                    x_sl.Text = "";
                    pd_xx_order.Text = "";
                    codeType.SelectedIndex = -1;
                    codeName.Items.Clear();
                    pa_order_xx.SelectedIndex = -1;

                    // These run after the lines above that clear the same boxes, so price and
                    // quantity end up showing "0", not empty.
                    x_price.Text = "0";  
                    x_sl.Text = "0";  

                    trancs_id_xy.Text = "0";    //转让id初始化  
                    x_uu.SelectedIndex = -1;    
                    xx_unit_lb_check.Text = "1";
                    x_sl.Size = new System.Drawing.Size(71, 21);  
                    xbo.Checked = false;
                    xso.Checked = false;

                    unit_lb_check.Text = "1"; 
                    x_uu.Visible = false;
                }
            }
            else if (xy_check1.Checked)
            {
                // Transfer branch fed from x1..x8: x1 is the order key (required), x2 an id sent
                // near the end, x3 the name, x5 a price field, x6 the area, x7 the available
                // quantity and x8 the delivery. x4 is read into xx3_xy but never sent.
                string id_xy, xx1_xy, xx2_xy, xx3_xy, xx4_xy, xx5_xy, xx6_xy, xx7_xy, user_name, __Price, __count;

                xx1_xy = x1.Text;
                id_xy = x2.Text;
                xx2_xy = x3.Text;
                xx3_xy = x4.Text;
                xx4_xy = x5.Text;
                xx5_xy = x6.Text;
                xx6_xy = x7.Text;
                xx7_xy = x8.Text;
                user_name = username.Text;
                __Price = x_price.Text;
                __count = x_sl.Text;
                float count_cc;
                if (xx1_xy == "")
                {
                    MessageBox.Show("请选择订货进行转让!");
                    return;
                }
                if (__Price == "" || !(float.TryParse(__Price, out float price_in) && price_in > 0))
                {
                    MessageBox.Show("请输入正确的价格!");
                    return;
                }
                if (__count == "" || !(float.TryParse(__count, out float count_in) && count_in > 0))
                {
                    MessageBox.Show("请输入正确的交易数量!");
                    return;
                }
                string bottpye = "";
                if (xbo.Checked)
                {
                    bottpye = "买入";
                    // For either side, the entered count may not exceed the available quantity in
                    // x7; equal is allowed, so 10 against 10 passes and 10.5 against 10 is
                    // refused.
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }
                else if (xso.Checked)
                {
                    bottpye = "卖出";
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("请选择交易类型!");
                    return;
                }

                count_cc = float.Parse(__count);
                string unit_xx = "1";
                // label13 reading exactly " 吨" (leading space) means plain tons and unit "1".
                // Otherwise its first space-separated token is the unit, so "25 吨/柜" gives "25".
                if (label13.Text != " 吨")
                {
                    string[] tp_array = label13.Text.Split(' ');
                    string unit_xxType = tp_array[0];
                    unit_xx = unit_xxType;
                }

                MessageBoxButtons btns = MessageBoxButtons.OKCancel;
                DialogResult string_btn = MessageBox.Show("商品名称：" + xx2_xy + "   交易类型："
                    + bottpye + "  交收地：" + xx5_xy + "  交收时间：" + xx7_xy
                    + "\n下单价格：" + __Price + "  下单数量：" + __count + "   单位:" + label13.Text, "转让信息", btns);
                if (string_btn == DialogResult.OK)
                {
                    // Same prefix "3" as a new listing, but with marker "转让", the available
                    // quantity from x7, and after the unit: the x2 id, trancs_id_xy and the
                    // payment label.
                    string strXML = "3" + bottpye + "#" + xx1_xy + "#" + xx2_xy
                         + "#转让#" + xx4_xy + "#" + xx6_xy
                         + "#" + xx5_xy + "#" + xx7_xy
                         + "#" + user_name + "#" + __Price + "#" + count_cc + "#"
                         + unit_xx + "#" + id_xy + "#" + trancs_id_xy.Text + "#" + xy_payment_lab.Text;
                    getCodeMessage getcodemessage = new getCodeMessage();
                    // checkPrice here takes xy_settle_type as the category, the first two
                    // characters of the area and the part of the name after the first '/', so
                    // "PP/7042" gives "7042". The area needs at least two characters and the name
                    // needs a '/', or these calls throw.
                    if (getcodemessage.checkPrice(xy_settle_type.Text, xx5_xy.Substring(0, 2), __Price, xx2_xy.Split('/')[1]))
                    {
                        socketclient.ClientMethod(strXML + "#" + StockApp.SaveUserPass.UserName + "#" + StockApp.SaveUserPass.PassWd);
                    }
                    else
                    {
                        MessageBox.Show("输入的当前价格偏离市场行情!");
                    }
                    // Only x1..x8, price, quantity and the transfer id are reset; the side radios
                    // and unit labels keep their state.
                    x1.Text = "";
                    x2.Text = "";
                    x3.Text = "";
                    x4.Text = "";
                    x5.Text = "";
                    x6.Text = "";
                    x7.Text = "";
                    x8.Text = "";
                    x_price.Text = "0";  //转让价格
                    x_sl.Text = "0";    //转让数量
                    trancs_id_xy.Text = "0";    //转让id初始化

                }
            }
            else if (l.Checked && xy_flg_l.Text == "1")
            {
                // Listing branch fed from xx1..xx7, with crossed controls: xx3 supplies the area,
                // xx4 goes unused and xx5 supplies the price field. The other two "5"-prefixed
                // branches below use the same mapping.
                string xx1_xy, xx2_xy, xx3_xy, xx4_xy, xx5_xy, xx6_xy, xx7_xy, user_name, __Price, __count;

                xx1_xy = xx1.Text;
                xx2_xy = xx2.Text;
                xx3_xy = xx4.Text;
                xx4_xy = xx5.Text;
                xx5_xy = xx3.Text;
                xx6_xy = xx6.Text;
                xx7_xy = xx7.Text;
                user_name = username.Text;
                __Price = x_price.Text;
                __count = x_sl.Text;
                float count_cc;
                if (xx1_xy == "")
                {
                    MessageBox.Show("请选择商品交易!");
                    return;
                }
                if (__Price == "" || !(float.TryParse(__Price, out float price_in) && price_in > 0))
                {
                    MessageBox.Show("请输入正确的价格!");
                    return;
                }
                if (__count == "" || !(float.TryParse(__count, out float count_in) && count_in > 0))
                {
                    MessageBox.Show("请输入正确的交易数量!");
                    return;
                }


                string bottpye = "";
                if (xbo.Checked)
                {
                    bottpye = "买入";
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }
                else if (xso.Checked)
                {
                    bottpye = "卖出";
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }
                count_cc = float.Parse(__count);
                string unit_xx = "1";
                // xx_lb is compared without a leading space, unlike label13: exactly "吨" gives
                // unit "1", and "25 吨/柜" gives "25".
                string unit_xxType = xx_lb.Text.Split(' ')[0];
                if (xx_lb.Text != "吨")
                {
                    unit_xx = unit_xxType;
                }

                MessageBoxButtons btns = MessageBoxButtons.OKCancel;
                DialogResult string_btn = MessageBox.Show("商品名称：" + xx2_xy
                    + "   交易类型：" + bottpye + "  交收地：" + xx5_xy
                    + "  \n交收时间：" + xx7_xy + "\n下单价格："
                    + __Price + "  下单数量：" + __count + " 单位：" + xx_lb.Text, "交易信息", btns);
                if (string_btn == DialogResult.OK)
                {
                    ValiData validata = new ValiData();
                    // Prefix "xy" and no x2 id or payment field: the message ends at trancs_id_xy
                    // before the credentials are added.
                    string strXML = "xy" + bottpye + "#" + xx1_xy + "#" + xx2_xy
                         + "#转让#" + xx4_xy + "#" + xx6_xy
                         + "#" + xx5_xy + "#" + xx7_xy
                         + "#" + user_name + "#" + __Price + "#" + count_cc.ToString() + "#"
                         + unit_xx + "#" + trancs_id_xy.Text;
                    // ValiData.CheckArgemData must accept the order key in xx1 before the price is
                    // checked. If it does not, nothing is sent, "下单信息不存在" is shown and the fields
                    // are still cleared.
                    if (validata.CheckArgemData(xx1_xy)) //如果下单信息不存在 禁止转让
                    {
                        getCodeMessage getcodemessage = new getCodeMessage();
                        if (getcodemessage.checkPrice(xy_settle_type.Text, xx5_xy.Substring(0, 2), __Price, xx2_xy.Split('/')[1]))
                        {
                            socketclient.ClientMethod(strXML + "#" + StockApp.SaveUserPass.UserName + "#" + StockApp.SaveUserPass.PassWd);
                        }
                        else
                        {
                            MessageBox.Show("输入的当前价格偏离市场行情!");
                        }
                    }
                    else
                    {
                        MessageBox.Show("下单信息不存在");
                    }
                    xx1.Text = "";
                    xx2.Text = "";
                    xx3.Text = "";
                    xx4.Text = "";
                    xx5.Text = "";
                    xx6.Text = "";
                    xx7.Text = "";
                    x_price.Text = "0";  //转让价格
                    x_sl.Text = "0";    //转让数量
                    trancs_id_xy.Text = "0";    //转让id初始化

                }
            }
            else if (xy_check2.Checked)
            {
                // Same inputs, checks and ValiData gate as the previous branch, but with prefix
                // "5" and a payment type.
                string xx1_xy, xx2_xy, xx3_xy, xx4_xy, xx5_xy, xx6_xy, xx7_xy, user_name, __Price, __count,pay_type;

                xx1_xy = xx1.Text;
                xx2_xy = xx2.Text;
                xx3_xy = xx4.Text;
                xx4_xy = xx5.Text;
                xx5_xy = xx3.Text;
                xx6_xy = xx6.Text;
                xx7_xy = xx7.Text;
                user_name = username.Text;
                __Price = x_price.Text;
                __count = x_sl.Text;
                float count_cc;
                if (xx1_xy == "")
                {
                    MessageBox.Show("请选择商品交易!");
                    return;
                }
                if (__Price == "" || !(float.TryParse(__Price, out float price_in) && price_in > 0))
                {
                    MessageBox.Show("请输入正确的价格!");
                    return;
                }
                if (__count == "" || !(float.TryParse(__count, out float count_in) && count_in > 0))
                {
                    MessageBox.Show("请输入正确的交易数量!");
                    return;
                }


                string bottpye = "";
                if (xbo.Checked)
                {
                    bottpye = "买入";
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }
                else if (xso.Checked)
                {
                    bottpye = "卖出";
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }
                count_cc = float.Parse(__count);
                string unit_xx = "1";
                string unit_xxType = xx_lb.Text.Split(' ')[0];
                if (xx_lb.Text != "吨")
                {
                    unit_xx = unit_xxType;
                }
                // The payment type comes from xy_payment_lab_bid; it is added to the confirmation
                // text and as the last field before the credentials.
                pay_type = xy_payment_lab_bid.Text;

                MessageBoxButtons btns = MessageBoxButtons.OKCancel;
                DialogResult string_btn = MessageBox.Show("商品名称：" + xx2_xy
                    + "   交易类型：" + bottpye + "  交收地：" + xx5_xy
                    + "  \n交收时间：" + xx7_xy + "\n下单价格："
                    + __Price + "  下单数量：" + __count + " 单位：" + xx_lb.Text + "\n支付方式："+pay_type, "交易信息", btns);
                if (string_btn == DialogResult.OK)
                {
                    ValiData validata = new ValiData();
                    // Same field order as the "xy" message, with prefix "5" and the payment type
                    // after trancs_id_xy.
                    string strXML = "5" + bottpye + "#" + xx1_xy + "#" + xx2_xy
                         + "#转让#" + xx4_xy + "#" + xx6_xy
                         + "#" + xx5_xy + "#" + xx7_xy
                         + "#" + user_name + "#" + __Price + "#" + count_cc.ToString() + "#"
                         + unit_xx + "#" + trancs_id_xy.Text + "#"+pay_type;
                    if (validata.CheckArgemData(xx1_xy)) //如果下单信息不存在 禁止转让
                    {
                        getCodeMessage getcodemessage = new getCodeMessage();
                        if (getcodemessage.checkPrice(xy_settle_type.Text, xx5_xy.Substring(0, 2), __Price, xx2_xy.Split('/')[1]))
                        {
                            socketclient.ClientMethod(strXML + "#" + StockApp.SaveUserPass.UserName + "#" + StockApp.SaveUserPass.PassWd);
                        }
                        else
                        {
                            MessageBox.Show("输入的当前价格偏离市场行情!");
                        }
                    }
                    else
                    {
                        MessageBox.Show("下单信息不存在");
                    }
                    xx1.Text = "";
                    xx2.Text = "";
                    xx3.Text = "";
                    xx4.Text = "";
                    xx5.Text = "";
                    xx6.Text = "";
                    xx7.Text = "";
                    x_price.Text = "0";  //转让价格
                    x_sl.Text = "0";    //转让数量
                    trancs_id_xy.Text = "0";    //转让id初始化

                }
            }
            else
            {
                // Fallback when no option above is checked: prefix "5" like the xy_check2 branch,
                // but without the ValiData gate and without a payment field.
                string xx1_xy, xx2_xy, xx3_xy, xx4_xy, xx5_xy, xx6_xy, xx7_xy, user_name, __Price, __count;

                xx1_xy = xx1.Text;
                xx2_xy = xx2.Text;
                xx3_xy = xx4.Text;
                xx4_xy = xx5.Text;
                xx5_xy = xx3.Text;
                xx6_xy = xx6.Text;
                xx7_xy = xx7.Text;
                user_name = username.Text;
                __Price = x_price.Text;
                __count = x_sl.Text;
                float count_cc;
                if (xx1_xy == "")
                {
                    MessageBox.Show("请选择订货进行转让!");
                    return;
                }
                if (__Price == "" || !(float.TryParse(__Price, out float price_in) && price_in > 0))
                {
                    MessageBox.Show("请输入正确的价格!");
                    return;
                }
                if (__count == "" || !(float.TryParse(__count, out float count_in) && count_in > 0))
                {
                    MessageBox.Show("请输入正确的交易数量!");
                    return;
                }
                string bottpye = "";
                if (xbo.Checked)
                {
                    bottpye = "买入";
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }
                else if (xso.Checked)
                {
                    bottpye = "卖出";
                    if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                    {
                        MessageBox.Show("输入数量必须小于等于交易数量");
                        return;
                    }
                }

                count_cc = float.Parse(__count);
                string unit_xx = "1";
                string unit_xxType = xx_lb.Text.Split(' ')[0];
                if (xx_lb.Text != "吨")
                {
                    unit_xx = unit_xxType;
                }

                MessageBoxButtons btns = MessageBoxButtons.OKCancel;
                DialogResult string_btn = MessageBox.Show("商品名称：" + xx2_xy + "   交易类型："
                    + bottpye + "  交收地：" + xx5_xy + "  交收时间：" + xx7_xy
                    + "\n下单价格：" + __Price + "  下单数量：" + __count + " 单位：" + xx_lb.Text, "交易信息", btns);
                if (string_btn == DialogResult.OK)
                {
                    // This message ends at trancs_id_xy; checkPrice alone decides whether it is
                    // sent.
                    string strXML = "5" + bottpye + "#" + xx1_xy + "#" + xx2_xy
                        + "#转让#" + xx4_xy + "#" + xx6_xy
                        + "#" + xx5_xy + "#" + xx7_xy
                        + "#" + user_name + "#" + __Price + "#" + count_cc.ToString() + "#"
                        + unit_xx + "#" + trancs_id_xy.Text;
                    getCodeMessage getcodemessage = new getCodeMessage();
                    if (getcodemessage.checkPrice(xy_settle_type.Text, xx5_xy.Substring(0, 2), __Price, xx2_xy.Split('/')[1]))
                    {
                        socketclient.ClientMethod(strXML + "#" + StockApp.SaveUserPass.UserName + "#" + StockApp.SaveUserPass.PassWd);
                    }
                    else
                    {
                        MessageBox.Show("输入的当前价格偏离市场行情!");
                    }
                    xx1.Text = "";
                    xx2.Text = "";
                    xx3.Text = "";
                    xx4.Text = "";
                    xx5.Text = "";
                    xx6.Text = "";
                    xx7.Text = "";
                    x_price.Text = "0";  //转让价格
                    x_sl.Text = "0";    //转让数量
                    trancs_id_xy.Text = "0";    //转让id初始化

                }
            }
        }

        /*
     * 重新下单
     * 
     * **/


        private void button2_Click(object sender, EventArgs e)
        {
            // Re-places an order from xx1..xx7, using each control in its own position, unlike the
            // crossed mapping in button1_Click. Price, quantity and the quantity cap are checked
            // the same way, but there is no checkPrice call, no credentials are appended, and the
            // form is not cleared afterwards.
            SocketClient socketclient = new SocketClient();
            string xx1_xy, xx2_xy, xx3_xy, xx4_xy, xx5_xy, xx6_xy, xx7_xy, user_name, __Price, __count;

            xx1_xy = xx1.Text;
            xx2_xy = xx2.Text;
            xx3_xy = xx3.Text;
            xx4_xy = xx4.Text;
            xx5_xy = xx5.Text;
            xx6_xy = xx6.Text;
            xx7_xy = xx7.Text;
            user_name = username.Text;
            __Price = x_price.Text;
            __count = x_sl.Text;

            if (xx1_xy == "")
            {
                MessageBox.Show("请选择订货进行转让!");
                return;
            }
            if (__Price == "" || !(float.TryParse(__Price, out float price_in) && price_in > 0))
            {
                MessageBox.Show("请输入正确的价格!");
                return;
            }
            if (__count == "" || !(float.TryParse(__count, out float count_in) && count_in > 0))
            {
                MessageBox.Show("请输入正确的交易数量!");
                return;
            }
            string bottpye = "";
            if (xbo.Checked)
            {
                bottpye = "买入";
                // The refusal text here is about transfer quantity versus order quantity, but the
                // check is the same: xx6 must be at least the entered count.
                if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                {
                    MessageBox.Show("转让数量必须小于等于订货量");
                    return;
                }
            }
            else if (xso.Checked)
            {
                bottpye = "卖出";
                if (Convert.ToSingle(xx6_xy) < Convert.ToSingle(__count))
                {
                    MessageBox.Show("转让数量必须小于等于订货量");
                    return;
                }
            }

            float count_cc = float.Parse(__count);
            // The unit field is always "1" in this message; lb_unit only changes the confirmation
            // text, where it directly follows the count.
            string unit_xx = "1";

            MessageBoxButtons btns = MessageBoxButtons.OKCancel;
            DialogResult string_btn = MessageBox.Show("商品名称：" + xx2_xy + "   商品类型：" + xx3_xy + "  交收地：" + xx4_xy
                + "  交收时间：" + xx7_xy + "\n下单价格：" + __Price + "  下单数量：" + __count + lb_unit.Text, "转让信息", btns);
            if (string_btn == DialogResult.OK)
            {
                // Order differs from button1_Click: after code and name come xx3, xx5, xx6, xx4
                // and xx7, with no "订立"/"转让" marker and no transfer id.
                string strXML = "5" + bottpye + "#" + xx1_xy + "#" + xx2_xy
                    + "#" + xx3_xy + "#" + xx5_xy
                    + "#" + xx6_xy + "#" + xx4_xy
                    + "#" + xx7_xy + "#" + user_name + "#" + __Price + "#" + count_cc.ToString() + "#"
                    + unit_xx;
                // The message is passed on exactly as built, with no '#'-separated user name and
                // password at the end.
                socketclient.ClientMethod(strXML);
            }
        }
        /*
        * 作用：生成一级菜单的代码，与原来结构一样
        * */
        private void lb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection fires this handler with index -1; returning early keeps g2's
            // items as they are in that case.
            if (lb.SelectedIndex < 0)
            {
                return;
            }
            string[] str1 = null;
            g2.SelectedIndex = -1;
            g2.Items.Clear();      //清空二级菜单

            // The selected item's text is the key into getCodeMessage.MyDic; its value is a run of
            // '@'-terminated records whose fields are separated by '#'.
            string hq_copy = getCodeMessage.MyDic[lb.SelectedItem.ToString()];
            str1 = hq_copy.Split('@');
            //菜单的显示
            if (str1 != null)
            {
                string[] str2 = null;
                g_1.Text = lb.SelectedItem.ToString();          //共享得到中类别
                // The loop stops before the last '@' piece, which is the empty text after the
                // final '@'. Each record needs at least four fields, and the third and fourth are
                // joined with no separator: "A#B#C#D@" gives the item "A--B--CD".
                for (int i = 0; i < str1.Length - 1; i++)
                {
                    str2 = str1[i].Split('#');
                    g2.Items.Add(str2[0] + "--" + str2[1] + "--" + str2[2] + str2[3]);
                }
            }
        }

        /*
         * 作用：查看经纪人报价查看
         * */
        public void ViewUserData()
        {


            // Syncs order_list_possio in place with CustomerCode.User_data instead of rebuilding
            // it. taskList gathers the keys (P1) in this snapshot: matching entries are updated,
            // new keys are added, and entries missing from the snapshot are removed at the end.
            List<ReciveData> taskList = new List<ReciveData>();
            string hq_data = CustomerCode.User_data;
            ReciveData reciveData;



            //客户
            if (hq_data == "" || hq_data == null)
            {
                // With no data, taskList stays empty, so no lookup finds a match and every entry
                // of order_list_possio is removed.
                for (int i = order_list_possio.Count - 1; i >= 0; i--)
                {
                    reciveData = taskList.Where(x => x.P1 == order_list_possio[i].P1).FirstOrDefault();
                    if (reciveData == null)
                    {
                        order_list_possio.RemoveAt(i);
                    }
                }
            }
            else
            {
                // Records are '@'-terminated and the piece after the last '@' is skipped. Each
                // record needs at least 16 '#'-separated fields, since indexes up to 15 are read.
                string[] stringHqArray = hq_data.Split('@');
                //数据添加进List
                for (int ii = 0; ii < stringHqArray.Length - 1; ii++)
                {

                    string[] hq_str_item = stringHqArray[ii].Split('#');
                    // The binding is set only when there is data, and it is set on every record;
                    // the empty-data path above never touches it.
                    order_list_datasource.DataSource = order_list_possio;
                    var temp_xx = "吨";
                    string price_str = "竞价委托";
                    // An existing entry is matched by field 0. Only P3 (field 2), P7 (field 11)
                    // and P8 (field 10) are refreshed, and the rest keep the values they had when
                    // first added.
                    reciveData = order_list_possio.Where(x => x.P1 == hq_str_item[0]).FirstOrDefault();
                    if (reciveData != null)
                    {
                        reciveData.P3 = hq_str_item[2];                    //可用定货数量

                        reciveData.P7 = hq_str_item[11];                    //可用定货量

                        reciveData.P8 = hq_str_item[10];                    //可用定货量
                    }
                    else
                    {
                        // Field 12 is the tons per container: "1" keeps "吨", and for example "25"
                        // becomes "25 吨/柜". It is only computed for new entries, so an updated
                        // entry keeps its original P9.
                        if (hq_str_item[12] != "1")
                            temp_xx = hq_str_item[12] + " 吨/柜";
                        order_list_possio.Add(new ReciveData
                        {
                            P1 = hq_str_item[0],
                            P12 = price_str,
                            P2 = hq_str_item[1],         //   订单类别 买卖
                            P3 = hq_str_item[2],         //  订单名称
                            P4 = hq_str_item[3],         //  订单区域
                            P5 = hq_str_item[4],         //  订单价格
                            P6 = hq_str_item[6],         //  订单数量
                            P10 = hq_str_item[13],        //    订单交收日期
                            P7 = hq_str_item[11],         //  可用定货量
                            P8 = hq_str_item[10],  //  可用转让量
                            P9 = temp_xx,         //  单位
                            P13 = hq_str_item[14],       //  coderule
                            P14 = hq_str_item[15]}     //  商品性质
                            );
                    }

                    // Every record is added here, matched or new, because the removal pass below
                    // only needs its P1 key.
                    taskList.Add(new ReciveData
                    {
                        P1 = hq_str_item[0],
                        P12 = price_str,
                        P2 = hq_str_item[1],         //   订单类别 买卖
                        P3 = hq_str_item[2],         //  订单名称
                        P4 = hq_str_item[3],         //  订单区域
                        P5 = hq_str_item[4],         //  订单价格
                        P6 = hq_str_item[6],         //  订单数量
                        P10 = hq_str_item[13],        //    订单交收日期
                        P7 = hq_str_item[11],         //  可用定货量
                        P8 = hq_str_item[10],  //  可用转让量
                        P9 = temp_xx,         //  单位
                        P13 = hq_str_item[14],       //  coderule
                        P14 = hq_str_item[15]   //  商品性质
                    });

                }

                // Walking backwards lets RemoveAt drop an entry without shifting the indexes of
                // entries not yet visited; an entry whose P1 is absent from this snapshot is
                // removed.
                for (int i = order_list_possio.Count - 1; i >= 0; i--)
                {
                    reciveData = taskList.Where(x => x.P1 == order_list_possio[i].P1).FirstOrDefault();
                    if (reciveData == null)
                    {
                        order_list_possio.RemoveAt(i);
                    }
                }

            }
        }

    }
}
