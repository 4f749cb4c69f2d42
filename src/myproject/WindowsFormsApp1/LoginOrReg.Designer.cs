namespace WindowsFormsApp1
{
    partial class LoginOrReg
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
            this.User_Box = new System.Windows.Forms.GroupBox();
            this.User_NoLogin = new System.Windows.Forms.LinkLabel();
            this.User_Register = new System.Windows.Forms.Button();
            this.User_Login = new System.Windows.Forms.Button();
            this.User_Password_Text = new System.Windows.Forms.TextBox();
            this.User_Password_Label = new System.Windows.Forms.Label();
            this.User_Account_Text = new System.Windows.Forms.TextBox();
            this.User_Account_Label = new System.Windows.Forms.Label();
            this.User_Box.SuspendLayout();
            this.SuspendLayout();
            // 
            // User_Box
            // 
            this.User_Box.Controls.Add(this.User_NoLogin);
            this.User_Box.Controls.Add(this.User_Register);
            this.User_Box.Controls.Add(this.User_Login);
            this.User_Box.Controls.Add(this.User_Password_Text);
            this.User_Box.Controls.Add(this.User_Password_Label);
            this.User_Box.Controls.Add(this.User_Account_Text);
            this.User_Box.Controls.Add(this.User_Account_Label);
            this.User_Box.Location = new System.Drawing.Point(12, 12);
            this.User_Box.Name = "User_Box";
            this.User_Box.Size = new System.Drawing.Size(212, 176);
            this.User_Box.TabIndex = 12;
            this.User_Box.TabStop = false;
            this.User_Box.Text = "用户区";
            // 
            // User_NoLogin
            // 
            this.User_NoLogin.AutoSize = true;
            this.User_NoLogin.Location = new System.Drawing.Point(105, 153);
            this.User_NoLogin.Name = "User_NoLogin";
            this.User_NoLogin.Size = new System.Drawing.Size(101, 12);
            this.User_NoLogin.TabIndex = 17;
            this.User_NoLogin.TabStop = true;
            this.User_NoLogin.Text = "不登录，先看看！";
            this.User_NoLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.User_NoLogin_LinkClicked);
            // 
            // User_Register
            // 
            this.User_Register.Enabled = false;
            this.User_Register.Location = new System.Drawing.Point(124, 113);
            this.User_Register.Name = "User_Register";
            this.User_Register.Size = new System.Drawing.Size(67, 22);
            this.User_Register.TabIndex = 16;
            this.User_Register.Text = "注册";
            this.User_Register.UseVisualStyleBackColor = true;
            this.User_Register.Click += new System.EventHandler(this.User_Register_Click);
            // 
            // User_Login
            // 
            this.User_Login.Location = new System.Drawing.Point(17, 113);
            this.User_Login.Name = "User_Login";
            this.User_Login.Size = new System.Drawing.Size(67, 22);
            this.User_Login.TabIndex = 15;
            this.User_Login.Text = "登录";
            this.User_Login.UseVisualStyleBackColor = true;
            this.User_Login.Click += new System.EventHandler(this.User_Login_Click);
            // 
            // User_Password_Text
            // 
            this.User_Password_Text.Location = new System.Drawing.Point(65, 72);
            this.User_Password_Text.Name = "User_Password_Text";
            this.User_Password_Text.PasswordChar = '*';
            this.User_Password_Text.Size = new System.Drawing.Size(126, 21);
            this.User_Password_Text.TabIndex = 9;
            // 
            // User_Password_Label
            // 
            this.User_Password_Label.AutoSize = true;
            this.User_Password_Label.Location = new System.Drawing.Point(15, 75);
            this.User_Password_Label.Name = "User_Password_Label";
            this.User_Password_Label.Size = new System.Drawing.Size(47, 12);
            this.User_Password_Label.TabIndex = 8;
            this.User_Password_Label.Text = "密 码：";
            // 
            // User_Account_Text
            // 
            this.User_Account_Text.Location = new System.Drawing.Point(65, 37);
            this.User_Account_Text.Name = "User_Account_Text";
            this.User_Account_Text.Size = new System.Drawing.Size(126, 21);
            this.User_Account_Text.TabIndex = 7;
            // 
            // User_Account_Label
            // 
            this.User_Account_Label.AutoSize = true;
            this.User_Account_Label.Location = new System.Drawing.Point(15, 40);
            this.User_Account_Label.Name = "User_Account_Label";
            this.User_Account_Label.Size = new System.Drawing.Size(47, 12);
            this.User_Account_Label.TabIndex = 6;
            this.User_Account_Label.Text = "账 号：";
            // 
            // LoginOrReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(235, 200);
            this.Controls.Add(this.User_Box);
            this.Name = "LoginOrReg";
            this.Text = "登录/注册";
            this.Load += new System.EventHandler(this.LoginOrReg_Load);
            this.User_Box.ResumeLayout(false);
            this.User_Box.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox User_Box;
        private System.Windows.Forms.Button User_Register;
        private System.Windows.Forms.Button User_Login;
        private System.Windows.Forms.TextBox User_Password_Text;
        private System.Windows.Forms.Label User_Password_Label;
        private System.Windows.Forms.TextBox User_Account_Text;
        private System.Windows.Forms.Label User_Account_Label;
        private System.Windows.Forms.LinkLabel User_NoLogin;
    }
}
