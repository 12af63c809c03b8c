/*
 * Dialog that shows the text handed to its constructor in its label and closes when its button is
 * clicked.
 */
using System;
using System.Windows.Forms;

namespace Trykbot
{
    public partial class AboutTrykIDForm : Form
    {
        public AboutTrykIDForm(string aboutText)
        {
            InitializeComponent();

            labelAbout.Text = aboutText;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
