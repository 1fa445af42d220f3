using System;
using System.Windows.Forms;

namespace DATA_LOCKER
{
    public partial class AboutSoft : Form
    {
        Form1 parent;

        public AboutSoft(Form1 parent)
        {
            InitializeComponent();

            this.parent = parent;
            this.labelProduct.Text = Application.ProductName;
            this.labelVersion.Text = "v" + Application.ProductVersion;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AboutSoft_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.parent.clearAboutForm();
        }
    }
}
