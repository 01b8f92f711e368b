/*
 按代码搜索(F6)
 输入五位商品代码，竞价与协议报盘列表只显示该代码的报盘(Esc 取消搜索)
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    public class searchCode : Form
    {
        private Label label1;
        private TextBox code_text;
        private Button ok_bt;
        private Button cancel_bt;
        private IContainer components = null;

        public searchCode()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 五位数字的代码设为搜索代码；地区过滤取消，使报盘按代码过滤
        /// </summary>
        private void ok_bt_Click(object sender, EventArgs e)
        {
            string code = this.code_text.Text.Trim();
            // Exactly five ASCII digits are required after trimming, so "1234" and "12a45" are
            // rejected. The box's MaxLength of 5 stops longer input from being typed.
            if (!Regex.IsMatch(code, "^[0-9]{5}$"))
            {
                MessageBox.Show("请输入五位商品代码!");
                this.code_text.Focus();
                return;
            }
            // Both values are shared statics. Clearing Area_view removes the region filter (null
            // means all regions), so only the code filter stays in force.
            CustomerCode.SearchCode = code;
            AreaStr.Area_view = null;
            // Returning OK lets a caller that used ShowDialog tell a search from a cancel.
            // Cancelling leaves SearchCode and Area_view unchanged.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancel_bt_Click(object sender, EventArgs e)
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

        /// <summary>
        /// StartPosition is Manual, so the form opens at whatever Location the caller sets rather
        /// than centred.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.code_text = new System.Windows.Forms.TextBox();
            this.ok_bt = new System.Windows.Forms.Button();
            this.cancel_bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "商品代码：";
            // 
            // code_text
            // 
            this.code_text.Location = new System.Drawing.Point(80, 14);
            this.code_text.MaxLength = 5;
            this.code_text.Name = "code_text";
            this.code_text.Size = new System.Drawing.Size(110, 21);
            this.code_text.TabIndex = 1;
            // 
            // ok_bt
            // 
            this.ok_bt.Location = new System.Drawing.Point(34, 48);
            this.ok_bt.Name = "ok_bt";
            this.ok_bt.Size = new System.Drawing.Size(75, 25);
            this.ok_bt.TabIndex = 2;
            this.ok_bt.Text = "搜  索";
            this.ok_bt.UseVisualStyleBackColor = true;
            this.ok_bt.Click += new System.EventHandler(this.ok_bt_Click);
            // 
            // cancel_bt
            // 
            this.cancel_bt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_bt.Location = new System.Drawing.Point(120, 48);
            this.cancel_bt.Name = "cancel_bt";
            this.cancel_bt.Size = new System.Drawing.Size(75, 25);
            this.cancel_bt.TabIndex = 3;
            this.cancel_bt.Text = "取  消";
            this.cancel_bt.UseVisualStyleBackColor = true;
            this.cancel_bt.Click += new System.EventHandler(this.cancel_bt_Click);
            // 
            // searchCode
            // 
            this.AcceptButton = this.ok_bt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel_bt;
            this.ClientSize = new System.Drawing.Size(220, 86);
            this.Controls.Add(this.cancel_bt);
            this.Controls.Add(this.ok_bt);
            this.Controls.Add(this.code_text);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "searchCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "代码搜索";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
