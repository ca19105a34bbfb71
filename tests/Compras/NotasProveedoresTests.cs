/*
 * Drives the supplier notes screen as a user does and checks what it computes. The tests cover the
 * base of a new line from its value and percentage, the due date after the note's date changes,
 * and the payable balances left when a note applied to an invoice is saved and then edited. Each
 * test starts a document the same way: open the screen, choose the series, click bbNuevo, then
 * type the supplier's NIT and press Return through txtIdProveedor_KeyDown. Suppliers come from
 * ComprasTests.Proveedor, and the due-date test relies on its 30 credit days. The invoice in the
 * last test comes from PagosTests.Causar.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Compras
{
    /// <summary>
    /// Shares the Reglas collection with the purchase tests, so these never run alongside them
    /// against the same database.
    /// </summary>
    [Collection("Reglas")]
    public class NotasProveedoresTests
    {
        [Fact]
        public void Una_linea_nueva_de_la_nota_toma_su_valor_y_su_porcentaje_y_calcula_la_base()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P16");
            Datos.Consecutivo("9316", "NP", "QNP", 1, 9999);
            Pantalla.Dialogos.Clear();

            var frm = new drarolorNotasProveedores();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, "9316");
            Pantalla.Clic(frm, "bbNuevo");
            var txtNit = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtIdProveedor");
            txtNit.Text = "P16";
            Pantalla.Hacer(frm, () => Pantalla.Llamar(frm, "txtIdProveedor_KeyDown", txtNit, new KeyEventArgs(Keys.Return)));
            var vista = Pantalla.Control<GridView>(frm, "vwDetalle");
            Pantalla.Hacer(frm, () =>
            {
                vista.AddNewRow();
                vista.FocusedColumn = vista.Columns["Valor"];
                // The Valor is typed in its cell, as a user does.
                vista.ShowEditor();
                // ShowEditor, EditValue and CloseEditor pass the value through the cell editor,
                // while porcentaje is set directly with SetRowCellValue.
                vista.ActiveEditor.EditValue = "1900";
                vista.CloseEditor();
                vista.SetRowCellValue(vista.FocusedRowHandle, "porcentaje", 19m);
            });
            Pantalla.SinDialogos();
            // The row is still new when read, and base = 1900 / 19% = 10000.
            Assert.Equal(10000m, System.Convert.ToDecimal(vista.GetRowCellValue(vista.FocusedRowHandle, "base")));
            Pantalla.Cerrar(frm);
        }

        [Fact]
        public void Cambiar_la_fecha_de_la_nota_vence_los_dias_de_credito_despues_de_la_nueva_fecha()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P28");
            Datos.Consecutivo("9328", "NP", "QNR", 1, 9999);
            Pantalla.Dialogos.Clear();

            var frm = new drarolorNotasProveedores();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, "9328");
            Pantalla.Clic(frm, "bbNuevo");
            var txtNit = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtIdProveedor");
            txtNit.Text = "P28";
            Pantalla.Hacer(frm, () => Pantalla.Llamar(frm, "txtIdProveedor_KeyDown", txtNit, new KeyEventArgs(Keys.Return)));
            // P28 gives 30 days of credit.
            Pantalla.Hacer(frm, () => Pantalla.Control<DevExpress.XtraEditors.DateEdit>(frm, "dtmfecha").DateTime = new System.DateTime(2024, 3, 1));
            Pantalla.SinDialogos();
            // The due date is the new note date plus 30 days, so it follows the date the user sets
            // rather than the date the note started with.
            Assert.Equal(new System.DateTime(2024, 3, 31), Pantalla.Control<DevExpress.XtraEditors.DateEdit>(frm, "dtmFechaVencimiento").DateTime);
            Pantalla.Cerrar(frm);
        }

        [Fact]
        public void Editar_una_nota_mayor_que_el_saldo_de_la_factura_deja_bien_los_dos_saldos()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P17");
            Datos.Consecutivo("9319", "G", "QGF", 1, 9999);
            Datos.Consecutivo("9320", "NP", "QNQ", 1, 9999);
            Pantalla.Dialogos.Clear();
            // Books invoice G-17 for P17 for 50000 under series 9319, and the note below is
            // applied to that invoice.
            PagosTests.Causar("9319", "P17", "G-17", 50000m);

            var frm = new drarolorNotasProveedores();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, "9320");
            Pantalla.Clic(frm, "bbNuevo");
            var txtNit = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtIdProveedor");
            txtNit.Text = "P17";
            Pantalla.Hacer(frm, () => Pantalla.Llamar(frm, "txtIdProveedor_KeyDown", txtNit, new KeyEventArgs(Keys.Return)));
            Pantalla.Hacer(frm, () =>
            {
                // The note is applied to G-17 through the toggle and the invoice lookup, with
                // warehouse 01.
                Pantalla.Control<DevExpress.XtraEditors.ToggleSwitch>(frm, "tgaplicafactura").EditValue = true;
                Pantalla.Control<DevExpress.XtraEditors.GridLookUpEdit>(frm, "cmbfactura").EditValue = "G-17";
                Pantalla.Control<DevExpress.XtraEditors.BaseEdit>(frm, "cmbIdBodega").EditValue = "01";
            });
            var vista = Pantalla.Control<GridView>(frm, "vwDetalle");
            Pantalla.Hacer(frm, () =>
            {
                vista.AddNewRow();
                vista.SetRowCellValue(vista.FocusedRowHandle, "Descripcion", "DESCUENTO");
                vista.SetRowCellValue(vista.FocusedRowHandle, "Valor", 80000m);
                vista.SetRowCellValue(vista.FocusedRowHandle, "Naturaleza", "C");
                vista.UpdateCurrentRow();
            });
            // The note is larger than what is owed on the invoice: 30000 is booked on the note.
            Pantalla.Clic(frm, "bbGuardar");
            string nota = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
            Pantalla.Clic(frm, "bbEditar");
            // Editing lowers the note from 80000 to 60000: 50000 of it settles the invoice and
            // 10000 remains on the note.
            Pantalla.Hacer(frm, () => vista.SetRowCellValue(0, "Valor", 60000m));
            Pantalla.Clic(frm, "bbGuardar");
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            // SaldoCxP is read with a document number and the NIT. G-17 ends at 0, and the note's
            // 60000 - 50000 = 10000 is stored as -10000.
            Assert.Equal(0m, Datos.Numero(PagosTests.SaldoCxP, "G-17", "P17"));
            Assert.Equal(-10000m, Datos.Numero(PagosTests.SaldoCxP, nota, "P17"));
        }
    }
}
