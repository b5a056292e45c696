/*
 * Empty window: the constructor builds a blank layout and the Load handler does nothing.
 */
using System;
using System.Windows.Forms;

namespace _001_SQLBK
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }
    }
}
