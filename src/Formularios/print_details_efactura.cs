/*
 * The caller fills mClientePOS and/or mOrdenRappiActual before showing the form. On Load, the
 * constructor flag picks the title, and Detalle builds the text once into txtDetalle. Imprimir
 * prints that shown text rather than building it again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SELRAZO.Clases;
using SELRAZO.ReglasNegocios;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// The detail of an order with its customer (mClientePOS) and, for a Rappi order,
    /// mOrdenRappiActual: shown on screen and printed with "Imprimir".
    /// </summary>
    public partial class print_details_efactura : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used only to choose the window title.
        /// </summary>
        private readonly bool mEsPedido;
        public ventasCliente mClientePOS;
        public OrdenRappi mOrdenRappiActual;

        public print_details_efactura(bool esPedido)
        {
            InitializeComponent();
            mEsPedido = esPedido;
        }

        private void print_details_efactura_Load(object sender, EventArgs e)
        {
            try
            {
                // Overrides the title the designer sets, so the invoice title can be chosen.
                Text = mEsPedido ? "Detalle del pedido" : "Detalle de la factura";
                txtDetalle.Text = Detalle();
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }

        /// <summary>
        /// Each block is skipped when its object is null, so with neither set the text is only a
        /// blank line. Items and the total appear only when the order has Items. For example,
        /// quantity 2, name Pizza and price 15000 give "2 x Pizza  15,000" with the culture's
        /// currency symbol.
        /// </summary>
        private string Detalle()
        {
            StringBuilder texto = new StringBuilder();
            if (mOrdenRappiActual != null)
            {
                texto.AppendLine("Orden: " + mOrdenRappiActual.GetRappiFormatedOrderId());
                texto.AppendLine("Fecha: " + mOrdenRappiActual.OrderDate.ToString("dd/MM/yyyy HH:mm"));
            }
            if (mClientePOS != null)
            {
                texto.AppendLine("Cliente: " + mClientePOS.nombre_completo);
                texto.AppendLine("Teléfono: " + mClientePOS.telefono);
                texto.AppendLine("Dirección: " + mClientePOS.direccion);
                if (!string.IsNullOrEmpty(mClientePOS.aclaraciones))
                    texto.AppendLine("Aclaraciones: " + mClientePOS.aclaraciones);
            }
            texto.AppendLine();
            if (mOrdenRappiActual?.Items != null)
            {
                foreach (JToken item in mOrdenRappiActual.Items)
                    texto.AppendLine(string.Format("{0} x {1}  {2:c0}", item["quantity"], item["name"], item["price"]?.Value<decimal>() ?? 0));
                texto.AppendLine();
                texto.AppendLine(string.Format("Total: {0:c0}", mOrdenRappiActual.Total));
            }
            return texto.ToString();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                using (PrintDocument documento = new PrintDocument())
                {
                    // HasMorePages is never set, so only one page prints, with the text clipped to
                    // the page margins. Print uses the default printer settings.
                    documento.PrintPage += (s, args) =>
                        args.Graphics.DrawString(txtDetalle.Text, new Font("Arial", 9), Brushes.Black, args.MarginBounds);
                    documento.Print();
                }
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
