/*
 * Runs the main trading window: it pulls delimited listing, bid, order and index strings from
 * ServerData and CustomerCode, parses them and keeps a set of binding collections and list views
 * in step with the server. Each text record is split first on '@' into records and then on '#'
 * into positional fields. The bound collections are updated in place, with matching rows changed,
 * new rows added and missing rows removed, rather than rebuilt, so grids bound to them keep their
 * rows between refreshes. timer1_Tick drives the periodic refresh and calls the loaders in a fixed
 * order. The form load event runs the first pass and sets up the menu and context menu.
 */
using StockApp.Entity;
using StockApp.FindForm;
using StockApp.tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using StockApp.controls;

namespace StockApp
{
    public partial class mivavanTradeMain : Form
    {

        /// <summary>
        /// Buy-side listings keyed by O_buy_xh, filled by InitData; InitData_buy binds the
        /// sell_position grid to this collection.
        /// </summary>
        public BindingCollection<Position> positions = new BindingCollection<Position>();
        /// <summary>
        /// Sell-side listings keyed by O_buy_xh and Lx, filled by InitData_buy; InitData binds
        /// positionBindingSource to this collection.
        /// </summary>
        public BindingCollection<Position> positions_sell = new BindingCollection<Position>();
        /// <summary>
        /// Agreement-trade listings filled by Xy_InitData and bound to xy_sell_position by
        /// Xy_InitData_buy.
        /// </summary>
        public BindingCollection<Position> positions_buy_xy = new BindingCollection<Position>();
        /// <summary>
        /// Agreement-trade listings filled by Xy_InitData_buy and bound to xy_buy_position by
        /// Xy_InitData.
        /// </summary>
        public BindingCollection<Position> positions_sell_xy = new BindingCollection<Position>();
        public BindingCollection<ReciveData> order_list_possio = new BindingCollection<ReciveData>();
        public BindingCollection<ReciveData> trancs_list_possio = new BindingCollection<ReciveData>();
        public BindingCollection<main_hq> sum_list_possio = new BindingCollection<main_hq>();
        public BindingCollection<main_hq> sum_list_possio_weltevo = new BindingCollection<main_hq>();
        public BindingCollection<OrderGoods> order_goods_possio = new BindingCollection<OrderGoods>();
        public BindingCollection<ReciveData> ArgemHqBid_list_possio = new BindingCollection<ReciveData>();
        /// <summary>
        /// The user's unsettled agreement orders keyed by P1, kept in step by
        /// getX_Trade_listByUser.
        /// </summary>
        public BindingCollection<ReciveData> xx_order_list_possio = new BindingCollection<ReciveData>();
        public BindingCollection<Position> positions_ware_money = new BindingCollection<Position>();
        public BindingCollection<Position> positions_ware_money_sell = new BindingCollection<Position>();
        public BindingCollection<StockApp.Entity.FundCapital> FundCapital_User = new BindingCollection<StockApp.Entity.FundCapital>();
        /// <summary>
        /// Worker set up in the constructor with progress reporting and cancellation, so DoWork can
        /// report to ProgessChanged and be stopped before CompleteWork runs.
        /// </summary>
        BackgroundWorker bkWorker = new BackgroundWorker();//创建后台进程组件 
        public mivavanTradeMain()
        {

            InitializeComponent();

            // CheckForIllegalCrossThreadCalls is static, so this turns off the cross-thread
            // control check for every control in the process, not just this form.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            bkWorker.WorkerReportsProgress = true;
            bkWorker.WorkerSupportsCancellation = true;
            bkWorker.DoWork += DoWork;
            bkWorker.ProgressChanged += ProgessChanged;
            bkWorker.RunWorkerCompleted += CompleteWork;

        }

        /// <summary>
        /// Copies the saved login into the account fields, warns and switches to tab 3 when the
        /// saved password equals the fixed value, then runs the first load of quotes, listings,
        /// orders and funds.
        /// </summary>
        private void UserInfoForm_Load(object sender, EventArgs e)
        {
            firmid.Text = SaveUserPass.UserName;
            username.Text = SaveUserPass.UserName;
            username_passwd.Text = SaveUserPass.UserName;
            pw1.Text = SaveUserPass.PassWd;
            // Compares against one fixed literal only; any other saved value skips the warning.
            if (SaveUserPass.PassWd.Equals("E1786865F3D7024B76DFD51F520D51DF"))
            {
                MessageBox.Show("安全提示：请修改你的登陆密码，以保障帐户安全!");
                // Tab index 3 is the same page that the "资金帐户" tree node opens in
                // treeView1_AfterSelect.
                t.SelectedIndex = 3;
            }
            // Re-parents the menu strip into panel15, which removes it from its previous parent.
            panel15.Controls.Add(menuStrip1);
            ServerData x = new ServerData();
            sumHq();
            
            // The context menu is attached after sumHq has run.
            sumHq_list.ContextMenuStrip = contextMenuStrip1;
            InitData();
            Xy_InitData();
            Xy_InitData_buy();
            this.OrderGoods();
            InitFundCaptial();
        }
        /// <summary>
        /// Fetches buy ("买入") listings for the current product type, search code and area, and
        /// merges them into positions by O_buy_xh. For a row that already exists only Mount_list
        /// changes, and so does the pm label when pc shows that row's code. New codes are appended,
        /// and codes absent from the fresh response are removed.
        /// </summary>
        public void InitData()
        {

            string hq_string_buy = ServerData.GetFarmCropsInfo("买入", ProductOrderFind.productType, CustomerCode.SearchCode,AreaStr.Area_view);

            if (hq_string_buy == null)
            {
                positions_sell.Clear();
            }


            string[] ii = hq_string_buy.Split('@');

            List<Position> NewPosition = new List<Position>();

            // Binds positionBindingSource to positions_sell, not to positions, which this method
            // fills.
            positionBindingSource.DataSource = positions_sell;


            // The server string ends with '@', so the last split element is empty and is skipped.
            // For "A#..@B#..@" the split gives three elements and the loop handles i = 0 and 1.
            for (int i = 0; i < ii.Length - 1; i++)
            {
                string[] hq_str_item = ii[i].Split('#');

                // Lookup is by O_buy_xh only, so two records with the same code both update the
                // first match.
                var d = positions.FirstOrDefault(a => a.O_buy_xh.Equals(hq_str_item[0]));
                string unit = "吨";
                
                if (d != null)
                {
                    if (pc.Text.Equals(hq_str_item[0])) 
                    {
                        // Keeps the quantity label in the detail panel current when the shown code
                        // is being refreshed.
                        pm.Text = hq_str_item[2];
                    }
                    d.Mount_list = float.Parse(hq_str_item[2]);
                 
                }
                else
                {
                    // Field 11 is a per-container tonnage: "1" keeps the plain "吨" unit, while
                    // "20" gives "20 吨/柜". Only new rows get this unit, because an existing row
                    // keeps its old Unit_list.
                    if (hq_str_item[11] != "1") unit = hq_str_item[11] + " 吨/柜";
                    // Field map used by both the add and the snapshot: 0 code, 1 name, 2 quantity,
                    // 3 price, 4 place, 5 Lx, 6 time, 8 P_name, 9 model, 12 Ware_money, 14 type,
                    // 15 payment, 16 company. float.Parse throws on a non-numeric field 2 or 3.
                    positions.Add(new Position() { Id_Code = i.ToString(), O_buy_xh = hq_str_item[0], Id_Code_Type = hq_str_item[14], Code_name = hq_str_item[1], P_name = hq_str_item[8], Lx = hq_str_item[5], Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = hq_str_item[12], PayMent = hq_str_item[15], Company_Name_Ab = hq_str_item[16] });
                }
                
                // Snapshot of this response used only for the removal pass below. Its Id_Code is
                // the record's position in this response.
                NewPosition.Add(new Position() { Id_Code = i.ToString(), O_buy_xh = hq_str_item[0], Id_Code_Type = hq_str_item[14], Code_name = hq_str_item[1], P_name = hq_str_item[8], Lx = hq_str_item[5], Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = hq_str_item[12], PayMent = hq_str_item[15], Company_Name_Ab = hq_str_item[16] });

            }
            

            // Walks backwards so RemoveAt does not shift the rows still to be checked. Without
            // this, the row after each removed one would be skipped.
            for (int i = positions.Count - 1; i >= 0; i--)
            {
                var Items = NewPosition.Where(a => a.O_buy_xh.Equals(positions[i].O_buy_xh)).FirstOrDefault();
                if (Items == null)
                {
                    positions.RemoveAt(i);
                }
            }

        }
        /// <summary>
        /// Same merge as InitData but for sell ("卖出") listings into positions_sell. A row matches
        /// only when both O_buy_xh and Lx agree, so one code with two Lx values gives two rows.
        /// </summary>
        public void InitData_buy()
        {

            string hq_string_buy = ServerData.GetFarmCropsInfo("卖出", ProductOrderFind.productType, CustomerCode.SearchCode, AreaStr.Area_view);

            if (hq_string_buy == null)
            {
                positions_sell.Clear();
            }


            string[] ii = hq_string_buy.Split('@');


            List<Position> NewPosition = new List<Position>();

            // Binds the sell_position grid to positions, which InitData fills.
            sell_position.DataSource = positions;


            for (int i = 0; i < ii.Length - 1; i++)
            {
                string[] hq_str_item = ii[i].Split('#');
                string unit = "吨";
                var d = positions_sell.FirstOrDefault(a => a.O_buy_xh.Equals(hq_str_item[0]) && a.Lx.Equals(hq_str_item[5]));
                if (d != null)
                {
                    if (pc.Text.Equals(hq_str_item[0])) 
                    {
                        pm.Text = hq_str_item[2];
                    }
                    d.Mount_list = float.Parse(hq_str_item[2]);
                }
                else
                {
                    if (hq_str_item[11] != "1") unit = hq_str_item[11] + " 吨/柜";
                    positions_sell.Add(new Position() { Id_Code = i.ToString(), O_buy_xh = hq_str_item[0], Id_Code_Type = hq_str_item[14], Code_name = hq_str_item[1], P_name = hq_str_item[8], Lx = hq_str_item[5], Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = hq_str_item[12], PayMent = hq_str_item[15], Company_Name_Ab = hq_str_item[16] });

                }
                NewPosition.Add(new Position() { Id_Code = i.ToString(), O_buy_xh = hq_str_item[0], Id_Code_Type = hq_str_item[14], Code_name = hq_str_item[1], P_name = hq_str_item[8], Lx = hq_str_item[5],Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = hq_str_item[12], PayMent = hq_str_item[15], Company_Name_Ab = hq_str_item[16] });
            }

            // Removal matches on O_buy_xh alone, so a stale Lx variant stays as long as any record
            // with its code is still present.
            for (int i = positions_sell.Count - 1; i >= 0; i--)
            {
                var Items = NewPosition.Where(a => a.O_buy_xh.Equals(positions_sell[i].O_buy_xh)).FirstOrDefault();
                if (Items == null)
                {
                    positions_sell.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Agreement-trade version of InitData: buy ("买入") records from GetArmeCropsInfo merged
        /// into positions_buy_xy by O_buy_xh. Only Mount_list is refreshed on existing rows, and
        /// the pc/pm detail label is not touched.
        /// </summary>
        public void Xy_InitData()
        {

            string hq_string_buy = ServerData.GetArmeCropsInfo("买入", ProductOrderFind.productType, CustomerCode.SearchCode, AreaStr.Area_view);
            // The split runs before the null test, so the null test is reached only after Split
            // has succeeded.
            string[] ii = hq_string_buy.Split('@');

            if (hq_string_buy == null)
            {
                positions_sell.Clear();
            }
            List<Position> NewPosition = new List<Position>();
            // Binds xy_buy_position to positions_sell_xy, which Xy_InitData_buy fills.
            xy_buy_position.DataSource = positions_sell_xy;

            for (int i = 0; i < ii.Length - 1; i++)
            {
                string[] hq_str_item = ii[i].Split('#');
                string unit = "吨";
                var d = positions_buy_xy.FirstOrDefault(a => a.O_buy_xh.Equals(hq_str_item[0]));
                if (d != null)
                {
                    d.Mount_list = float.Parse(hq_str_item[2]);
                }
                else
                {
                    if (hq_str_item[11] != "1") unit = hq_str_item[11] + " 吨/柜";
                    // Field layout here is shifted against InitData: 13 type, 14 payment, 15
                    // company, and field 12 is not read. Ware_money is the fixed text "至华南 500元
                    // 铁路" for every agreement row.
                    positions_buy_xy.Add(new Position() { O_buy_xh = hq_str_item[0], Code_name = hq_str_item[1], Id_Code = i.ToString(), Id_Code_Type = hq_str_item[13], P_name = hq_str_item[8], Lx = hq_str_item[5], Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = "至华南 500元 铁路", PayMent = hq_str_item[14], Company_Name_Ab = hq_str_item[15] });

                }
                NewPosition.Add(new Position() { O_buy_xh = hq_str_item[0], Code_name = hq_str_item[1], Id_Code = i.ToString(), Id_Code_Type = hq_str_item[13], P_name = hq_str_item[8], Lx = hq_str_item[5], Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = "至华南 500元 铁路", PayMent = hq_str_item[14], Company_Name_Ab = hq_str_item[15] });

            }
            // Backward walk removes codes no longer returned; see InitData for why the order
            // matters.
            for (int i = positions_buy_xy.Count - 1; i >= 0; i--)
            {
                var Items = NewPosition.Where(a => a.O_buy_xh.Equals(positions_buy_xy[i].O_buy_xh)).FirstOrDefault();
                if (Items == null)
                {
                    positions_buy_xy.RemoveAt(i);
                }
            }

        }
        /// <summary>
        /// Sell ("卖出") counterpart of Xy_InitData, merging into positions_sell_xy with the same
        /// field layout and fixed Ware_money.
        /// </summary>
        public void Xy_InitData_buy()
        {

            string hq_string_buy = ServerData.GetArmeCropsInfo("卖出", ProductOrderFind.productType, CustomerCode.SearchCode, AreaStr.Area_view);
            string[] ii = hq_string_buy.Split('@');


            if (hq_string_buy == null)
            {
                positions_sell.Clear();
            }

            List<Position> NewPosition = new List<Position>();
            // Binds xy_sell_position to positions_buy_xy, which Xy_InitData fills.
            xy_sell_position.DataSource = positions_buy_xy;

            for (int i = 0; i < ii.Length - 1; i++)
            {
                string[] hq_str_item = ii[i].Split('#');
                string unit = "吨";
                var d = positions_sell_xy.FirstOrDefault(a => a.O_buy_xh.Equals(hq_str_item[0]));
                if (d != null)
                {
                    d.Mount_list = float.Parse(hq_str_item[2]);
                }
                else
                {
                    if (hq_str_item[11] != "1") unit = hq_str_item[11] + " 吨/柜";
                    positions_sell_xy.Add(new Position() { O_buy_xh = hq_str_item[0], Code_name = hq_str_item[1], Id_Code = i.ToString(), Id_Code_Type = hq_str_item[13], P_name = hq_str_item[8], Lx = hq_str_item[5], Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = "至华南 500元 铁路", PayMent = hq_str_item[14], Company_Name_Ab = hq_str_item[15] });

                }
                NewPosition.Add(new Position() { O_buy_xh = hq_str_item[0], Code_name = hq_str_item[1], Id_Code = i.ToString(), Id_Code_Type = hq_str_item[13], P_name = hq_str_item[8], Lx = hq_str_item[5], Maijia = float.Parse(hq_str_item[3]), Price_sucess = hq_str_item[3], Model = hq_str_item[9], Mount_list = float.Parse(hq_str_item[2]), Unit_list = unit, Settle_time = hq_str_item[6], Settle_place = hq_str_item[4], Ware_money = "至华南 500元 铁路", PayMent = hq_str_item[14], Company_Name_Ab = hq_str_item[15] });

            }
            // Drops agreement sell rows whose code is missing from this response, walking
            // backwards so removals do not shift pending indexes.
            for (int i = positions_sell_xy.Count - 1; i >= 0; i--)
            {
                var Items = NewPosition.Where(a => a.O_buy_xh.Equals(positions_sell_xy[i].O_buy_xh)).FirstOrDefault();
                if (Items == null)
                {
                    positions_sell_xy.RemoveAt(i);
                }
            }
        }


        string key_sub_xy = "";

        /// <summary>
        /// Scans the bid string for records whose field 0 equals code, building an "S" item when pt
        /// shows "买入" and a "B" item otherwise, each carrying field 3 then field 2. Along the way
        /// it tracks the highest and lowest field-3 price.
        /// </summary>
        public void getTrade_list(string code)
        {
            //竞价
            float maxAvg = 0;
            // Zero marks "no price yet", so the first match seeds the minimum. For prices 12, 10,
            // 15 the result is max 15 and min 10. A real price of 0 is treated as unset and
            // replaced by the next price.
            float minAvg = 0;
            try
            {
                string Trade_list = ServerData.GetFarmCropsInfoBid();

                string[] rrr = Trade_list.Split('@');
                // Skips the empty element after the trailing '@'.
                for (int i = 0; i < rrr.Length - 1; i++)
                {
                    string[] Trade_list_item;
                    Trade_list_item = rrr[i].Split('#');
                    if (Trade_list_item[0] == code)
                    {
                        ListViewItem xx = null;
                        if (pt.Text == "买入")
                        {
                            xx = new ListViewItem("S");
                            if(float.Parse(Trade_list_item[3]) > maxAvg)maxAvg=float.Parse(Trade_list_item[3]);
                            if (minAvg == 0)
                            {
                                minAvg = float.Parse(Trade_list_item[3]);
                            }
                            else if(float.Parse(Trade_list_item[3])<minAvg)
                            {
                                minAvg= float.Parse(Trade_list_item[3]);
                            }
                            else
                            {
                                minAvg = minAvg;
                            }
                            
                        }
                        else
                        {
                            xx = new ListViewItem("B");
                            if (float.Parse(Trade_list_item[3]) > maxAvg) maxAvg = float.Parse(Trade_list_item[3]);
                            if (minAvg == 0)
                            {
                                minAvg = float.Parse(Trade_list_item[3]);
                            }
                            else if (float.Parse(Trade_list_item[3]) < minAvg)
                            {
                                minAvg = float.Parse(Trade_list_item[3]);
                            }
                            else
                            {
                                minAvg = minAvg;
                            }
                        }

                        xx.SubItems.Add(Trade_list_item[3]);
                        xx.SubItems.Add(Trade_list_item[2]);
                    }
                }

            }
            catch (Exception eee)
            {
                // Any parse or index error in a record ends the whole scan and is shown in a
                // message box.
                MessageBox.Show(eee.ToString(), "错误");
            }
        }

        /// <summary>
        /// Same price scan as getTrade_list but reads the cached CustomerCode.ArgemHqBidStr, and
        /// returns at once when it is null.
        /// </summary>
        public void getX_Trade_list(string code)
        {
            float maxAvg = 0;
            float minAvg = 0;
            try
            {
                string Trade_list = CustomerCode.ArgemHqBidStr;
                if (Trade_list == null)
                {
                    return;
                }

                string[] rrr = Trade_list.Split('@');

                for (int i = 0; i < rrr.Length - 1; i++)
                {
                    string[] Trade_list_item;
                    Trade_list_item = rrr[i].Split('#');
                    if (Trade_list_item[0] == code)
                    {
                        ListViewItem xx = null;
                        if (pt.Text == "买入")
                        {
                            xx = new ListViewItem("S");
                            if (float.Parse(Trade_list_item[3]) > maxAvg) maxAvg = float.Parse(Trade_list_item[3]);
                            if (minAvg == 0)
                            {
                                minAvg = float.Parse(Trade_list_item[3]);
                            }
                            else if (float.Parse(Trade_list_item[3]) < minAvg)
                            {
                                minAvg = float.Parse(Trade_list_item[3]);
                            }
                            else
                            {
                                minAvg = minAvg;
                            }
                        }
                        else
                        {
                            xx = new ListViewItem("B");
                            if (float.Parse(Trade_list_item[3]) > maxAvg) maxAvg = float.Parse(Trade_list_item[3]);
                            if (minAvg == 0)
                            {
                                minAvg = float.Parse(Trade_list_item[3]);
                            }
                            else if (float.Parse(Trade_list_item[3]) < minAvg)
                            {
                                minAvg = float.Parse(Trade_list_item[3]);
                            }
                            else
                            {
                                minAvg = minAvg;
                            }
                        }

                        xx.SubItems.Add(Trade_list_item[3]);
                        xx.SubItems.Add(Trade_list_item[2]);
                    }
                }
            }
            catch (Exception eee)
            {
                MessageBox.Show(eee.ToString(), "错误");
            }
        }
        /// <summary>
        /// Progress-bar form and the delegate used to advance it.
        /// </summary>
        private ProgressBarForm myProcessBar = null;   // 进度条       
        private IncreaseHandle myIncrease = null;// 定义了一个IncreaseHandle类型的委托,用于增加进度
        StockApp.FindForm.ProcBar notifyForm = new StockApp.FindForm.ProcBar();
        List<Position> lists = new List<Position>();
        /// <summary>
        /// First-column text of the row to reselect in xx_order_list_sublist after it is rebuilt.
        /// </summary>
        string key_sub_xy2 = "";

        /// <summary>
        /// Rebuilds xx_order_list_sublist with the untraded ("未成交") bids for one agreement code.
        /// The cached bid string is decrypted with AESHelper and key. Field 5 is shown in the clear
        /// only to the three listed company codes and masked for everyone else.
        /// </summary>
        public void getX_Trade_listByAgrmeentID(string code)
        {

            xx_order_list_sublist.Items.Clear();
            try
            {
                string Trade_list = StockApp.tools.AESHelper.Decrypt(CustomerCode.ArgemHqBidStr, key);
                // An empty decrypted string leaves the list cleared and adds nothing.
                if (Trade_list == "")
                {
                    return;
                }

                string[] rrr = Trade_list.Split('@');

                for (int i = 0; i < rrr.Length - 1; i++)
                {
                    string[] Trade_list_item;
                    Trade_list_item = rrr[i].Split('#');
                    if (Trade_list_item[4] == "未成交")
                    {
                        if (Trade_list_item[0] == code)
                        {

                            ListViewItem xx = null;
                            xx = new ListViewItem(Trade_list_item[1]);
                            
                            // The number is the record's position in the whole decrypted list, not
                            // among the shown rows. Matches at records 0 and 3 are shown as 1 and
                            // 4.
                            xx.SubItems.Add((i + 1).ToString());
                           
                            xx.SubItems.Add(Trade_list_item[3]);
                            xx.SubItems.Add(Trade_list_item[2]);
                            xx.SubItems.Add(Trade_list_item[4]);
                            if (SaveUserPass.Company_code.Equals("8333") || SaveUserPass.Company_code.Equals("8338") || SaveUserPass.Company_code.Equals("4883"))
                            {
                                xx.SubItems.Add(Trade_list_item[5]);
                            }
                            else { xx.SubItems.Add("*********"); }

                            xx_order_list_sublist.Items.Add(xx);

                            // Re-applies the saved selection after every added row, so a
                            // reselected row stays selected and focused as the list grows.
                            for (int jj = 0; jj < xx_order_list_sublist.Items.Count; jj++)
                            {
                                if (xx_order_list_sublist.Items[jj].SubItems[0].Text == key_sub_xy2)
                                {
                                    xx_order_list_sublist.Items[jj].Selected = true;
                                    xx_order_list_sublist.Items[jj].Focused = true;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception eee)
            {
                MessageBox.Show(eee.ToString(), "错误");
            }
        }

        /// <summary>
        /// Merges the user's unsettled ("未结算") agreement orders with a non-zero field 2 into
        /// xx_order_list_possio by P1. Existing rows get new P3, P10 and P9, new codes are added
        /// and others are dropped. The detail list is then reloaded for the selected grid row.
        /// </summary>
        public void getX_Trade_listByUser()
        {
            List<ReciveData> lists = new List<ReciveData>();
            string Trade_list = CustomerCode.ArgemHqPutByUserStr;
            // With no data the snapshot list stays empty, so the loop below finds no match for any
            // row and empties xx_order_list_possio.
            if (Trade_list == "" || Trade_list == null)
            {

                for (int i = xx_order_list_possio.Count - 1; i >= 0; i--)
                {
                    var Items = lists.Where(a => a.P1.Equals(xx_order_list_possio[i].P1)).FirstOrDefault();
                    if (Items == null)
                    {
                        xx_order_list_possio.RemoveAt(i);
                    }
                }
            }
            else
            {
                string[] jyList = Trade_list.Split('@');
                xx_order_list_source.DataSource = xx_order_list_possio;
                for (int i = 0; i < jyList.Length - 1; i++)
                {
                    string[] wtList = jyList[i].Split('#');
                    if (wtList[14] == "未结算")
                    {
                        // A field 2 of exactly "0" is left out, so such an order is also removed
                        // from the bound list on this pass.
                        if (wtList[2] != "0")
                        {
                            string unit = "吨";
                            var d = xx_order_list_possio.FirstOrDefault(a => a.P1.Equals(wtList[0]));
                            if (d != null)
                            {
                                d.P3 = wtList[2];
                                d.P10 = wtList[15];
                                d.P9 = wtList[17];
                            }
                            else
                            {
                                if (wtList[11] != "1") unit = wtList[11] + " 吨/柜";
                                // Record map: P1 field 0, P2 field 8, P3 field 2, P4 field 3, P5
                                // field 6, P6 field 4, P7 field 5, P8 field 16, P9 field 17, P10
                                // field 15, P11 the unit, P12 field 9.
                                xx_order_list_possio.Add(new ReciveData() { P1 = wtList[0], P2 = wtList[8], P3 = wtList[2], P4 = wtList[3], P5 = wtList[6], P6 = wtList[4], P7 = wtList[5], P8 = wtList[16], P9 = wtList[17], P10 = wtList[15], P11 = unit, P12 = wtList[9] });
                            }
                            lists.Add(new ReciveData() { P1 = wtList[0], P2 = wtList[8], P3 = wtList[2], P4 = wtList[3], P5 = wtList[6], P6 = wtList[4], P7 = wtList[5], P8 = wtList[16], P9 = wtList[17], P10 = wtList[15], P11 = unit, P12 = wtList[9] });
                        }
                    }
                }

                for (int i = xx_order_list_possio.Count - 1; i >= 0; i--)
                {
                    var Items = lists.Where(a => a.P1.Equals(xx_order_list_possio[i].P1)).FirstOrDefault();
                    if (Items == null)
                    {
                        xx_order_list_possio.RemoveAt(i);
                    }
                }

                // Cleared before the reload so the sublist holds nothing when no grid row is
                // selected.
                xx_order_list_sublist.Items.Clear();
                if (order_list_grid.SelectedRows.Count > 0)
                {
                    // Cell 0 of the selected row is the agreement code used to filter the bids. A
                    // null cell value would make ToString throw here.
                    getX_Trade_listByAgrmeentID(order_list_grid.SelectedRows[0].Cells[0].Value.ToString());
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Parses the user's bid string and builds a seven-column item for each record whose field
        /// 7 is "未成交".
        /// </summary>
        public void getXABB_Trade_listByUser()
        {
            try
            {
                string Trade_list = CustomerCode.ArgemHqBidByUserStr;
                if (Trade_list == null)
                {
                    return;
                }

                string[] rrr = Trade_list.Split('@');

                for (int i = 0; i < rrr.Length - 1; i++)
                {
                    string[] Trade_list_item;
                    Trade_list_item = rrr[i].Split('#');
                    // Field 7 holds the trade state; "已成交" records are handled by
                    // getXx_bid_listByUser instead.
                    if (Trade_list_item[7] == "未成交")
                    {

                        ListViewItem xx = null;
                        xx = new ListViewItem(Trade_list_item[0]);
                        xx.SubItems.Add(Trade_list_item[8]);
                        xx.SubItems.Add(Trade_list_item[2]);
                        xx.SubItems.Add(Trade_list_item[3]);
                        xx.SubItems.Add(Trade_list_item[6]);
                        xx.SubItems.Add(Trade_list_item[4]);
                        xx.SubItems.Add(Trade_list_item[5]);

                    }
                }
            }
            catch (Exception eee)
            {
                MessageBox.Show(eee.ToString(), "错误");
            }
        }


        /// <summary>
        /// Builds a seven-column item for every record of the user's put string, with no state
        /// filter.
        /// </summary>
        public void getXx_order_sucessByUser()
        {
            try
            {
                string Trade_list = CustomerCode.ArgemHqPutByUserStr;
                if (Trade_list == null)
                {
                    return;
                }

                string[] rrr = Trade_list.Split('@');

                for (int i = 0; i < rrr.Length - 1; i++)
                {
                    string[] Trade_list_item;
                    Trade_list_item = rrr[i].Split('#');

                    ListViewItem xx = null;
                    xx = new ListViewItem(Trade_list_item[0]);
                    xx.SubItems.Add(Trade_list_item[8]);
                    xx.SubItems.Add(Trade_list_item[2]);
                    xx.SubItems.Add(Trade_list_item[3]);
                    xx.SubItems.Add(Trade_list_item[6]);
                    xx.SubItems.Add(Trade_list_item[4]);
                    xx.SubItems.Add(Trade_list_item[5]);
                }
            }
            catch (Exception eee)
            {
                MessageBox.Show(eee.ToString(), "错误");
            }
        }
        /// <summary>
        /// Builds an eight-column item for each traded ("已成交") record of the user's bid string,
        /// with the state itself as the last column.
        /// </summary>
        public void getXx_bid_listByUser()
        {
            try
            {
                string Trade_list = CustomerCode.ArgemHqBidByUserStr;
                if (Trade_list == null)
                {
                    return;
                }

                string[] rrr = Trade_list.Split('@');

                for (int i = 0; i < rrr.Length - 1; i++)
                {
                    string[] Trade_list_item;
                    Trade_list_item = rrr[i].Split('#');
                    if (Trade_list_item[7] == "已成交")
                    {

                        ListViewItem xx = null;
                        xx = new ListViewItem(Trade_list_item[0]);
                        xx.SubItems.Add(Trade_list_item[8]);
                        xx.SubItems.Add(Trade_list_item[2]);
                        xx.SubItems.Add(Trade_list_item[3]);
                        xx.SubItems.Add(Trade_list_item[6]);
                        xx.SubItems.Add(Trade_list_item[4]);
                        xx.SubItems.Add(Trade_list_item[5]);
                        xx.SubItems.Add(Trade_list_item[7]);

                    }
                }
            }
            catch (Exception eee)
            {
                MessageBox.Show(eee.ToString(), "错误");
            }
        }
        
        /// <summary>
        /// Stops the refresh timer only if it is running; calling it again is harmless.
        /// </summary>
        public void stopTimer()
        {
            if (timer1.Enabled)
            {
                timer1.Stop();
            }
        }

        /// <summary>
        /// Periodic refresh: reloads listings, user data, agreements, pending and bid transactions,
        /// flushes memory, reloads agreement listings and funds, then updates the price-index
        /// status labels.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            InitData();
            InitData_buy();
            ViewUserData();
            ViewAGREEMENT_BARGAINData("");
            ViewTransAtionData("挂单");
            ViewTransAtionData("竞价");
            SysVar.FlushMemory();
            Xy_InitData();
            Xy_InitData_buy();
            InitFundCaptial();


            if (CustomerCode.Index_data != null && !CustomerCode.Index_data.Equals(""))
            {
                // Index fields: 0 index value, 1 order volume (订货量), 2 traded volume (成交量), 3
                // time. Fewer than four fields would throw an index error here.
                string[] zxhq_str_item = CustomerCode.Index_data.Split('#');

                ss1.Text = "塑交所·中国塑料价格指数：" + zxhq_str_item[0];
                ss2.Text = "成交量：" + zxhq_str_item[2];
                ss3.Text = "订货量：" + zxhq_str_item[1];
                ss4.Text = "时间：" + zxhq_str_item[3];
            }
            else
            {
                // Placeholder dashes are shown when no index data is cached or it is empty.
                ss1.Text = "塑交所·中国塑料价格指数：-" ;
                ss2.Text = "成交量：-";
                ss3.Text = "订货量：-";
                ss4.Text = "时间：---";
            }

        }


        private void button4_Click(object sender, EventArgs e)
        {
            setItemFunds();
        }

        /// <summary>
        /// Maps the chosen tree node's text to a page of t and, for report nodes, a sub-page of
        /// tabControl6. For example, "成交报表" selects t page 2 and sub-page 1. "交易报表" leaves the
        /// sub-page as it was, and unknown text changes nothing.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string leiXin = treeView1.SelectedNode.Text;
            if (leiXin == "竞价交易")
            {
                t.SelectedIndex = 0;
            }
            else if (leiXin == "协议交易")
            {
                t.SelectedIndex = 1;
            }
            else if (leiXin == "交易报表")
            {
                t.SelectedIndex = 2;
            }
            else if (leiXin == "资金报表")
            {
                t.SelectedIndex = 2;
                tabControl6.SelectedIndex = 0;
            }
            else if (leiXin == "成交报表")
            {
                t.SelectedIndex = 2;
                tabControl6.SelectedIndex = 1;
            }
            else if (leiXin == "订货表")
            {
                t.SelectedIndex = 2;
                tabControl6.SelectedIndex = 2;
            }
            else if (leiXin == "交收表")
            {
                t.SelectedIndex = 2;
                tabControl6.SelectedIndex = 3;
            }
            else if (leiXin == "资金帐户")
            {
                t.SelectedIndex = 3;
            }
            else
            {
            }
        }
        

        private IContainer components = null;
        /// <summary>
        /// Static, so the value is shared by every instance of the form through Modity_pass.
        /// </summary>
        private static string modity_pass;

        public static string Modity_pass
        {
            get
            {
                return modity_pass;
            }
            set
            {
                modity_pass = value;
            }
        }
    }
}
