using System;
using System.Data;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks why a product is taken off an order: one of the active cancellation reasons, picked
    /// with its button, or one typed. The reason is returned in Respuesta and printed on the
    /// kitchen ticket of the deleted product; closing the window returns an empty reason.
    /// </summary>
    public partial class drarolorSeleccionarMotivoAnulacion : Form
    {
        public string Respuesta = "";

        public drarolorSeleccionarMotivoAnulacion()
        {
            InitializeComponent();
        }

        private void drarolorSeleccionarMotivoAnulacion_Load(object sender, EventArgs e)
        {
            DataTable dtMotivos = new DataTable();
            try
            {
                dtMotivos = ReglasNegocio.clsMotivosAnulacion.SeleccionarActivos();
                for (int i = 0; i < dtMotivos.Rows.Count; i++)
                {
                    DevExpress.XtraEditors.SimpleButton btnMotivo = new DevExpress.XtraEditors.SimpleButton();
                    btnMotivo.Size = new System.Drawing.Size(125, 45);
                    btnMotivo.Text = dtMotivos.Rows[i]["Descripcion"].ToString();
                    btnMotivo.Click += (boton, args) => txtMotivo.Text = ((Control)boton).Text;
                    pnlMotivos.Controls.Add(btnMotivo);
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtMotivos.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (txtMotivo.Text.Trim() == "")
            {
                MessageBox.Show("Debe ingresar el motivo, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMotivo.Focus();
                return;
            }
            Respuesta = txtMotivo.Text.Trim();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Respuesta = "";
            Close();
        }
    }
}
