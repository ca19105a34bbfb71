/*
 * Resolves an ambiguous code to a single product. On load, the type chooses the lookup: supplier
 * reference, workshop homologation, or clsReferencias.SeleccionarFacturacionPOS for codigobarras
 * and any other value. The matching rows fill the grid. Choosing a row with Aceptar or a
 * double-click writes its IdReferencia to CodigoRetornado and closes with OK. Cancelar puts back
 * the received code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Cuando un código de barras, una referencia de proveedor o una homologación corresponde a
    /// varios productos, lista esos productos para elegir uno; quien la abre lee en CodigoRetornado
    /// el código del producto elegido (el mismo código recibido si se cancela).
    /// </summary>
    public partial class drarolorReferenciasCodigoBarras : DevExpress.XtraEditors.XtraForm
    {
        public enum Tipo
        {
            codigobarras,
            referenciaproveedor,
            homologaciontaller
        }

        /// <summary>
        /// The constructor presets this to the received code, so a caller that reads it after a
        /// close without a choice gets back what it passed in.
        /// </summary>
        public string CodigoRetornado = "";
        private readonly string gcodigo;
        private readonly Tipo gtipo;

        public drarolorReferenciasCodigoBarras(string Codigo, Tipo TipoConsulta)
        {
            InitializeComponent();
            // A null code becomes empty, so neither the label nor the lookups ever receive null.
            gcodigo = Codigo ?? "";
            gtipo = TipoConsulta;
            CodigoRetornado = gcodigo;
        }

        private void drarolorReferenciasCodigoBarras_Load(object sender, EventArgs e)
        {
            try
            {
                lblCodigo.Text = "Productos con el código " + gcodigo;
                switch (gtipo)
                {
                    case Tipo.referenciaproveedor:
                        grdReferencias.DataSource = clsReferencias.SeleccionarReferenciaProveedor(gcodigo);
                        break;
                    case Tipo.homologaciontaller:
                        grdReferencias.DataSource = clsReferencias.SeleccionarReferenciaHomologacion(gcodigo);
                        break;
                    default:
                        grdReferencias.DataSource = clsReferencias.SeleccionarFacturacionPOS(gcodigo);
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A grid double-click also lands here. With no focused row, as with an empty result,
            // nothing happens and the form stays open.
            DataRow fila = vwReferencias.GetDataRow(vwReferencias.FocusedRowHandle);
            if (fila == null) return;
            CodigoRetornado = fila["IdReferencia"].ToString();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // DialogResult is left unset, so a ShowDialog caller gets Cancel. Because the value
            // equals the code it sent, only DialogResult tells a cancel apart from a choice.
            CodigoRetornado = gcodigo;
            Close();
        }
    }
}
