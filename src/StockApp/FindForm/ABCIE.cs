/*
 农业银行页面
 地址取自配置 ABCBankUrl
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    public class ABCIE : Form
    {
        private WebBrowser abc_web;
        private IContainer components = null;

        public ABCIE()
        {
            this.InitializeComponent();
        }

        private void ABCIE_Load(object sender, EventArgs e)
        {
            // The address comes from the ABCBankUrl app setting when the form loads. If that key
            // is absent, the Uri constructor receives null and throws.
            this.abc_web.Url = new Uri(ConfigurationManager.AppSettings["ABCBankUrl"]);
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
        /// The browser is docked to fill the form, so it resizes along with the 900x600 window.
        /// </summary>
        private void InitializeComponent()
        {
            this.abc_web = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // abc_web
            // 
            this.abc_web.Dock = System.Windows.Forms.DockStyle.Fill;
            this.abc_web.Location = new System.Drawing.Point(0, 0);
            this.abc_web.MinimumSize = new System.Drawing.Size(20, 20);
            this.abc_web.Name = "abc_web";
            this.abc_web.Size = new System.Drawing.Size(900, 600);
            this.abc_web.TabIndex = 0;
            // 
            // ABCIE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.abc_web);
            this.Name = "ABCIE";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中国农业银行";
            this.Load += new System.EventHandler(this.ABCIE_Load);
            this.ResumeLayout(false);

        }
    }
}
