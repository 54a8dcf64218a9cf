using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImportacaoDeNotas
{
    public partial class CustomMessageBox : Form
    {
        /// <summary>
        /// Raised with the box as sender; the caller decides what Ok does, for example closing it.
        /// </summary>
        public event EventHandler OkClick;

        public CustomMessageBox(string message)
            : this(message, String.Empty)
        {
        }

        public CustomMessageBox(string message, string title)
            : this(message, title, ButtonOptions.Ok)
        {
        }

        public CustomMessageBox(string message, string title, ButtonOptions buttonOptions)
        {
            InitializeComponent();
            this.Text = title;
            // The lines are set one by one so that messages joined with "\n" also break on Windows.
            this.txbMensagem.Lines = message.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            this.btnOk.Visible = (buttonOptions & ButtonOptions.Ok) == ButtonOptions.Ok;
            this.btnCancelar.Visible = (buttonOptions & ButtonOptions.Cancel) == ButtonOptions.Cancel;
            this.btnCopiar.Visible = (buttonOptions & ButtonOptions.Copy) == ButtonOptions.Copy;
        }

        public CustomMessageBox(string message, string title, ButtonOptions buttonOptions, int width, int height)
            : this(message, title, buttonOptions)
        {
            this.Size = new Size(width, height);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (OkClick != null)
                OkClick(this, e);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCopiar_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.txbMensagem.Text);
        }
    }
}
