/*
 处理进度提示
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    public class ProcBar : Form
    {
        private Label notify_lab;
        private ProgressBar progressBar1;
        private IContainer components = null;

        public ProcBar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 显示进度
        /// </summary>
        /// <param name="percent">百分比(0～100)</param>
        /// <param name="message">提示文字</param>
        public void SetNotifyInfo(int percent, string message)
        {
            // The label text is set before the bar, so the message still changes if the percent is
            // rejected.
            this.notify_lab.Text = message;
            // The bar keeps its default 0 to 100 range. A percent outside that range makes
            // ProgressBar throw ArgumentOutOfRangeException. The controls are set directly, so
            // call this on the thread that owns the form.
            this.progressBar1.Value = percent;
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
            this.notify_lab = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // notify_lab
            // 
            this.notify_lab.AutoSize = true;
            this.notify_lab.Location = new System.Drawing.Point(12, 12);
            this.notify_lab.Name = "notify_lab";
            this.notify_lab.Size = new System.Drawing.Size(0, 12);
            this.notify_lab.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 34);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(276, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // ProcBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 66);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.notify_lab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProcBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "处理进度";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
