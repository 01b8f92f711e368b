/*
 商品代码表
 列出商品目录(getCodeMessage.MyDic)里的品种、名称、型号、品牌与代码
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    public class ProductCode : Form
    {
        private ListView code_list;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Button close_bt;
        private IContainer components = null;

        public ProductCode()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 打开时列出商品目录
        /// MyDic：品种 -> 名称#型号#品牌#代码@名称#型号#品牌#代码@…
        /// </summary>
        private void ProductCode_Load(object sender, EventArgs e)
        {
            // The list is cleared on each load, so opening the form again does not duplicate rows.
            this.code_list.Items.Clear();
            foreach (KeyValuePair<string, string> kv in getCodeMessage.MyDic)
            {
                // Each entry ends with '@', so the split leaves an empty last element, which the
                // loop skips. For example, "A#B#C#10001@D#E#F#10002@" splits into 3 parts and
                // gives 2 rows. A value without a trailing '@' loses its last entry.
                string[] goods = kv.Value.Split('@');
                for (int i = 0; i < goods.Length - 1; i++)
                {
                    // An entry needs at least four #-separated fields, or the indexing below
                    // throws. Any fields beyond the fourth are ignored.
                    string[] item = goods[i].Split('#');
                    // The dictionary key (the variety) fills the first column and is repeated on
                    // every row it owns.
                    ListViewItem lvi = new ListViewItem(kv.Key);
                    lvi.SubItems.Add(item[0]);
                    lvi.SubItems.Add(item[1]);
                    lvi.SubItems.Add(item[2]);
                    lvi.SubItems.Add(item[3]);
                    this.code_list.Items.Add(lvi);
                }
            }
        }

        private void close_bt_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.code_list = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.close_bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // code_list
            // 
            this.code_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.code_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.code_list.FullRowSelect = true;
            this.code_list.GridLines = true;
            this.code_list.Location = new System.Drawing.Point(12, 12);
            this.code_list.MultiSelect = false;
            this.code_list.Name = "code_list";
            this.code_list.Size = new System.Drawing.Size(560, 300);
            this.code_list.TabIndex = 0;
            this.code_list.UseCompatibleStateImageBehavior = false;
            this.code_list.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "品种";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "型号";
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "品牌";
            this.columnHeader4.Width = 110;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "代码";
            this.columnHeader5.Width = 70;
            // 
            // close_bt
            // 
            this.close_bt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.close_bt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close_bt.Location = new System.Drawing.Point(497, 320);
            this.close_bt.Name = "close_bt";
            this.close_bt.Size = new System.Drawing.Size(75, 25);
            this.close_bt.TabIndex = 1;
            this.close_bt.Text = "关  闭";
            this.close_bt.UseVisualStyleBackColor = true;
            this.close_bt.Click += new System.EventHandler(this.close_bt_Click);
            // 
            // ProductCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.close_bt;
            this.ClientSize = new System.Drawing.Size(584, 354);
            this.Controls.Add(this.close_bt);
            this.Controls.Add(this.code_list);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品代码表";
            this.Load += new System.EventHandler(this.ProductCode_Load);
            this.ResumeLayout(false);

        }
    }
}
