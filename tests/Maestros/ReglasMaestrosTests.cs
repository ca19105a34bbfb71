/*
 * Tests for the master-data screens and their rule classes. Most tests seed rows with Datos, open
 * a form through Base.Abrir and drive it by control name with Pantalla: clicks, typed values,
 * double-clicks on grid rows. They then check the screen's Errores and Mensajes lists and read the
 * database back through Datos and Base. Some tests call the rule classes directly, with no form.
 * Several tests expect rows to be there already, such as bodega 01 named BODEGA PRINCIPAL, group
 * 01 and unit UND, because they use these without inserting them.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Maestros
{
    /// <summary>
    /// The rules the master screens and their rule classes apply while a row is entered, found or
    /// removed.
    /// </summary>
    public class ReglasMaestrosTests
    {
        /// <summary>
        /// The sugary-drinks tax of a product: the rate (pesos per 100 ml) times its millilitres,
        /// stored with the new product.
        /// </summary>
        [Fact]
        public void El_IBUA_de_un_producto_es_la_tarifa_por_cada_100_ml()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroReferencias()))
            {
                // bbNuevo comes first so that the typed values fill a blank new record rather than
                // the one shown.
                p.Clic("bbNuevo");
                p.Escribir("txtDescripcion", "GASEOSA IBUA");
                p.Escribir("cmbIdGrupo", "01");
                p.Escribir("cmbIdUnidad", "UND");
                // The rate goes in as the integer 28 and the millilitres as a decimal. With 350 ml
                // the tax field must show 28 × 350 / 100 = 98 before anything is saved.
                p.Escribir("rdgTarifaIBUA", 28);
                p.Escribir("txtCantidadML_IBUA", 350m);
                Assert.Equal(98m, Convert.ToDecimal(p.Campo<DevExpress.XtraEditors.TextEdit>("txtIBUA").EditValue));
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                // The stored tax is looked up by the code the screen put in txtIdReferencia,
                // because the test never types a code.
                Assert.Equal(98m, Datos.Numero("select imp_ibua from Referencias where IdReferencia=@p0", p.Campo<Control>("txtIdReferencia").Text));
            }
        }

        /// <summary>A new product with group and subgroup is offered the next code of that pair.</summary>
        [Fact]
        public void Un_producto_nuevo_toma_el_siguiente_codigo_de_su_grupo_y_subgrupo()
        {
            // Subgroup 21 under group 01 is created so that the group and subgroup pair has its
            // own numbering.
            Datos.Ejecutar("insert into Subgrupos(IdSubgrupo, Subgrupo, IdGrupo, Estado) values('21', 'SUBGRUPO 21', '01', 1)");
            // An existing code 01-21-4 sets the last sequence for the pair, so the code offered
            // next must be 01-21-5.
            Datos.Ejecutar("insert into Referencias(IdReferencia, Referencia, IdGrupo, idsubgrupo, IdUnidad, Estado, Tipo) values('01-21-4', 'EXISTENTE', '01', '21', 'UND', 1, 0)");
            using (Pantalla p = Base.Abrir(new drarolorMaestroReferencias()))
            {
                p.Clic("bbNuevo");
                p.Escribir("cmbIdGrupo", "01");
                // The code is only proposed once both the group and the subgroup are chosen.
                p.Escribir("cmbSubgrupos", "21");
                Assert.Equal("01-21-5", p.Campo<Control>("txtIdReferencia").Text);
            }
        }

        /// <summary>A unit that products use is not deleted.</summary>
        [Fact]
        public void Una_unidad_que_usan_las_referencias_no_se_elimina()
        {
            // The unit's Codigo (KGM) differs from its IdUnidad (KG). The product below refers to
            // KG, so the usage check goes by IdUnidad.
            Datos.Ejecutar("insert into Unidades(Codigo, IdUnidad, Unidad) values('KGM', 'KG', 'KILOGRAMO')");
            Datos.Ejecutar("insert into Referencias(IdReferencia, Referencia, IdUnidad, Estado, Tipo) values('U1', 'ARROZ', 'KG', 1, 0)");
            using (Pantalla p = Base.Abrir(new drarolorMaestroUnidades()))
            {
                // Double-clicking the grid row whose IdUnidad column holds KG loads that unit
                // before bbEliminar is clicked.
                p.DobleClic("grdDatos", "IdUnidad", "KG");
                p.Clic("bbEliminar");
                Base.Rechazo(p, "La unidad KG se encuentra asociada a referencias y por lo tanto no se puede eliminar");
                // Exactly one KG row must still exist after the refusal.
                Assert.Equal(1, Base.Filas("select IdUnidad from Unidades where IdUnidad='KG'"));
            }
        }

        /// <summary>A cost centre that other tables use is made inactive instead of deleted.</summary>
        [Fact]
        public void Un_centro_de_costos_en_uso_queda_inactivo_y_no_se_borra()
        {
            Datos.Ejecutar("insert into CentroCostos(IdCentroCosto, CentroCosto, Estado, CostoManoObra) values('C9', 'PRODUCCION', 1, 0)");
            // One Equipos row pointing at C9 is enough to count the cost centre as in use.
            Datos.Ejecutar("insert into Equipos(IdCentroCosto) values('C9')");
            using (Pantalla p = Base.Abrir(new drarolorMaestroCentroCostos()))
            {
                // The cost-centre grid names its code column "Código" and not IdCentroCosto.
                p.DobleClic("grdDatos", "Código", "C9");
                p.Clic("bbEliminar");
                // Unlike the unit case, no error is raised. The delete quietly becomes a
                // deactivation, so the row stays with Estado false.
                Assert.Empty(p.Errores);
                Assert.Equal(1, Base.Filas("select IdCentroCosto from CentroCostos where IdCentroCosto='C9'"));
                Assert.False(Base.Verdadero("select Estado from CentroCostos where IdCentroCosto='C9'"));
            }
        }

        /// <summary>A cost centre keeps the labour cost it is saved with, new or changed.</summary>
        [Fact]
        public void Un_centro_de_costos_guarda_su_costo_de_mano_de_obra()
        {
            // A bare ComboBox stands in for the parent control the rule class expects, so no form
            // is opened.
            ComboBox padre = new ComboBox();
            clsCentroCostos.Guardar("CMO58", "ENSAMBLE", padre, true, 1500);
            Assert.Equal(1500m, Datos.Numero("select CostoManoObra from CentroCostos where IdCentroCosto='CMO58'"));
            // The second call uses the same code, so it must update the existing row. The labour
            // cost moves from 1500 to 2500 instead of a second row being added.
            clsCentroCostos.Guardar("CMO58", "ENSAMBLE", padre, true, 2500);
            Assert.Equal(2500m, Datos.Numero("select CostoManoObra from CentroCostos where IdCentroCosto='CMO58'"));
        }

        /// <summary>Unit conversions from one unit to several are each reached by next and previous.</summary>
        [Fact]
        public void Las_conversiones_de_una_misma_unidad_se_recorren_una_a_una()
        {
            // The two conversions share the source unit UCV59 and differ only in the target unit.
            clsConversionUnidades.Guardar("UCV59", "A59", 10);
            clsConversionUnidades.Guardar("UCV59", "B59", 20);
            // Moving next from A59 must land on B59, so navigation has to step across target units
            // within the same source unit.
            Assert.Equal("B59", clsConversionUnidades.SeleccionarSiguienteRegistro("UCV59", "A59").Rows[0]["IdUnidadA"].ToString());
            Assert.Equal("A59", clsConversionUnidades.SeleccionarAnteriorRegistro("UCV59", "B59").Rows[0]["IdUnidadA"].ToString());
        }

        /// <summary>Vehicles filtered by their type.</summary>
        [Fact]
        public void Los_vehiculos_se_filtran_por_su_tipo()
        {
            // The row stores its type in the modelo column. The filter below asks for TipoVehiculo
            // and still finds it, so that name reaches the stored modelo.
            Datos.Ejecutar("insert into Vehiculos(placa, idcliente, modelo, estado) values('VH63', '222222222222', 'TIPO63', 1)");
            Assert.Equal("VH63", clsVehiculos.SeleccionarFiltrado("TipoVehiculo='TIPO63'").Rows[0]["Placa"].ToString());
        }

        /// <summary>A new row with a code that exists overwrites it only when the user agrees.</summary>
        [Fact]
        public void Un_codigo_repetido_no_reemplaza_el_registro_si_el_usuario_no_acepta()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroBodegas()))
            {
                // Confirmation prompts are answered No, and this is set before saving so it
                // applies to the overwrite question.
                p.Respuesta = DialogResult.No;
                p.Clic("bbNuevo");
                // Code 01 is the existing main store, so saving asks whether to overwrite it.
                p.Escribir("txtIdBodega", "01");
                p.Escribir("txtDescripcion", "OTRA BODEGA");
                p.Clic("bbGuardar");
                Assert.Contains("El código 01 ya existe, desea actualizar el registro ?", p.Mensajes);
                // Because the answer was No, the existing description must stay as it was.
                Assert.Equal("BODEGA PRINCIPAL", Base.Valor("select Descripcion from Bodegas where IdBodega='01'"));
            }
        }

        /// <summary>Changing a seller through the screen keeps the fingerprint recorded for him.</summary>
        [Fact]
        public void Editar_un_vendedor_conserva_su_huella()
        {
            // The fingerprint bytes and the ingresohuella flag are inserted directly, since the
            // screen only edits the name.
            Datos.Ejecutar("insert into Vendedores(IdVendedor, Nombres, Estado, Comision, Operario, huellas, ingresohuella) values('V9', 'MESERO NUEVE', 1, 0, 0, @p0, 1)", new byte[] { 1, 2, 3 });
            // The seller code passed to the constructor makes the form open on V9.
            using (Pantalla p = Base.Abrir(new drarolorMaestroVendedores("V9")))
            {
                p.Clic("bbEditar");
                p.Escribir("txtNombres", "MESERO NOVENO");
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
            }
            // The database is read after the screen is disposed, once the save is complete.
            Assert.Equal("MESERO NOVENO", Base.Valor("select Nombres from Vendedores where IdVendedor='V9'"));
            // The stored fingerprint must come back byte for byte as 1, 2, 3.
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])Datos.Tabla("select huellas from Vendedores where IdVendedor='V9'").Rows[0][0]);
            Assert.True(Base.Verdadero("select ingresohuella from Vendedores where IdVendedor='V9'"));
        }

        /// <summary>
        /// A discount percentage above 100 is refused and nothing is stored.
        /// </summary>
        [Fact]
        public void Un_descuento_fuera_de_0_a_100_se_rechaza()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroDescuentos()))
            {
                p.Clic("bbNuevo");
                // The percentage is typed as the text "150", which is out of the 0 to 100 range.
                p.Escribir("txtPorcentaje", "150");
                p.Escribir("txtDescripcion", "DESCUENTO IMPOSIBLE");
                p.Clic("bbGuardar");
                Base.Rechazo(p, "Debe ingresar un porcentaje entre 0 y 100");
                // Zero rows with that description proves the refusal stopped the insert.
                Assert.Equal(0, Base.Filas("select porcentaje from descuentos where descripcion='DESCUENTO IMPOSIBLE'"));
            }
        }

        /// <summary>
        /// Clicking edit with no discount loaded must warn that the discount does not exist.
        /// </summary>
        [Fact]
        public void Editar_sin_descuento_cargado_avisa_que_no_existe()
        {
            // The empty code is compared with the discounts there are.
            Datos.Ejecutar("insert into descuentos(porcentaje, descripcion, Estado, cuentacontable) values(37, 'DESCUENTO SIN CARGAR', 1, '')");
            // The finally block removes the 37 percent row even when an assertion fails, so it
            // cannot affect other tests.
            try
            {
                using (Pantalla p = Base.Abrir(new drarolorMaestroDescuentos()))
                {
                    // Edit is clicked straight away, with no row chosen and no new record started.
                    p.Clic("bbEditar");
                    Base.Rechazo(p, "El descuento seleccionado no existe para ser editado!");
                }
            }
            finally
            {
                Datos.Ejecutar("delete from descuentos where porcentaje=37");
            }
        }

        /// <summary>
        /// The customer typed in a sale and not found is created from the sale: the screen opens on
        /// that document, and on saving returns it and closes.
        /// </summary>
        [Fact]
        public void Un_cliente_creado_desde_el_punto_de_venta_vuelve_con_su_documento()
        {
            // The document number passed to the constructor becomes the new customer's code.
            drarolorMaestroClientesPos forma = new drarolorMaestroClientesPos("71234567");
            // The flag must be set before the form opens, because the screen starts in
            // create-from-document mode when it loads.
            forma.gcrear_desde_documento = true;
            using (Pantalla p = Base.Abrir(forma))
            {
                Assert.Equal("71234567", p.Campo<Control>("txtIdCliente").Text);
                p.Escribir("cmbIdTipoDocumento", "13");
                p.Escribir("txtNombre1", "LUIS");
                p.Escribir("txtApellido1", "PEREZ");
                p.Escribir("txtRazonSocial", "LUIS PEREZ");
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                // On saving, the form hands the document back through gdocumento so that the sale
                // can use it.
                Assert.Equal("71234567", forma.gdocumento);
                // Either outcome counts as closed: disposed, or hidden.
                Assert.True(forma.IsDisposed || !forma.Visible);
            }
            // The business name typed in txtRazonSocial ends up in the Nombres column.
            Assert.Equal("LUIS PEREZ", Base.Valor("select Nombres from Clientes where IdCliente='71234567'"));
        }

        /// <summary>A cash box keeps the document sequences entered in its grid.</summary>
        [Fact]
        public void Una_caja_guarda_los_consecutivos_de_su_grilla()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroCajas()))
            {
                p.Clic("bbNuevo");
                p.Escribir("txtIdCaja", "C7");
                p.Escribir("txtCaja", "CAJA BARRA");
                // Consecutive 10 is the cash box's own header sequence. The grid below adds 23
                // separately.
                p.Escribir("cmbIdConsecutivo", "10");
                p.Escribir("cmbIdBodega", "01");
                GridView vista = (GridView)p.Campo<GridControl>("grdConsecutivos").MainView;
                // The row is filled through NewItemRowHandle, and UpdateCurrentRow commits it to
                // the grid's data source. Without that step, saving would not see the new row.
                vista.AddNewRow();
                vista.SetRowCellValue(GridControl.NewItemRowHandle, "IdConsecutivo", 23);
                vista.SetRowCellValue(GridControl.NewItemRowHandle, "Estado", true);
                vista.UpdateCurrentRow();
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
            }
            // The grid row is stored in CajasConsecutivos against C7, apart from the header's
            // consecutive in Cajas.
            Assert.Equal(1, Base.Filas("select idconsecutivo from CajasConsecutivos where idcaja='C7' and idconsecutivo=23"));
            Assert.Equal("10", Base.Valor("select IdConsecutivo from Cajas where IdCaja='C7'"));
        }

        /// <summary>When several products share a code the one picked is returned; cancelling returns the code typed.</summary>
        [Fact]
        public void Entre_productos_con_el_mismo_codigo_se_devuelve_el_elegido()
        {
            Datos.Referencia("H1", 1000m, 0m);
            Datos.Referencia("H2", 2000m, 0m);
            // Both products get the same homologation code, so a search for FILTRO-9 has two
            // matches to choose from.
            Datos.Ejecutar("update Referencias set Homologacion='FILTRO-9' where IdReferencia in ('H1', 'H2')");
            // The form is wrapped in Pantalla directly instead of through Base.Abrir. The
            // homologaciontaller type makes the lookup go by homologation code.
            using (drarolorReferenciasCodigoBarras forma = new drarolorReferenciasCodigoBarras("FILTRO-9", drarolorReferenciasCodigoBarras.Tipo.homologaciontaller))
            using (Pantalla p = new Pantalla(forma))
            {
                // Double-clicking the H2 row picks it, and that code becomes CodigoRetornado.
                p.DobleClic("grdReferencias", "IdReferencia", "H2");
                Assert.Equal("H2", forma.CodigoRetornado);
            }
            using (drarolorReferenciasCodigoBarras forma = new drarolorReferenciasCodigoBarras("FILTRO-9", drarolorReferenciasCodigoBarras.Tipo.homologaciontaller))
            using (Pantalla p = new Pantalla(forma))
            {
                // Cancelling picks nothing, so the form returns the code it was given.
                p.Clic("btnCancelar");
                Assert.Equal("FILTRO-9", forma.CodigoRetornado);
            }
        }
    }
}
