/*
 银行转帐
 在银行托管帐户与交易帐户之间转帐：bankmoney入金#金额#用户#密码(银行转入交易帐户)，
 bankmoney出金#金额#用户#密码(交易帐户转回银行)。转帐结果在资金帐户里显示
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    public class FundsAutoBank : Form
    {
        private RadioButton in_rb;
        private RadioButton out_rb;
        private Label label1;
        private TextBox money_text;
        private Label label2;
        private Button ok_bt;
        private Button cancel_bt;
        private IContainer components = null;

        public FundsAutoBank()
        {
            this.InitializeComponent();
        }

        private void ok_bt_Click(object sender, EventArgs e)
        {
            decimal money;
            // The amount must parse as a decimal in the current culture and be above zero. "abc",
            // "0" and "-5" are rejected, and focus returns to the box.
            if (!decimal.TryParse(this.money_text.Text.Trim(), out money) || money <= 0)
            {
                MessageBox.Show("请输入正确的金额!");
                this.money_text.Focus();
                return;
            }
            // in_rb is checked by default in InitializeComponent, so a transfer in is assumed
            // unless out_rb is selected.
            string kind = "入金";
            if (this.out_rb.Checked)
            {
                kind = "出金";
            }
            // The prompt and the request both use the trimmed text as typed, not the parsed value.
            // For example, "1,000" passes TryParse and is sent with its comma.
            DialogResult dr = MessageBox.Show(kind + "金额：" + this.money_text.Text.Trim() + " 元\n确定要转帐吗？", "银行转帐", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                SocketClient client = new SocketClient();
                // Example request: "bankmoney出金#500#user#pass", with no # between the command and
                // the direction. The reply is not read here; the form closes once the request is
                // sent.
                client.ClientMethod("bankmoney" + kind + "#" + this.money_text.Text.Trim() + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                this.Close();
            }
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

        private void InitializeComponent()
        {
            this.in_rb = new System.Windows.Forms.RadioButton();
            this.out_rb = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.money_text = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ok_bt = new System.Windows.Forms.Button();
            this.cancel_bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // in_rb
            // 
            this.in_rb.AutoSize = true;
            this.in_rb.Checked = true;
            this.in_rb.Location = new System.Drawing.Point(18, 16);
            this.in_rb.Name = "in_rb";
            this.in_rb.Size = new System.Drawing.Size(167, 16);
            this.in_rb.TabIndex = 0;
            this.in_rb.TabStop = true;
            this.in_rb.Text = "入金(银行转入交易帐户)";
            this.in_rb.UseVisualStyleBackColor = true;
            // 
            // out_rb
            // 
            this.out_rb.AutoSize = true;
            this.out_rb.Location = new System.Drawing.Point(18, 40);
            this.out_rb.Name = "out_rb";
            this.out_rb.Size = new System.Drawing.Size(167, 16);
            this.out_rb.TabIndex = 1;
            this.out_rb.Text = "出金(交易帐户转回银行)";
            this.out_rb.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "金额：";
            // 
            // money_text
            // 
            this.money_text.Location = new System.Drawing.Point(62, 70);
            this.money_text.Name = "money_text";
            this.money_text.Size = new System.Drawing.Size(140, 21);
            this.money_text.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(208, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "元";
            // 
            // ok_bt
            // 
            this.ok_bt.Location = new System.Drawing.Point(50, 106);
            this.ok_bt.Name = "ok_bt";
            this.ok_bt.Size = new System.Drawing.Size(80, 26);
            this.ok_bt.TabIndex = 5;
            this.ok_bt.Text = "转  帐";
            this.ok_bt.UseVisualStyleBackColor = true;
            this.ok_bt.Click += new System.EventHandler(this.ok_bt_Click);
            // 
            // cancel_bt
            // 
            this.cancel_bt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_bt.Location = new System.Drawing.Point(146, 106);
            this.cancel_bt.Name = "cancel_bt";
            this.cancel_bt.Size = new System.Drawing.Size(80, 26);
            this.cancel_bt.TabIndex = 6;
            this.cancel_bt.Text = "取  消";
            this.cancel_bt.UseVisualStyleBackColor = true;
            this.cancel_bt.Click += new System.EventHandler(this.cancel_bt_Click);
            // 
            // FundsAutoBank
            // 
            this.AcceptButton = this.ok_bt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel_bt;
            this.ClientSize = new System.Drawing.Size(276, 146);
            this.Controls.Add(this.cancel_bt);
            this.Controls.Add(this.ok_bt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.money_text);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.out_rb);
            this.Controls.Add(this.in_rb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FundsAutoBank";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银行转帐";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
