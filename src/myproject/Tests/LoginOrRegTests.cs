using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApp1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LoginOrRegTests : IDisposable
    {
        readonly List<string> messages = new List<string>();
        readonly Timer dismisser = new Timer { Interval = 50 };
        readonly LoginOrReg form = new LoginOrReg();

        public LoginOrRegTests()
        {
            Directory.CreateDirectory("./config");
            File.Delete("./config/uinfo.json");
            //MessageBox是模态的：记下其文字并以“否”关闭
            dismisser.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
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
        }

        Control Find(string name) => form.Controls.Find(name, true)[0];

        static string IndexText() => Application.OpenForms.OfType<Index>().Single().Controls["User_Info_Label"].Text;

        [Fact]
        public void Login_WithEmptyAccount_IsRefusedBeforeAnyRequest()
        {
            form.Show();
            messages.Clear();
            Find("User_Password_Text").Text = "secret";
            ((Button)Find("User_Login")).PerformClick();
            Assert.Equal(new[] { "账号或密码不能为空！" }, messages);
            Assert.Empty(Application.OpenForms.OfType<Index>());
        }

        [Fact]
        public void NoLogin_OpensIndexWithoutUser()
        {
            form.Show();
            LinkLabel noLogin = (LinkLabel)Find("User_NoLogin");
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(noLogin, new object[] { new LinkLabelLinkClickedEventArgs(noLogin.Links[0]) });
            Assert.Equal("未登录", IndexText());
            Assert.False(form.Visible);
        }

        [Fact]
        public void SavedAccount_ReadsBackAsWritten_AndMissingFileReadsEmpty()
        {
            Assert.True(LoginOrReg.WriterFile("./config/uinfo.json", "{\n\"a\": 1\n}"));
            Assert.Equal("{\"a\": 1}", LoginOrReg.ReadFile("./config/uinfo.json"));
            Assert.Equal("", LoginOrReg.ReadFile("./config/missing.json"));
        }
    }
}
