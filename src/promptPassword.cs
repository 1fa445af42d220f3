using System;
using System.Windows.Forms;

namespace DATA_LOCKER
{
    public partial class promptPassword : Form
    {
        Form1 parent;

        public promptPassword(string mode, Form1 parent)
        {
            InitializeComponent();

            this.Text = mode;
            this.parent = parent;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.parent.setUserInputPassword(this.textPassword.Text);
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
