/*
 * Account tests sign in, drive the form's password, navigation and bank controls, then check the
 * message the form last reported and what the server holds afterwards. Before each click that
 * opens a modal form, Dialog is set to a handler, so the test can fill that form or close it. A
 * later SignIn shows whether the server accepts the old password or the new one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace StockApp.Tests
{
    /// <summary>
    /// 工作 10：改密码，树形导航，银行转帐，银行余额，解除绑定
    /// </summary>
    public class AccountTests : Window
    {
        /// <summary>
        /// Fills in the old password and the same new password twice, so only the old password
        /// decides whether the change goes through. Both tests below call it after signing in with
        /// 111111.
        /// </summary>
        private void ChangePassword(string old)
        {
            Form.t.SelectedIndex = 3;
            Form.pw2.Text = old;
            Form.pw_n1.Text = "654321";
            Form.pw_n2.Text = "654321";
            Click("button9_Click");
        }

        [Fact]
        public void PasswordChangeGoesOnWithTheNewPassword()
        {
            Open("8001", "111111");
            ChangePassword("111111");
            Assert.StartsWith("密码修改成功", LastMessage());
            // The stored password must equal the MD5 text that UserData.Md5 returns for the new
            // password.
            Assert.Equal(new UserData().Md5("654321"), SaveUserPass.PassWd);
            Assert.True(new FundsCP().setFundsCP_User());
            Assert.False(SignIn("8001", "111111"));
            Assert.True(SignIn("8001", "654321"));
        }

        [Fact]
        public void WrongOldPasswordIsRefused()
        {
            Open("8001", "111111");
            ChangePassword("000000");
            Assert.Equal("输入的两次旧密码不一致，请确认!", LastMessage());
            Assert.True(SignIn("8001", "111111"));
        }

        [Fact]
        public void TreeOpensThePages()
        {
            Open("8001", "111111");
            TreeNode reports = Form.treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == "交易报表");
            Form.treeView1.SelectedNode = reports.Nodes.Cast<TreeNode>().First(n => n.Text == "成交报表");
            Assert.Equal(2, Form.t.SelectedIndex);
            Assert.Equal(1, Form.tabControl6.SelectedIndex);
            Form.treeView1.SelectedNode = Form.treeView1.Nodes.Cast<TreeNode>().First(n => n.Text == "协议交易");
            Assert.Equal(1, Form.t.SelectedIndex);
        }

        [Fact]
        public void BankTransferShowsInTheFundsAccount()
        {
            Open("8001", "111111");
            Form.InitFundCaptial();
            Assert.Equal("5000000", Cell(Form.fund_list, 0, 2));
            // Handler for the transfer dialog: it enters 1000 in the first text box and presses
            // the transfer button. The balance in column 2 should then go from 5000000 to 5001000.
            Dialog = f => { Find<TextBox>(f).First().Text = "1000"; Find<Button>(f).First(b => b.Text == "转  帐").PerformClick(); };
            Click("button18_Click");
            Assert.StartsWith("入金成功", LastMessage());
            // The funds list is reloaded inside the wait because the new balance may show only
            // after the server has recorded the deposit.
            WaitFor(() => { Form.InitFundCaptial(); return Cell(Form.fund_list, 0, 2) == "5001000"; });
        }

        [Fact]
        public void BankBalanceFillsTheDialog()
        {
            Open("8001", "111111");
            string account = null, amount = null;
            Dialog = f =>
            {
                account = Find<TextBox>(f).First(b => b.Name == "bmt1").Text;
                amount = Find<TextBox>(f).First(b => b.Name == "bmt4").Text;
                f.Close();
            };
            Click("button19_Click");
            Assert.Equal("查询到托管资金余额！", LastMessage());
            Assert.Equal("8001", account);
            Assert.Equal("2000000", amount);
        }

        [Fact]
        public void ClearBindingAsksTheServer()
        {
            Open("8001", "111111");
            Dialog = f => Find<Button>(f).First(b => b.Text.StartsWith("解除") || b.Text.StartsWith("确")).PerformClick();
            Click("clear_bind_Click");
            Assert.Equal("本帐户没有绑定机器", LastMessage());
        }
    }
}
