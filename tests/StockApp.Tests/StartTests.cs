/*
 * Two sign-in tests on the Window base: a right password opens the main window with funds loaded,
 * and a wrong one fails with a captured message.
 */
using System.Windows.Forms;
using Xunit;

namespace StockApp.Tests
{
    /// <summary>
    /// 工作 1：登录、取资金、打开主窗口
    /// </summary>
    public class StartTests : Window
    {
        [Fact]
        public void SignInLoadsFundsAndOpensWindow()
        {
            Open("8001", "111111");
            Assert.Equal("广州华塑贸易有限公司", SaveUserPass.Company_name);
            Assert.Equal("8001", Form.firmid.Text);
            Assert.Equal("8001", Cell(Form.fund_list, 0, 0));
        }

        [Fact]
        public void WrongPasswordStopsWithMessage()
        {
            // A failed sign-in returns false instead of asserting, so this test can check it.
            Assert.False(SignIn("8001", "999999"));
            Assert.Equal("用户数据加载失败", LastMessage());
        }
    }
}
