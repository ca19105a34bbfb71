using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the company databases of rutabdempresas for the user to check. The checked rows
    /// (codigo, nombre, rutabd) are left in drRegistrosSeleccionados when Aceptar is pressed; it
    /// stays null when the window is closed without accepting. For a transfer ("traslado") or the
    /// login only one company may be checked.
    /// </summary>
    public partial class drarolorSeleccionarRutaEmpresas : DevExpress.XtraEditors.XtraForm
    {
        public DataTable drRegistrosSeleccionados;
        private DataTable dtEmpresas;
        private readonly string Modo;

        public drarolorSeleccionarRutaEmpresas() : this("")
        {
        }

        public drarolorSeleccionarRutaEmpresas(string modo)
        {
            InitializeComponent();
            Modo = modo;
        }

        private void drarolorSeleccionarRutaEmpresas_Load(object sender, EventArgs e)
        {
            try
            {
                dtEmpresas = clsRutaBDEmpresas.Seleccionar();
                foreach (DataRow fila in dtEmpresas.Rows)
                    lstEmpresas.Items.Add(fila["codigo"] + " - " + fila["nombre"]);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (Modo != "" && lstEmpresas.CheckedIndices.Count > 1)
            {
                MessageBox.Show("Seleccione una sola empresa.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            drRegistrosSeleccionados = dtEmpresas.Clone();
            foreach (int indice in lstEmpresas.CheckedIndices)
                drRegistrosSeleccionados.ImportRow(dtEmpresas.Rows[indice]);
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
