/*
 * Event handlers for the main trading form's export and helper features. The report buttons
 * refresh a list view through a date-based loader and then pass it to DoExport, which drives Excel
 * through COM and saves a workbook. The contract menu items read fields from the selected order
 * row and hand them to tools.CreatPDF. Other handlers write shared static state
 * (ProductOrderFind.productType, AreaStr.Area_view, CustomerCode.SearchCode), point embedded
 * browsers at portal pages, upsert fund rows parsed from CustomerCode.FundCapital, and check
 * chosen delivery dates against getCodeMessage.WorkAndDay. A ComboBox autocomplete helper and
 * BackgroundWorker progress handlers complete the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

using System.Security.Cryptography;
using System.Management;

using StockApp.Entity;
using System.Data.SqlClient;
using System.Web.Services.Protocols;
using System.Linq;
using StockApp.FindForm;
using System.ComponentModel.Design;
using StockApp.UtilPag;
namespace StockApp
{
    public partial class mivavanTradeMain : Form
    {
        /// <summary>
        /// Read once, when the type is initialised; a later change to ServerData.key is not
        /// reflected in this field.
        /// </summary>
        private static string key = ServerData.key;

       
        private void clear_bind_Click(object sender, EventArgs e)
        {

            ClearBindForm clear = new ClearBindForm();
            clear.ShowDialog();
        }

        private void all_area_Click(object sender, EventArgs e)
        {
            // Clearing both static filters lets later searches run with no area or customer
            // restriction.
            AreaStr.Area_view = null;
            CustomerCode.SearchCode = null;
        }

        private void p5_Click(object sender, EventArgs e)
        {
            // The static product type is read by ProductOrderFind; the area filter is reset so the
            // new type is not narrowed by an earlier area choice. p6 to p8 follow the same pattern
            // with their own codes.
            ProductOrderFind.productType = "100006";
            AreaStr.Area_view = null;
        }

        private void p6_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = "100005";
            AreaStr.Area_view = null;
        }

        private void p7_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = "100007";
            AreaStr.Area_view = null;
        }



        private void p8_Click(object sender, EventArgs e)
        {
            ProductOrderFind.productType = "100008";
            AreaStr.Area_view = null;
        }

        private void genal_type_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void button13_Click(object sender, EventArgs e)
        {//成交记录表
            SaveFileDialog s = new SaveFileDialog();
            s.DefaultExt = "xls";
            s.Filter = "Excel文件(*.xls)|*.xls";

            if (s.ShowDialog() == DialogResult.OK)
            {
                // The list is reloaded first because DoExport copies whatever items the list view
                // holds at the moment it is called.
                TradeDataByDate();
                DoExport(this.tradeReportList, s.FileName,6, "成交记录表");
            }
               
            
        }

        /// <summary>
        /// Writes a list view to an .xls file: a title in row 1, merged across columns 1 to
        /// rangeIndex; the column headers in row 2; one item per row from row 3. For example, with
        /// 3 items and 6 columns, data fills rows 3 to 5. An empty list or an empty file name
        /// returns without starting Excel.
        /// </summary>
        private void DoExport(ListView listView, string strFileName,int rangeIndex,string title)
        {
            int rowNum = listView.Items.Count;
            if ((rowNum == 0) || string.IsNullOrEmpty(strFileName))
            {
                return;
            }
          
            // The column count comes from the first item, so every item must have at least that
            // many subitems or SubItems[clounm] throws.
            int clounmCounts = listView.Items[0].SubItems.Count;
            int sheetRow = 2;//从第二个开始
            int clounmIndex = 0;//表格的列数目
            if (rowNum > 0)
            {
                // Creates the COM object registered under this CLSID and casts it to the Excel
                // interop Application type.
                Excel.Application xlApp = (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                if (xlApp == null)
                {
                    MessageBox.Show("无法创建excel对象，可能您的系统没有安装excel");
                    return;
                }
                xlApp.DefaultFilePath = "";
                // With alerts off, SaveAs overwrites an existing file without asking.
                xlApp.DisplayAlerts = false;
                xlApp.SheetsInNewWorkbook = 1;
                Excel.Workbook xlBook = xlApp.Workbooks.Add(true);
                //page title
                  Excel.Range range = xlApp.get_Range(xlApp.Cells[1, 1], xlApp.Cells[1, rangeIndex]);//合并单元格
            
                    range.MergeCells = true;
                    xlApp.Cells[1, 1] = title;
                   
                    
                    

                // Excel cells are 1-based, so clounmIndex is incremented before each write.
                foreach (ColumnHeader col in listView.Columns)
                {
                    clounmIndex++;
                    //excel 的页码是从1开始
                    xlApp.Cells[sheetRow, clounmIndex] = col.Text;

                    // AutoFit runs after every cell write, so export time grows with rows ×
                    // columns.
                    xlApp.Columns.AutoFit();

                }
                for (int row = 0; row < rowNum; row++)
                {
                    sheetRow++;
                    clounmIndex = 0;
                    for (int clounm = 0; clounm < clounmCounts; clounm++)
                    {
                        clounmIndex++;
                        // The leading apostrophe makes Excel keep each value as text, so codes or
                        // numbers with leading zeros are not converted.
                        xlApp.Cells[sheetRow, clounmIndex] = "'" + Convert.ToString(listView.Items[row].SubItems[clounm].Text) + "\t";
                        xlApp.Columns.AutoFit();
                    }
                }
               
                ////关闭文件
              
                xlBook.SaveAs(strFileName, Excel.XlFileFormat.xlWorkbookNormal,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlExclusive,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                range = null;
                // The workbook is closed and Excel is quit before the COM references are released,
                // so the Excel process can exit.
                xlBook.Close(null, null, null);

                xlApp.Workbooks.Close();
                xlApp.Quit();
                Marshal.ReleaseComObject(xlApp);
                Marshal.ReleaseComObject(xlBook);
                xlBook = null;
                xlApp = null;

               
               System.Windows.Forms.MessageBox.Show("报表成功导出!");
                // A forced collection clears any remaining runtime-callable wrappers that still
                // hold Excel references.
                GC.Collect();
            }
           
            
        }

        private void button14_Click(object sender, EventArgs e)
        {//订货表

            SaveFileDialog s = new SaveFileDialog();
            s.DefaultExt = "xls";
            s.Filter = "Excel文件(*.xls)|*.xls";

            if (s.ShowDialog() == DialogResult.OK)
            {
                OrderDataByDate();
                // The order, settlement and fund exports merge their title across 12 columns,
                // while the trade export uses 6.
                DoExport(this.order_goods_list_report, s.FileName, 12, "订货表");
            }
           
        }

        private void button16_Click_1(object sender, EventArgs e)
        {//交收记录表

            SaveFileDialog s = new SaveFileDialog();
            s.DefaultExt = "xls";
            s.Filter = "Excel文件(*.xls)|*.xls";

            if (s.ShowDialog() == DialogResult.OK)
            {
                SettleDataByDate();
                DoExport(this.settle_list_report, s.FileName,12, "交收记录表");
            }
            
        }

        private void button12_Click(object sender, EventArgs e)
        {//资金结算表

            SaveFileDialog s = new SaveFileDialog();
            s.DefaultExt = "xls";
            s.Filter = "Excel文件(*.xls)|*.xls";

            if (s.ShowDialog() == DialogResult.OK)
            {
                GetFundDataByDate();
                DoExport(this.funds_list_report, s.FileName,12, "资金结算表");
            }
        
        }

        private void genal_unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            unit_lb.Text = genal_unit.SelectedItem.ToString();
        }
      
        /// <summary>
        /// Only active when xy_check3 is checked; returns early if no code type or area is
        /// selected. The third argument is the text between the first and second "--" of codeName.
        /// For example, "ABC--123" gives "123", "A--B--C" gives "B", and text without "--" gives
        /// "".
        /// </summary>
        private void x_price_Click(object sender, EventArgs e)
        {
            if (this.xy_check3.Checked)
            {
                getCodeMessage getC = new getCodeMessage();
                string name = "";
                if (codeType.SelectedIndex == -1)
                {
                    return;
                }
                name = codeType.SelectedItem.ToString();
                string area = "";
                if (xy_area.SelectedIndex == -1)
                {
                    return;
                }
                area = xy_area.SelectedItem.ToString();
                view_price_lab_xy.Text = getC.ViewBeturnPrice(name, area, codeName.Text.Contains("--") ? codeName.Text.Replace("--", "*").Split('*')[1] : "");
            }
        }

        #region 撮合成交订单列表
     
        private void numericUpDown1_KeyUp(object sender, KeyEventArgs e)
        {
        

        }
        #endregion

        /// <summary>
        /// Reuses an open MDI child whose Name matches a new FundsAutoBank instance, by activating
        /// and maximising it. Otherwise the new instance is shown modally.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            FundsAutoBank fu = new FundsAutoBank();
            Boolean flag = true;

            foreach (Form f1 in this.MdiChildren)
            {
                if (f1.Name == fu.Name)
                {
                    f1.Activate();
                    f1.WindowState = FormWindowState.Maximized;
                    f1.BringToFront();
                    flag = false;
                    break;
                }

            }
            if (flag)
            {
                // The location equals the primary screen's working-area width and height, which is
                // its bottom-right corner.
                Point p_New_box = new Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
                fu.Location = p_New_box;
                fu.ShowDialog();
            }
        }

        #region 资金一卡通，节限值餐呗设置
        private void g2_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        #region 自动搜素comBoBox
        public void AutoComplete(ComboBox cb, KeyPressEventArgs e)
        {
            AutoComplete(cb, e, false);
        }
        /// <summary>
        /// Autocompletes a ComboBox from the typed key. It builds the text the box would hold after
        /// the key, prefix-searches the items with FindString, and on a match selects that item and
        /// highlights the untyped remainder. For example, with items "Apple" and "Apricot" and text
        /// "Ap", typing 'r' gives "Apr", which selects "Apricot" with "icot" highlighted.
        /// </summary>
        public void AutoComplete(ComboBox cb, KeyPressEventArgs e, bool blnLimitToList)
        {
            string strTemp = "";
            // Determine if the keypress was a backspace and handle 
            // accordingly only if the TextBox has some text
            if (e.KeyChar == 8)
            {
                // With the caret at position 0 or 1, backspace empties the box and returns without
                // setting Handled.
                if (cb.SelectionStart > 1)
                {
                    if (cb.SelectionLength == 0)
                        strTemp = cb.Text.Substring(0, cb.Text.Length - 1);
                    else
                        // Remove highlighted text
                        strTemp = cb.Text.Substring(0, cb.SelectionStart - 1);
                }
                else
                {
                    cb.Text = "";
                    return;
                }
            }
            else
            {
                if (cb.SelectionLength == 0)
                    strTemp = cb.Text + e.KeyChar;
                else
                    // Remove highlighted text before adding new characters
                    strTemp = cb.Text.Substring(0, cb.SelectionStart) + e.KeyChar;
            }
            // Try to find a match in the ComboBox 
            int intIdx = -1;
            intIdx = cb.FindString(strTemp);
            if (intIdx != -1)
            {
                // Handled is set to true so the default handler does not insert the key a second
                // time after the completed text.
                cb.SelectedText = "";
                cb.SelectedIndex = intIdx;
                cb.SelectionStart = strTemp.Length;
                cb.SelectionLength = cb.Text.Length;
                e.Handled = true;
            }
            else
            {
                // If the Limit to List property is set and there is no match, eat the character
                e.Handled = blnLimitToList;
            }
        }
        #endregion


        #endregion
        private void codeName_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }
        #region 在线代预约发送

        /// <summary>
        /// Percent-encodes a value for a query string; null becomes an empty string.
        /// </summary>
        private static string UrlArg(string value)
        {
            return value == null ? "" : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Each tab index from 0 to 5 loads a different portal page into its own browser control,
        /// with the stored user name and password appended as query arguments. Other indexes do
        /// nothing.
        /// </summary>
        private void online_send_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (online_send.SelectedIndex == 0)
            {
                online_send_web_1.Url = new System.Uri("http://portal.example:1999/trade_app/tradeApplyDeliveryAction.do?method=toList&username=" + UrlArg(SaveUserPass.UserName) + "&password=" + UrlArg(SaveUserPass.PassWd), System.UriKind.Absolute);



            }
            if (online_send.SelectedIndex == 1)
            {
                online_send_web_2.Url = new System.Uri("http://portal.example:1999/trade_app/tradeApplyDeliveryAction.do?method=toAdd&username=" + UrlArg(SaveUserPass.UserName) + "&password=" + UrlArg(SaveUserPass.PassWd), System.UriKind.Absolute);

            }
            if (online_send.SelectedIndex == 2)
            {
                online_send_web_3.Url = new System.Uri("http://portal.example:1999/trade_app/tradeApplyBuntingAction.do?method=toAdd&username=" + UrlArg(SaveUserPass.UserName) + "&password=" + UrlArg(SaveUserPass.PassWd), System.UriKind.Absolute);

            }
            if (online_send.SelectedIndex == 3)
            {
                online_send_web_4.Url = new System.Uri("http://portal.example:1999/trade_app/tradeApplyBuntingAction.do?method=toList&username=" + UrlArg(SaveUserPass.UserName) + "&password=" + UrlArg(SaveUserPass.PassWd), System.UriKind.Absolute);

            }
            if (online_send.SelectedIndex == 4)
            {
                in_out_url.Url = new System.Uri("http://portal.example:1999/trade_app/tradeApplyInOutAction.do?method=toList&username=" + UrlArg(SaveUserPass.UserName) + "&password=" + UrlArg(SaveUserPass.PassWd), System.UriKind.Absolute);

            }
            if (online_send.SelectedIndex == 5)
            {
                trancs_url.Url = new System.Uri("http://portal.example:1999/trade_app/tradeApplyEntrustpactAction.do?method=toList&username=" + UrlArg(SaveUserPass.UserName) + "&password=" + UrlArg(SaveUserPass.PassWd), System.UriKind.Absolute);

            }
        }
        #endregion

        private void button17_Click(object sender, EventArgs e)
        {
        
        }

        #region
        private void ShowProcessBar()
        {// 显示进度条

            myProcessBar = new ProgressBarForm();
            myProcessBar.ShowDialog();

        }

        /// <summary>
        /// Meant to run off the UI thread. It queues the progress dialog onto the UI thread, waits
        /// one second for it to open, and then calls myIncrease on the UI thread every 100 ms with
        /// a step of 2. The loop ends when the delegate returns false.
        /// </summary>
        public   void  ThreadFun()
        {

            MethodInvoker methodHandle = new MethodInvoker(ShowProcessBar);
            this.BeginInvoke(methodHandle);

            Thread.Sleep(1000);

            bool exitFlag = false;
            object o = null;
            do
            {
                Thread.Sleep(100);
                // Invoke blocks until the UI thread has run the delegate, and its boxed bool
                // result decides whether the loop continues.
                o = this.Invoke(myIncrease, new object[] { 2 });
                exitFlag = (bool)o;

            }
            while (exitFlag);

           

        }
        #endregion

        private void button19_Click(object sender, EventArgs e)
        {
            BankMoney bk = new BankMoney();
            bk.StartPosition = FormStartPosition.CenterScreen;

            bk.ShowDialog();

        }

        #region 底部进度条
        /// <summary>
        /// Runs on the BackgroundWorker's thread; the result of ProcessProgress is passed on to
        /// CompleteWork through e.Result.
        /// </summary>
        public void DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ProcessProgress(bkWorker, e);
        }

        public void ProgessChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker raises this on the thread that started it, so notifyForm can be updated
            // directly.
            notifyForm.SetNotifyInfo(e.ProgressPercentage, "处理进度:" + Convert.ToString(e.ProgressPercentage) + "%");

        }


        public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when the worker finishes, both after normal completion and after cancellation.
            notifyForm.Close();
            MessageBox.Show("处理完毕!"); ;
        }

        /// <summary>
        /// 处理百分比
        /// </summary>
        /// <param name="sender">通知的代表</param>
        /// <param name="e"></param>
        private int ProcessProgress(object sender, DoWorkEventArgs e)
        {
            // 1001 steps are reported as proc / 10 using integer division, so each percentage from
            // 0 to 99 is reported ten times and 100 only once. For example, proc 537 reports 53.
            // Cancellation is checked before every step. Both exit paths return -1.
            for (int proc = 0; proc <= 1000; proc++)
            {

                if (bkWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return -1;
                }
                bkWorker.ReportProgress(proc / 10);
                Thread.Sleep(1);

            }

            return -1;

        }
        #endregion

        private void abc_bt_Click(object sender, EventArgs e)
        {
            ABCIE abcformIe = new ABCIE();
            abcformIe.ShowDialog();


        }

        private void maskedTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            util u = new util();

        }

        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void kk_con_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (kk_con.SelectedIndex == 1)
            {
            }
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            timer4.Start();
        }

        private void 下载电子合同ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.order_goods_gridview.CurrentCell == null)
            {
                MessageBox.Show("请选择订货记录生成电子合同！");
            }
            else
            {
                // Reads the contract fields from fixed cell positions in the current row: 1 to 8,
                // 11, 12, 17 and 19. Any of those cells with a null Value makes ToString throw.
                string order_no = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[1].Value.ToString();
                string areaTitle = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[2].Value.ToString();
                string t1 = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[3].Value.ToString();
                string t2 = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[4].Value.ToString();
                string num = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[5].Value.ToString();
                string zl = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[6].Value.ToString();
                string price = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[7].Value.ToString();
                string totalPrice = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[8].Value.ToString();
                string dZGH = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[11].Value.ToString();
                string loaders = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[12].Value.ToString();
                string order_good_info = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[17].Value.ToString();
                string delivery_address = this.order_goods_gridview.Rows[this.order_goods_gridview.CurrentRow.Index].Cells[19].Value.ToString();
                SaveFileDialog fd = new SaveFileDialog();
                fd.Title = "下载电子合同";
                fd.InitialDirectory = @"E:\";
                fd.Filter = "PDF文件|*.pdf";
                // The suggested file name is the fixed prefix followed by the order number.
                fd.FileName = "竞价交易合同" + order_no;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    tools.CreatPDF cp = new tools.CreatPDF();
                    cp.CreatePdf(fd.FileName, order_no, areaTitle, t1, t2, num, zl, price, totalPrice, dZGH, order_good_info, loaders, delivery_address);
                    MessageBox.Show("电子合同下载成功！");
                }
               }

         
            
        }

        private void 下载电子合同ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.xy_order_goods_list.CurrentCell == null)
            {
                MessageBox.Show("请选择订货记录生成电子合同！");
            }
            else
            {
                string order_no = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[1].Value.ToString();
                string areaTitle = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[2].Value.ToString();
                string t1 = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[3].Value.ToString();
                string t2 = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[4].Value.ToString();
                string num = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[5].Value.ToString();
                string zl = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[6].Value.ToString();
                string price = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[7].Value.ToString();
                string totalPrice = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[8].Value.ToString();
                string dZGH = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[11].Value.ToString();
                string loaders = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[12].Value.ToString();
                string order_good_info = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[17].Value.ToString();
                // This grid takes the delivery address from cell 18, where the order grid uses
                // cell 19.
                string delivery_address = this.xy_order_goods_list.Rows[this.xy_order_goods_list.CurrentRow.Index].Cells[18].Value.ToString();

                SaveFileDialog fd = new SaveFileDialog();
                fd.Title = "下载电子合同";
                fd.InitialDirectory = @"E:\";
                fd.Filter = "PDF文件|*.pdf";
                fd.FileName = "竞价交易合同" + order_no;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    tools.CreatPDF cp = new tools.CreatPDF();
                    cp.CreatePdf(fd.FileName, order_no, areaTitle, t1, t2, num, zl, price, totalPrice, dZGH, order_good_info, loaders, delivery_address);
                    MessageBox.Show("电子合同下载成功！");
                }
              }
        }


        #region 搜索资金帐户的数据
        /// <summary>
        /// Parses the '#'-separated record in CustomerCode.FundCapital and upserts it into
        /// FundCapital_User, keyed by company code. Fields 2 to 8 are code, name, balance, caution
        /// money, expendable fund, date and floating P/L, so at least nine fields are needed. For
        /// example, "x#y#C01#Name#100#20#80#d#5" gives C01 a balance of 100 and a P/L of 5. A null
        /// record clears the list.
        /// </summary>
        public void InitFundCaptial()
        {

            string codeString = CustomerCode.FundCapital;
            if (codeString == null)
            {
                FundCapital_User.Clear();
                return;
            }
            string[] hq_count = codeString.Split('#');


            // The grid is bound to the same collection on every call, so both updates and
            // additions show through the binding.
            fundcaptal.DataSource = FundCapital_User;

            FundCapital fun = FundCapital_User.FirstOrDefault(x => x.Company_code == hq_count[2]);

            // An existing company has its values overwritten in place and its name is left as it
            // was; an unknown company is appended.
            if (fun != null)
            {
                fun.Current_capital_balance = hq_count[4];
                fun.Current_caution_money = hq_count[5];
                fun.Float_pl = hq_count[8];
                fun.Expendable_fund = hq_count[6];
                fun.Capita_date = hq_count[7];

            }
            else
            {
                FundCapital_User.Add(new FundCapital { Company_code = hq_count[2], Company_name = hq_count[3], Current_capital_balance = hq_count[4], Current_caution_money = hq_count[5], Float_pl = hq_count[8], Expendable_fund = hq_count[6], Capita_date = hq_count[7] });

            }


        }
        #endregion

        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            if (this.order_goods_list_report.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择订货记录生成电子合同！");
            }
            else
            {
                // Only the first selected item is used. Fields come from fixed subitem positions,
                // so the list view must have at least 14 columns.
                int index = this.order_goods_list_report.SelectedItems[0].Index;
                string order_no = this.order_goods_list_report.Items[index].SubItems[0].Text;
                string areaTitle = this.order_goods_list_report.Items[index].SubItems[1].Text;
                string t1 = this.order_goods_list_report.Items[index].SubItems[2].Text;
                string t2 = this.order_goods_list_report.Items[index].SubItems[3].Text;
                string num = this.order_goods_list_report.Items[index].SubItems[4].Text;
                string zl = this.order_goods_list_report.Items[index].SubItems[5].Text;
                string price = this.order_goods_list_report.Items[index].SubItems[6].Text;
                string totalPrice = this.order_goods_list_report.Items[index].SubItems[10].Text;
                string dZGH = this.order_goods_list_report.Items[index].SubItems[0].Text;
                string loaders = this.order_goods_list_report.Items[index].SubItems[8].Text;
                string order_good_info = this.order_goods_list_report.Items[index].SubItems[0].Text;
                string delivery_address = this.order_goods_list_report.Items[index].SubItems[13].Text;
                SaveFileDialog fd = new SaveFileDialog();
                fd.Title = "下载电子合同";
                fd.InitialDirectory = @"E:\";
                fd.Filter = "PDF文件|*.pdf";
                fd.FileName = "竞价交易合同" + order_no;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    tools.CreatPDF cp = new tools.CreatPDF();
                    cp.CreatePdf(fd.FileName, order_no, areaTitle, t1, t2, num, zl, price, totalPrice, dZGH, order_good_info, loaders, delivery_address);
                    MessageBox.Show("电子合同下载成功！");
                }
               
            }
        }


      
        private void g9_ValueChanged(object sender, EventArgs e)
        {
            // Formatting and parsing the value again drops its time of day, so only the date is
            // compared.
            DateTime g1 = Convert.ToDateTime(g9.Value.ToString("yyyy-MM-dd"));
            if (lb.Text.Length > 3)
            {

                if (lb.Text.Substring(0, 3).Equals("bradania"))
                {
                    DateTime d2_2 = Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[1]);
                    int r = DateTime.Compare(g1, d2_2);
                    if (r > 0)
                    {
                        MessageBox.Show("交收时间不正确,选择的塑易通商品交易交收时间不能超过5天");
                        return;
                    }
                }
                // Field 0 of WorkAndDay is the earliest allowed delivery date. An earlier choice
                // only shows a message; the picker keeps the value.
                DateTime d5 = Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[0]);
                    int result1 = DateTime.Compare(g1, d5);
                    if (result1 < 0)
                    {
                        MessageBox.Show("交收时间不正确,必须大于或等于当前日期");
                        return;
                    }

               
            }
        }

        private void pd_xx_order_ValueChanged(object sender, EventArgs e)
        {//预约设置交收时间限制大于当前交收时间
            // Uses the same check as g9_ValueChanged, but gated on codeType's text and applied to
            // pd_xx_order. The rule runs only when that text is longer than three characters.
            if (codeType.Text.Length>3)
            {
            DateTime g1 = Convert.ToDateTime(this.pd_xx_order.Value.ToString("yyyy-MM-dd"));
            if (codeType.Text.Substring(0,3).Equals("bradania"))
            {
                DateTime d2_2 = Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[1]);
                int g = DateTime.Compare(g1, d2_2);
                if (g > 0)
                {
                    MessageBox.Show("交收时间不正确,选择的塑易通商品交易交收时间不能超过5天");
                    return;
                }
            }

            DateTime d5 = Convert.ToDateTime(getCodeMessage.WorkAndDay.Split('#')[0]);
                int result1 = DateTime.Compare(g1, d5);
                if (result1 < 0)
                {
                    MessageBox.Show("交收时间不正确,必须大于或等于当前日期");
                    return;
                }

            
            }


        }
       
    }

}
