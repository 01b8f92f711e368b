/*
 * Base class for window tests. Its constructor starts an in-process trade server once, resets it
 * for each test, clears leftover static state and starts a timer that answers pop-up dialogs.
 * SignIn stores the credentials and starts background fetching once per run. Open then waits in
 * Fresh for data under that user before showing the main window. WaitFor pumps the message loop,
 * so the dialog timer keeps firing while a test waits, and reflection helpers call the window's
 * private handlers and read its grids.
 */
extern alias server;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StockApp.Tests
{
    /// <summary>
    /// 窗口测试的底子：本进程里起一次交易服务器替身(每个测试回到开盘数据)，替用户回答弹出的对话框，
    /// 等后台取数线程取到数据。
    /// </summary>
    public class Window : IDisposable
    {
        /// <summary>
        /// Static and shared by every test; xUnit builds a new instance per test, so only instance
        /// fields start fresh, and the assembly attribute keeps tests from running at the same
        /// time.
        /// </summary>
        protected static server::TradeServer.Server Server;
        protected mivavanTradeMain Form;
        /// <summary>弹出过的消息</summary>
        protected List<string> Messages = new List<string>();
        /// <summary>对话框按哪个钮：OK、Yes、No、Cancel</summary>
        protected string Answer = "OK";
        /// <summary>保存文件对话框填的文件名</summary>
        protected string SaveAs;
        /// <summary>别的对话框(如 F6 搜索)怎么填</summary>
        protected Action<Form> Dialog;
        private System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();
        /// <summary>
        /// Static so the data fetching starts once per test run, not once per test.
        /// </summary>
        private static bool feeding;

        static Window()
        {
            //Mono 的 System.Web 第一次建 SOAP 代理时把设置系统换成网站的，测试宿主里就读不到
            //本程序集的设置(即 StockApp 的 App.config)：建一次之后换回来
            FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object own = system.GetValue(null);
            try
            {
                // Any ArgumentNullException from this construction is ignored; only the swap it
                // causes matters, and the restore below runs either way.
                new StockApp.TradeMessage.TradeMessageImplService();
            }
            catch (ArgumentNullException)
            {
            }
            system.SetValue(null, own);
        }

        public Window()
        {
            // Started once, on ports 18080 and 18081 with the Data folder beside the test
            // binaries, and kept for all tests; each test only resets it.
            if (Server == null)
            {
                Server = new server::TradeServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
                Server.Start(18080, 18081);
            }
            Server.Reset();
            // Clears static selections an earlier test may have left behind.
            ProductOrderFind.productType = null;
            AreaStr.Area_view = null;
            CustomerCode.SearchCode = null;
            // As a WinForms timer it ticks only while the message loop is pumped, as in WaitFor or
            // Application.DoEvents.
            dialogs.Interval = 100;
            dialogs.Tick += AnswerDialogs;
            dialogs.Start();
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // Takes a snapshot, because clicking a button can close a form and change the
            // open-forms collection during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // Reads the text from the message box's private msgbox_text field.
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Clicks the button whose text, with mnemonic ampersands removed, equals
                    // Answer, or else an OK button; with Answer "No" on an OK-only box, OK is
                    // clicked, and if neither is found First throws.
                    f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == Answer || b.Text == "OK").PerformClick();
                }
                else if (f.GetType().Name == "DialogForm" && SaveAs != null)
                {
                    // Writes the file name into the second plain ComboBox, skipping derived combo
                    // types, then presses Save.
                    Find<ComboBox>(f).Where(c => c.GetType() == typeof(ComboBox)).Skip(1).First().Text = SaveAs;
                    Find<Button>(f).First(b => b.Text == "Save").PerformClick();
                }
                else if (f.Modal && Dialog != null)
                {
                    //计时器不重入：等这次 Tick 返回后再填，对话框里再弹的消息才有人回答
                    Action<Form> fill = Dialog;
                    // Cleared first, so the action runs on only one dialog and not again on later
                    // Ticks.
                    Dialog = null;
                    f.BeginInvoke(new Action(() => fill(f)));
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth-first, yielding each match before its descendants.
        /// </summary>
        protected static IEnumerable<T> Find<T>(Control c) where T : Control
        {
            foreach (Control x in c.Controls)
            {
                if (x is T) yield return (T)x;
                foreach (T y in Find<T>(x)) yield return y;
            }
        }

        /// <summary>
        /// 像 Program.Main 一样登录：密码存 MD5，取资金，后台取数线程(整个测试运行只起一次)
        /// </summary>
        protected bool SignIn(string user, string pass)
        {
            SaveUserPass.UserName = user;
            // The password is kept as its MD5 form from UserData.
            SaveUserPass.PassWd = new UserData().Md5(pass);
            bool ok = new FundsCP().setFundsCP_User();
            // Later sign-ins only change SaveUserPass and rely on the fetching already started,
            // which is why Open waits in Fresh.
            if (ok && !feeding)
            {
                feeding = true;
                ServerData d = new ServerData();
                d.TradeGetData();
                d.TradeGetData_bid();
                d.TradeGetData_user();
                d.GetMainDataTread();
                d.TradeGetData_TransAtion();
            }
            return ok;
        }

        /// <summary>
        /// 以某用户登录并打开主窗口；计时器停下，由测试自己刷新
        /// </summary>
        protected mivavanTradeMain Open(string user, string pass)
        {
            Assert.True(SignIn(user, pass));
            // Runs before the window is created, so data for this user is already cached when it
            // is built.
            Fresh();
            Form = new mivavanTradeMain();
            Form.timer1.Enabled = false;
            Form.timer2.Enabled = false;
            Form.timer3.Enabled = false;
            Form.Show();
            // Pumps pending messages once so the shown window handles its load and paint before
            // the test reads it.
            Application.DoEvents();
            return Form;
        }

        /// <summary>
        /// 等各个数据都按现在的用户重取过：清空等两轮，第二轮一定是换用户之后发的请求
        /// </summary>
        protected void Fresh()
        {
            for (int i = 0; i < 2; i++)
            {
                // Clears all eight cached results each round; the wait below needs every one set
                // again.
                CustomerCode.OrderStr = CustomerCode.SumStr = CustomerCode.User_data = CustomerCode.ArgemHqStr = null;
                CustomerCode.Order_goods = CustomerCode.ArgemHqPutByUserStr = CustomerCode.ArgemHqBidStr = CustomerCode.Trans_data = null;
                WaitFor(() => CustomerCode.OrderStr != null && CustomerCode.SumStr != null && CustomerCode.User_data != null && CustomerCode.ArgemHqStr != null
                    && CustomerCode.Order_goods != null && CustomerCode.ArgemHqPutByUserStr != null && CustomerCode.ArgemHqBidStr != null && CustomerCode.Trans_data != null);
            }
        }

        /// <summary>
        /// 等到条件成立(后台线程每秒取一次数据)
        /// </summary>
        protected void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms for up to 20 seconds; once the deadline passes, the assertion
            // fails the test.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!Try(condition))
            {
                Assert.True(DateTime.Now < end, "等不到条件成立");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// An exception in the condition, such as reading data not yet filled, counts as not yet
        /// true.
        /// </summary>
        private static bool Try(Func<bool> condition)
        {
            try { return condition(); }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// 调窗口的(私有)方法，如事件处理
        /// </summary>
        protected object Call(string method, params object[] args)
        {
            try
            {
                // Finds public or private instance methods by name on the main window type; an
                // unknown name leaves GetMethod null and the call throws.
                return typeof(mivavanTradeMain).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception, so tests see it instead of the reflection
                // wrapper.
                throw e.InnerException;
            }
        }

        protected void Click(string handler)
        {
            // The form is passed as sender, not the clicked control.
            Call(handler, Form, EventArgs.Empty);
        }

        protected void DoubleClick(string handler, int row)
        {
            // Passes column 0 and the given row, in the argument form grid cell handlers take.
            Call(handler, Form, new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>
        /// 表格里第几行、第几列的文字
        /// </summary>
        protected static string Cell(DataGridView grid, int row, int col)
        {
            // Throws if the row or column is out of range or the cell value is null.
            return grid.Rows[row].Cells[col].Value.ToString();
        }

        /// <summary>
        /// 在下拉框里选某项
        /// </summary>
        protected static void Choose(ComboBox box, string item)
        {
            // IndexOf gives -1 for a missing item, which clears the selection; the assertion then
            // fails with the item as its message.
            box.SelectedIndex = box.Items.IndexOf(item);
            Assert.True(box.SelectedIndex >= 0, item);
        }

        /// <summary>
        /// 应答里的编号，如 "挂单成功，委托号：P000011" 的 P000011
        /// </summary>
        protected static string IdIn(string answer, char prefix)
        {
            // Needs the prefix followed by exactly six digits; with no match the result is an
            // empty string.
            return System.Text.RegularExpressions.Regex.Match(answer, prefix + "[0-9]{6}").Value;
        }

        protected static string[] Column(DataGridView grid, int col)
        {
            // Reads every row, so any null cell in the column makes this throw.
            return Enumerable.Range(0, grid.Rows.Count).Select(i => Cell(grid, i, col)).ToArray();
        }

        protected static int RowOf(DataGridView grid, int col, string text)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (Cell(grid, i, col) == text) return i;
            }
            // No row whose cell equals text exactly.
            return -1;
        }

        /// <summary>
        /// 下一次弹出的消息(等后台应答)
        /// </summary>
        protected string LastMessage()
        {
            // Returns the latest message AnswerDialogs has recorded, or an empty string if none
            // has been recorded yet.
            return Messages.Count == 0 ? "" : Messages[Messages.Count - 1];
        }

        public void Dispose()
        {
            // Stops answering dialogs and hides the window; the server keeps running for the next
            // test, whose constructor resets it.
            dialogs.Stop();
            if (Form != null)
            {
                Form.Hide();
            }
        }
    }
}
