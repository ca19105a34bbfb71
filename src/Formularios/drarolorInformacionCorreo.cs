using System;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// The mail of a document before it is sent: recipient, copies, subject and body, starting
    /// from the recipient and subject the caller proposes. Enviar leaves them in correodestinatario,
    /// cc, asunto and cuerpo; Cancelar leaves no recipient, so nothing is sent.
    /// </summary>
    public partial class drarolorInformacionCorreo : DevExpress.XtraEditors.XtraForm
    {
        public string correodestinatario = "";
        public string cc = "";
        public string asunto = "";
        public string cuerpo = "";

        public drarolorInformacionCorreo(string para, string asunto)
        {
            InitializeComponent();
            txtPara.Text = para;
            txtAsunto.Text = asunto;
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            correodestinatario = txtPara.Text.Trim();
            cc = txtCC.Text;
            asunto = txtAsunto.Text;
            cuerpo = txtCuerpo.Text;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            correodestinatario = "";
            Close();
        }
    }
}
