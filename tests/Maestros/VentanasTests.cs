/*
 * Opens the secondary windows reached from the group, product, employee and point-of-sale screens.
 * Each test edits a grid, list or field as a user would, then presses the accept or save button.
 * It checks either the database or the value the window hands back. Each test seeds its own rows
 * with Datos.Ejecutar, works the form inside a using block and reads results after it. Grid edits
 * use the DevExpress GridView found by control name and locate the row by a key column before
 * setting a cell.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Maestros
{
    /// <summary>
    /// The windows the group, product, employee and POS screens open: each does its one job.
    /// </summary>
    public class VentanasTests
    {
        [Fact]
        public void El_orden_de_los_grupos_se_guarda()
        {
            // G8 starts at order 1, so a saved value of 7 is clearly the result of the edit.
            Datos.Ejecutar("insert into Grupos(IdGrupo, Grupo, Estado, ordengrupo) values('G8', 'BEBIDAS', 1, 1)");
            using (Pantalla p = Base.Abrir(new drarolorGruposOrden()))
            {
                GridView vista = (GridView)p.Campo<GridControl>("grdOrden").MainView;
                // LocateByValue finds the row handle for G8 by IdGrupo, and the new position goes
                // in the NuevoOrden column. It only reaches Grupos.ordengrupo once bbGuardar is
                // pressed.
                vista.SetRowCellValue(vista.LocateByValue("IdGrupo", "G8"), "NuevoOrden", 7);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
            }
            // ordengrupo is compared as text, hence "7".
            Assert.Equal("7", Base.Valor("select ordengrupo from Grupos where IdGrupo='G8'"));
        }

        [Fact]
        public void El_orden_de_los_productos_de_un_grupo_se_guarda()
        {
            Datos.Ejecutar("insert into Referencias(IdReferencia, Referencia, IdGrupo, IdUnidad, Estado, Tipo, ordengrupo) values('O1', 'JUGO', '01', 'UND', 1, 0, 1)");
            // The constructor arguments limit the window to group 01, which is why product O1 is
            // created in that group.
            using (Pantalla p = Base.Abrir(new drarolorReferenciasOrden("01", "GENERAL")))
            {
                GridView vista = (GridView)p.Campo<GridControl>("grdOrden").MainView;
                vista.SetRowCellValue(vista.LocateByValue("IdReferencia", "O1"), "NuevoOrden", 4);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
            }
            Assert.Equal("4", Base.Valor("select ordengrupo from Referencias where IdReferencia='O1'"));
        }

        [Fact]
        public void Las_impresoras_de_los_productos_se_guardan_juntas()
        {
            Datos.Ejecutar("insert into Referencias(IdReferencia, Referencia, IdGrupo, IdUnidad, Estado, Tipo) values('P1', 'HAMBURGUESA', '01', 'UND', 1, 0)");
            using (Pantalla p = Base.Abrir(new drarolorActualizarImpresorasProductos()))
            {
                GridView vista = (GridView)p.Campo<GridControl>("grdProductos").MainView;
                // The printer name is set per product in the grid and written to
                // Referencias.nombreimpresora only on save.
                vista.SetRowCellValue(vista.LocateByValue("IdReferencia", "P1"), "nombreimpresora", "COCINA");
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
            }
            Assert.Equal("COCINA", Base.Valor("select nombreimpresora from Referencias where IdReferencia='P1'"));
        }

        /// <summary>The characteristics marked for a line of an open bill stay with that line.</summary>
        [Fact]
        public void Las_caracteristicas_marcadas_quedan_con_la_linea_de_la_cuenta()
        {
            Datos.Ejecutar("insert into gruposcaracteristicas(IdGrupo, Grupo, Estado) values('GC1', 'TERMINOS', 1)");
            Datos.Ejecutar("insert into caracteristicas(idgrupo, caracteristica, estado) values('GC1', 'TRES CUARTOS', 1)");
            Datos.Ejecutar("insert into caracteristicas(idgrupo, caracteristica, estado) values('GC1', 'BIEN ASADO', 1)");
            // K1 points to characteristic group GC1 through idgrupocaracteristica, so the window
            // lists that group's two characteristics.
            Datos.Ejecutar("insert into Referencias(IdReferencia, Referencia, IdUnidad, Estado, Tipo, idgrupocaracteristica) values('K1', 'CARNE', 'UND', 1, 0, 'GC1')");
            // K1, T55 and R1 are the product, the bill number and the line id, and the saved rows
            // are keyed by all three.
            using (Pantalla p = Base.Abrir(new drarolorReferenciasCaracteristicas("K1", "T55", "R1", drarolorReferenciasCaracteristicas.Tipo.Caracteristicas)))
            {
                CheckedListBox lista = p.Campo<CheckedListBox>("chkCaracteristicas");
                // Only BIEN ASADO is checked, found in the list by its text.
                lista.SetItemChecked(lista.Items.IndexOf("BIEN ASADO"), true);
                p.Clic("btnAceptar");
                Assert.Empty(p.Errores);
            }
            Assert.Equal("BIEN ASADO", Base.Valor("select caracteristica from facturascaracteristicas where numero='T55' and idreferencia='K1' and idregistro='R1'"));
            // A single row for bill T55 shows that the unchecked characteristic was not stored.
            Assert.Equal(1, Base.Filas("select caracteristica from facturascaracteristicas where numero='T55'"));
        }

        [Fact]
        public void La_correccion_del_ingreso_de_un_empleado_se_guarda()
        {
            DateTime ingreso = new DateTime(2025, 3, 10, 8, 0, 0);
            // Entry and exit eight hours apart are stored, and the same values are handed to the
            // form so it opens on that record.
            Datos.Ejecutar("insert into controlempleados(codigo, nombres, fechaingreso, fechasalida) values('E1', 'ANA', @p0, @p1)", ingreso, ingreso.AddHours(8));
            using (Pantalla p = Base.Abrir(new drarolorControlEmpleadosModificar("E1", "ANA", ingreso, ingreso.AddHours(8))))
            {
                // Entry moves 30 minutes earlier and exit to nine hours after the original entry,
                // and both must be written back.
                p.Escribir("dtmFechaIngreso", ingreso.AddMinutes(-30));
                p.Escribir("dtmFechaSalida", ingreso.AddHours(9));
                p.Clic("btnGuardar");
                Assert.Empty(p.Errores);
            }
            Assert.Equal(ingreso.AddMinutes(-30), Convert.ToDateTime(Datos.Tabla("select fechaingreso from controlempleados where codigo='E1'").Rows[0][0]));
            Assert.Equal(ingreso.AddHours(9), Convert.ToDateTime(Datos.Tabla("select fechasalida from controlempleados where codigo='E1'").Rows[0][0]));
        }

        /// <summary>A shift of two hours and five minutes shows as 2.05 in the hours list.</summary>
        [Fact]
        public void Las_horas_trabajadas_muestran_los_minutos_exactos_con_dos_cifras()
        {
            DateTime ingreso = new DateTime(2025, 3, 11, 8, 0, 0);
            // Exit is 125 minutes after entry, which is 2 hours and 5 minutes.
            Datos.Ejecutar("insert into controlempleados(codigo, nombres, fechaingreso, fechasalida) values('E2', 'LUIS', @p0, @p1)", ingreso, ingreso.AddMinutes(125));
            // Empty code and name with a one-day range that covers the shift, so E2 appears in the
            // grid.
            using (Pantalla p = Base.Abrir(new drarolorControlEmpleados("", "", ingreso.Date, ingreso.Date.AddDays(1))))
            {
                GridView vista = (GridView)p.Campo<GridControl>("grdControlEmpleados").MainView;
                // HHMM shows whole hours, then the minutes as two digits after the point. So 2 h 5
                // min reads 2.05, not the decimal 2.08 of 125/60.
                Assert.Equal("2.05", vista.GetRowCellValue(vista.LocateByValue("codigo", "E2"), "HHMM").ToString());
            }
        }

        [Fact]
        public void El_detalle_de_una_referencia_se_consulta_por_su_codigo_de_barras()
        {
            Datos.Referencia("D1", 4500m, 19m);
            // Product D1, priced 4500, is found here only through its barcode row.
            Datos.Ejecutar("insert into Codigobarras(IdReferencia, Barcode) values('D1', '7701234567890')");
            using (Pantalla p = Base.Abrir(new drarolorDetalleReferencia()))
            {
                p.Escribir("txtCodigo", "7701234567890");
                // OnKeyDown is protected, so reflection raises an Enter key press on txtCodigo,
                // which is what starts the lookup.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(p.Campo<Control>("txtCodigo"), new object[] { new KeyEventArgs(Keys.Enter) });
                GridView vista = (GridView)p.Campo<GridControl>("grdDetalle").MainView;
                Assert.Equal("D1", vista.GetRowCellValue(0, "IdReferencia").ToString());
                // Row 0 must be D1 with its sale price 4500, which shows the barcode resolved to
                // the right product.
                Assert.Equal(4500m, Convert.ToDecimal(vista.GetRowCellValue(0, "PrecioVenta1")));
            }
        }

        [Fact]
        public void Del_repositorio_de_imagenes_se_elige_una()
        {
            // The RutaImagenes app setting gives the folder the window lists.
            string carpeta = ConfigurationManager.AppSettings["RutaImagenes"];
            // This is checked before the folder is created, so the finally deletes the folder only
            // when this test made it.
            bool nueva = !Directory.Exists(carpeta);
            string archivo = Path.Combine(carpeta, "prueba-maestros.png");
            Directory.CreateDirectory(carpeta);
            // A 4×4 PNG is written so the list has an entry named prueba-maestros.png to select.
            using (System.Drawing.Bitmap imagen = new System.Drawing.Bitmap(4, 4))
                imagen.Save(archivo, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                using (drarolorImagenes forma = new drarolorImagenes())
                using (Pantalla p = new Pantalla(forma))
                {
                    ListBox lista = p.Campo<ListBox>("lstImagenes");
                    lista.SelectedItem = "prueba-maestros.png";
                    p.Clic("btnAceptar");
                    // gRutaImagen holds the full path of the chosen file, hence the comparison
                    // with Path.GetFullPath.
                    Assert.Equal(Path.GetFullPath(archivo), forma.gRutaImagen);
                }
            }
            finally
            {
                File.Delete(archivo);
                if (nueva) Directory.Delete(carpeta);
            }
        }
    }
}
