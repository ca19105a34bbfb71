/*
 * Drives the purchases, purchase returns and purchase order screens as a user would, then checks
 * what was stored in the database or shown on the screen. Each test seeds its own session,
 * warehouse, item, supplier and document series through Datos, using codes that no other test here
 * uses. The helpers do the screen work: Encabezado opens a screen and starts a document, Comprar
 * and Devolver fill a line, save it and return the new document number, and Orden leaves an
 * unsaved order open for the caller. The asserts read tables such as SaldosBodega, Compras2, CxP
 * and saldoscompras, or read screen values before Pantalla.Cerrar closes the form.
 * Pantalla.Dialogos is cleared before acting, so later reads of it hold only this test's messages.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Compras
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time, and these tests need that because they
    /// share one database and static login state such as drarolorLogin.ManejaLotes.
    /// </summary>
    [Collection("Reglas")]
    public class ComprasTests
    {
        /// <summary>Enters a purchase on the purchases screen as a user does (editar: what the user then does on the line) and saves it.</summary>
        internal static string Comprar(string serie, string bodega, string referencia, string nit, string factura, decimal cantidad, decimal valor, string orden = "", string lineaorden = "", Action<GridView> editar = null)
        {
            // The line is built inside Pantalla.Hacer and committed with UpdateCurrentRow. The
            // document number is read from txtNumero after bbGuardar and before the screen closes.
            var frm = new drarolorComprasMercancia();
            Encabezado(frm, serie, bodega, nit, factura);
            var vista = Pantalla.Control<GridView>(frm, "vwDetalle");
            Pantalla.Hacer(frm, () =>
            {
                vista.AddNewRow();
                // A line brought from a purchase order carries the order and its line, as the
                // balances window (Saldos) leaves them.
                vista.SetRowCellValue(vista.FocusedRowHandle, "NumOrdenCompra", orden);
                // idfuente takes the ID of the order's OrdenesCompra2 row, as the order test reads
                // it. Both order fields are written as empty strings when the purchase has no
                // order.
                vista.SetRowCellValue(vista.FocusedRowHandle, "idfuente", lineaorden);
                vista.SetRowCellValue(vista.FocusedRowHandle, "IdReferencia", referencia);
                vista.SetRowCellValue(vista.FocusedRowHandle, "Cantidad", cantidad);
                vista.SetRowCellValue(vista.FocusedRowHandle, "Valor", valor);
                vista.UpdateCurrentRow();
                // editar runs after the first commit, so any cell it sets, such as a lot, changes
                // a line that is already committed.
                editar?.Invoke(vista);
            });
            Pantalla.Clic(frm, "bbGuardar");
            string numero = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
            Pantalla.Cerrar(frm);
            return numero;
        }

        /// <summary>
        /// Opens the screen and starts a new document of the series, as a user does: the supplier's
        /// invoice number (factura, on the purchases screen), the warehouse, then the supplier's NIT
        /// and Enter.
        /// </summary>
        private static void Encabezado(Form frm, string serie, string bodega, string nit, string factura = null)
        {
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, serie);
            Pantalla.Clic(frm, "bbNuevo");
            // Orders and the tests that never save leave factura null, so txtFactura is filled
            // only when a value is given.
            if (factura != null) Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtFactura").Text = factura;
            Pantalla.Elegir(Pantalla.Control<ComboBox>(frm, "cmbIdBodega"), bodega);
            var txtNit = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtIdProveedor");
            txtNit.Text = nit;
            // The supplier is loaded by calling the form's own txtIdProveedor_KeyDown handler with
            // Return. Setting Text alone does not raise KeyDown.
            Pantalla.Hacer(frm, () => Pantalla.Llamar(frm, "txtIdProveedor_KeyDown", txtNit, new KeyEventArgs(Keys.Return)));
        }

        /// <summary>A new purchase order on its screen with one line (item, quantity ordered, value), not yet saved; the screen stays open.</summary>
        private static drarolorOrdenesCompras Orden(string serie, string bodega, string nit, string referencia, decimal cantidad, decimal valor)
        {
            // The form is returned still open, so the caller must save or edit it and then close
            // it with Pantalla.Cerrar.
            var frm = new drarolorOrdenesCompras();
            Encabezado(frm, serie, bodega, nit);
            // Order lines live in vwMateriales and take CantidadPedida where purchase lines take
            // Cantidad.
            var vista = Pantalla.Control<GridView>(frm, "vwMateriales");
            Pantalla.Hacer(frm, () =>
            {
                vista.AddNewRow();
                vista.SetRowCellValue(vista.FocusedRowHandle, "IdReferencia", referencia);
                vista.SetRowCellValue(vista.FocusedRowHandle, "CantidadPedida", cantidad);
                vista.SetRowCellValue(vista.FocusedRowHandle, "Valor", valor);
                vista.UpdateCurrentRow();
            });
            return frm;
        }

        /// <summary>
        /// Inserts an active supplier named PROVEEDOR plus the NIT, with Autoretenedor 0 and 30
        /// DiasCredito. The notes tests also rely on those 30 days when they check a due date.
        /// </summary>
        internal static void Proveedor(string nit)
        {
            Datos.Ejecutar("insert into Proveedores(Nit, RazonSocial, Estado, Autoretenedor, DiasCredito) values(@p0, @p1, 1, 0, 30)", nit, "PROVEEDOR " + nit);
        }

        /// <summary>
        /// The column name is concatenated into the query because SQL parameters carry values, not
        /// column names. Callers pass fixed names such as Compras. There is no Mes filter, so this
        /// reads the balance of the test's own warehouse and item; tests that move months filter on
        /// Mes themselves.
        /// </summary>
        private static decimal Saldo(string columna, string bodega, string referencia)
        {
            return Datos.Numero("select " + columna + " from SaldosBodega where IdBodega=@p0 and IdReferencia=@p1", bodega, referencia);
        }

        [Fact]
        public void Una_compra_guardada_sube_el_saldo_de_su_bodega()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C11");
            Datos.Referencia("RC11", 5000m, 19m);
            Proveedor("P11");
            Datos.Consecutivo("9311", "CM", "QCA", 1, 9999);
            Pantalla.Dialogos.Clear();

            string numero = Comprar("9311", "C11", "RC11", "P11", "FV-11", 4m, 1190m);

            Pantalla.SinDialogos();
            Assert.NotEqual("", numero);
            // The 4 units bought land in the Compras column of the C11 and RC11 balance.
            Assert.Equal(4m, Saldo("Compras", "C11", "RC11"));
            // The stored line keeps quantity 4. The payable checked next is 4 × 1190 = 4760, which
            // shows Valor is a unit value.
            Assert.Equal(4m, Datos.Numero("select Cantidad from Compras2 where Numero=@p0", numero));
            // The purchase is owed to the supplier: its payable is the invoice total.
            Assert.Equal(4760m, Datos.Numero("select SaldoInicial from CxP where Numero='FV-11' and Nit='P11'"));
        }

        [Fact]
        public void Una_devolucion_de_compra_rebaja_lo_comprado()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C12");
            Datos.Referencia("RC12", 5000m, 19m);
            Proveedor("P12");
            Datos.Consecutivo("9312", "CM", "QCB", 1, 9999);
            Datos.Consecutivo("9313", "DC", "QDC", 1, 9999);
            Pantalla.Dialogos.Clear();
            string compra = Comprar("9312", "C12", "RC12", "P12", "FV-12", 5m, 1190m);

            // Returns 2 of the 5 units on the purchase's first line, under the return series 9313.
            string numero = Devolver("9313", compra, 2m);

            Pantalla.SinDialogos();
            Assert.NotEqual("", numero);
            // 5 bought minus 2 returned leaves 3 in Compras, so the return lowers what was bought.
            Assert.Equal(3m, Saldo("Compras", "C12", "RC12"));
        }

        /// <summary>Returns part of the first line of a purchase on the purchase returns screen, as a user does, and saves it.</summary>
        private static string Devolver(string serie, string compra, decimal cantidad)
        {
            var frm = new drarolorDevolucionCompras();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, serie);
            Pantalla.Clic(frm, "bbNuevo");
            var txtCompra = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumeroCompra");
            txtCompra.Text = compra;
            // Enter here and Return in Encabezado are the same key code in Windows Forms. The
            // handler loads the purchase whose number was typed.
            Pantalla.Hacer(frm, () => Pantalla.Llamar(frm, "txtNumeroCompra_KeyDown", txtCompra, new KeyEventArgs(Keys.Enter)));
            // Only row 0 is selected, so only the purchase's first line is returned. btnConfirmar
            // copies it into vwDetalleDevoluciones.
            Pantalla.Control<GridView>(frm, "vwDetalleFacturacion").SelectRow(0);
            Pantalla.Clic(frm, "btnConfirmar");
            var devolucion = Pantalla.Control<GridView>(frm, "vwDetalleDevoluciones");
            // The returned quantity overwrites the quantity copied from the purchase line, on row
            // 0 of the returns grid.
            Pantalla.Hacer(frm, () => devolucion.SetRowCellValue(0, "Cantidad", cantidad));
            Pantalla.Clic(frm, "bbGuardar");
            string numero = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
            Pantalla.Cerrar(frm);
            return numero;
        }

        /// <summary>A return of an item bought in an earlier month lowers what the working month bought.</summary>
        [Fact]
        public void La_devolucion_de_lo_comprado_el_mes_anterior_rebaja_lo_comprado_en_el_mes()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C52");
            Datos.Referencia("RC52", 5000m, 19m);
            Proveedor("P52");
            Datos.Consecutivo("9352", "CM", "QCN", 1, 9999);
            Datos.Consecutivo("9353", "DC", "QDN", 1, 9999);
            Pantalla.Dialogos.Clear();
            string compra = Comprar("9352", "C52", "RC52", "P52", "FV-52", 5m, 1190m);
            // The purchase's balance is of the month before: this month has no balance row yet.
            Datos.Ejecutar("update SaldosBodega set Mes=@p0 where IdBodega='C52' and IdReferencia='RC52'", DateTime.Now.AddMonths(-1).ToString("yyyyMM"));

            // The return is made after the balance row has been moved to last month, in the yyyyMM
            // format the Mes column uses.
            string numero = Devolver("9353", compra, 2m);

            Pantalla.SinDialogos();
            Assert.NotEqual("", numero);
            const string mes = "select {0} from SaldosBodega where IdBodega='C52' and IdReferencia='RC52' and Mes=@p0";
            // The working month receives the return as Compras -2 even though it had no balance
            // row before, and Entradas stay at 0.
            Assert.Equal(-2m, Datos.Numero(string.Format(mes, "Compras"), drarolorLogin.Mes));
            Assert.Equal(0m, Datos.Numero(string.Format(mes, "Entradas"), drarolorLogin.Mes));
        }

        /// <summary>A negative quantity typed on a return line is refused: the line keeps the quantity it had.</summary>
        [Fact]
        public void Una_cantidad_negativa_en_la_devolucion_de_compra_no_queda_en_la_linea()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C61");
            Datos.Referencia("RC61", 5000m, 19m);
            Proveedor("P61");
            Datos.Consecutivo("9361", "CM", "QCR", 1, 9999);
            Datos.Consecutivo("9362", "DC", "QDR", 1, 9999);
            Pantalla.Dialogos.Clear();
            string compra = Comprar("9361", "C61", "RC61", "P61", "FV-61", 5m, 1190m);

            // -2 is set on the return line before saving, and no dialog check follows.
            string numero = Devolver("9362", compra, -2m);

            // The saved return line still holds 5, the full quantity copied from the purchase line
            // when it was confirmed.
            Assert.Equal(5m, Datos.Numero("select Cantidad from DevolucionCompras2 where numero=@p0", numero));
        }

        [Fact]
        public void Una_orden_de_compra_queda_por_recibir_hasta_que_una_compra_la_recibe()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C13");
            Datos.Referencia("RC13", 5000m, 19m);
            Proveedor("P13");
            // The insert runs only while Monedas is empty, so repeated runs never add a second
            // currency row.
            Datos.Ejecutar("insert into Monedas(codigo, descripcion, tasacambio, estado) select '1', 'PESOS', 1, 1 where not exists(select codigo from Monedas)");
            Datos.Consecutivo("9314", "OC", "QOC", 1, 9999);
            Datos.Consecutivo("9315", "CM", "QCC", 1, 9999);
            Pantalla.Dialogos.Clear();

            var frm = Orden("9314", "C13", "P13", "RC13", 6m, 1190m);
            Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtSolicita").Text = "ANA PEREZ";
            Pantalla.Clic(frm, "bbGuardar");
            string orden = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
            // The saved order is read back on the screen, with who requested it.
            Assert.Equal("ANA PEREZ", Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtSolicita").Text);
            Pantalla.Cerrar(frm);
            Pantalla.SinDialogos();
            Assert.NotEqual("", orden);
            // Pending quantity is cantidad + salidas - entradas. Right after saving it is 6 + 0 -
            // 0 = 6, and once the purchase receives all 6 it is 6 + 0 - 6 = 0.
            const string porRecibir = "select cantidad + salidas - entradas from saldoscompras where numero=@p0 and referencia='RC13'";
            Assert.Equal(6m, Datos.Numero(porRecibir, orden));

            // The ID of the order's only line is passed to Comprar as idfuente, which links the
            // purchase line to that order line.
            string linea = Datos.Tabla("select ID from OrdenesCompra2 where Numero=@p0", orden).Rows[0][0].ToString();
            string compra = Comprar("9315", "C13", "RC13", "P13", "FV-13", 6m, 1190m, orden, linea);

            Pantalla.SinDialogos();
            Assert.NotEqual("", compra);
            Assert.Equal(0m, Datos.Numero(porRecibir, orden));
            // Receiving the order also counts as a normal purchase in the warehouse balance.
            Assert.Equal(6m, Saldo("Compras", "C13", "RC13"));
        }

        [Fact]
        public void Cancelar_la_edicion_de_una_orden_de_compra_vuelve_a_lo_guardado()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C18");
            Datos.Referencia("RC18", 5000m, 19m);
            Proveedor("P18");
            Datos.Ejecutar("insert into Monedas(codigo, descripcion, tasacambio, estado) select '1', 'PESOS', 1, 1 where not exists(select codigo from Monedas)");
            Datos.Consecutivo("9318", "OC", "QOD", 1, 9999);
            Pantalla.Dialogos.Clear();

            var frm = Orden("9318", "C18", "P18", "RC18", 2m, 1190m);
            var txtSolicita = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtSolicita");
            txtSolicita.Text = "ANA PEREZ";
            Pantalla.Clic(frm, "bbGuardar");
            // bbEditar reopens the saved order and a new name is typed. bbCancelar must then bring
            // back the saved name in the same txtSolicita control, which is read before the form
            // closes.
            Pantalla.Clic(frm, "bbEditar");
            txtSolicita.Text = "LUIS GOMEZ";
            Pantalla.Clic(frm, "bbCancelar");
            string solicita = txtSolicita.Text;
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            Assert.Equal("ANA PEREZ", solicita);
        }

        [Fact]
        public void Un_articulo_con_icui_se_carga_con_su_costo_sin_impuestos()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C15");
            Datos.Referencia("RC15", 5000m, 19m);
            // Cost and ICUI are set after Datos.Referencia creates the item, so the screen finds
            // them when the item is typed.
            Datos.Ejecutar("update Referencias set Costo=1000, imp_icui=10 where IdReferencia='RC15'");
            Proveedor("P15");
            Datos.Consecutivo("9316", "CM", "QCE", 1, 9999);
            Pantalla.Dialogos.Clear();

            var frm = new drarolorComprasMercancia();
            Encabezado(frm, "9316", "C15", "P15");
            var vista = Pantalla.Control<GridView>(frm, "vwDetalle");
            Pantalla.Hacer(frm, () =>
            {
                // Only the item is set. The screen fills Valor and ValorSinIVA from the item's
                // cost and taxes.
                vista.AddNewRow();
                vista.SetRowCellValue(vista.FocusedRowHandle, "IdReferencia", "RC15");
                vista.UpdateCurrentRow();
            });
            // The line is read from the grid before the screen closes; it is never saved.
            DataRow linea = vista.GetDataRow(0);
            decimal valor = Convert.ToDecimal(linea["Valor"]), costo = Convert.ToDecimal(linea["ValorSinIVA"]);
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            // The cost of 1000 carries IVA 19 and ICUI 10: 1290 with taxes, and 1000 without them.
            Assert.Equal(1290m, valor);
            Assert.Equal(1000m, costo);
        }

        [Fact]
        public void La_reteica_de_un_proveedor_de_fuera_de_bogota_usa_la_tarifa_de_su_municipio()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C16");
            Datos.Referencia("RC16", 5000m, 0m);
            // The activity's rate is 1 and the city's porcreteica is 0.5, and both belong to the
            // supplier, so the result shows which rate was applied.
            Datos.Ejecutar("insert into ActividadEconomicas(IdActividadEconomica, Descripcion, TarifaPorcentual) values('A16', 'ACTIVIDAD A16', 1)");
            Datos.Ejecutar("insert into Ciudades(IdCiudad, Ciudad, IdDepartamento, Estado, porcreteica) values('016', 'CIUDAD 16', '05', 1, 0.5)");
            Datos.Ejecutar("insert into Proveedores(Nit, RazonSocial, Estado, Autoretenedor, DiasCredito, Actividad, IdCiudad, IdDepartamento) values('P16', 'PROVEEDOR P16', 1, 0, 30, 'A16', '016', '05')");
            Datos.Consecutivo("9317", "CM", "QCF", 1, 9999);
            Pantalla.Dialogos.Clear();

            var frm = new drarolorComprasMercancia();
            Encabezado(frm, "9317", "C16", "P16");
            var vista = Pantalla.Control<GridView>(frm, "vwDetalle");
            Pantalla.Hacer(frm, () =>
            {
                vista.AddNewRow();
                vista.SetRowCellValue(vista.FocusedRowHandle, "IdReferencia", "RC16");
                vista.SetRowCellValue(vista.FocusedRowHandle, "Cantidad", 10m);
                vista.SetRowCellValue(vista.FocusedRowHandle, "Valor", 1000m);
                vista.UpdateCurrentRow();
                // The checkbox is ticked after the line is committed, so the ReteICA total covers
                // that line's base of 10 × 1000.
                Pantalla.Control<DevExpress.XtraEditors.CheckEdit>(frm, "chkcalculareteica").Checked = true;
            });
            decimal reteica = Convert.ToDecimal(Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtTotalReteICA").EditValue);
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            // The supplier is not from Bogotá: its municipality's 0.5% applies to the 10000 base,
            // not the 1% of its activity.
            Assert.Equal(50m, reteica);
        }

        [Fact]
        public void Un_lote_rechazado_y_no_corregido_no_queda_en_la_compra_y_la_venta_descarga_del_lote_comprado()
        {
            // manejalotes is switched on before AbrirCaja logs in. The finally block deletes the
            // setting and sets drarolorLogin.ManejaLotes back to NO, so later tests run without
            // lots even when an assert fails.
            SELRAZO.Tests.Pos.Pantalla.Configurar("manejalotes", "1");
            try
            {
                // The login reads the setting; the counter sale bills from cash box 01 of warehouse 01.
                SELRAZO.Tests.Pos.Pantalla.AbrirCaja();
                // The item handles inventory and lots, and lot L27 is created as active with an
                // expiry one year ahead.
                Datos.Referencia("RL27", 5000m, 0m, manejaInventario: true);
                Datos.Ejecutar("update Referencias set manejalotes=1 where IdReferencia='RL27'");
                Datos.Ejecutar("insert into lotes(lote, idreferencia, Fecha, fechavencimiento, Estado) values('L27', 'RL27', @p0, @p1, 1)", DateTime.Today, DateTime.Today.AddYears(1));
                Proveedor("P27");
                Datos.Consecutivo("9327", "CM", "QCL", 1, 9999);
                Pantalla.Dialogos.Clear();

                // The purchase goes into warehouse 01, so the counter sale can draw on what was
                // bought.
                string compra = Comprar("9327", "01", "RL27", "P27", "FV-27", 3m, 5000m, editar: vista =>
                {
                    // L27 is set and committed first, so the line already holds a valid lot when
                    // the unknown one is typed.
                    vista.SetRowCellValue(vista.FocusedRowHandle, "lote", "L27");
                    vista.UpdateCurrentRow();
                    // A lot that does not exist, and No to "¿Desea corregir el valor?".
                    vista.SetRowCellValue(vista.FocusedRowHandle, "lote", "NOEX27");
                    // Respuesta answers the next prompt with No and is set back to Yes right
                    // after, so later prompts keep getting Yes.
                    Pantalla.Respuesta = DialogResult.No;
                    vista.UpdateCurrentRow();
                    Pantalla.Respuesta = DialogResult.Yes;
                });

                // The saved purchase line keeps L27, not NOEX27.
                Assert.Equal("L27", Datos.Tabla("select lote from Compras2 where Numero=@p0", compra).Rows[0][0]);
                string venta = SELRAZO.Tests.Pos.Pantalla.Vender("RL27");
                Assert.Equal("L27", Datos.Tabla("select lote from Facturas2 where Numero=@p0", venta).Rows[0][0]);
            }
            finally
            {
                Datos.Ejecutar("delete from Configuracion where Definicion='manejalotes'");
                drarolorLogin.ManejaLotes = "NO";
            }
        }

        /// <summary>A purchase of an item whose balances are all of earlier months is counted in the working month.</summary>
        [Fact]
        public void Una_compra_de_un_articulo_con_saldo_solo_de_meses_anteriores_sube_el_saldo_del_mes()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C51");
            Datos.Referencia("RC51", 5000m, 19m);
            Proveedor("P51");
            Datos.Consecutivo("9351", "CM", "QCM", 1, 9999);
            // The seeded row for last month holds Compras 7 and uses the same yyyyMM text as Mes.
            string anterior = DateTime.Now.AddMonths(-1).ToString("yyyyMM");
            Datos.Ejecutar(@"insert into SaldosBodega(IdBodega, Mes, IdReferencia, SaldoInicial, Ventas, Compras, Entradas, Salidas, costoponderado, lote)
                             values('C51', @p0, 'RC51', 0, 0, 7, 0, 0, 0, '')", anterior);
            Pantalla.Dialogos.Clear();

            string numero = Comprar("9351", "C51", "RC51", "P51", "FV-51", 4m, 1190m);

            Pantalla.SinDialogos();
            Assert.NotEqual("", numero);
            const string compras = "select Compras from SaldosBodega where IdBodega='C51' and IdReferencia='RC51' and Mes=@p0";
            // The 4 units bought go to the working month's row, while last month's row keeps its
            // 7.
            Assert.Equal(4m, Datos.Numero(compras, drarolorLogin.Mes));
            Assert.Equal(7m, Datos.Numero(compras, anterior));
        }

        /// <summary>The purchases search finds a purchase by a supplier's invoice number with a '#' in it, typed in its filter row.</summary>
        [Fact]
        public void La_busqueda_de_compras_encuentra_una_factura_con_numeral()
        {
            Datos.Sesion("admin");
            Datos.Bodega("C71");
            Datos.Referencia("RC71", 5000m, 19m);
            Proveedor("P71");
            Datos.Consecutivo("9371", "CM", "QCX", 1, 9999);
            string numero = Comprar("9371", "C71", "RC71", "P71", "FV#71", 1m, 1190m);

            // A fresh screen opened on series 9371, with no new document started, is used for the
            // search.
            var frm = new drarolorComprasMercancia();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, "9371");
            var vista = Pantalla.Control<GridView>(frm, "vwbusqueda");
            Pantalla.Hacer(frm, () =>
            {
                // Focusing the grid's auto-filter row on NumFactura and setting FocusedValue
                // filters vwbusqueda the way typing in that cell does.
                vista.FocusedRowHandle = DevExpress.XtraGrid.GridControl.AutoFilterRowHandle;
                vista.FocusedColumn = vista.Columns["NumFactura"];
                vista.FocusedValue = "FV#71";
            });

            // Exactly one row matches FV#71, and it is the purchase saved above.
            Assert.Equal(1, vista.RowCount);
            Assert.Equal(numero, vista.GetRowCellValue(0, "Numero").ToString());
            Pantalla.Cerrar(frm);
        }
    }
}
