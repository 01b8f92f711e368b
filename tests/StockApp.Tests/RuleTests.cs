/*
 * Rule tests call helper classes and shared state directly, without signing in. They cover AES
 * keys, offer lookups in the feed strings, the price band, delivery dates, catalogue dictionaries,
 * MD5, INI writing and contract PDFs. Feed strings are put into CustomerCode fields before each
 * check, since the lookups read them from there. The PDF tests depend on the external pdftotext
 * program, which PdfText starts and which ReportTests also uses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using StockApp.tools;
using Xunit;

namespace StockApp.Tests
{
    /// <summary>
    /// 各工作所依赖的规则：加密、报盘检查、价格范围、交收日期、MD5、INI、电子合同
    /// </summary>
    public class RuleTests
    {
        static RuleTests()
        {
            //ServerData 建 SOAP 代理之前，先让 Window 的静态构造把设置换回本程序集的
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Window).TypeHandle);
        }

        [Fact]
        public void FormAndFeedsEncryptWithTheOneKey()
        {
            // The form's private static key is read through reflection. Decrypting with it text
            // that was encrypted with ServerData.key shows that both sides use the same key.
            string formKey = (string)typeof(mivavanTradeMain).GetField("key", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string text = AESHelper.Encrypt("90005#8001#ABC 竞价", ServerData.key);
            Assert.NotEqual("90005#8001#ABC 竞价", text);
            Assert.Equal("90005#8001#ABC 竞价", AESHelper.Decrypt(text, formKey));
            // Empty cipher text must decrypt to an empty string.
            Assert.Equal("", AESHelper.Decrypt("", formKey));
        }

        [Fact]
        public void OfferChecksLookInTheCurrentFeeds()
        {
            CustomerCode.OrderStr = "P000001#SJS11001#100@P000002#SJS11002#60@";
            CustomerCode.ArgemHqStr = "X000007#SJS11001#60@";
            ValiData data = new ValiData();
            // Each check looks only in its own feed: an auction id is found in OrderStr but not as
            // an agreement. After ArgemHqStr is emptied, nothing is found.
            Assert.True(data.CheckOrderData("P000002"));
            Assert.False(data.CheckOrderData("X000007"));
            Assert.True(data.CheckArgemData("X000007"));
            Assert.False(data.CheckArgemData("P000001"));
            CustomerCode.ArgemHqStr = "";
            Assert.False(data.CheckArgemData("X000007"));
        }

        [Fact]
        public void PriceBandIsTenPercentAroundTheLatestPrice()
        {
            CustomerCode.SumStr = "聚丙烯PP#T30S#华东#7000#0#7000#聚丙烯#7000#-#7000#0#50#0#0#大庆石化@";
            getCodeMessage gcm = new getCodeMessage();
            // With a latest price of 7000, the band runs from 7000 × 0.9 = 6300 to 7000 × 1.1 =
            // 7700, with both ends allowed; 7701 and 6299 fall outside.
            Assert.True(gcm.checkPrice("聚丙烯PP", "华东", "7700", "T30S"));
            Assert.True(gcm.checkPrice("聚丙烯PP", "华东", "6300", "T30S"));
            Assert.False(gcm.checkPrice("聚丙烯PP", "华东", "7701", "T30S"));
            Assert.False(gcm.checkPrice("聚丙烯PP", "华东", "6299", "T30S"));
            // An area with no feed record has no band, so any price passes. ViewBeturnPrice
            // returns empty text for a product that is not in the feed.
            Assert.True(gcm.checkPrice("聚丙烯PP", "华南", "99999", "T30S"));
            Assert.Equal("价格范围：6300～7700", gcm.ViewBeturnPrice("聚丙烯PP", "华东", "T30S"));
            Assert.Equal("", gcm.ViewBeturnPrice("ABS", "华东", "0215A"));
        }

        [Fact]
        public void DeliveryDatesAreTodayAndTheFifthDay()
        {
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + "#" + DateTime.Today.AddDays(5).ToString("yyyy-MM-dd"), getCodeMessage.WorkAndDay);
        }

        [Fact]
        public void CatalogueFillsTheMenus()
        {
            Assert.Contains("聚丙烯PP", CustomerCode.code_title_customer.Split('#'));
            Assert.StartsWith("聚丙烯#T30S#大庆石化#13001@", getCodeMessage.MyDic["聚丙烯PP"]);
            Assert.Equal("黄埔港#东莞#", getCodeMessage.MyDic_place["华南"]);
        }

        [Fact]
        public void PasswordHashIsUpperCaseMd5()
        {
            Assert.Equal("96E79218965EB72C92A549DD5A330112", new UserData().Md5("111111"));
        }

        [Fact]
        public void IniWriterAddsAndReplacesKeys()
        {
            string file = Path.GetTempFileName();
            FileIni ini = new FileIni();
            // Writing UserName a second time replaces its value in place, while the same key under
            // another section is kept separate. Blank lines are filtered out before the
            // comparison.
            ini.WriteIni("UserPass", "UserName", "a", file);
            ini.WriteIni("UserPass", "PassWord", "b", file);
            ini.WriteIni("Other", "UserName", "c", file);
            ini.WriteIni("UserPass", "UserName", "d", file);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(new[] { "[UserPass]", "UserName=d", "PassWord=b", "[Other]", "UserName=c" }, Array.FindAll(lines, l => l.Trim() != ""));
        }

        [Fact]
        public void ContractPdfHoldsItsFields()
        {
            string file = Path.Combine(Path.GetTempPath(), "合同" + Guid.NewGuid().ToString("N") + ".pdf");
            new CreatPDF().CreatePdf(file, "H000123", "聚丙烯", "50", "7800", "2026-12-30", "买入", "390000", "吨", "13001", "现汇", "竞价", "T30S");
            string text = PdfText(file);
            foreach (string field in new[] { "竞价交易合同", "H000123", "聚丙烯", "7800", "2026-12-30", "买入", "390000", "13001", "现汇", "T30S" })
            {
                Assert.Contains(field, text);
            }
        }

        /// <summary>
        /// 用 pdftotext(poppler-utils)读出 PDF 的文字
        /// </summary>
        internal static string PdfText(string file)
        {
            // With "-" as the target, pdftotext writes to standard output. The path is quoted for
            // spaces, and the output is read to the end before WaitForExit so a full pipe cannot
            // stall the child process.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }
    }
}
