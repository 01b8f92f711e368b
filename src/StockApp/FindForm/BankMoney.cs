/*
 * A fixed, read-only tool window that shows the bank-side custody balance. When the form loads, it
 * asks SocketClient for the balance and puts the five '#'-separated reply fields into the text
 * boxes beside their labels. InitializeComponent builds the layout and wires up the Load handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    public class BankMoney : Form
    {
        private Label bm1;
        private Label bm2;
        private Label bm3;
        private Label bm4;
        private Label bm5;
        private TextBox bmt1;
        private TextBox bmt2;
        private TextBox bmt3;
        private TextBox bmt4;
        private TextBox bmt5;
        private IContainer components = null;

        public BankMoney()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form loads. An empty reply counts as no balance found; any other
        /// reply (帐号#席位号#公司名称#余额#查询时间) fills bmt1 to bmt5 in that order.
        /// </summary>
        private void BankMoney_Load(object sender, EventArgs e)
        {
            SocketClient client = new SocketClient();
            string str = client.BankMoneyFee("");
            if (str.Equals(""))
            {
                MessageBox.Show("没有查询到托管资金余额！");
            }
            else
            {
                // The reply must have at least five '#'-separated fields, or the indexing below
                // throws; any extra fields are ignored.
                string[] f = str.Split('#');
                this.bmt1.Text = f[0];
                this.bmt2.Text = f[1];
                this.bmt3.Text = f[2];
                this.bmt4.Text = f[3];
                this.bmt5.Text = f[4];
                MessageBox.Show("查询到托管资金余额！");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not when Dispose
            // is called from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bm1 = new Label();
            this.bm2 = new Label();
            this.bm3 = new Label();
            this.bm4 = new Label();
            this.bm5 = new Label();
            this.bmt1 = new TextBox();
            this.bmt2 = new TextBox();
            this.bmt3 = new TextBox();
            this.bmt4 = new TextBox();
            this.bmt5 = new TextBox();
            base.SuspendLayout();
            this.bm1.AutoSize = true;
            this.bm1.Location = new Point(0x1c, 0x15);
            this.bm1.Name = "bm1";
            this.bm1.Size = new Size(0x41, 12);
            this.bm1.TabIndex = 0;
            this.bm1.Text = "帐    号：";
            this.bm2.AutoSize = true;
            this.bm2.Location = new Point(0x1c, 0x36);
            this.bm2.Name = "bm2";
            this.bm2.Size = new Size(0x41, 12);
            this.bm2.TabIndex = 1;
            this.bm2.Text = "席 位 号：";
            this.bm3.AutoSize = true;
            this.bm3.Location = new Point(0x1c, 0x5c);
            this.bm3.Name = "bm3";
            this.bm3.Size = new Size(0x41, 12);
            this.bm3.TabIndex = 2;
            this.bm3.Text = "公司名称：";
            this.bm4.AutoSize = true;
            this.bm4.Location = new Point(0x1c, 0x7f);
            this.bm4.Name = "bm4";
            this.bm4.Size = new Size(0x41, 12);
            this.bm4.TabIndex = 3;
            this.bm4.Text = "金    额：";
            this.bm5.AutoSize = true;
            this.bm5.Location = new Point(0x1c, 0xa8);
            this.bm5.Name = "bm5";
            this.bm5.Size = new Size(0x41, 12);
            this.bm5.TabIndex = 4;
            this.bm5.Text = "查询时间：";
            this.bmt1.Location = new Point(0x73, 0x12);
            this.bmt1.Name = "bmt1";
            this.bmt1.ReadOnly = true;
            this.bmt1.Size = new Size(0xd0, 0x15);
            this.bmt1.TabIndex = 5;
            this.bmt2.Location = new Point(0x73, 0x36);
            this.bmt2.Name = "bmt2";
            this.bmt2.ReadOnly = true;
            this.bmt2.Size = new Size(0xd0, 0x15);
            this.bmt2.TabIndex = 6;
            this.bmt3.Location = new Point(0x73, 0x5c);
            this.bmt3.Name = "bmt3";
            this.bmt3.ReadOnly = true;
            this.bmt3.Size = new Size(0xd0, 0x15);
            this.bmt3.TabIndex = 7;
            this.bmt4.Location = new Point(0x73, 0x7c);
            this.bmt4.Name = "bmt4";
            this.bmt4.ReadOnly = true;
            this.bmt4.Size = new Size(0xd0, 0x15);
            this.bmt4.TabIndex = 8;
            this.bmt5.Location = new Point(0x73, 0x9f);
            this.bmt5.Name = "bmt5";
            this.bmt5.ReadOnly = true;
            this.bmt5.Size = new Size(0xd0, 0x15);
            this.bmt5.TabIndex = 9;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x153, 190);
            base.Controls.Add(this.bmt5);
            base.Controls.Add(this.bmt4);
            base.Controls.Add(this.bmt3);
            base.Controls.Add(this.bmt2);
            base.Controls.Add(this.bmt1);
            base.Controls.Add(this.bm5);
            base.Controls.Add(this.bm4);
            base.Controls.Add(this.bm3);
            base.Controls.Add(this.bm2);
            base.Controls.Add(this.bm1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "BankMoney";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "银行端余额";
            base.Load += new EventHandler(this.BankMoney_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
