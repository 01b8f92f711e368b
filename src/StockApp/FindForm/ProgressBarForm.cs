/*
 进度条窗口
 调用方(ThreadFun)以 IncreaseHandle 委托增加进度
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StockApp.FindForm
{
    /// <summary>
    /// 增加进度的委托：返回 true 表示还没有完成
    /// </summary>
    /// <param name="nValue">增加的进度</param>
    public delegate bool IncreaseHandle(int nValue);

    public class ProgressBarForm : Form
    {
        /// <summary>
        /// The bar keeps its default 0 to 100 range and starts at 0.
        /// </summary>
        private ProgressBar progressBar1;
        private IContainer components = null;

        public ProgressBarForm()
        {
            this.InitializeComponent();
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
        /// ControlBox is off and the border is fixed, so the user cannot close or resize this
        /// window; the code that shows it must close it.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(276, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // ProgressBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 47);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressBarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请稍候…";
            this.ResumeLayout(false);

        }
    }
}
