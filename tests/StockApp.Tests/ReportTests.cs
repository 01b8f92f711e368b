/*
 * Report tests make one bid deal as 8002, then query each date-filtered report and build a
 * contract PDF from an order report row. Every start date is set to today, so each report should
 * return just that deal. The PDF is read back as text and searched for the order id, the product
 * and the price.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace StockApp.Tests
{
    /// <summary>
    /// 工作 8 与 9：按日期查报表，由订货报表生成电子合同
    /// </summary>
    public class ReportTests : Window
    {
        /// <summary>
        /// 8002 在窗口里买 8001 的 P000001 10 吨，成交在今天
        /// </summary>
        private void Deal()
        {
            Open("8002", "222222");
            Form.InitData_buy();
            DoubleClick("hq_list_order_buy_CellDoubleClick", RowOf(Form.hq_list_order_buy, 0, "P000001"));
            Form.p_price.Value = 6150;
            Form.p_mount.Value = 10;
            Click("button7_Click");
            Assert.StartsWith("竞价成交", LastMessage());
            Form.t.SelectedIndex = 2;
            Form.trade1.Value = Form.trade2.Value = Form.startTextFunds.Value = Form.order1.Value = Form.settle1.Value = DateTime.Today;
        }

        [Fact]
        public void ReportsByDateShowTheDeal()
        {
            Deal();
            Form.tabControl6.SelectedIndex = 1;
            Click("button5_Click_1");
            Assert.Single(Form.tradeReportList.Items);
            Assert.Equal("6150", Form.tradeReportList.Items[0].SubItems[8].Text);
            Form.tabControl6.SelectedIndex = 0;
            Click("funds_search_Click");
            Assert.Single(Form.funds_list_report.Items);
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Form.funds_list_report.Items[0].Text);
            Form.tabControl6.SelectedIndex = 2;
            Click("button6_Click");
            Assert.Single(Form.order_goods_list_report.Items);
            Form.tabControl6.SelectedIndex = 3;
            // The settlement report's end date is moved 30 days ahead so that its range takes in
            // the deal.
            Form.settle2.Value = DateTime.Today.AddDays(30);
            Click("button8_Click");
            Assert.Single(Form.settle_list_report.Items);

            //结束日期早于开始日期
            Form.settle2.Value = DateTime.Today.AddDays(-1);
            Click("button8_Click");
            Assert.Equal("结束日期必须大于开始日期!", LastMessage());
        }

        [Fact]
        public void ContractPdfComesFromAnOrderReportRow()
        {
            Deal();
            Form.tabControl6.SelectedIndex = 2;
            Click("button6_Click");
            string order = Form.order_goods_list_report.Items[0].Text;
            Form.order_goods_list_report.Items[0].Selected = true;
            // SaveAs gets a unique temp path before the menu click, and the contract text is later
            // read back from that same path.
            SaveAs = Path.Combine(Path.GetTempPath(), "合同" + Guid.NewGuid().ToString("N") + ".pdf");
            Click("toolStripMenuItem1_Click_1");
            Assert.Equal("电子合同下载成功！", LastMessage());
            string text = RuleTests.PdfText(SaveAs);
            Assert.Contains(order, text);
            Assert.Contains("聚氯乙烯", text);
            Assert.Contains("6150", text);
        }
    }
}
