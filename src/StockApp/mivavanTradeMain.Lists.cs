/*
 * Keeps several bound lists in step with '@'-separated, '#'-delimited feed strings held in
 * CustomerCode, and handles the trading form's events. A refresh splits its feed into records and
 * matches each one to an existing row by a key field. It then updates that row in place or appends
 * a new one. The agreement, summary and order refreshes also collect the keys seen in the pass and
 * remove rows whose key did not appear, so the bound list follows the feed while keeping its row
 * objects. The handlers switch the order-entry panel between modes, reset inputs, open a product
 * dialog, format picked dates and end the process when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace StockApp
{
    public partial class mivavanTradeMain : Form
    {
        /// <summary>
        /// 交易视图数据加载
        /// </summary>
        /// <param name="type"></param>
        public void ViewTransAtionData(String type)
        {
            // Rebuilds trade-view rows from CustomerCode.Trans_data. This local list stays empty
            // throughout, so no lookup against it ever finds a row.
            List<ReciveData> clone_trancs_list_possio = new List<ReciveData>();

            string feed = CustomerCode.Trans_data;
            if (feed == null || feed == "")
            {
                // Walking backwards lets RemoveAt run without skipping the element that slides
                // into the freed index. Because the comparison list is empty, every row is
                // removed, so an empty or null feed empties the view.
                for (int i = trancs_list_possio.Count - 1; i >= 0; i--)
                {
                    var row = trancs_list_possio[i];
                    ReciveData find_n = clone_trancs_list_possio
                    .Where(p => p.P1 == row.P1)
                    .FirstOrDefault();

                    if (find_n == null)
                    {
                        trancs_list_possio.RemoveAt(i);
                    }
                }
            }
            else
            {
                string[] Split_str = feed.Split('@');
                // Records end with '@', so the loop stops before the last split segment, which is
                // the empty text after the final separator. For example, "a#b@c#d@" gives three
                // segments and two records.
                for (int i = 0; i < Split_str.Length - 1; i++)
                {
                    string[] hq_str_item = Split_str[i].Split('#');
                    String Pclass = "协议";
                    // A record whose field 15 starts with "P" is labelled 竞价, and any other record
                    // is labelled 协议. An empty field 15 makes Substring throw
                    // ArgumentOutOfRangeException.
                    if (hq_str_item[15].Substring(0, 1) == "P")
                    {
                        Pclass = "竞价";
                    }
                    String sysUnit = " 吨";

                    // An existing row is matched by comparing its P12 with field 13 of the record.
                    var row = trancs_list_possio
                        .Where(p => p.P12 == hq_str_item[13])
                        .FirstOrDefault();

                    if (row != null)
                    {
                        // For a known row only P3 is refreshed. The text goes through float.Parse
                        // and back to a string, so "12.50" is stored as "12.5". A non-numeric
                        // field throws FormatException and stops the pass.
                        row.P3=float.Parse(hq_str_item[2])+"";
                    }
                    else
                    {
                        // A new row needs at least 20 '#' fields, up to index 19, or the indexer
                        // throws IndexOutOfRangeException. P9 takes the fixed unit text rather
                        // than a feed field.
                        trancs_list_possio.Add(new ReciveData
                        {
                            P14 = Pclass,
                            P15 = hq_str_item[16],
                            P1 = hq_str_item[0],
                            P2 = hq_str_item[1],
                            P3 = hq_str_item[2],
                            P4 = hq_str_item[3],
                            P5 = hq_str_item[4],
                            P12 = hq_str_item[13],
                            P6 = hq_str_item[5],
                            P10 = hq_str_item[11],
                            P11 = hq_str_item[12],
                            P7 = hq_str_item[6],
                            P8 = hq_str_item[7],
                            P9 = sysUnit,
                            P13 = hq_str_item[14],
                            P16 = hq_str_item[17],
                            P17 = hq_str_item[18],
                            P18 = hq_str_item[19],
                        });
                    }
                }
            }
            // This is assigned on every call, including after an empty feed, so the grid always
            // points at the shared list.
            this.trancs_list_datasource.DataSource = trancs_list_possio;
        }
        /// <summary>
        /// 交易视图数据加载(协议)
        /// </summary>
        /// <param name="type"></param>
        public void ViewAGREEMENT_BARGAINData(String type)
        {
            // Mirrors the user's agreement bids from CustomerCode.ArgemHqBidByUserStr, keyed by
            // field 1, which is stored in P11. Every record that is not cancelled adds its key to
            // this local list, so the final pass can prune every other row.
            List<ReciveData> clone_trancs_list_possio = new List<ReciveData>();
       
           string feed = CustomerCode.ArgemHqBidByUserStr;
            // Only null counts as no data here. An empty string falls to the else branch, splits
            // into one segment and runs no records, so the final pass empties the list just the
            // same.
            if (feed == null)
            {
                // With the comparison list still empty, this loop removes every row, and the pass
                // after the if/else finds nothing left.
                for (int i = ArgemHqBid_list_possio.Count - 1; i >= 0; i--)
                {
                    var row = ArgemHqBid_list_possio[i];
                    ReciveData find_n = clone_trancs_list_possio
                    .Where(p => p.P11 == row.P11)
                    .FirstOrDefault();

                    if (find_n == null)
                    {
                        ArgemHqBid_list_possio.RemoveAt(i);
                    }
                }
            }
            else
            {
                string[] Split_str = feed.Split('@');
                // The list is bound before parsing, so the grid follows it while rows are added.
                this.ArgemHqBid_list_datasource.DataSource = ArgemHqBid_list_possio;
                for (int i = 0; i < Split_str.Length -1 ; i++)
                    {
                        string[] hq_str_item = Split_str[i].Split('#');
                       // Records whose status field 7 reads 已撤单 are skipped and never reach the
                       // comparison list, so a row already shown for that key is removed by the
                       // final pass.
                       if (hq_str_item[7] != "已撤单")
                        {
                            
                            String sysUnit = " 吨";
                            String sysDire = "买入";

                            var row = ArgemHqBid_list_possio
                    .Where(p => p.P11 == hq_str_item[1])
                    .FirstOrDefault();

                            if (row != null)
                            {
                               // For a known key only the status text P8 is replaced. Direction,
                               // unit and the other fields keep the values from when the row was
                               // first added.
                               row.P8 = hq_str_item[7]; 
                            }
                            else
                            {

                                // Direction is shown from the other side: field 5 "买入" becomes 卖出,
                                // and anything else becomes 买入.
                                if (hq_str_item[5] == "买入")
                                    sysDire = "卖出";
                                // A lot size other than "1" in field 11 changes the unit label,
                                // e.g. "20" gives "20 吨/柜", while "1" keeps " 吨".
                                if (hq_str_item[11] != "1")
                                {
                                    sysUnit = hq_str_item[11] + " 吨/柜";
                                }
                                // A new row reads fields up to index 14, so its record needs at
                                // least 15 '#' fields.
                                ArgemHqBid_list_possio.Add(new ReciveData
                                {
                                    P1 = hq_str_item[14],
                                    P2 = hq_str_item[8],
                                    P3 = hq_str_item[2],
                                    P4 = hq_str_item[3],
                                    P5 = hq_str_item[6],
                                    P6 = hq_str_item[4],
                                    P7 = sysDire,
                                    P8 = hq_str_item[7],
                                    P9 = hq_str_item[10],
                                    P10 = sysUnit,
                                    P11 = hq_str_item[1],
                                    P12 = hq_str_item[9],
                                });
                            }
                            // Only P11 of these copies is read later, so the default direction and
                            // unit they carry for an already-known row have no effect.
                            clone_trancs_list_possio.Add(new ReciveData
                            {
                                P1 = hq_str_item[14],
                                P2 = hq_str_item[8],
                                P3 = hq_str_item[2],
                                P4 = hq_str_item[3],
                                P5 = hq_str_item[6],
                                P6 = hq_str_item[4],
                                P7 = sysDire,
                                P8 = hq_str_item[7],
                                P9 = hq_str_item[10],
                                P10 = sysUnit,
                                P11 = hq_str_item[1],
                                P12 = hq_str_item[9],
                            });
                        }
                    }
            }
     
            // Backward pass: any row whose P11 did not appear among this feed's non-cancelled
            // records is removed, and this is the only way rows leave the view.
            for (int i = ArgemHqBid_list_possio.Count - 1; i >= 0; i--)
            {
                var row = ArgemHqBid_list_possio[i];
                ReciveData find_n = clone_trancs_list_possio
                .Where(p => p.P11 == row.P11)
                .FirstOrDefault();

                if (find_n == null)
                {
                    ArgemHqBid_list_possio.RemoveAt(i);
                }
            }
        }

        private void g2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (g2.SelectedIndex < 0)
            {
            }
            else
            {
                // The last five characters of the selected item go into g_1_1, so "ABC12345" gives
                // "12345". An item shorter than five characters makes Substring throw.
                int n = g2.SelectedItem.ToString().Length;
                int count = n - 5;
                string value = g2.SelectedItem.ToString().Substring(count, 5);
                g_1_1.Text = value;
            }
        }

        private void pp_TextChanged(object sender, EventArgs e)
        {
        }

        private void g4_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception raised while resetting is caught and discarded, so the controls after
            // the failing step keep their old values.
            try
            {
                // A selection of -1, as set by biao_CheckedChanged, changes nothing. Any real pick
                // resets price and quantity to zero, unchecks buy and sell, hides the unit picker
                // and sets the multiplier back to "1".
                if (g4.SelectedIndex == -1)
                {
                }
                else
                {
                    p_mount.Size = new System.Drawing.Size(80, 21);
                    unit_lb.Visible = true;
                    unitq.Visible = false;
                    p_price.Text = "0";
                    p_mount.Text = "0";
                    b.Checked = false;
                    s.Checked = false;
                    // If this changes the selection, unitq_SelectedIndexChanged runs and returns
                    // early on the null item, so the "1" written next is the value that stands.
                    unitq.SelectedIndex = -1;
                    unit_lb_check.Text = "1";
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void mivavanTradeMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Environment.Exit ends the whole process with code 0, not only this form, so closing
            // the main window quits the application.
            System.Environment.Exit(0);
        }

        private void mivavanTradeMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exiting while the form is still closing ends the process before FormClosed is
            // raised.
            System.Environment.Exit(0);
        }

        private void listViewNF4_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click re-runs the trade refresh from CustomerCode.Trans_data.
            ViewTransAtionData("竞价");
        }

        private void listViewNF6_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ViewTransAtionData("挂单");
        }
        private void hq_list_DoubleClick(object sender, MouseEventArgs e)
        {
            // Clearing panel15 and adding tabControl1 leaves the tab control as the panel's only
            // child. Controls.Clear detaches the old children without disposing them.
            panel15.Controls.Clear();
            panel15.Controls.Add(this.tabControl1);
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the ProductCode dialog closes. Menu items 1 to 4 all open
            // this same dialog.
            FindForm.ProductCode pc = new FindForm.ProductCode();
            pc.ShowDialog();
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FindForm.ProductCode pc = new FindForm.ProductCode();
            pc.ShowDialog();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            FindForm.ProductCode pc = new FindForm.ProductCode();
            pc.ShowDialog();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            FindForm.ProductCode pc = new FindForm.ProductCode();
            pc.ShowDialog();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
             // Index 0 selects the first tab page.
             tabControl1.SelectedIndex = 0;
        }

        private void button5_Click(object sender, EventArgs e)
        {

        }
        public void sumHq()
        {
            // Refreshes the market summary list from CustomerCode.SumStr. Known rows are updated
            // in place, new rows are appended, and rows whose key is absent from this pass are
            // removed.
            List<main_hq> clone_sum_list_possio = new List<main_hq>();
          
            string feed = CustomerCode.SumStr;
            // A null or empty feed leaves the summary list as it is, whereas the other refreshes
            // empty their lists in that case.
            if (feed == null || feed == "")
            {
            }
            else
            {
                string[] Split_str = feed.Split('@');
                string rowKey = "";

                // The trailing empty segment after the last '@' is skipped, and each record needs
                // at least 15 '#' fields.
                for (int i = 0; i < Split_str.Length - 1; i++)
                {
                    string[] hq_str_item = Split_str[i].Split('#');
                    rowKey = hq_str_item[0] + hq_str_item[1] + hq_str_item[2] + hq_str_item[14];

                    // The binding is set inside the loop, so this method assigns it only when the
                    // feed holds at least one record.
                    this.sum_list_datasource.DataSource = sum_list_possio;
                    // A row matches on its key M16, wherever the record now stands. M16 is fields
                    // 0, 1, 2 and 14 joined with no separator, so "A","B","C","D" gives "ABCD".
                    var row = this.sum_list_possio
                        .Where(p => p.M16 == rowKey)
                        .FirstOrDefault();

                    if (row != null)
                    {
                        if (hq_str_item[9] != null)
                        {
                            row.M4 = float.Parse(hq_str_item[9]);
                        }
                        // A non-numeric field makes float.Parse throw FormatException. Rows
                        // already updated in this pass stay changed, and the pruning pass is not
                        // reached.
                        row.M5 = float.Parse(hq_str_item[10]);
                        row.M6 = float.Parse(hq_str_item[5]);
                        row.M7 = float.Parse(hq_str_item[7]);
                        row.M8 = float.Parse(hq_str_item[12]);
                        row.M9 = float.Parse(hq_str_item[13]);
                        row.M10 = float.Parse(hq_str_item[3]);
                        row.M11 = float.Parse(hq_str_item[4]);
                        // M12 is field 3 added to itself, so "2.5" gives 5.
                        row.M12 = float.Parse(hq_str_item[3]) + float.Parse(hq_str_item[3]);
                        row.M13 = float.Parse(hq_str_item[11]);
                    }
                    else
                    {
                        // M1 stores the record's position in the feed only when the row is
                        // created. Later passes do not renumber it.
                        sum_list_possio.Add(
                                    new main_hq
                                    {
                                        M1 = i,
                                        M2 = hq_str_item[2],
                                        M3 = hq_str_item[0],
                                        M14 = hq_str_item[1],
                                        M15=hq_str_item[14],
                                        M4 = float.Parse(hq_str_item[9]),
                                        M5 = float.Parse(hq_str_item[10]),
                                        M6 = float.Parse(hq_str_item[5]),
                                        M7 = float.Parse(hq_str_item[7]),
                                        M8 = float.Parse(hq_str_item[12]),
                                        M9 = float.Parse(hq_str_item[13]),
                                        M10 = float.Parse(hq_str_item[3]),
                                        M11 = float.Parse(hq_str_item[4]),
                                        M12 = float.Parse(hq_str_item[3]) + float.Parse(hq_str_item[3]),
                                        M13 = float.Parse(hq_str_item[11]),
                                        M16=rowKey,
                                    }
                            );
                    }

                    // This copy parses the same fields again, but the pruning pass reads only its
                    // M16 key.
                    clone_sum_list_possio.Add(
                                    new main_hq
                                    {
                                        M1 = i,
                                        M2 = hq_str_item[2],
                                        M3 = hq_str_item[0],
                                        M14 = hq_str_item[1],
                                        M15 = hq_str_item[14],
                                        M4 = float.Parse(hq_str_item[9]),
                                        M5 = float.Parse(hq_str_item[10]),
                                        M6 = float.Parse(hq_str_item[5]),
                                        M7 = float.Parse(hq_str_item[7]),
                                        M8 = float.Parse(hq_str_item[12]),
                                        M9 = float.Parse(hq_str_item[13]),
                                        M10 = float.Parse(hq_str_item[3]),
                                        M11 = float.Parse(hq_str_item[4]),
                                        M12 = float.Parse(hq_str_item[3]) + float.Parse(hq_str_item[3]),
                                        M13 = float.Parse(hq_str_item[11]),
                                        M16=rowKey,
                                    }
                            );
                }

                // Backward removal keeps indices valid. A row whose M16 did not occur in this feed
                // is dropped.
                for (int i = sum_list_possio.Count - 1; i >= 0; i--)
                {
                    var row = sum_list_possio[i];
                    main_hq find_n = clone_sum_list_possio
                    .Where(p => p.M16 == row.M16)
                    .FirstOrDefault();

                    if (find_n == null)
                    {
                        sum_list_possio.RemoveAt(i);
                    }
                }
            }
        }
        public void gzce_sumHq()
        {
            // Holds the keys of this pass, and only their M16 values are compared when pruning.
            List<main_hq> clone_sum_list_possio = new List<main_hq>();

            // Same parsing and matching as sumHq, but it reads the SumStr_Weltevo feed and fills the
            // weltevo list and the gzce binding.
            string feed = CustomerCode.SumStr_Weltevo;
            // A null or empty feed leaves sum_list_possio_weltevo unchanged.
            if (feed == null || feed == "")
            {
            }
            else
            {
                string[] Split_str = feed.Split('@');
                string rowKey = "";

                for (int i = 0; i < Split_str.Length - 1; i++)
                {
                    string[] hq_str_item = Split_str[i].Split('#');
                    rowKey = hq_str_item[0] + hq_str_item[1] + hq_str_item[2] + hq_str_item[14];

                    // The binding is set inside the loop, so only a feed with at least one record
                    // assigns the gzce binding.
                    this.sum_list_datasource_gzce.DataSource = sum_list_possio_weltevo;
                    // A row matches on the joined key from fields 0, 1, 2 and 14.
                    var row = this.sum_list_possio_weltevo
                        .Where(p => p.M16 == rowKey)
                        .FirstOrDefault();

                    if (row != null)
                    {
                        if (hq_str_item[9] != null)
                        {
                            row.M4 = float.Parse(hq_str_item[9]);
                        }
                        // A parse failure throws FormatException mid-pass, which leaves earlier
                        // updates in place and skips the removal pass.
                        row.M5 = float.Parse(hq_str_item[10]);
                        row.M6 = float.Parse(hq_str_item[5]);
                        row.M7 = float.Parse(hq_str_item[7]);
                        row.M8 = float.Parse(hq_str_item[12]);
                        row.M9 = float.Parse(hq_str_item[13]);
                        row.M10 = float.Parse(hq_str_item[3]);
                        row.M11 = float.Parse(hq_str_item[4]);
                        // Field 3 is doubled, so "3.25" gives 6.5.
                        row.M12 = float.Parse(hq_str_item[3]) + float.Parse(hq_str_item[3]);
                        row.M13 = float.Parse(hq_str_item[11]);
                    }
                    else
                    {
                        // M1 is the record index at creation time and is not updated later.
                        sum_list_possio_weltevo.Add(
                                    new main_hq
                                    {
                                        M1 = i,
                                        M2 = hq_str_item[2],
                                        M3 = hq_str_item[0],
                                        M14 = hq_str_item[1],
                                        M15 = hq_str_item[14],
                                        M4 = float.Parse(hq_str_item[9]),
                                        M5 = float.Parse(hq_str_item[10]),
                                        M6 = float.Parse(hq_str_item[5]),
                                        M7 = float.Parse(hq_str_item[7]),
                                        M8 = float.Parse(hq_str_item[12]),
                                        M9 = float.Parse(hq_str_item[13]),
                                        M10 = float.Parse(hq_str_item[3]),
                                        M11 = float.Parse(hq_str_item[4]),
                                        M12 = float.Parse(hq_str_item[3]) + float.Parse(hq_str_item[3]),
                                        M13 = float.Parse(hq_str_item[11]),
                                        M16 = rowKey,
                                    }
                            );
                    }

                    clone_sum_list_possio.Add(
                                    new main_hq
                                    {
                                        M1 = i,
                                        M2 = hq_str_item[2],
                                        M3 = hq_str_item[0],
                                        M14 = hq_str_item[1],
                                        M15 = hq_str_item[14],
                                        M4 = float.Parse(hq_str_item[9]),
                                        M5 = float.Parse(hq_str_item[10]),
                                        M6 = float.Parse(hq_str_item[5]),
                                        M7 = float.Parse(hq_str_item[7]),
                                        M8 = float.Parse(hq_str_item[12]),
                                        M9 = float.Parse(hq_str_item[13]),
                                        M10 = float.Parse(hq_str_item[3]),
                                        M11 = float.Parse(hq_str_item[4]),
                                        M12 = float.Parse(hq_str_item[3]) + float.Parse(hq_str_item[3]),
                                        M13 = float.Parse(hq_str_item[11]),
                                        M16 = rowKey,
                                    }
                            );
                }

                // Rows in the weltevo list whose key is not in this pass are removed.
                for (int i = sum_list_possio_weltevo.Count - 1; i >= 0; i--)
                {
                    // A row is removed when no record collected in this pass carries its M16.
                    var row = sum_list_possio_weltevo[i];
                    main_hq find_n = clone_sum_list_possio
                    .Where(p => p.M16 == row.M16)
                    .FirstOrDefault();

                    if (find_n == null)
                    {
                        sum_list_possio_weltevo.RemoveAt(i);
                    }
                }
            }
        }
        private void unitq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting unitq.SelectedIndex to -1 elsewhere raises this handler with no item, so it
            // returns before reading any text.
            if (unitq.SelectedItem == null)
            {
                return;
            }
            String unit = unitq.SelectedItem.ToString();
            // The multiplier is the text before the first space, so "20 吨/柜" writes "20" into
            // unit_lb_check.
            String[] u = unit.Split(' ');

            unit_lb_check.Text = u[0];
        }

		public void OrderGoods(){
            // Mirrors order entries from CustomerCode.Order_goods, keyed by field 0, which is
            // stored in OrderGoods1. Only records that pass the field 3 filter add their key here.
            List<OrderGoods> clone_order_goods_possio = new List<OrderGoods>();

            string feed = CustomerCode.Order_goods;
            // For a null or empty feed the comparison list is empty, so the backward loop removes
            // every order row.
            if (feed == ""|| feed ==null)
            {
                for (int i = order_goods_possio.Count - 1; i >= 0; i--)
                {
                    var row = order_goods_possio[i];
                    OrderGoods find_n = clone_order_goods_possio
                    .Where(p => p.OrderGoods1 == row.OrderGoods1)
                    .FirstOrDefault();

                    if (find_n == null)
                    {
                        order_goods_possio.RemoveAt(i);
                    }
                }
            }
            else
            {
                string[] Split_str = feed.Split('@');
                // The trailing '@' segment is skipped. A record that passes the filter needs at
                // least 24 '#' fields, up to index 23.
                for (int i = 0; i < Split_str.Length - 1; i++)
                {
                    string[] hq_str_item = Split_str[i].Split('#');

                    // A field 3 equal to "0" excludes the record from both lists, so an existing
                    // row with that key is removed by the final pass.
                    if (hq_str_item[3] != "0")
                    {
                        // The binding is set only once some record passes the filter.
                        this.order_goods_datasource.DataSource = order_goods_possio;
                        String sysUnit = " 吨";
                        String Pclass = "协议";

                        var row = order_goods_possio
                    .Where(p => p.OrderGoods1 == hq_str_item[0])
                    .FirstOrDefault();

                        if (row != null)
                        {
                            // A known row gets fields 3, 9, 15, 17 and 18 refreshed. Its unit and
                            // type labels stay as they were first built.
                            row.OrderGoods3 = hq_str_item[3];
                            row.OrderGoods7 = hq_str_item[9];
                            row.OrderGoods9 = hq_str_item[15];
                            row.OrderGoods14 = hq_str_item[17];
                            row.OrderGoods15 = hq_str_item[18];
                        }
                        else
                        {
                            // A lot size in field 5 other than "1" gives a label such as "20 吨/柜",
                            // and otherwise the label stays " 吨".
                            if (hq_str_item[5] != "1")
                            {
                                String unitstr = "柜";
                                sysUnit = hq_str_item[5] + " 吨/" + unitstr;
                            }
                            // Field 14 starting with "P" marks the order 竞价, and otherwise it is
                            // 协议. An empty field 14 makes Substring throw.
                            if (hq_str_item[14].Substring(0, 1).Equals("P"))
                            {
                                Pclass = "竞价";
                            }
                            order_goods_possio.Add(
                                        new OrderGoods
                                        {

                                            OrderGoods1 = hq_str_item[0],
                                            OrderGoods2 = hq_str_item[2],
                                            OrderGoods3 = hq_str_item[3],
                                            OrderGoods4 = hq_str_item[4],
                                            OrderGoods5 = hq_str_item[6],
                                            OrderGoods6 = hq_str_item[8],
                                            OrderGoods7 = hq_str_item[9],
                                            OrderGoods8 = hq_str_item[7],
                                            OrderGoods9 = hq_str_item[15],
                                            OrderGoods10 = sysUnit,
                                            OrderGoods11 = hq_str_item[13],
                                            OrderGoods12 = Pclass,
                                            OrderGoods13 = hq_str_item[16],
                                            OrderGoods14 = hq_str_item[17],
                                            OrderGoods15 = hq_str_item[18],
                                            OrderGoods16 = hq_str_item[19],
                                            OrderGoods17 = hq_str_item[20],
                                            OrderGoods18 = hq_str_item[21],
                                            OrderGoods19 = hq_str_item[22],
                                            OrderGoods20 = hq_str_item[23],
                                        }
                                );
                        }
                        // Only OrderGoods1 of these copies is compared when pruning.
                        clone_order_goods_possio.Add(
                                                new OrderGoods
                                                {

                                                    OrderGoods1 = hq_str_item[0],
                                                    OrderGoods2 = hq_str_item[2],
                                                    OrderGoods3 = hq_str_item[3],
                                                    OrderGoods4 = hq_str_item[4],
                                                    OrderGoods5 = hq_str_item[6],
                                                    OrderGoods6 = hq_str_item[8],
                                                    OrderGoods7 = hq_str_item[9],
                                                    OrderGoods8 = hq_str_item[7],
                                                    OrderGoods9 = hq_str_item[15],
                                                    OrderGoods10 = sysUnit,
                                                    OrderGoods11 = hq_str_item[13],
                                                    OrderGoods12 = Pclass,
                                                    OrderGoods13 = hq_str_item[16],
                                                    OrderGoods14 = hq_str_item[17],
                                                    OrderGoods15 = hq_str_item[18],
                                                    OrderGoods16 = hq_str_item[19],
                                                    OrderGoods17 = hq_str_item[20],
                                                    OrderGoods18 = hq_str_item[21],
                                                    OrderGoods19 = hq_str_item[22],
                                                    OrderGoods20 = hq_str_item[23],
                                                }
                                );

                    }
                }
         
               

                   // Removes, from the end backwards, each row whose key is not among the records
                   // that passed the filter in this feed.
                   for (int i = order_goods_possio.Count - 1; i >= 0; i--)
                    {
                        var row = order_goods_possio[i];
                        OrderGoods find_n = clone_order_goods_possio
                        .Where(p => p.OrderGoods1 == row.OrderGoods1)
                        .FirstOrDefault();

                        if (find_n == null)
                        {
                            order_goods_possio.RemoveAt(i);
                        }
                    }
              }
		}

        private void tong_CheckedChanged(object sender, EventArgs e)
        {
            // Runs whenever the check state changes, in either direction. It clears both product
            // lists, fills lb with six fixed general product names and shows genal_order in the
            // trade area.
            lb.Items.Clear();
            g2.Items.Clear();
            object[] code_title_customer = { "电石法PVC(通用)", "乙烯法PVC(通用)", "聚丙烯PP(通用)", "聚乙烯PE(通用)", "PP(通用)", "PVC(通用)" };
            lb.Items.AddRange(code_title_customer);
            trade_form.Controls.Clear();
            trade_form.Controls.Add(this.genal_order);
            // Selecting index 0 needs at least one item in genal_model and genal_unit, or it
            // throws ArgumentOutOfRangeException.
            genal_model.SelectedIndex = 0;

            genal_unit.SelectedIndex = 0;
            // Buy, sell and both settlement options are enabled and unchecked, so the user must
            // pick them again.
            s.Enabled = true;
            s.Checked = false;
            b.Checked = false;
            b.Enabled = true;
            settle_l.Enabled = true;
            settle_l.Checked = false;
            settle_o.Enabled = true;
            settle_o.Checked = false;

        }

        private void biao_CheckedChanged(object sender, EventArgs e)
        {
            // Only the change to checked does anything; unchecking leaves the form as it is.
            if (biao.Checked)
            {
                // L_trancs and bid_check are unchecked and disabled while this mode is selected.
                L_trancs.Checked = false;
                L_trancs.Enabled = false;
                bid_check.Checked = false;
                bid_check.Enabled = false;
                trade_form.Controls.Clear();
                trade_form.Controls.Add(this.groupBox3);
                lb.Enabled = true;
                g2.Enabled = true;
                unitq.Enabled = true;
                g4.Enabled = true;
                settle_o.Enabled = true;
                // In this mode settlement is fixed to settle_o, which is checked and enabled while
                // settle_l is disabled.
                settle_o.Checked = true;
                settle_l.Enabled = false;
                settle_l.Checked = false;
                g9.Enabled = true;
                g9.Text = "";
                p_price.Text = "0";
                p_mount.Text = "0";
                order_goods_id.Text = "0";
                unit_lb.Text = "吨";
                s.Enabled = true;
                s.Checked = false;
                b.Checked = false;
                b.Enabled = true;
                // Clearing g4 raises its handler only if the index changes, and that handler does
                // nothing for -1, so the resets made here are kept.
                g4.SelectedIndex = -1;
                unit_lb_check.Text = "1";
                lb.Items.Clear();
                g2.Items.Clear();
                // Product names come from CustomerCode.code_title_customer split on '#', so a
                // trailing '#' adds an empty item. The string[] fits object[] through array
                // covariance.
                object[] code_title_customer = CustomerCode.code_title_customer.Split('#');
                lb.Items.AddRange(code_title_customer);
            }

        }

        private void f_m1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The picker's current value is written back as a four-digit year, month and day
            // joined by hyphens.
            startTextFunds.Text = startTextFunds.Value.ToString("yyyy-MM-dd");
        }

        private void trade2_DoubleClick(object sender, EventArgs e)
        {

        }

        private void trade_t1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // trade1's own value is written back in the same year-month-day format.
            trade1.Text = trade1.Value.ToString("yyyy-MM-dd");
        }

        private void trade_t2_DateSelected(object sender, DateRangeEventArgs e)
        {
            trade2.Text = trade2.Value.ToString("yyyy-MM-dd");
        }

        private void order_t_DateSelected(object sender, DateRangeEventArgs e)
        {
            order1.Text = order1.Value.ToString("yyyy-MM-dd");
        }

        private void settle_t1_DateSelected(object sender, DateRangeEventArgs e)
        {
            settle1.Text = settle1.Value.ToString("yyyy-MM-dd");
        }

        private void settle_t2_DateSelected(object sender, DateRangeEventArgs e)
        {
            settle2.Text = settle2.Value.ToString("yyyy-MM-dd");
        }

        
        private void xx_order_list_sublist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, the count is zero and key_sub_xy2 keeps the previous
            // key.
            if (xx_order_list_sublist.SelectedIndices != null && xx_order_list_sublist.SelectedIndices.Count > 0)
            {
                // This local s hides the form's s field inside the block.
                ListView.SelectedIndexCollection s = xx_order_list_sublist.SelectedIndices;
                // The key is the first column text of the first selected item, and any further
                // selected items are ignored.
                string key_xy2 = xx_order_list_sublist.Items[s[0]].SubItems[0].Text;
                key_sub_xy2 = key_xy2;
            }
        }
    }
}
