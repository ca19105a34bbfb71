/*
 * Recalculates the stored totals of every invoice in a date range. The button handler fetches the
 * invoice numbers for the two dates and calls Totalizar once per invoice. Totalizar reads each
 * invoice's detail lines, strips taxes from each line's gross price, applies the line discount,
 * and sums quantity, subtotal, discount, IVA and impoconsumo. It then adds the propina as a
 * percentage of the net subtotal and writes every figure back through RecalcularFacturas. All work
 * runs on the UI thread, so progress widgets are repainted by hand between steps.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;

namespace SELRAZO.Formularios {
    public partial class drarolorTotalizarFacturas : Form {
        public drarolorTotalizarFacturas() {
            InitializeComponent();
        }

        /// <summary>
        /// Both pickers start at today, so an untouched form covers only the current day.
        /// </summary>
        private void drarolorTotalizarFacturas_Load(object sender, EventArgs e) {
            dtmfechafin.DateTime = DateTime.Now;
            dtmfechainicio.DateTime = DateTime.Now;
        }

        /// <summary>
        /// The button stays disabled until the finally block, so a second click cannot start an
        /// overlapping run. Totalizar catches its own errors, so a failing invoice shows its
        /// message and the loop moves on to the next one.
        /// </summary>
        private void btnTotalizarFacturas_Click(object sender, EventArgs e) {
            DataTable Fie = new DataTable();
            try {
                btnTotalizarFacturas.Enabled = false;
                Fie = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarFacturasTotalizar(dtmfechainicio.DateTime, dtmfechafin.DateTime);
                for (int i = 0; i < Fie.Rows.Count; i++) {
                    // The index passed is zero-based, so the first invoice of 5 is labelled "0 de
                    // 5".
                    Totalizar(Fie.Rows[i]["numero"].ToString(),Fie.Rows.Count,i);
                }
                MessageBox.Show("Proceso terminado exitosamente", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } catch (Exception exc) {
                frmErrores errores = new frmErrores(exc);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            } finally {
                btnTotalizarFacturas.Enabled = true;
                Fie.Dispose();
            }
        }

        /// <summary>
        /// Any exception shows its message and ends this invoice only. The finally block hides and
        /// clears the progress widgets after success, an early return, or an error.
        /// </summary>
        void Totalizar(string numero, int cantidad, int siguiente) {
            DataRow DRow;
            DataTable Detalle = new DataTable();
            DataTable Fie = new DataTable();
            DataTable dt = new DataTable();
            DataTable Archivo = new DataTable();
            try {
                bbprogreso.Visible = true;
                lblDocumento.Visible = true;
                lblCantidad.Visible = true;
                bbprogreso.EditValue = 10;
                lblDocumento.Text = "Totalizando factura: " + numero;
                lblCantidad.Text = siguiente + " de  " + cantidad;
                // The loop blocks the message pump, so without this explicit repaint the labels
                // and bar would not update until the whole run ends.
                groupControl1.Refresh();
                Decimal Propina = 0;
                Decimal Valor = 0;
                Decimal Total = 0;
                Decimal ValorDetalle = 0;
                Decimal ValorDetalleTotal = 0;
                Decimal ValorTotal = 0;
                Decimal IvATotal = 0;
                Decimal ImpoConsumoTotal = 0;
                Decimal Cantidad = 0;
                Decimal ValorDescuento = 0;
                Decimal ValorImpoConsumo = 0;
                Decimal ValorIva = 0;
                Decimal TotalDescuento = 0;

                Fie = SELRAZO.ReglasNegocio.clsFacturacion.Seleccionar(numero);
                if (Fie.Rows.Count == 0)
                    return;
                // A blank propina counts as 0. Any other value must parse as a decimal.
                Propina = decimal.Parse(Fie.Rows[0]["propina"].ToString() == ""?"0": Fie.Rows[0]["propina"].ToString());
                Detalle = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalle(numero);
                bbprogreso.EditValue = 20;
                groupControl1.Refresh();
                for (Int32 i = 0; i < Detalle.Rows.Count; i++) {
                    DRow = Detalle.Rows[i];
                    if (DRow == null)
                        break;
                    // Blank Valor, IVA and impoconsumo are written back as "0" so the parses below
                    // succeed. Cantidad and Descuento get no default, so a blank in either throws.
                    if (DRow["Valor"].ToString() == "")
                        DRow["Valor"] = "0";
                    if (DRow["IVA"].ToString() == "")
                        DRow["IVA"] = "0";
                    if (DRow["impoconsumo"].ToString() == "")
                        DRow["impoconsumo"] = "0";
                    Valor = Valor + decimal.Parse(DRow["Valor"].ToString());
                    // Removes both taxes from the gross unit price, then multiplies by quantity.
                    // For example, Valor 119, IVA 19, impoconsumo 0 and Cantidad 2 give 119 / 1.19
                    // * 2 = 200.
                    ValorDetalle = decimal.Parse(DRow["Valor"].ToString()) / (decimal.Parse(DRow["IVA"].ToString()) / 100 + decimal.Parse(DRow["impoconsumo"].ToString()) / 100 + 1) * decimal.Parse(DRow["Cantidad"].ToString());
                    // Despite its name, this holds the net amount after the discount. With
                    // Descuento 10, 200 becomes 180. ValorTotal therefore collects the discount
                    // itself (200 - 180 = 20), and the taxes are computed on the net (180 * 0.19 =
                    // 34.2).
                    TotalDescuento = -1 * ValorDetalle * decimal.Parse(DRow["Descuento"].ToString()) / 100 + ValorDetalle;
                    ValorDescuento = ValorDescuento + TotalDescuento;
                    ValorTotal = ValorTotal + ValorDetalle - TotalDescuento;
                    IvATotal = TotalDescuento * (decimal.Parse(DRow["IVA"].ToString()) / 100);
                    ValorIva = ValorIva + IvATotal;
                    ImpoConsumoTotal = TotalDescuento * (decimal.Parse(DRow["impoconsumo"].ToString()) / 100);
                    ValorImpoConsumo = ValorImpoConsumo + ImpoConsumoTotal;
                    Total = Total + (decimal.Parse(DRow["Valor"].ToString()) * decimal.Parse(DRow["Cantidad"].ToString()));
                    ValorDetalleTotal = ValorDetalleTotal + ValorDetalle;
                    Cantidad = Cantidad + decimal.Parse(DRow["Cantidad"].ToString());
                }
                bbprogreso.EditValue = 40;
                groupControl1.Refresh();

                // Rounds to whole units, with halves going away from zero (2.5 becomes 3), not to
                // the nearest even number.
                ValorDetalleTotal = Math.Round(ValorDetalleTotal, MidpointRounding.AwayFromZero);
                ValorDescuento = Math.Round(ValorDescuento, MidpointRounding.AwayFromZero);
                ValorTotal = Math.Round(ValorTotal, MidpointRounding.AwayFromZero);
                ValorIva = Math.Round(ValorIva, MidpointRounding.AwayFromZero);
                ValorImpoConsumo = Math.Round(ValorImpoConsumo, MidpointRounding.AwayFromZero);
                Decimal FCantidad = Cantidad;
                Decimal FValorDetalle = ValorDetalleTotal;
                Decimal FValorDescuento = ValorTotal;
                Decimal FValorIva = ValorIva;
                Decimal FValorImpoConsumo = ValorImpoConsumo;
                // Treats the propina as a percentage of the net subtotal. With subtotal 200,
                // discount 20 and propina 10, the tip is (200 - 20) * 0.10 = 18.
                ValorDetalle = (ValorDetalleTotal - ValorTotal) * (Propina / 100);
                ValorDetalle = Math.Round(ValorDetalle, MidpointRounding.AwayFromZero);
                Valor = ValorDetalle;
                bbprogreso.EditValue = 60;
                groupControl1.Refresh();
                // Continuing the example, the total is net 180 + IVA 34 + impoconsumo 0 + tip 18 =
                // 232.
                Decimal Total2 = ValorDescuento + FValorIva + ValorImpoConsumo + ValorDetalle;
                bbprogreso.EditValue = 80;
                groupControl1.Refresh();
                SELRAZO.ReglasNegocio.clsFacturacion.RecalcularFacturas(numero, FCantidad,
                Propina, Valor, FValorDetalle, FValorDescuento, FValorIva, FValorImpoConsumo, Total2);
                bbprogreso.EditValue = 100;
                groupControl1.Refresh();
            } catch (Exception exc) {
                MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } finally {
                bbprogreso.EditValue = 0;
                bbprogreso.Visible = false;
                lblDocumento.Visible = false;
                lblCantidad.Visible = false;
                lblDocumento.Text = "";
                lblCantidad.Text = "";
                DRow = null;
                Detalle.Dispose();
                Fie.Dispose();
                Archivo.Dispose();
                dt.Dispose();
            }
        }
    }
}
