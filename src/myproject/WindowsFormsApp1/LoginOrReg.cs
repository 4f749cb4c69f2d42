/*
 * On load, the form makes sure ./config exists and asks the server named by the ServerUrl app
 * setting whether a newer version is out; it may exit the process to force an update. It then
 * refills the account and password boxes from ./config/uinfo.json, decrypting the saved password
 * with DPAPI for the current Windows user. Login sends the credentials to the login endpoint. When
 * the server returns code "0", it saves them back to that same file and opens Index with a list
 * holding the nickname and then the uid, hiding this form. The no-login link opens Index with an
 * empty list instead.
 */
using HttpRequest;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WindowsFormsApp1
{
    public partial class LoginOrReg : Form
    {
        public LoginOrReg()
        {
            InitializeComponent();
        }
        private void User_Login_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(User_Account_Text.Text) || string.IsNullOrEmpty(User_Password_Text.Text))
            {
                MessageBox.Show("账号或密码不能为空！");
                return;
            }
            String username = User_Account_Text.Text;
            String password = User_Password_Text.Text;
            HttpHelper http = new HttpHelper();
            // Both values pass through Uri.EscapeDataString, so an & or = in a password cannot
            // split the query. The body is empty, so all input travels in the URL.
            HttpItem item = new HttpItem()
            {
                URL = ConfigurationManager.AppSettings["ServerUrl"] + "/api/login?phone=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password),
                Encoding = null,
                Method = "Post",
                Postdata = "",
            };
            HttpResult result = http.GetHtml(item);

            // Any failure here ends the whole process through Environment.Exit(0). That includes a
            // response that isn't JSON, a missing code, or missing data.user_data fields.
            try
            {
                JObject json = JObject.Parse(result.Html);
                Console.WriteLine(json.ToString());
                // The check compares the token's string form, so a numeric 0 and a string "0" both
                // count as success.
                if (json["code"].ToString() == "0")
                {
                    MessageBox.Show("登录成功！");
                    //密码按当前用户以DPAPI加密后保存
                    JObject uinfo = new JObject(new JProperty("User_Setting",new JObject(new JProperty("Account_User", username), new JProperty("Account_Password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser)))) ) );
                    // The bool from WriteFile is ignored, so a failed write is silent and the next
                    // launch finds no saved login.
                    WriteFile("./config/uinfo.json", uinfo.ToString());
                    List<string> userdata = new List<string>();
                    string nickname = json["data"]["user_data"]["nickname"].ToString();
                    string uid = json["data"]["user_data"]["uid"].ToString();
                    // The order is fixed as index 0 for the nickname and index 1 for the uid.
                    userdata.Insert(0, nickname);
                    userdata.Insert(1, uid);
                    Index index = new Index(userdata);
                    index.Show();
                    this.Hide();
                }
                else
                {
                    MessageBox.Show("登录失败！");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("请求登录失败！原因：返回格式错误");
                Environment.Exit(0);
            }
        }

        private void User_NoLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<string> userdata = new List<string>();
            // The only difference from a logged-in start is that Index receives an empty list
            // instead of nickname and uid.
            Index index = new Index(userdata);
            index.Show();
            this.Hide();
        }
        /// <summary>
        /// Overwrites any existing file. It returns true on success and false on any exception,
        /// such as a missing directory.
        /// </summary>
        public static Boolean WriteFile(String path, String data)
        {
            try
            {
                System.IO.File.WriteAllText(path, data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void LoginOrReg_Load(object sender, EventArgs e)
        {
            // WriteFile at login needs this directory, since File.WriteAllText does not create it.
            if (!Directory.Exists("./config"))
            {
                Directory.CreateDirectory("./config");
            }
            string alias = "mouse_click";
            string version = "1.0";
            //请求检查
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = ConfigurationManager.AppSettings["ServerUrl"] + "/api/Checkupdate?software_alias=" + alias + "&version=" + version,
                Encoding = null,
                Method = "post",
                Postdata = "software_alias=" + alias + "&version=" + version,
            };
            Console.WriteLine(ConfigurationManager.AppSettings["ServerUrl"] + "/api/Checkupdate?software_alias=" + alias + "&version=" + version);
            HttpResult result = http.GetHtml(item);
            try
            {
                JObject json = JObject.Parse(result.Html);
                // Declining a normal update just continues. Declining when force_update is "1"
                // exits. A response that isn't JSON or lacks these fields falls to the catch, and
                // the app goes on offline.
                if (json["code"].ToString() == "0" && json["data"]["check_data"]["update_flag"].ToString() == "1")
                {
                    if (MessageBox.Show("软件已更新！", "更新提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(json["data"]["check_data"]["down_url"].ToString());
                        Environment.Exit(0);
                    }
                    else
                    {
                        if (json["data"]["check_data"]["force_update"].ToString() == "1")
                        {
                            MessageBox.Show("抱歉！此版本必须更新！请更新后再使用", "更新提示");
                            Environment.Exit(0);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("软件初始化失败！将脱机运行" + ex.Message);
            }

            // ReadFile returns "" when the file is missing, so a first launch skips prefilling.
            string usinfo = ReadFile("./config/uinfo.json");
            if (!string.IsNullOrEmpty(usinfo))
            {
                JObject uobj = JObject.Parse(usinfo);
                User_Account_Text.Text = uobj["User_Setting"]["Account_User"].ToString();
                try
                {
                    // Unprotect succeeds only for data protected by the same Windows user. A value
                    // that isn't Base64 or DPAPI output is caught and leaves the password box
                    // empty.
                    User_Password_Text.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(uobj["User_Setting"]["Account_Password"].ToString()), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                    //旧版以明文保存的密码不再填入，登录后重新加密保存
                }
            }
        }
        /// <summary>
        /// Lines are joined without separators, so the indented JSON written at login comes back as
        /// one line that still parses. Any read error yields "" rather than an exception.
        /// </summary>
        public static String ReadFile(String path)
        {
            try
            {
                // Open the text file using a stream reader.
                using (StreamReader sr = new StreamReader(path))
                {
                    // Read the stream line by line into a single string.
                    string line;
                    string text="";
                    while ((line = sr.ReadLine()) != null)
                    {
                        text += line;
                    }
                    return text;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(e.Message);
                return "";
            }
        }

        private void User_Register_Click(object sender, EventArgs e)
        {
            // Process.Start hands this URL to the shell, which opens it with the default handler
            // for web links.
            System.Diagnostics.Process.Start(ConfigurationManager.AppSettings["ServerUrl"] + "/home/login/register?software=mouse_click");
        }
    }
}
