/*
 * Drives master screens through Maestros.Pantalla as a user would and checks the rows they leave
 * in the database. Each test opens its screen with Base.Abrir, which logs in as admin before
 * showing it. Pantalla then types with Escribir, clicks with Clic and picks grid rows with
 * DobleClic. It answers message boxes with Yes, keeps their texts in Mensajes and keeps
 * error-window texts in Errores. After each save the test reads the table back through Base or
 * Datos, and a refused save is checked with Base.Rechazo: its message shown and no error written.
 * Some tests seed rows with Datos.Ejecutar first, and the last test opens the masters menu once
 * per entry.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Maestros
{
    /// <summary>
    /// The master screens whose jobs differ from a code and a description: products, customers,
    /// suppliers, users, permissions, mail settings, vouchers, accounting parameters, templates and
    /// special prices; and the masters menu opening each of its screens.
    /// </summary>
    public class PantallasTests
    {
        /// <summary>A new product on the short product screen (group 01, unit UND), saved.</summary>
        private static void FichaCorta(Pantalla p, string codigo, string descripcion)
        {
            // No assertion here: callers check Errores and the table. Group and unit are both
            // filled because the short screen refuses a product without a group, as
            // Referencias_ficha_corta shows.
            p.Clic("bbNuevo");
            p.Escribir("txtIdReferencia", codigo);
            p.Escribir("txtDescripcion", descripcion);
            p.Escribir("cmbIdGrupo", "01");
            p.Escribir("cmbIdUnidad", "UND");
            p.Clic("bbGuardar");
        }

        /// <summary>A product through the full product screen: new (its code from the product sequence), changed, deleted.</summary>
        [Fact]
        public void Referencias()
        {
            // Base.Abrir logs in as admin, shows the screen and wraps it. Disposing the Pantalla
            // stops answering its dialogs and closes the screen.
            using (Pantalla p = Base.Abrir(new drarolorMaestroReferencias()))
            {
                // No code is typed. The screen supplies one on save, which is read back from
                // txtIdReferencia and must not be empty.
                p.Clic("bbNuevo");
                p.Escribir("txtDescripcion", "CAFE EN GRANO");
                p.Escribir("cmbIdGrupo", "01");
                p.Escribir("cmbIdUnidad", "UND");
                // The price goes in as an int. Escribir sets it as EditValue or as Text depending
                // on the editor type, and the table must then hold 12000.
                p.Escribir("txtPrecioVenta1", 12000);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                string codigo = p.Campo<Control>("txtIdReferencia").Text;
                Assert.NotEqual("", codigo);
                Assert.Equal("CAFE EN GRANO", Base.Valor("select Referencia from Referencias where IdReferencia=@p0", codigo));
                Assert.Equal(12000m, Datos.Numero("select PrecioVenta1 from Referencias where IdReferencia=@p0", codigo));

                p.Clic("bbEditar");
                p.Escribir("txtDescripcion", "CAFE MOLIDO");
                p.Clic("bbGuardar");
                Assert.Equal("CAFE MOLIDO", Base.Valor("select Referencia from Referencias where IdReferencia=@p0", codigo));
                // The change is audited field by field.
                Assert.Equal("CAFE MOLIDO", Base.Valor("select ValorNuevo from AuditoriaReferencias where IdReferencia=@p0 and Campo='Descripcion'", codigo));

                // Removing a product deletes its row outright. Users, vouchers and templates in
                // this file are kept instead, with Estado false.
                p.Clic("bbEliminar");
                Assert.Equal(0, Base.Filas("select IdReferencia from Referencias where IdReferencia=@p0", codigo));

                // Group and unit are filled but the description is not, so the refusal can only
                // come from the missing description.
                p.Clic("bbNuevo");
                p.Escribir("cmbIdGrupo", "01");
                p.Escribir("cmbIdUnidad", "UND");
                p.Clic("bbGuardar");
                Base.Rechazo(p, "Debe ingresar una descripción válida!");
            }
        }

        [Fact]
        public void Referencias_ficha_corta()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroReferenciasCorta()))
            {
                // On this screen the code RC1 is typed, unlike on the full product screen.
                FichaCorta(p, "RC1", "TE VERDE");
                Assert.Empty(p.Errores);
                Assert.Equal("TE VERDE", Base.Valor("select Referencia from Referencias where IdReferencia='RC1'"));

                p.Clic("bbEditar");
                p.Escribir("txtDescripcion", "TE NEGRO");
                p.Clic("bbGuardar");
                Assert.Equal("TE NEGRO", Base.Valor("select Referencia from Referencias where IdReferencia='RC1'"));

                p.Clic("bbEliminar");
                Assert.Equal(0, Base.Filas("select IdReferencia from Referencias where IdReferencia='RC1'"));

                // A product with a description and a unit but no group is refused with the group
                // message.
                p.Clic("bbNuevo");
                p.Escribir("txtDescripcion", "SIN GRUPO");
                p.Escribir("cmbIdUnidad", "UND");
                p.Clic("bbGuardar");
                Base.Rechazo(p, "Debe seleccionar un grupo");
            }
        }

        /// <summary>A change to a product whose stored price and flag are empty is still audited field by field.</summary>
        [Fact]
        public void Referencias_ficha_corta_audita_un_producto_con_columnas_vacias()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroReferenciasCorta()))
            {
                FichaCorta(p, "RC2", "TE ROJO");
                // The price and flag columns are emptied directly in the table after the save, so
                // the edit below and its audit run on a row with NULL in those columns.
                Datos.Ejecutar("update Referencias set PrecioVenta2=null, productoagotado=null where IdReferencia='RC2'");

                p.Clic("bbEditar");
                p.Escribir("txtDescripcion", "TE BLANCO");
                p.Clic("bbGuardar");
                // An empty Errores and the audited new description show that the save got through
                // despite the NULLs.
                Assert.Empty(p.Errores);
                Assert.Equal("TE BLANCO", Base.Valor("select ValorNuevo from AuditoriaReferencias where IdReferencia='RC2' and Campo='Descripcion'"));
            }
        }

        /// <summary>A customer: new, changed, made inactive; a customer without document refused.</summary>
        [Fact]
        public void Clientes()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroClientes()))
            {
                p.Clic("bbNuevo");
                p.Escribir("txtIdCliente", "900123456");
                p.Escribir("cmbIdTipoDocumento", "31");
                p.Escribir("txtRazonSocial", "ALMACEN EL SOL");
                p.Escribir("txtTelefono", "6045550101");
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal("ALMACEN EL SOL", Base.Valor("select Nombres from Clientes where IdCliente='900123456'"));
                // The verification digit is computed when it is left empty.
                Assert.Equal("8", Base.Valor("select DV from Clientes where IdCliente='900123456'"));

                p.Clic("bbEditar");
                p.Escribir("txtRazonSocial", "ALMACEN LA LUNA");
                // tgEstado is switched off in the same edit. Verdadero only counts '1' or 'true'
                // as set, so false here means the customer is not active.
                p.Escribir("tgEstado", false);
                p.Clic("bbGuardar");
                Assert.Equal("ALMACEN LA LUNA", Base.Valor("select Nombres from Clientes where IdCliente='900123456'"));
                Assert.False(Base.Verdadero("select Estado from Clientes where IdCliente='900123456'"));

                // Only a name is typed on the new entry, so the save is refused for the missing
                // document.
                p.Clic("bbNuevo");
                p.Escribir("txtRazonSocial", "SIN DOCUMENTO");
                p.Clic("bbGuardar");
                Base.Rechazo(p, "Debe ingresar un documento válido.");
            }
        }

        /// <summary>A user: new with a group and a permission, changed, made inactive; a user without code refused.</summary>
        [Fact]
        public void Usuarios()
        {
            using (Pantalla p = Base.Abrir(new drarolorUsuario()))
            {
                p.Clic("bbNuevo");
                p.Escribir("txtIdUsuario", "cajero1");
                p.Escribir("txtContraseña", "clave1");
                p.Escribir("txtDescripcion", "CAJERO UNO");
                p.Escribir("cmbGrupo", "1");
                // Permissions are items of a CheckedListBox, found by their text. If 'Es cajero'
                // were not an item, IndexOf would give -1 and SetItemChecked would throw.
                CheckedListBox permisos = p.Campo<CheckedListBox>("chkPermisos");
                permisos.SetItemChecked(permisos.Items.IndexOf("Es cajero"), true);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal("CAJERO UNO", Base.Valor("select Descripcion from Usuarios where IdUsuario='cajero1'"));
                // The checked item is stored in escajero. An unchecked one, such as
                // modificapreciopos, must stay false.
                Assert.True(Base.Verdadero("select escajero from Usuarios where IdUsuario='cajero1'"));
                Assert.False(Base.Verdadero("select modificapreciopos from Usuarios where IdUsuario='cajero1'"));

                p.Clic("bbEditar");
                p.Escribir("txtDescripcion", "CAJERO PRINCIPAL");
                p.Clic("bbGuardar");
                Assert.Equal("CAJERO PRINCIPAL", Base.Valor("select Descripcion from Usuarios where IdUsuario='cajero1'"));
                // Editing the description must not clear the escajero flag saved before.
                Assert.True(Base.Verdadero("select escajero from Usuarios where IdUsuario='cajero1'"));

                // Removal keeps the user row and marks it inactive.
                p.Clic("bbEliminar");
                Assert.False(Base.Verdadero("select Estado from Usuarios where IdUsuario='cajero1'"));

                // Password, description and group are given but no code, so the refusal comes from
                // the code alone.
                p.Clic("bbNuevo");
                p.Escribir("txtContraseña", "clave2");
                p.Escribir("txtDescripcion", "SIN CODIGO");
                p.Escribir("cmbGrupo", "1");
                p.Clic("bbGuardar");
                Base.Rechazo(p, "Debe ingresar un código válido");
            }
        }

        /// <summary>Group codes are numbers: the permission rules compare them with the administrators' group 1.</summary>
        [Fact]
        public void Permisos_de_un_grupo_de_usuarios()
        {
            // Group 61 is seeded straight into the table so the permissions screen can pick it.
            Datos.Ejecutar("insert into GrupoUsuarios(IdGrupo, Descripcion, Estado) values('61', 'MESEROS', 1)");
            using (Pantalla p = Base.Abrir(new drarolorGrupoPermisos()))
            {
                p.Escribir("cmbIdGrupo", "61");
                GridView vista = (GridView)p.Campo<GridControl>("grdPermisos").MainView;
                // Rows of the permissions grid are keyed by a screen's form name in Tag. Only the
                // Bodegas row has Apertura switched off.
                int fila = vista.LocateByValue("Tag", "drarolorMaestroBodegas");
                vista.SetRowCellValue(fila, "Apertura", false);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.False(Base.Verdadero("select Apertura from GrupoPermisos where IdGrupo='61' and Tag='drarolorMaestroBodegas'"));
                // The untouched Cajas row must read true after the save, so switching one cell
                // does not turn the others off.
                Assert.True(Base.Verdadero("select Apertura from GrupoPermisos where IdGrupo='61' and Tag='drarolorMaestroCajas'"));
            }
        }

        [Fact]
        public void Permisos_de_un_grupo_de_reportes()
        {
            Datos.Ejecutar("insert into GruposReportes(IdGrupo, Descripcion, Estado) values('71', 'SUPERVISORES', 1)");
            // A report group and a report under parent VENTAS are seeded so the grid lists VENTAS
            // POR DIA for group 71.
            Datos.Ejecutar("insert into Reportes(nombrereporte, nombrepadre) values('VENTAS POR DIA', 'VENTAS')");
            using (Pantalla p = Base.Abrir(new drarolorGrupoPermisosReportes()))
            {
                p.Escribir("cmbIdGrupo", "71");
                GridView vista = (GridView)p.Campo<GridControl>("grdPermisos").MainView;
                // LocateByValue finds the report's row by its Informe column. Activo is switched
                // off there and must be stored as false.
                vista.SetRowCellValue(vista.LocateByValue("Informe", "VENTAS POR DIA"), "Activo", false);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.False(Base.Verdadero("select Activo from GruposPermisosReportes where IdGrupo='71' and Reporte='VENTAS POR DIA'"));
            }
        }

        /// <summary>A supplier that withholds at source, saved and then picked in the grid, loads with its flag.</summary>
        [Fact]
        public void Proveedores()
        {
            using (Pantalla p = Base.Abrir(new drarolorMaestroProveedores()))
            {
                p.Clic("bbNuevo");
                p.Escribir("txtNit", "900111");
                p.Escribir("txtRazonSocial", "DISTRIBUIDORA 900111");
                p.Escribir("cmbIdTipoDocumento", "31");
                // chkRetefuente is a CheckEdit, so Escribir sets its Checked property from the
                // bool.
                p.Escribir("chkRetefuente", true);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);

                // Starting a new entry before the double-click means the fields checked next are
                // the ones loaded for NIT 900111.
                p.Clic("bbNuevo");
                p.DobleClic("grdProveedor", "Nit", "900111");
                Assert.Empty(p.Errores);
                Assert.Equal("DISTRIBUIDORA 900111", p.Campo<Control>("txtRazonSocial").Text);
                Assert.True(p.Campo<DevExpress.XtraEditors.CheckEdit>("chkRetefuente").Checked);
            }
        }

        /// <summary>A supplier saved with the bank in the first position of the bank list keeps that bank.</summary>
        [Fact]
        public void Proveedor_con_el_primer_banco_de_la_lista()
        {
            // Bank B1 is seeded so the bank table holds at least one row.
            Datos.Ejecutar("insert into Bancos(IdBanco, Banco, Estado) values('B1', 'BANCO B1', 1)");
            using (Pantalla p = Base.Abrir(new drarolorMaestroProveedores()))
            {
                // Valor returns the IdBanco of the first row the select gives. That bank is picked
                // and must come back from Proveedores unchanged.
                string primero = Base.Valor("select IdBanco from Bancos");
                p.Clic("bbNuevo");
                p.Escribir("txtNit", "900112");
                p.Escribir("txtRazonSocial", "DISTRIBUIDORA 900112");
                p.Escribir("cmbIdTipoDocumento", "31");
                p.Escribir("cmbIdBanco", primero);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal(primero, Base.Valor("select IdBanco from Proveedores where Nit='900112'"));
            }
        }

        /// <summary>Of two suppliers with one classification, the second, picked after the first, shows none of the first's options checked.</summary>
        [Fact]
        public void Proveedores_de_la_misma_clasificacion()
        {
            // Classification 951 and its one option 9511 are seeded for both suppliers below.
            Datos.Ejecutar("insert into ProveedoresClasificacionMaestro(Estado, id, descripcion) values(1, 951, 'CLASE 951')");
            Datos.Ejecutar("insert into ProveedoresClasificacionOpciones(idclasificacion, id, descripcion) values(951, 9511, 'OPCION 9511')");
            using (Pantalla p = Base.Abrir(new drarolorMaestroProveedores()))
            {
                DevExpress.XtraEditors.CheckedListBoxControl opciones = p.Campo<DevExpress.XtraEditors.CheckedListBoxControl>("lstclasificacion");
                foreach (string nit in new[] { "900951", "900952" })
                {
                    p.Clic("bbNuevo");
                    p.Escribir("txtNit", nit);
                    p.Escribir("txtRazonSocial", "DISTRIBUIDORA " + nit);
                    p.Escribir("cmbIdTipoDocumento", "31");
                    p.Escribir("cmbclasificacion", 951);
                    // Option 0 is checked only for 900951, so the two saved suppliers differ in
                    // that option alone.
                    opciones.SetItemChecked(0, nit == "900951");
                    p.Clic("bbGuardar");
                }
                // Loading 900951 shows its one checked option. Loading 900952 next must leave none
                // checked, since 900952 was saved without it.
                p.DobleClic("grdProveedor", "Nit", "900951");
                Assert.Equal(1, opciones.CheckedItems.Count);
                p.DobleClic("grdProveedor", "Nit", "900952");
                Assert.Empty(p.Errores);
                Assert.Empty(opciones.CheckedItems);
            }
        }

        [Fact]
        public void Correos()
        {
            // The settings are typed and saved with btnGuardar. The correos table is then read
            // with no filter, and Valor takes its first row.
            using (Pantalla p = Base.Abrir(new drarolorCorreos()))
            {
                p.Escribir("txtDestinatario", "gerencia@correo.example");
                p.Escribir("txtCorreoInventario", "bodega@correo.example");
                p.Escribir("chkEnviaCierreCaja", true);
                p.Clic("btnGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal("gerencia@correo.example", Base.Valor("select destinatario from correos"));
                Assert.Equal("bodega@correo.example", Base.Valor("select inventario from correos"));
                Assert.True(Base.Verdadero("select enviacierrecaja from correos"));
            }
        }

        /// <summary>
        /// The SIIGO button of the sequences screen signs in to the SIIGO stand-in and stores its
        /// sales invoice types, which the screen offers when it opens again.
        /// </summary>
        [Fact]
        public void Consecutivos_tipos_de_comprobante_SIIGO()
        {
            // First opening: a new entry, then the download button. No message box may appear, and
            // the entry is cancelled before the screen closes.
            using (Pantalla p = Base.Abrir(new drarolorMaestroConsecutivos()))
            {
                p.Clic("bbNuevo");
                p.Clic("btnDescargarComprobantesSIIGO");
                Assert.Empty(p.Mensajes);
                p.Clic("bbCancelar");
            }
            // A second opening must offer the downloaded types in the lookup's data source: the
            // POS sales invoice with type FV, and no row of any other type.
            using (Pantalla p = Base.Abrir(new drarolorMaestroConsecutivos()))
            {
                DataTable tipos = (DataTable)p.Campo<DevExpress.XtraEditors.GridLookUpEdit>("cmbTipoComprobanteSIIGO").Properties.DataSource;
                Assert.Contains(tipos.Rows.Cast<DataRow>(), r => r["name"].ToString() == "Factura de venta POS" && r["type"].ToString() == "FV");
                Assert.DoesNotContain(tipos.Rows.Cast<DataRow>(), r => r["type"].ToString() != "FV");
            }
        }

        /// <summary>A voucher saved without code takes the next number; a voucher without value is refused.</summary>
        [Fact]
        public void Bonos()
        {
            using (Pantalla p = Base.Abrir(new drarolorBonos()))
            {
                p.Clic("bbNuevo");
                // Voucher B100 is typed with 50000, edited to 70000, and then removed. Removal
                // keeps the row and sets estado to false.
                p.Escribir("txtCodigo", "B100");
                p.Escribir("txtValor", 50000);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal(50000m, Datos.Numero("select valor from bonos where codigo='B100'"));

                p.Clic("bbEditar");
                p.Escribir("txtValor", 70000);
                p.Clic("bbGuardar");
                Assert.Equal(70000m, Datos.Numero("select valor from bonos where codigo='B100'"));

                p.Clic("bbEliminar");
                Assert.False(Base.Verdadero("select estado from bonos where codigo='B100'"));

                // No code is typed, yet the count requires a non-empty code. 20000 differs from
                // the 50000 and 70000 used above, so the count finds the new voucher.
                p.Clic("bbNuevo");
                p.Escribir("txtValor", 20000);
                p.Clic("bbGuardar");
                Assert.Equal(1, Base.Filas("select codigo from bonos where valor=20000 and codigo<>''"));

                // Nothing is typed at all, so the save is refused for the missing value.
                p.Clic("bbNuevo");
                p.Clic("bbGuardar");
                Base.Rechazo(p, "Debe ingresar el valor del bono");
            }
        }

        [Fact]
        public void Parametrizacion_contable()
        {
            using (Pantalla p = Base.Abrir(new drarolorParametrizacionContable()))
            {
                p.Clic("bbNuevo");
                // Definicion plays the role of the code: the entry below, which lacks it, is
                // refused with the code message.
                p.Escribir("txtDefinicion", "cuentacaja");
                p.Escribir("txtDescripcion", "CUENTA DE CAJA");
                p.Escribir("txtValor", "110505");
                p.Clic("bbGuardar");
                Assert.Equal("110505", Base.Valor("select Valor from ContabilidadParametrizacion where Definicion='cuentacaja'"));

                p.Clic("bbEditar");
                p.Escribir("txtValor", "110510");
                p.Clic("bbGuardar");
                Assert.Equal("110510", Base.Valor("select Valor from ContabilidadParametrizacion where Definicion='cuentacaja'"));

                p.Clic("bbNuevo");
                p.Escribir("txtDescripcion", "SIN DEFINICION");
                p.Clic("bbGuardar");
                Base.Rechazo(p, "Debe ingresar un código válido");
            }
        }

        /// <summary>A document saved as a template of its type, changed and made inactive.</summary>
        [Fact]
        public void Plantillas()
        {
            // The screen is built for code E77 and type E, so only a description is typed before
            // saving, and Tipo must read E.
            using (Pantalla p = Base.Abrir(new drarolorMaestroPlantillas("E77", "E")))
            {
                p.Escribir("txtDescripcion", "PAGO DE ARRIENDO");
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal("E", Base.Valor("select Tipo from Plantillas where Codigo='E77'"));
                Assert.Equal("PAGO DE ARRIENDO", Base.Valor("select Descripcion from Plantillas where Codigo='E77'"));

                p.Clic("bbEditar");
                p.Escribir("txtDescripcion", "ARRIENDO MENSUAL");
                p.Clic("bbGuardar");
                Assert.Equal("ARRIENDO MENSUAL", Base.Valor("select Descripcion from Plantillas where Codigo='E77'"));

                // Removal marks the template inactive rather than deleting it.
                p.Clic("bbEliminar");
                Assert.False(Base.Verdadero("select Estado from Plantillas where Codigo='E77'"));
            }

            // The lookup of type E templates is wrapped in Pantalla without a new login.
            // Double-clicking E77 must set drRegistroSeleccionado to its row.
            using (drarolorConsultarPlantillas consulta = new drarolorConsultarPlantillas("E", "Plantillas de Egresos"))
            using (Pantalla p = new Pantalla(consulta))
            {
                p.DobleClic("grdPlantillas", "Codigo", "E77");
                Assert.Equal("E77", consulta.drRegistroSeleccionado["Codigo"].ToString());
            }
        }

        /// <summary>A special price for a customer added on a product and saved.</summary>
        [Fact]
        public void Listas_de_precios_de_una_referencia()
        {
            // Product LP1 is created through Datos.Referencia with 10000m and 0m before the price
            // list screen opens on it.
            Datos.Referencia("LP1", 10000m, 0m);
            using (Pantalla p = Base.Abrir(new drarolorMaestroReferenciasListasPrecios("LP1", "")))
            {
                GridView vista = (GridView)p.Campo<GridControl>("grdListas").MainView;
                // The new row gets its customer and price on the new-item row handle.
                // UpdateCurrentRow posts it to the grid before bbGuardar runs.
                vista.AddNewRow();
                vista.SetRowCellValue(GridControl.NewItemRowHandle, "idcliente", "222222222222");
                vista.SetRowCellValue(GridControl.NewItemRowHandle, "valor", 8500m);
                vista.UpdateCurrentRow();
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal(8500m, Datos.Numero("select valor from ReferenciasListaPrecios where idreferencia='LP1' and idcliente='222222222222'"));
                // nombrecliente is never typed: the saved row takes it from the customer.
                Assert.Equal("CONSUMIDOR FINAL", Base.Valor("select nombrecliente from ReferenciasListaPrecios where idreferencia='LP1'"));
            }
        }

        /// <summary>Each entry of the masters menu opens its screen.</summary>
        [Fact]
        public void El_menu_de_maestros_abre_cada_pantalla()
        {
            // Each pair holds the prefix of a click handler on drarolorMenuMaestros and the type
            // name of the form it must open.
            string[,] entradas = {
                { "accClientes", "drarolorMaestroClientes" }, { "accBodegas", "drarolorMaestroBodegas" }, { "accGrupos", "drarolorMaestroGrupos" },
                { "accReferencias", "drarolorMaestroReferencias" }, { "accProveedores", "drarolorMaestroProveedores" }, { "accVendedores", "drarolorMaestroVendedores" },
                { "accMediosPago", "drarolorMaestroMediosPago" }, { "accSubGrupos", "drarolorMaestroSubgrupos" }, { "accRegistroCajas", "drarolorMaestroCajas" },
                { "accLineas", "drarolorMaestroLineas" }, { "accMesas", "drarolorMaestroMesas" }, { "accGruposComentarios", "drarolorMaestroGruposCaracteristicas" },
                { "accMotivosAnulacion", "drarolorMaestroMotivosAnulacion" }, { "accDescuentos", "drarolorMaestroDescuentos" }, { "accGruposReportes", "drarolorGrupoReportes" },
                { "accPermisosReportes", "drarolorGrupoPermisosReportes" }, { "accGruposPermisos", "drarolorGrupoPermisos" }, { "accGruposUsuarios", "drarolorGrupoUsuarios" },
                { "accUsuarios", "drarolorUsuario" }, { "accTextoFacturas", "drarolorMaestroTextoFacturas" }, { "accImpresoras", "drarolorMaestroImpresoras" },
                { "accDiseñoMesas", "drarolorDiseñoMapaMesas" }, { "accSalones", "drarolorMaestroSalones" }, { "accEtiquetas", "drarolorImprimirEtiquetas" },
                { "accCentroCostos", "drarolorMaestroCentroCostos" }, { "accCiudades", "drarolorMaestroCiudades" }, { "accDepartamentos", "drarolorMaestroDepartamentos" },
                { "accImpuestos", "drarolorMaestroImpuestosRetefuente" }, { "accImpuestosProveedor", "drarolorConfiguracionImpuestosProveedor" },
                { "accImpuestosClientes", "drarolorConfiguracionImpuestosClientes" }, { "accUnidadMedidas", "drarolorMaestroUnidades" }, { "accPaises", "drarolorMaestroPaises" },
                { "accConfigurarCorreos", "drarolorCorreos" }, { "accBancos", "drarolorMaestroBancos" }, { "accConectores", "drarolorMaestroConectores" },
                { "accImportarDocumentos", "drarolorExportarDocumentos" }, { "accIvas", "drarolorMaestroIvas" }, { "accParametrizacionContable", "drarolorParametrizacionContable" },
                { "accConceptosContables", "drarolorMaestroConceptosContables" }, { "accBonos", "drarolorBonos" }, { "accSubCategoria", "drarolorMaestroSubCategorias" },
            };
            for (int i = 0; i < entradas.GetLength(0); i++)
            {
                // A fresh menu is opened for each entry, so each handler runs on a newly shown
                // menu.
                using (Pantalla menu = Base.Abrir(new drarolorMenuMaestros()))
                {
                    // The handlers are private, so they are found by reflection under the name
                    // plus _Click. A missing handler makes GetMethod return null and the Invoke
                    // call throw, which fails the test.
                    typeof(drarolorMenuMaestros).GetMethod(entradas[i, 0] + "_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(menu.Forma, new object[] { menu.Forma, EventArgs.Empty });
                    Application.DoEvents();
                    // The opened form is matched by its type name, since the expected forms are
                    // only known as text in the table.
                    Form abierta = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == entradas[i, 1]);
                    Assert.True(abierta != null, entradas[i, 0] + " no abrió " + entradas[i, 1]);
                    // Any error window or message box raised while opening fails the test, and the
                    // failure lists their texts.
                    Assert.True(menu.Errores.Count == 0 && menu.Mensajes.Count == 0, entradas[i, 0] + ": " + string.Join(" | ", menu.Errores.Concat(menu.Mensajes)));
                    // The opened form is closed and disposed here, because disposing menu closes
                    // only the menu. A form left open could be found again by the next entry's
                    // lookup.
                    abierta.Close();
                    abierta.Dispose();
                }
            }
        }
    }
}
