/*
 * Lets the user edit a note in a memo. The constructor loads the incoming note, Load adds one
 * button per active bar note, and each button click appends its caption. Only Aceptar copies the
 * trimmed memo into gnota before closing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Edits the notes of the order. The active bar notes are offered as buttons that add their
    /// text; gnota keeps the notes received when the window is closed without accepting.
    /// </summary>
    public partial class drarolorNotas : Form
    {
        /// <summary>
        /// The caller reads this after the window closes; Cancelar and the close box leave it as
        /// the constructor set it.
        /// </summary>
        public string gnota = "";

        public drarolorNotas(string pnota)
        {
            InitializeComponent();
            // A null note becomes "", so gnota and the memo never start as null.
            gnota = pnota ?? "";
            txtNota.Text = gnota;
        }

        private void drarolorNotas_Load(object sender, EventArgs e)
        {
            DataTable dtNotas = new DataTable();
            try
            {
                dtNotas = ReglasNegocio.clsNotasBar.SeleccionarActivos();
                for (int i = 0; i < dtNotas.Rows.Count; i++)
                {
                    DevExpress.XtraEditors.SimpleButton btnNota = new DevExpress.XtraEditors.SimpleButton();
                    btnNota.Size = new System.Drawing.Size(120, 45);
                    btnNota.Text = dtNotas.Rows[i]["Descripcion"].ToString();
                    btnNota.Click += btnNota_Click;
                    pnlNotas.Controls.Add(btnNota);
                }
            }
            catch (Exception ex)
            {
                // A failure shows the error form modally; buttons added before the failure stay in
                // the panel.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtNotas.Dispose();
            }
        }

        private void btnNota_Click(object sender, EventArgs e)
        {
            string texto = ((Control)sender).Text;
            // Example: memo "Sin hielo  " plus button "Sin sal" gives "Sin hielo, Sin sal"; a
            // blank or whitespace-only memo is replaced by "Sin sal".
            txtNota.Text = txtNota.Text.Trim() == "" ? texto : txtNota.Text.TrimEnd() + ", " + texto;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            gnota = txtNota.Text.Trim();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
