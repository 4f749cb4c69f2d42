namespace WindowsFormsApp1
{
    partial class Index
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.User_Info_Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // User_Info_Label
            // 
            this.User_Info_Label.AutoSize = true;
            this.User_Info_Label.Location = new System.Drawing.Point(15, 20);
            this.User_Info_Label.Name = "User_Info_Label";
            this.User_Info_Label.Size = new System.Drawing.Size(41, 12);
            this.User_Info_Label.TabIndex = 0;
            this.User_Info_Label.Text = "未登录";
            // 
            // Index
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.Controls.Add(this.User_Info_Label);
            this.Name = "Index";
            this.Text = "首页";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Index_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label User_Info_Label;
    }
}
