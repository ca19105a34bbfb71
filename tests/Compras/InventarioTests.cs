/*
 * Drives the inventory screens (entries, exits, transfers, the physical count and both stock
 * views) and checks the SaldosBodega rows they leave, month by month. Nuevo opens a form, picks
 * the series and warehouse, and enters one line through Linea. It leaves the form open so the test
 * can save it, read its number and close it; Trasladar does the same for transfers and also saves.
 * Static state that a test changes is put back in finally blocks or right after use: ManejaLotes,
 * AlAbrir, the session user and rutabdempresas rows.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Compras
{
    /// <summary>
    /// The inventory documents entered on their screens: entries, exits, transfers between
    /// warehouses and the physical count, each read back in the stock of its warehouses.
    /// </summary>
    [Collection("Reglas")]
    public class InventarioTests
    {
        /// <summary>
        /// Reads one column of the item's row in the warehouse with no month filter, so it suits
        /// tests that leave a single row for the pair.
        /// </summary>
        private static decimal Saldo(string columna, string bodega, string referencia)
        {
            return Datos.Numero("select " + columna + " from SaldosBodega where IdBodega=@p0 and IdReferencia=@p1", bodega, referencia);
        }

        /// <summary>Enters one line (item, quantity, value) in the screen's grid.</summary>
        private static void Linea(Form frm, string vista, string referencia, decimal cantidad, decimal valor)
        {
            // The grid edits and their commit go in one Hacer. The column names must match the
            // grid's own, which is why the physical count enters its line without Linea.
            var v = Pantalla.Control<GridView>(frm, vista);
            Pantalla.Hacer(frm, () =>
            {
                v.AddNewRow();
                v.SetRowCellValue(v.FocusedRowHandle, "IdReferencia", referencia);
                v.SetRowCellValue(v.FocusedRowHandle, "Cantidad", cantidad);
                v.SetRowCellValue(v.FocusedRowHandle, "Valor", valor);
                v.UpdateCurrentRow();
            });
        }

        /// <summary>Opens the screen and starts a new document of the series in the warehouse with one line; the screen stays open.</summary>
        private static void Nuevo(Form frm, string serie, string bodega, string referencia, decimal cantidad, decimal valor)
        {
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, serie);
            Pantalla.Clic(frm, "bbNuevo");
            Pantalla.Elegir(Pantalla.Control<ComboBox>(frm, "cmbIdBodega"), bodega);
            // Every screen that Nuevo serves keeps its lines in a grid named vwMateriales.
            Linea(frm, "vwMateriales", referencia, cantidad, valor);
        }

        /// <summary>Saves a transfer of one line from one warehouse to the other on its screen; the screen stays open.</summary>
        private static drarolorTrasladosBodegas Trasladar(string serie, string origen, string destino, string referencia, decimal cantidad, decimal valor)
        {
            var frm = new drarolorTrasladosBodegas();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, serie);
            Pantalla.Clic(frm, "bbNuevo");
            // The origin is picked first, then the destination. The line then carries the item,
            // quantity and value.
            Pantalla.Elegir(Pantalla.Control<ComboBox>(frm, "cmbIdBodegaOrigen"), origen);
            Pantalla.Elegir(Pantalla.Control<ComboBox>(frm, "cmbIdBodegaDestino"), destino);
            Linea(frm, "vwMateriales", referencia, cantidad, valor);
            // The transfer is saved before returning, so the caller can read its number or edit
            // the saved document.
            Pantalla.Clic(frm, "bbGuardar");
            return frm;
        }

        private static string Numero(Form frm)
        {
            return Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
        }

        [Fact]
        public void Una_entrada_sube_y_una_salida_baja_el_saldo_de_su_bodega()
        {
            Datos.Sesion("admin");
            Datos.Bodega("I21");
            Datos.Referencia("RI21", 5000m, 0m);
            Datos.Consecutivo("9321", "EN", "QEN", 1, 9999);
            Datos.Consecutivo("9322", "SA", "QSA", 1, 9999);
            Pantalla.Dialogos.Clear();

            var entrada = new drarolorEntradas();
            // 10 units go in, then 4 come out of the same warehouse. Each lands in its own column,
            // Entradas 10 and Salidas 4, rather than netting to 6.
            Nuevo(entrada, "9321", "I21", "RI21", 10m, 2000m);
            Pantalla.Clic(entrada, "bbGuardar");
            string numeroEntrada = Numero(entrada);
            Pantalla.Cerrar(entrada);

            var salida = new drarolorSalidas();
            Nuevo(salida, "9322", "I21", "RI21", 4m, 2000m);
            Pantalla.Clic(salida, "bbGuardar");
            string numeroSalida = Numero(salida);
            Pantalla.Cerrar(salida);

            Pantalla.SinDialogos();
            Assert.NotEqual("", numeroEntrada);
            Assert.NotEqual("", numeroSalida);
            Assert.Equal(10m, Saldo("Entradas", "I21", "RI21"));
            Assert.Equal(4m, Saldo("Salidas", "I21", "RI21"));
        }

        [Fact]
        public void Una_salida_de_un_articulo_con_lotes_sin_lotes_en_el_mes_conserva_su_linea()
        {
            Datos.Sesion("admin");
            Datos.Bodega("I29");
            Datos.Referencia("RI29", 5000m, 0m);
            // Lots are turned on, with method F, for this item only.
            Datos.Ejecutar("update Referencias set manejalotes=1, metodolote='F' where IdReferencia='RI29'");
            // The stock is in last month's balance only; the working month has no batch rows yet.
            Datos.SaldoInicial("I29", "RI29", 10m, DateTime.Today.AddMonths(-1).ToString("yyyyMM"));
            Datos.Consecutivo("9329", "SA", "QSC", 1, 9999);
            Pantalla.Dialogos.Clear();
            // ManejaLotes is a static flag on drarolorLogin. It is turned on only around the form
            // and reset in finally, so other tests run without lots.
            drarolorLogin.ManejaLotes = "SI";
            System.Data.DataTable lineas;
            try
            {
                var salida = new drarolorSalidas();
                Nuevo(salida, "9329", "I29", "RI29", 4m, 2000m);
                // The grid's table is copied before Cerrar, so its lines can still be read after
                // the form is gone.
                lineas = ((System.Data.DataTable)Pantalla.Control<DevExpress.XtraGrid.GridControl>(salida, "grdMateriales").DataSource).Copy();
                Pantalla.Cerrar(salida);
            }
            finally
            {
                drarolorLogin.ManejaLotes = "NO";
            }

            Pantalla.SinDialogos();
            // With no lot rows in the working month, the 4-unit line must stay as one line with
            // its 4 rather than vanish or split.
            var filas = lineas.Select("IdReferencia='RI29'");
            Assert.Single(filas);
            Assert.Equal(4m, Convert.ToDecimal(filas[0]["Cantidad"]));
        }

        [Fact]
        public void Una_entrada_en_un_mes_sin_saldos_suma_al_saldo_del_mes()
        {
            Datos.Sesion("admin");
            Datos.Bodega("I30");
            Datos.Referencia("RI30", 5000m, 0m);
            // The stock is in last month's balance only; the working month has no row yet.
            Datos.SaldoInicial("I30", "RI30", 10m, DateTime.Today.AddMonths(-1).ToString("yyyyMM"));
            Datos.Consecutivo("9330", "EN", "QEM", 1, 9999);
            Pantalla.Dialogos.Clear();

            var entrada = new drarolorEntradas();
            Nuevo(entrada, "9330", "I30", "RI30", 6m, 2000m);
            Pantalla.Clic(entrada, "bbGuardar");
            Pantalla.Cerrar(entrada);

            Pantalla.SinDialogos();
            // The entry is written to the current month's row, found by Mes, which must hold 6 in
            // Entradas.
            Assert.Equal(6m, Datos.Numero("select Entradas from SaldosBodega where IdBodega='I30' and IdReferencia='RI30' and Mes=@p0", DateTime.Today.ToString("yyyyMM")));
        }

        [Fact]
        public void Una_salida_solo_mueve_el_saldo_del_mes_de_trabajo()
        {
            Datos.Sesion("admin");
            Datos.Bodega("I31");
            Datos.Referencia("RI31", 5000m, 0m);
            string anterior = DateTime.Today.AddMonths(-1).ToString("yyyyMM");
            // The item has last month's row and the working month's row.
            Datos.SaldoInicial("I31", "RI31", 10m, anterior);
            // Called without a month, SaldoInicial writes the working month's row, next to last
            // month's.
            Datos.SaldoInicial("I31", "RI31", 10m);
            Datos.Consecutivo("9340", "SA", "QSD", 1, 9999);
            Pantalla.Dialogos.Clear();

            var salida = new drarolorSalidas();
            Nuevo(salida, "9340", "I31", "RI31", 4m, 2000m);
            Pantalla.Clic(salida, "bbGuardar");
            Pantalla.Cerrar(salida);

            Pantalla.SinDialogos();
            // Each query filters only by warehouse and month, one row each. There must be 4 out in
            // drarolorLogin.Mes and 0 in last month.
            Assert.Equal(4m, Datos.Numero("select Salidas from SaldosBodega where IdBodega='I31' and Mes=@p0", drarolorLogin.Mes));
            Assert.Equal(0m, Datos.Numero("select Salidas from SaldosBodega where IdBodega='I31' and Mes=@p0", anterior));
        }

        [Fact]
        public void Un_traslado_saca_de_una_bodega_y_entra_en_la_otra()
        {
            Datos.Sesion("admin");
            Datos.Bodega("I22");
            Datos.Bodega("I23");
            Datos.Referencia("RI22", 5000m, 0m);
            Datos.SaldoInicial("I22", "RI22", 10m);
            Datos.Consecutivo("9323", "TB", "QTB", 1, 9999);
            Pantalla.Dialogos.Clear();

            // Moves 3 units from I22 to I23: an exit in the origin's Salidas and an entry in the
            // destination's Entradas.
            var frm = Trasladar("9323", "I22", "I23", "RI22", 3m, 2000m);
            string numero = Numero(frm);
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            Assert.NotEqual("", numero);
            Assert.Equal(3m, Saldo("Salidas", "I22", "RI22"));
            Assert.Equal(3m, Saldo("Entradas", "I23", "RI22"));
        }

        [Fact]
        public void Cancelar_la_edicion_de_un_traslado_de_un_mes_anterior_no_devuelve_la_edicion_sin_permiso()
        {
            // User U27 belongs to group 27. Its TRASLADOS permissions allow everything except
            // modificadocmesanteriores, which is 0.
            Datos.Ejecutar("insert into Usuarios(IdUsuario, Descripcion, Grupo, Estado) values('U27', 'USUARIO U27', 27, 1)");
            Datos.Ejecutar(@"insert into GrupoPermisos(IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria)
                             values(27, 'TRASLADOS', '65', 1, 1, 1, 1, 1, 1, 1, 0, '')");
            Datos.Sesion("U27");
            Datos.Bodega("I27");
            Datos.Bodega("I28");
            Datos.Referencia("RI27", 5000m, 0m);
            Datos.SaldoInicial("I27", "RI27", 10m);
            Datos.Consecutivo("9327", "TB", "QTC", 1, 9999);
            Pantalla.Dialogos.Clear();

            var frm = Trasladar("9327", "I27", "I28", "RI27", 3m, 2000m);
            string numero = Numero(frm);
            // The month turns while the transfer is being edited: it now belongs to an earlier
            // month, and cancelling reloads it as such.
            Pantalla.Clic(frm, "bbEditar");
            Datos.Ejecutar("update Traslados1 set FechaCreacion=@p0 where Numero=@p1", DateTime.Today.AddMonths(-1), numero);
            Pantalla.Clic(frm, "bbCancelar");
            // After the cancel reloads the transfer, the state of the edit button shows whether
            // the group's rule on earlier months was applied. It is read before closing.
            bool editar = Pantalla.Control<DevExpress.XtraBars.BarButtonItem>(frm, "bbEditar").Enabled;
            Pantalla.Cerrar(frm);
            // The session is put back to admin so the tests that follow do not run as U27.
            Datos.Sesion("admin");

            Pantalla.SinDialogos();
            Assert.NotEqual("", numero);
            // The group may not change documents of earlier months.
            Assert.False(editar);
        }

        [Fact]
        public void El_inventario_fisico_aprobado_ajusta_el_saldo_a_lo_contado()
        {
            Datos.Sesion("admin");
            Datos.Bodega("I24");
            Datos.Referencia("RI24", 5000m, 0m);
            Datos.SaldoInicial("I24", "RI24", 10m);
            Datos.Consecutivo("9324", "IF", "QIF", 1, 9999);
            Datos.Consecutivo("9325", "SA", "QSB", 1, 9999);
            Datos.Consecutivo("9326", "EN", "QEB", 1, 9999);
            Pantalla.Dialogos.Clear();
            // With several exit and entry series, the approval asks for the series of the
            // adjustment: the test's own are picked.
            Pantalla.AlAbrir = f =>
            {
                // The handler runs for every form that opens, and only the series picker is
                // answered.
                if (!(f is drarolorConsecutivosSeleccion)) return;
                var lista = Pantalla.Control<ComboBox>(f, "cmbConsecutivo");
                // 9325 is picked when the list offers it, as the exit list does; otherwise 9326
                // for entries. btnAceptar_Click is then called to accept the choice.
                Pantalla.Elegir(lista, lista.Items.Count > 0 && Pantalla.Tiene(lista, "9325") ? "9325" : "9326");
                Pantalla.Llamar(f, "btnAceptar_Click", f, EventArgs.Empty);
            };

            var frm = new drarolorInventarioFisico();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, "9324");
            Pantalla.Clic(frm, "bbNuevo");
            Pantalla.Elegir(Pantalla.Control<ComboBox>(frm, "cmbIdBodega"), "I24");
            var v = Pantalla.Control<GridView>(frm, "vwDetalle");
            Pantalla.Hacer(frm, () =>
            {
                v.AddNewRow();
                v.SetRowCellValue(v.FocusedRowHandle, "IdReferencia", "RI24");
                // Counts 7 against an opening stock of 10.
                v.SetRowCellValue(v.FocusedRowHandle, "Cantidad", 7m);
                v.UpdateCurrentRow();
            });
            Pantalla.Clic(frm, "bbGuardar");
            string numero = Numero(frm);
            // Approving makes the adjustment, 10 − 7 = 3 units out, after the questions and series
            // choices that the dialogs record.
            Pantalla.Clic(frm, "bbAprobar");
            Pantalla.Cerrar(frm);
            // The handler is cleared so that forms opened later are not answered by it.
            Pantalla.AlAbrir = null;

            // Two questions before adjusting (answered yes), the two series, then the notice that
            // it is done.
            Assert.True(Pantalla.Dialogos.Count == 5, string.Join(Environment.NewLine, Pantalla.Dialogos));
            Assert.Contains("ajustado correctamente", Pantalla.Dialogos[4]);
            // The adjustment exit was saved under series 9325; its prefix QSB and first number 1
            // give QSB1.
            Assert.Equal(1m, Datos.Numero("select count(*) from Salidas1 where Numero='QSB1'"));
            Assert.NotEqual("", numero);
            // Across all columns, the 10 opening units less the 3 adjusted out leave 7, the amount
            // counted.
            Assert.Equal(7m, Datos.Numero("select SaldoInicial + Compras + Entradas - Salidas - Ventas from SaldosBodega where IdBodega='I24' and IdReferencia='RI24'"));
        }

        [Fact]
        public void Los_saldos_por_bodega_muestran_el_saldo_de_cada_bodega_y_de_cada_empresa()
        {
            Datos.Sesion("admin");
            Datos.Bodega("I25");
            Datos.Bodega("I26");
            Datos.Referencia("RI25", 5000m, 0m);
            Datos.SaldoInicial("I25", "RI25", 10m);
            Datos.SaldoInicial("I26", "RI25", 4m);
            Pantalla.Dialogos.Clear();

            var frm = new drarolorSaldosBodega();
            Pantalla.Abrir(frm);
            // The grid's table is taken while the form is open and is compared after closing.
            var datos = (System.Data.DataTable)Pantalla.Control<DevExpress.XtraGrid.GridControl>(frm, "grdDetalle").DataSource;
            Pantalla.Cerrar(frm);

            // Across companies: this installation is registered as a company (the route is its
            // configuration file), and its warehouses appear under its name.
            Datos.Ejecutar("insert into rutabdempresas(codigo, nombre, rutabd) values('E1', 'EMPRESA UNO', @p0)", AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            System.Data.DataTable todas;
            try
            {
                // Seleccionar reads the registered companies, which now include E1, and the screen
                // gathers the warehouses' stock across them.
                var empresas = new drarolorSaldosBodegaEmpresas(SELRAZO.ReglasNegocio.clsRutaBDEmpresas.Seleccionar());
                Pantalla.Abrir(empresas);
                todas = (System.Data.DataTable)Pantalla.Control<DevExpress.XtraGrid.GridControl>(empresas, "grdDetalle").DataSource;
                Pantalla.Cerrar(empresas);
            }
            finally
            {
                // Other screens ask which company to work on once one is registered.
                Datos.Ejecutar("delete from rutabdempresas where codigo='E1'");
            }

            Pantalla.SinDialogos();
            // Both views must list the item in I25 and I26, sorted by Bodega, with I25 at 10 and
            // I26 at 4.
            foreach (var tabla in new[] { datos, todas })
            {
                var filas = tabla.Select("idreferencia='RI25'", "Bodega");
                Assert.Equal(2, filas.Length);
                // Bodega holds the warehouse's name, not its code, so I25 appears as "BODEGA I25".
                Assert.Equal("BODEGA I25", filas[0]["Bodega"]);
                Assert.Equal(10m, Convert.ToDecimal(filas[0]["Saldo"]));
                Assert.Equal(4m, Convert.ToDecimal(filas[1]["Saldo"]));
            }
        }
    }
}
