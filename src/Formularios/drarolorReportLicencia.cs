/*
 * Reads the licensed company's record when the form loads and writes it, with the concurrent-user
 * limit, into the read-only memo. Any failure opens a modal error dialog owned by this form, and
 * the close button only closes it.
 */
using System;
using System.Data;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows to whom the program is licensed: the company's record and the number of users that
    /// may be connected at once.
    /// </summary>
    public partial class drarolorReportLicencia : DevExpress.XtraEditors.XtraForm
    {
        public drarolorReportLicencia()
        {
            InitializeComponent();
        }

        private void drarolorReportLicencia_Load(object sender, EventArgs e)
        {
            DataTable dtEmpresa = new DataTable();
            try
            {
                // Only the first row is shown; any further rows are ignored.
                dtEmpresa = clsEmpresas.SeleccionarLic();
                if (dtEmpresa.Rows.Count == 0)
                {
                    txtLicencia.Text = "No hay información de la empresa registrada.";
                    return;
                }
                DataRow fila = dtEmpresa.Rows[0];
                // A missing column or a failing limit lookup throws before the assignment, so the
                // memo stays empty and the catch runs. Null database values print as empty text.
                txtLicencia.Text = "Nit: " + fila["Nit"] + Environment.NewLine +
                                   "Razón social: " + fila["RazonSocial"] + Environment.NewLine +
                                   "Nombre comercial: " + fila["NombreComercial"] + Environment.NewLine +
                                   "Dirección: " + fila["Direccion"] + Environment.NewLine +
                                   "Ciudad: " + fila["Ciudad"] + Environment.NewLine +
                                   "Teléfono: " + fila["Telefono"] + Environment.NewLine +
                                   "Tipo TPV: " + fila["tipotpv"] + Environment.NewLine +
                                   "Usuarios simultáneos: " + clsUsuario.ObtenerLimiteUsuariosConcurrentes();
            }
            catch (Exception ex)
            {
                // Shown modally over this form, then disposed once closed.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs on every path, including the early return. If the query threw, this
                // disposes the empty table created above.
                dtEmpresa.Dispose();
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
