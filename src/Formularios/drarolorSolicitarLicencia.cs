/*
 * A data-entry form whose only logic is in its two buttons. Sending trims every text box into the
 * matching public field, records the temporary-licence check box, sets the flag and closes.
 * Cancelling clears the flag and closes, leaving the data fields untouched.
 */
using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Collects the company's and the applicant's data for a licence request. The data is left in
    /// the public fields and enviarsolicitud is true when the user sends it; the licence check
    /// sends the request.
    /// </summary>
    public partial class drarolorSolicitarLicencia : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Every string field starts empty, so a reader that looks at them before any send gets an
        /// empty string, not null.
        /// </summary>
        public string nit = "";
        public string nombreempresa = "";
        public string nombrecomercial = "";
        public string direccionempresa = "";
        public string telefonoempresa = "";
        public string celularempresa = "";
        public string departamento = "";
        public string ciudad = "";
        public string responsable = "";
        public string telefonoresponsable = "";
        public string correoresponsable = "";
        public string motivo = "";
        public bool licenciatemporal;
        public string clavemes = "";
        /// <summary>
        /// This defaults to false, so closing the window without either button reads as not sent.
        /// </summary>
        public bool enviarsolicitud;

        public drarolorSolicitarLicencia()
        {
            InitializeComponent();
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // Trim drops leading and trailing spaces, so a box holding only spaces yields an empty
            // string. Nothing is validated here, so empty values pass through as they are.
            nit = txtNit.Text.Trim();
            nombreempresa = txtNombreEmpresa.Text.Trim();
            nombrecomercial = txtNombreComercial.Text.Trim();
            direccionempresa = txtDireccion.Text.Trim();
            telefonoempresa = txtTelefono.Text.Trim();
            celularempresa = txtCelular.Text.Trim();
            departamento = txtDepartamento.Text.Trim();
            ciudad = txtCiudad.Text.Trim();
            responsable = txtResponsable.Text.Trim();
            telefonoresponsable = txtTelefonoResponsable.Text.Trim();
            correoresponsable = txtCorreoResponsable.Text.Trim();
            motivo = txtMotivo.Text.Trim();
            licenciatemporal = chkLicenciaTemporal.Checked;
            clavemes = txtClaveMes.Text.Trim();
            // The flag is set before Close, so it already holds true when the close events run.
            enviarsolicitud = true;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Only the flag is cleared; the data fields keep whatever they held before.
            enviarsolicitud = false;
            Close();
        }
    }
}
