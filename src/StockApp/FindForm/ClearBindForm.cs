/*
 解除本机绑定
 确认后请服务器解除本帐户与机器的绑定：clearbind用户#密码#用户#密码
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    public class ClearBindForm : Form
    {
        private Label label1;
        private Label user_lab;
        private Button ok_bt;
        private Button cancel_bt;
        private IContainer components = null;

        public ClearBindForm()
        {
            this.InitializeComponent();
            // The account name is read once, when the form is built; later changes to
            // SaveUserPass.UserName do not update the label.
            this.user_lab.Text = "交易帐号：" + SaveUserPass.UserName;
        }

        private void ok_bt_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user confirms this second prompt. Choosing Cancel leaves
            // the form open.
            DialogResult dr = MessageBox.Show("确定要解除本帐户的本机绑定吗？", "解除绑定", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                SocketClient client = new SocketClient();
                // The command word is followed directly by user#password, and the pair is then
                // repeated. The reply is not checked, and the form closes after sending.
                client.ClientMethod("clearbind" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
                this.Close();
            }
        }

        /// <summary>
        /// cancel_bt is also the form's CancelButton, so Esc reaches this handler too.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.user_lab = new System.Windows.Forms.Label();
            this.ok_bt = new System.Windows.Forms.Button();
            this.cancel_bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(281, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "解除绑定后，本帐户可以在其他电脑上登录交易。";
            // 
            // user_lab
            // 
            this.user_lab.AutoSize = true;
            this.user_lab.Location = new System.Drawing.Point(16, 18);
            this.user_lab.Name = "user_lab";
            this.user_lab.Size = new System.Drawing.Size(65, 12);
            this.user_lab.TabIndex = 0;
            this.user_lab.Text = "交易帐号：";
            // 
            // ok_bt
            // 
            this.ok_bt.Location = new System.Drawing.Point(70, 76);
            this.ok_bt.Name = "ok_bt";
            this.ok_bt.Size = new System.Drawing.Size(90, 26);
            this.ok_bt.TabIndex = 2;
            this.ok_bt.Text = "解除绑定";
            this.ok_bt.UseVisualStyleBackColor = true;
            this.ok_bt.Click += new System.EventHandler(this.ok_bt_Click);
            // 
            // cancel_bt
            // 
            this.cancel_bt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_bt.Location = new System.Drawing.Point(176, 76);
            this.cancel_bt.Name = "cancel_bt";
            this.cancel_bt.Size = new System.Drawing.Size(90, 26);
            this.cancel_bt.TabIndex = 3;
            this.cancel_bt.Text = "取  消";
            this.cancel_bt.UseVisualStyleBackColor = true;
            this.cancel_bt.Click += new System.EventHandler(this.cancel_bt_Click);
            // 
            // ClearBindForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel_bt;
            this.ClientSize = new System.Drawing.Size(336, 118);
            this.Controls.Add(this.cancel_bt);
            this.Controls.Add(this.ok_bt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.user_lab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ClearBindForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "解除本机绑定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
