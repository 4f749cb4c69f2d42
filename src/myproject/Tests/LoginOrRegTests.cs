/*
 * Drives the LoginOrReg form and HttpHelper end to end against a Python stub server started on the
 * ServerUrl port. Each test begins with no saved account file. A timer polls the open forms,
 * records the text of each form whose type name is MessageBoxForm and closes it with No, so modal
 * dialogs do not block and tests assert on the recorded texts. Parallel runs are disabled because
 * tests share the config directory, the open-forms list and the server port; Dispose closes every
 * form and stops the stub.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HttpRequest;
using WindowsFormsApp1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LoginOrRegTests : IDisposable
    {
        //旧版以明文保存的账号
        const string SavedAccount = "{\"User_Setting\":{\"Account_User\":\"13900000001\",\"Account_Password\":\"right\"}}";
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI message loop, which a modal dialog keeps running,
        /// so boxes get closed while the code that showed them is still waiting.
        /// </summary>
        readonly Timer dismisser = new Timer { Interval = 50 };
        readonly LoginOrReg form = new LoginOrReg();
        Process stub;

        public LoginOrRegTests()
        {
            // The directory must exist first, because File.Delete throws when the directory is
            // missing but not when only the file is.
            Directory.CreateDirectory("./config");
            File.Delete("./config/uinfo.json");
            //MessageBox是模态的：记下其文字并以“否”关闭
            dismisser.Tick += (sender, e) =>
            {
                // The boxes are copied to a list because closing them can change OpenForms during
                // the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // Setting DialogResult closes the modal box and returns No to its caller,
                    // which is how the update test declines the optional update.
                    box.DialogResult = DialogResult.No;
                }
            };
            dismisser.Start();
        }

        public void Dispose()
        {
            dismisser.Dispose();
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Dispose();
            }
            if (stub != null)
            {
                // Waiting for the exit frees the port before the next test starts another stub.
                stub.Kill();
                stub.WaitForExit();
            }
        }

        //在ServerUrl的端口上启动softhub替身，数据来自data
        void Serve(string data)
        {
            int port = new Uri(ConfigurationManager.AppSettings["ServerUrl"]).Port;
            stub = Process.Start(new ProcessStartInfo("python3", "softhub.py " + port + " " + data)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Reading one line blocks until the stub prints it, so the test cannot go on before
            // that point.
            stub.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Searches nested controls too; indexing the first match throws if no control has that
        /// name.
        /// </summary>
        Control Find(string name) => form.Controls.Find(name, true)[0];

        /// <summary>
        /// Single fails unless exactly one Index form is open.
        /// </summary>
        static string IndexText() => Application.OpenForms.OfType<Index>().Single().Controls["User_Info_Label"].Text;

        void Login(string account, string password)
        {
            Serve("current.json");
            form.Show();
            Find("User_Account_Text").Text = account;
            Find("User_Password_Text").Text = password;
            ((Button)Find("User_Login")).PerformClick();
        }

        [Fact]
        public void Load_WithoutServer_RunsOfflineAndFillsSavedAccount()
        {
            // No stub is started, so loading cannot reach the server and must fall back to offline
            // mode.
            LoginOrReg.WriteFile("./config/uinfo.json", SavedAccount);
            form.Show();
            Assert.StartsWith("软件初始化失败！将脱机运行", Assert.Single(messages));
            Assert.Equal("13900000001", Find("User_Account_Text").Text);
        }

        [Fact]
        public void Load_DeclinedOptionalUpdate_GoesOnAndFillsSavedAccount()
        {
            Serve("update.json");
            LoginOrReg.WriteFile("./config/uinfo.json", SavedAccount);
            form.Show();
            Assert.Equal(new[] { "软件已更新！" }, messages);
            Assert.Equal("13900000001", Find("User_Account_Text").Text);
            // The password field has to stay empty even though the saved data holds a password.
            Assert.Equal("", Find("User_Password_Text").Text);
        }

        [Fact]
        public void Login_WithRightPassword_SavesAccountAndOpensIndex()
        {
            Login("13900000001", "right");
            Assert.Equal(new[] { "登录成功！" }, messages);
            // The saved file must not contain the password verbatim, yet the new form below must
            // refill it as "right".
            Assert.DoesNotContain("right", LoginOrReg.ReadFile("./config/uinfo.json"));
            Assert.Equal("昵称：测试员  UID：42", IndexText());
            Assert.False(form.Visible);
            LoginOrReg next = new LoginOrReg();
            next.Show();
            Assert.Equal("13900000001", next.Controls.Find("User_Account_Text", true)[0].Text);
            Assert.Equal("right", next.Controls.Find("User_Password_Text", true)[0].Text);
        }

        [Fact]
        public void Login_WithWrongPassword_FailsAndOpensNothing()
        {
            Login("13900000001", "wrong");
            Assert.Equal(new[] { "登录失败！" }, messages);
            Assert.Empty(Application.OpenForms.OfType<Index>());
        }

        [Fact]
        public void Login_WithEmptyAccount_IsRefusedBeforeAnyRequest()
        {
            // Only the refusal message is checked; no stub response is awaited.
            Login("", "right");
            Assert.Equal(new[] { "账号或密码不能为空！" }, messages);
            Assert.Empty(Application.OpenForms.OfType<Index>());
        }

        [Fact]
        public void NoLogin_OpensIndexWithoutUser()
        {
            form.Show();
            LinkLabel noLogin = (LinkLabel)Find("User_NoLogin");
            // OnLinkClicked is protected, so it is invoked through reflection with the first link
            // to raise LinkClicked as a user click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(noLogin, new object[] { new LinkLabelLinkClickedEventArgs(noLogin.Links[0]) });
            Assert.Equal("未登录", IndexText());
            Assert.False(form.Visible);
        }

        [Fact]
        public void GetHtml_WithGet_ReturnsTheResponse()
        {
            Serve("current.json");
            // The lower-case method checks that GetHtml normalises it.
            HttpResult result = new HttpHelper().GetHtml(new HttpItem { URL = ConfigurationManager.AppSettings["ServerUrl"] + "/api/login?phone=13900000001&password=right", Method = "get" });
            Assert.Contains("测试员", result.Html);
        }

        [Fact]
        public void ReadFile_OfMissingFile_IsEmpty()
        {
            // A missing file reads as an empty string rather than throwing.
            Assert.Equal("", LoginOrReg.ReadFile("./config/missing.json"));
        }
    }
}
