/*
 生成电子合同(竞价交易合同) PDF
 中文字体取自设置 PdfFontFile
 */
using System;
using System.Configuration;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace StockApp.tools
{
    /// <summary>
    /// Writes a contract PDF: a centred title, a two-column table with one row per argument, and a
    /// footer carrying the generation date.
    /// </summary>
    public class CreatPDF
    {
        /// <summary>
        /// 生成竞价交易合同
        /// </summary>
        /// <param name="fileName">PDF 文件名</param>
        /// <param name="order_no">合同编号(订货号)</param>
        /// <param name="areaTitle">商品名称</param>
        /// <param name="t1">数量</param>
        /// <param name="t2">单价</param>
        /// <param name="num">交收日期</param>
        /// <param name="zl">买卖方向</param>
        /// <param name="price">货款金额</param>
        /// <param name="totalPrice">交收地</param>
        /// <param name="dZGH">商品代码</param>
        /// <param name="order_good_info">支付方式</param>
        /// <param name="loaders">交易方式(竞价/协议)</param>
        /// <param name="delivery_address">牌号</param>
        public void CreatePdf(string fileName, string order_no, string areaTitle, string t1, string t2, string num, string zl, string price, string totalPrice, string dZGH, string order_good_info, string loaders, string delivery_address)
        {
            //中文字体(TTC 取第0个字体)
            string fontFile = ConfigurationManager.AppSettings["PdfFontFile"];
            // ",0" picks the first face of a TrueType collection. IDENTITY_H with EMBEDDED embeds
            // the glyphs, so the Chinese text shows where the font is not installed. A missing
            // PdfFontFile setting leaves the path as ",0", and font creation fails.
            BaseFont bf = BaseFont.CreateFont(fontFile + ",0", BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            Font titleFont = new Font(bf, 18, Font.BOLD);
            Font textFont = new Font(bf, 11, Font.NORMAL);

            Document document = new Document(PageSize.A4, 50, 50, 50, 50);
            // FileMode.Create overwrites an existing file. The writer must be attached before Open
            // so that added content reaches the file.
            PdfWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));
            document.Open();

            //标题
            Paragraph title = new Paragraph("竞价交易合同", titleFont);
            title.Alignment = Element.ALIGN_CENTER;
            title.SpacingAfter = 20;
            document.Add(title);

            //合同内容
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 100;
            // Widths of 1:3 give the label column a quarter of the table width.
            table.SetWidths(new float[] { 1, 3 });
            // Cells are added in pairs, so each AddRow fills exactly one two-column row.
            AddRow(table, "合同编号", order_no, textFont);
            AddRow(table, "商品名称", areaTitle, textFont);
            AddRow(table, "数量", t1, textFont);
            AddRow(table, "单价", t2, textFont);
            AddRow(table, "交收日期", num, textFont);
            AddRow(table, "买卖方向", zl, textFont);
            AddRow(table, "货款金额", price, textFont);
            // Each label shows whatever argument is passed here, regardless of the parameter's
            // name: totalPrice fills 交收地 and delivery_address fills 牌号.
            AddRow(table, "交收地", totalPrice, textFont);
            AddRow(table, "商品代码", dZGH, textFont);
            AddRow(table, "支付方式", order_good_info, textFont);
            AddRow(table, "交易方式", loaders, textFont);
            AddRow(table, "牌号", delivery_address, textFont);
            document.Add(table);

            // The date comes from the local clock at generation, not from any argument.
            Paragraph foot = new Paragraph("本合同由交易系统生成，生成日期：" + DateTime.Now.ToString("yyyy-MM-dd"), textFont);
            foot.SpacingBefore = 20;
            document.Add(foot);

            //关闭文档(同时关闭文件)
            document.Close();
        }

        /// <summary>
        /// 表格加一行：项目名称、内容
        /// </summary>
        private void AddRow(PdfPTable table, string name, string value, Font font)
        {
            PdfPCell nameCell = new PdfPCell(new Phrase(name, font));
            nameCell.Padding = 5;
            table.AddCell(nameCell);
            PdfPCell valueCell = new PdfPCell(new Phrase(value, font));
            valueCell.Padding = 5;
            table.AddCell(valueCell);
        }
    }
}
