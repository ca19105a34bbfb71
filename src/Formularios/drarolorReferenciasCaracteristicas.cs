/*
 * Lets the user tick preparation notes for one product line of an account and saves the ticked
 * set. On load, the label gets the product name and the list is filled with the caracteristica
 * text of each row clsReferencias returns for that product. Aceptar copies the checked entries
 * into a one-column table and passes it, with the account number, product and line id, to
 * clsFacturacion.GuardarCaracteristicas. The caller learns that a save happened through
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Características (comentarios para la preparación) de un producto de una cuenta: se marcan las
    /// del grupo de características del producto y quedan con la línea de la cuenta
    /// (clsFacturacion.GuardarCaracteristicas).
    /// </summary>
    public partial class drarolorReferenciasCaracteristicas : DevExpress.XtraEditors.XtraForm
    {
        public enum Tipo
        {
            Caracteristicas
        }

        /// <summary>
        /// These three ids are fixed at construction and used unchanged by both the load and the
        /// save.
        /// </summary>
        private readonly string gidreferencia;
        private readonly string gnumero;
        private readonly string gidregistro;

        public drarolorReferenciasCaracteristicas(string IdReferencia, string Numero, string IdRegistro, Tipo TipoConsulta)
        {
            InitializeComponent();
            gidreferencia = IdReferencia;
            gnumero = Numero;
            gidregistro = IdRegistro;
        }

        private void drarolorReferenciasCaracteristicas_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                lblReferencia.Text = clsReferencias.SeleccionarNombre(gidreferencia);
                dt = clsReferencias.SeleccionarCaracteristicas(gidreferencia);
                // Only the text goes into the list, so the value saved later is exactly the string
                // shown.
                foreach (DataRow fila in dt.Rows)
                    chkCaracteristicas.Items.Add(fila["caracteristica"].ToString());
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
                // The table is disposed whether or not loading failed, because the list holds
                // copied strings and not rows.
                dt.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtCaracteristicas = new DataTable();
                // The column name matches the one read on load. With nothing ticked, an empty
                // table is still passed to the save.
                dtCaracteristicas.Columns.Add("caracteristica", typeof(string));
                foreach (object item in chkCaracteristicas.CheckedItems)
                    dtCaracteristicas.Rows.Add(item.ToString());
                clsFacturacion.GuardarCaracteristicas(gnumero, gidreferencia, gidregistro, dtCaracteristicas);
                // This is reached only if the save did not throw, so a caller of ShowDialog sees
                // OK only for a completed save. On error the form stays open.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // DialogResult is not set here, so a modal caller gets Cancel and nothing is saved.
            Close();
        }
    }
}
