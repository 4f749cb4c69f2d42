/*
 * Shows nickname and UID from userdata, which needs two entries when not empty, or 未登录 when empty;
 * closing the form exits the application.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class Index : Form
    {
        public Index(List<string> userdata)
        {
            InitializeComponent();
            //userdata: [昵称, uid]，未登录时为空
            User_Info_Label.Text = userdata.Count > 0 ? "昵称：" + userdata[0] + "  UID：" + userdata[1] : "未登录";
        }

        private void Index_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
