/*
 * Maintains the program's users in a form that moves between a browse state and an editing state.
 * On load it fills the permission checklist from Permisos, binds the four lookup combos and shows
 * all users in the grid. Nuevo and Editar unlock the fields and leave only Guardar and Cancelar
 * enabled. Guardar validates the fields, writes everything through one positional call to
 * clsUsuario.Guardar, reloads the grid and the record, and locks the form again. Checkbox i always
 * stands for row i of Permisos, both when CargarRegistro fills the boxes and when Permiso reads
 * them back. Eliminar reuses Guardar with Estado cleared.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Usuarios del programa (clsUsuario): contraseña, grupo de permisos, grupo de reportes, bodega,
    /// vendedor, impresora y permisos del punto de venta; lista, crea, cambia o desactiva uno.
    /// </summary>
    public partial class drarolorUsuario : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un usuario nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;
        // Contraseña guardada del usuario cargado.
        private string gcontraseñaanterior = "";

        // Columnas de Usuarios que se muestran como casillas en la lista de permisos, con su texto.
        private static readonly string[,] Permisos = {
            { "modificapreciopos", "Modifica precio en POS" },
            { "modificacupopos", "Modifica cupo del cliente en POS" },
            { "modificadescuentopos", "Modifica descuento en POS" },
            { "abrircajonmonedero", "Abre el cajón monedero" },
            { "modificacantidadpos", "Modifica cantidad en POS" },
            { "apruebafacturaspagadas", "Aprueba facturas pagadas" },
            { "reparafacturaparqueadero", "Repara facturas de parqueadero" },
            { "muestracostoenconsultainventario", "Ve el costo en la consulta de inventario" },
            { "imprimirfacturaspos", "Imprime facturas POS" },
            { "reimprimirfacturaspos", "Reimprime facturas POS" },
            { "modificaformaspagopos", "Modifica formas de pago POS" },
            { "verfacturascajeros", "Ve las facturas de otros cajeros" },
            { "verfacturasanuladas", "Ve las facturas anuladas" },
            { "ocultarbotonpropinas", "Oculta el botón propinas" },
            { "ocultarbotoneliminarproductos", "Oculta el botón eliminar productos" },
            { "ocultarbotonentregarmesas", "Oculta el botón entregar mesas" },
            { "ocultarbotoncambiarmesas", "Oculta el botón cambiar mesas" },
            { "ocultarbotoncomentarios", "Oculta el botón comentarios" },
            { "ocultarbotondescuentounitario", "Oculta el botón descuento unitario" },
            { "ocultarbotondescuentoglobal", "Oculta el botón descuento global" },
            { "ocultarbotonarticulos", "Oculta el botón artículos" },
            { "ocultarbotontiempoenviocomanda", "Oculta el tiempo de envío de comanda" },
            { "verhistoricocierres", "Ve el histórico de cierres" },
            { "escajero", "Es cajero" },
            { "cierrecajaciegassinimprimir", "Cierre de caja ciego sin imprimir" },
            { "cierrecajaciegasconimprimir", "Cierre de caja ciego con impresión" },
            { "eliminarproductos", "Elimina productos de la cuenta" },
            { "verotrasempresas", "Ve otras empresas" },
            { "ocultarsaldoinventario", "Oculta el saldo de inventario" },
            { "modificapropina", "Modifica la propina" },
            { "vertodosloscierres", "Ve todos los cierres" },
            { "ocultarbotonultimasfacturas", "Oculta el botón últimas facturas" },
            { "reimprimircomandas", "Reimprime comandas" },
            { "apruebainventariofisico", "Aprueba el inventario físico" },
            { "puedefacturar", "Puede facturar" },
            { "accesolimitadomaestro", "Acceso limitado al maestro de productos" },
            { "aplicadescuentoenvalor", "Aplica descuento en valor" },
            { "ocultarcosto", "Oculta el costo" },
            { "ocultarbotoncobrorapido", "Oculta el botón cobro rápido" },
            { "ocultarbotonfacturacion", "Oculta el botón facturación" },
            { "desbloquearmesas", "Desbloquea mesas" },
            { "ocultarbotonhuellero", "Oculta el botón huellero" },
            { "ocultarbotoncomprobante", "Oculta el botón comprobante" },
            { "ocultarbotontransmitirenlinea", "Oculta el botón transmitir en línea" },
            { "ocultarbotonconsumointerno", "Oculta el botón consumo interno" },
        };

        public drarolorUsuario()
        {
            InitializeComponent();
        }

        private void drarolorUsuario_Load(object sender, EventArgs e)
        {
            try
            {
                // The items are added once, in table order, and that order is the index mapping
                // that Permiso and CargarRegistro depend on. Running this loop again would append
                // duplicate items after the originals.
                for (int i = 0; i < Permisos.GetLength(0); i++)
                    chkPermisos.Items.Add(Permisos[i, 1]);

                // CargarRegistro selects entries by assigning the row's value as text to
                // SelectedValue. Guardar reads SelectedValue back through ToString.
                cmbGrupo.DataSource = clsGrupoUsuario.Seleccionar();
                cmbGrupo.ValueMember = "IdGrupo";
                cmbGrupo.DisplayMember = "Descripcion";
                cmbGrupoReporte.DataSource = clsGrupoResportes.Seleccionar();
                cmbGrupoReporte.ValueMember = "IdGrupo";
                cmbGrupoReporte.DisplayMember = "Descripcion";
                // Only active warehouses and active sellers are offered in these combos.
                cmbIdBodega.DataSource = clsBodegas.SeleccionarActivos();
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";

                // After loading, the form is in browse state: fields are cleared and locked, and
                // Nuevo, Editar and Eliminar are enabled.
                grdDatos.DataSource = clsUsuario.SeleccionarDetalle();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Every handler reports failures the same way: a modal frmErrores built from the
                // exception, disposed once it is closed.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // groupControl1 holds all the editing fields, so true makes the whole record
            // read-only.
            groupControl1.Enabled = !bloquea;
        }

        public void BloqueaMenu(bool bloquea)
        {
            // The argument means the opposite of BloquearControles's: true is the editing state,
            // with only Guardar and Cancelar available, and false is browse state.
            bbGuardar.Enabled = bloquea;
            bbCancelar.Enabled = bloquea;
            bbNuevo.Enabled = !bloquea;
            bbEditar.Enabled = !bloquea;
            bbEliminar.Enabled = !bloquea;
        }

        /// <summary>
        /// Estado de la casilla del permiso guardado en la columna dada.
        /// </summary>
        private bool Permiso(string columna)
        {
            // Linear search by column name. For example, "escajero" is row 23, so the result is
            // the state of checkbox 23. A name not in the table returns false.
            for (int i = 0; i < Permisos.GetLength(0); i++)
                if (Permisos[i, 0] == columna) return chkPermisos.GetItemChecked(i);
            return false;
        }

        /// <summary>
        /// Returns true for a bool true, "1", or "true" in any case after trimming. For example, "
        /// True " gives true, while "0", "Si", null and DBNull give false. This covers flags that
        /// Guardar writes as "True"/"False" text and others it writes as "1"/"0".
        /// </summary>
        private static bool ValorVerdadero(object valor)
        {
            if (valor == null || valor == DBNull.Value) return false;
            if (valor is bool) return (bool)valor;
            string texto = valor.ToString().Trim();
            return texto == "1" || texto.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        private void LimpiarControles()
        {
            txtIdUsuario.Text = "";
            txtContraseña.Text = "";
            txtDescripcion.Text = "";
            chkEstado.Checked = true;
            cmbGrupo.SelectedIndex = -1;
            cmbGrupoReporte.SelectedIndex = -1;
            cmbIdBodega.SelectedIndex = -1;
            cmbIdVendedor.SelectedIndex = -1;
            txtNombreImpresora.Text = "";
            txtPuertoBascula.Text = "";
            // Defaults are one copy and zero layout columns and rows. Guardar feeds these through
            // decimal.Parse, so they need a value.
            txtNumeroCopias.EditValue = 1;
            txtColumnasPV.EditValue = 0;
            txtColumnasFamilias.EditValue = 0;
            txtFilasFamilias.EditValue = 0;
            // Cleared so a new user does not send the previous record's password as the old one.
            gcontraseñaanterior = "";
            for (int i = 0; i < chkPermisos.Items.Count; i++)
                chkPermisos.SetItemChecked(i, false);
        }

        private void CargarRegistro()
        {
            // Created up front so the finally block always has a table to dispose, even if
            // Seleccionar throws.
            DataTable dt = new DataTable();
            try
            {
                dt = clsUsuario.Seleccionar(txtIdUsuario.Text.Trim());
                // An id with no row returns without touching the fields, leaving whatever they
                // already showed.
                if (dt.Rows.Count == 0) return;
                DataRow fila = dt.Rows[0];
                // The stored password goes both into the box and into gcontraseñaanterior, so
                // Guardar can send the edited and the stored value together.
                txtContraseña.Text = fila["Contraseña"].ToString();
                gcontraseñaanterior = fila["Contraseña"].ToString();
                txtDescripcion.Text = fila["Descripcion"].ToString();
                chkEstado.Checked = ValorVerdadero(fila["Estado"]);
                // Combos are selected by the row's value as text, which matches how Guardar reads
                // them.
                cmbGrupo.SelectedValue = fila["Grupo"].ToString();
                cmbGrupoReporte.SelectedValue = fila["idgruporeporte"].ToString();
                cmbIdBodega.SelectedValue = fila["idbodega"].ToString();
                cmbIdVendedor.SelectedValue = fila["idvendedor"].ToString();
                txtNombreImpresora.Text = fila["nombreimpresora"].ToString();
                txtPuertoBascula.Text = fila["puertobascula"].ToString();
                // An empty or DBNull value turns into "" through ToString, so the box shows "0"
                // instead of being blank.
                txtNumeroCopias.EditValue = fila["numerocopiasfacturas"].ToString() == "" ? "0" : fila["numerocopiasfacturas"].ToString();
                txtColumnasPV.EditValue = fila["cantidadcolumnaspv"].ToString() == "" ? "0" : fila["cantidadcolumnaspv"].ToString();
                txtColumnasFamilias.EditValue = fila["numcolumnasfamiliaspv"].ToString() == "" ? "0" : fila["numcolumnasfamiliaspv"].ToString();
                txtFilasFamilias.EditValue = fila["numfilasfamiliaspv"].ToString() == "" ? "0" : fila["numfilasfamiliaspv"].ToString();
                // Columns missing from the result leave their box unchecked instead of making
                // fila[...] throw.
                for (int i = 0; i < Permisos.GetLength(0); i++)
                    chkPermisos.SetItemChecked(i, dt.Columns.Contains(Permisos[i, 0]) && ValorVerdadero(fila[Permisos[i, 0]]));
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
                // Disposed on every path, including the early return for a missing row.
                dt.Dispose();
            }
        }
        //--------------> Fin de rutinas para uso comun

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlocks the fields and switches the menu before clearing them. The id box is enabled
            // only here, for a new entry.
            BloquearControles(false);
            BloqueaMenu(true);
            LimpiarControles();
            documentonuevo = true;
            txtIdUsuario.Enabled = true;
            txtIdUsuario.Focus();
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editing is refused when ValidarUsuario returns false for the typed id, so an
                // empty or unknown id never enters the editing state.
                if (!clsUsuario.ValidarUsuario(txtIdUsuario.Text.Trim()))
                {
                    MessageBox.Show("El usuario seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // The id is locked while editing, so the save goes to the record that was loaded.
                txtIdUsuario.Enabled = false;
                txtDescripcion.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BloquearControles(true);
            BloqueaMenu(false);
            documentonuevo = false;
            // With no id there is nothing to reload. Otherwise CargarRegistro overwrites any
            // unsaved edits with the stored values.
            if (txtIdUsuario.Text.Trim() == "")
            {
                LimpiarControles();
                return;
            }
            CargarRegistro();
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }

        private void Guardar()
        {
            try
            {
                // Checks run in order, and the first one that fails stops the save. Only the group
                // is required among the combos; the others are sent as "" when nothing is
                // selected.
                if (txtIdUsuario.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdUsuario.Focus();
                    return;
                }
                if (txtContraseña.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una contraseña", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtContraseña.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                if (cmbGrupo.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar el grupo de usuarios", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only for new entries. If the id already passes ValidarUsuario, the user is asked
                // first; answering Yes continues into the same Guardar call, which then updates
                // that id.
                if (documentonuevo && clsUsuario.ValidarUsuario(txtIdUsuario.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El usuario {0} ya existe, desea actualizar el registro ?", txtIdUsuario.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }

                string grupo = cmbGrupo.SelectedValue.ToString();
                string gruporeporte = cmbGrupoReporte.SelectedValue == null ? "" : cmbGrupoReporte.SelectedValue.ToString();
                string bodega = cmbIdBodega.SelectedValue == null ? "" : cmbIdBodega.SelectedValue.ToString();
                string vendedor = cmbIdVendedor.SelectedValue == null ? "" : cmbIdVendedor.SelectedValue.ToString();

                // The call is positional, so the argument order must match clsUsuario.Guardar's
                // parameters exactly; grupo is passed twice. Each numeric box goes through
                // decimal.Parse in the current culture and a cast to int, which drops the
                // fraction: "3.7" becomes 3 and "-2.5" becomes -2. A blank or non-numeric value
                // throws, and the exception ends in frmErrores with nothing saved.
                clsUsuario.Guardar(txtIdUsuario.Text.Trim(), txtContraseña.Text, txtDescripcion.Text, chkEstado.Checked, grupo,
                    gcontraseñaanterior, grupo,
                    Permiso("modificapreciopos"), Permiso("modificacupopos"), Permiso("modificadescuentopos"), Permiso("abrircajonmonedero"),
                    Permiso("modificacantidadpos"), Permiso("apruebafacturaspagadas"), Permiso("reparafacturaparqueadero"), gruporeporte,
                    Permiso("muestracostoenconsultainventario"), bodega, vendedor,
                    Permiso("imprimirfacturaspos"), Permiso("reimprimirfacturaspos"), Permiso("modificaformaspagopos"),
                    txtNombreImpresora.Text, Permiso("verfacturascajeros"), Permiso("verfacturasanuladas"),
                    Permiso("ocultarbotonpropinas"), Permiso("ocultarbotoneliminarproductos"), Permiso("ocultarbotonentregarmesas"),
                    Permiso("ocultarbotoncambiarmesas"), Permiso("ocultarbotoncomentarios"), Permiso("ocultarbotondescuentounitario"),
                    Permiso("ocultarbotondescuentoglobal"), Permiso("ocultarbotonarticulos"), Permiso("ocultarbotontiempoenviocomanda"),
                    Permiso("verhistoricocierres"), Permiso("escajero"),
                    (int)decimal.Parse(txtColumnasPV.EditValue.ToString()), (int)decimal.Parse(txtNumeroCopias.EditValue.ToString()),
                    // Los cierres ciegos se leen comparando con 'True'; eliminar productos y ver otras
                    // empresas se leen como "1".
                    Permiso("cierrecajaciegassinimprimir") ? "True" : "False", Permiso("cierrecajaciegasconimprimir") ? "True" : "False",
                    Permiso("eliminarproductos") ? "1" : "0", Permiso("verotrasempresas") ? "1" : "0",
                    Permiso("ocultarsaldoinventario"), Permiso("modificapropina"), Permiso("vertodosloscierres"),
                    Permiso("ocultarbotonultimasfacturas"), Permiso("reimprimircomandas"), Permiso("apruebainventariofisico"),
                    (int)decimal.Parse(txtColumnasFamilias.EditValue.ToString()),
                    Permiso("puedefacturar"), Permiso("accesolimitadomaestro"), txtPuertoBascula.Text, Permiso("aplicadescuentoenvalor"),
                    Permiso("ocultarcosto"), (int)decimal.Parse(txtFilasFamilias.EditValue.ToString()), Permiso("ocultarbotoncobrorapido"),
                    Permiso("ocultarbotonfacturacion"), Permiso("desbloquearmesas"), Permiso("ocultarbotonhuellero"),
                    Permiso("ocultarbotoncomprobante"), Permiso("ocultarbotontransmitirenlinea"), Permiso("ocultarbotonconsumointerno"));

                // After the write, the grid and the record are reloaded from the database, so the
                // form shows what was stored, and then it returns to browse state.
                documentonuevo = false;
                grdDatos.DataSource = clsUsuario.SeleccionarDetalle();
                CargarRegistro();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Un usuario no se borra: queda inactivo y ya no puede ingresar.
        /// </summary>
        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Does nothing, without any message, when the id is empty or ValidarUsuario
                // rejects it.
                if (txtIdUsuario.Text.Trim() == "" || !clsUsuario.ValidarUsuario(txtIdUsuario.Text.Trim())) return;
                if (MessageBox.Show(string.Format("Desea desactivar el usuario {0} para que no siga siendo utilizado ?", txtIdUsuario.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Setting documentonuevo to false avoids the overwrite prompt, and clearing Estado
                // makes Guardar write the user as inactive. Guardar still validates every field,
                // so a blank password or description stops the deactivation.
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void grdDatos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click returns to browse state and drops any edit in progress before
                // loading the focused user.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // No row is returned when nothing is focused, in which case the current fields
                // stay as they are.
                if (fila == null) return;
                txtIdUsuario.Text = fila["IdUsuario"].ToString();
                CargarRegistro();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closes without saving, even in the editing state.
            this.Close();
        }
    }
}
