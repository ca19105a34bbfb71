using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Compras
{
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
                vista.ActiveEditor.EditValue = "1900";
                vista.CloseEditor();
                vista.SetRowCellValue(vista.FocusedRowHandle, "porcentaje", 19m);
            });
            Pantalla.SinDialogos();
            Assert.Equal(10000m, System.Convert.ToDecimal(vista.GetRowCellValue(vista.FocusedRowHandle, "base")));
            Pantalla.Cerrar(frm);
        }
    }
}
