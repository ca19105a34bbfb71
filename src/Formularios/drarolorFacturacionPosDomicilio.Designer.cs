using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionPosDomicilio
    {
        private void SeleccionarListaPrecios()
        {
            try
            {
                if (string.IsNullOrEmpty(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe seleccionar un cliente para cambiar su lista de precios", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string idCliente = txtIdCliente.Text.Trim();
                int listaActual = 1;
                string nombreCliente = "";

                // Obtener información del cliente y su lista actual
                using (SELRAZO.AccesoDatos.clsAccesoDatos bd = new SELRAZO.AccesoDatos.clsAccesoDatos())
                {
                    string q = "SELECT Nombre1, Apellido1, ListaPrecio FROM Clientes WHERE IdCliente = @IdCliente";
                    System.Data.SqlClient.SqlParameter[] parms = new System.Data.SqlClient.SqlParameter[]
                    {
                        new System.Data.SqlClient.SqlParameter("@IdCliente", System.Data.SqlDbType.VarChar) { Value = idCliente }
                    };

                    System.Data.DataTable dt = bd.EjecutarQry(q, parms);
                    if (dt.Rows.Count > 0)
                    {
                        System.Data.DataRow dr = dt.Rows[0];
                        nombreCliente = dr["Nombre1"].ToString() + " " + dr["Apellido1"].ToString();
                        listaActual = Convert.ToInt32(dr["ListaPrecio"]);
                    }
                    else
                    {
                        MessageBox.Show("No se encontró información del cliente", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Crear ventana personalizada con las 4 opciones
                Form formListaPrecios = new Form();
                formListaPrecios.Text = "Cambiar Lista de Precios";
                formListaPrecios.StartPosition = FormStartPosition.CenterScreen;
                formListaPrecios.Width = 400;
                formListaPrecios.Height = 350;
                formListaPrecios.FormBorderStyle = FormBorderStyle.FixedDialog;
                formListaPrecios.MaximizeBox = false;
                formListaPrecios.MinimizeBox = false;

                // Encabezado
                System.Windows.Forms.Label lblTitle = new System.Windows.Forms.Label();
                lblTitle.Text = "Cambiar Lista de Precios";
                lblTitle.Font = new System.Drawing.Font("Segoe UI", 14.25f, System.Drawing.FontStyle.Bold);
                lblTitle.Location = new System.Drawing.Point(12, 13);
                lblTitle.AutoSize = true;

                // Información del cliente
                System.Windows.Forms.Label lblClienteLabel = new System.Windows.Forms.Label();
                lblClienteLabel.Text = "Cliente:";
                lblClienteLabel.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
                lblClienteLabel.Location = new System.Drawing.Point(14, 50);
                lblClienteLabel.AutoSize = true;

                System.Windows.Forms.Label lblCliente = new System.Windows.Forms.Label();
                lblCliente.Text = nombreCliente;
                lblCliente.Font = new System.Drawing.Font("Segoe UI", 9.75f);
                lblCliente.Location = new System.Drawing.Point(80, 50);
                lblCliente.AutoSize = true;

                System.Windows.Forms.Label lblListaActualLabel = new System.Windows.Forms.Label();
                lblListaActualLabel.Text = "Lista actual:";
                lblListaActualLabel.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
                lblListaActualLabel.Location = new System.Drawing.Point(14, 80);
                lblListaActualLabel.AutoSize = true;

                System.Windows.Forms.Label lblListaActual = new System.Windows.Forms.Label();
                lblListaActual.Text = "Lista " + listaActual.ToString();
                lblListaActual.Font = new System.Drawing.Font("Segoe UI", 9.75f);
                lblListaActual.Location = new System.Drawing.Point(110, 80);
                lblListaActual.AutoSize = true;

                // Grupo de opciones
                System.Windows.Forms.GroupBox gbOpciones = new System.Windows.Forms.GroupBox();
                gbOpciones.Text = "Seleccione nueva lista de precios";
                gbOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold);
                gbOpciones.Location = new System.Drawing.Point(17, 110);
                gbOpciones.Size = new System.Drawing.Size(350, 151);

                // Opciones de radio buttons
                System.Windows.Forms.RadioButton rbLista1 = new System.Windows.Forms.RadioButton();
                rbLista1.Text = "Lista de Precio 1";
                rbLista1.Font = new System.Drawing.Font("Segoe UI", 12f);
                rbLista1.Location = new System.Drawing.Point(32, 30);
                rbLista1.AutoSize = true;
                rbLista1.Checked = (listaActual == 1);

                System.Windows.Forms.RadioButton rbLista2 = new System.Windows.Forms.RadioButton();
                rbLista2.Text = "Lista de Precio 2";
                rbLista2.Font = new System.Drawing.Font("Segoe UI", 12f);
                rbLista2.Location = new System.Drawing.Point(32, 60);
                rbLista2.AutoSize = true;
                rbLista2.Checked = (listaActual == 2);

                System.Windows.Forms.RadioButton rbLista3 = new System.Windows.Forms.RadioButton();
                rbLista3.Text = "Lista de Precio 3";
                rbLista3.Font = new System.Drawing.Font("Segoe UI", 12f);
                rbLista3.Location = new System.Drawing.Point(32, 90);
                rbLista3.AutoSize = true;
                rbLista3.Checked = (listaActual == 3);

                System.Windows.Forms.RadioButton rbLista4 = new System.Windows.Forms.RadioButton();
                rbLista4.Text = "Lista de Precio 4";
                rbLista4.Font = new System.Drawing.Font("Segoe UI", 12f);
                rbLista4.Location = new System.Drawing.Point(32, 120);
                rbLista4.AutoSize = true;
                rbLista4.Checked = (listaActual == 4);

                gbOpciones.Controls.Add(rbLista1);
                gbOpciones.Controls.Add(rbLista2);
                gbOpciones.Controls.Add(rbLista3);
                gbOpciones.Controls.Add(rbLista4);

                // Botones
                System.Windows.Forms.Button btnAceptar = new System.Windows.Forms.Button();
                btnAceptar.Text = "Guardar";
                btnAceptar.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
                btnAceptar.ForeColor = System.Drawing.Color.White;
                btnAceptar.Location = new System.Drawing.Point(111, 270);
                btnAceptar.Size = new System.Drawing.Size(125, 35);
                btnAceptar.FlatStyle = FlatStyle.Flat;

                System.Windows.Forms.Button btnCancelar = new System.Windows.Forms.Button();
                btnCancelar.Text = "Cancelar";
                btnCancelar.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
                btnCancelar.ForeColor = System.Drawing.Color.White;
                btnCancelar.Location = new System.Drawing.Point(258, 270);
                btnCancelar.Size = new System.Drawing.Size(125, 35);
                btnCancelar.FlatStyle = FlatStyle.Flat;

                formListaPrecios.Controls.Add(lblTitle);
                formListaPrecios.Controls.Add(lblClienteLabel);
                formListaPrecios.Controls.Add(lblCliente);
                formListaPrecios.Controls.Add(lblListaActualLabel);
                formListaPrecios.Controls.Add(lblListaActual);
                formListaPrecios.Controls.Add(gbOpciones);
                formListaPrecios.Controls.Add(btnAceptar);
                formListaPrecios.Controls.Add(btnCancelar);

                // Eventos botones
                btnAceptar.Click += (sender, e) =>
                {
                    try
                    {
                        int nuevaLista = 1;
                        if (rbLista1.Checked) nuevaLista = 1;
                        else if (rbLista2.Checked) nuevaLista = 2;
                        else if (rbLista3.Checked) nuevaLista = 3;
                        else if (rbLista4.Checked) nuevaLista = 4;

                        if (nuevaLista == listaActual)
                        {
                            MessageBox.Show("No se realizaron cambios en la lista de precios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            formListaPrecios.DialogResult = DialogResult.Cancel;
                            formListaPrecios.Close();
                            return;
                        }

                        // Actualizar la lista de precios en clientes
                        using (SELRAZO.AccesoDatos.clsAccesoDatos bd = new SELRAZO.AccesoDatos.clsAccesoDatos())
                        {
                            string sqlUpdate = "UPDATE Clientes SET ListaPrecio = @ListaPrecio WHERE IdCliente = @IdCliente";
                            System.Data.SqlClient.SqlParameter[] parms = new System.Data.SqlClient.SqlParameter[]
                            {
                                new System.Data.SqlClient.SqlParameter("@ListaPrecio", System.Data.SqlDbType.Int) { Value = nuevaLista },
                                new System.Data.SqlClient.SqlParameter("@IdCliente", System.Data.SqlDbType.VarChar) { Value = idCliente }
                            };

                            int filasAfectadas = bd.EjecutarComando(sqlUpdate, parms);
                            if (filasAfectadas > 0)
                            {
                                MessageBox.Show("Lista de precios actualizada correctamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                formListaPrecios.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                MessageBox.Show("No se pudo actualizar la lista de precios", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                formListaPrecios.DialogResult = DialogResult.Cancel;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error al actualizar lista de precios: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        formListaPrecios.DialogResult = DialogResult.Cancel;
                    }
                    finally
                    {
                        formListaPrecios.Close();
                    }
                };

                btnCancelar.Click += (sender, e) => {
                    formListaPrecios.DialogResult = DialogResult.Cancel;
                    formListaPrecios.Close();
                };

                // Mostrar formulario y procesar resultado
                DialogResult resultado = formListaPrecios.ShowDialog();

                if (resultado == DialogResult.OK)
                {
                    // Si se cambió la lista de precios, actualizar los precios en el carrito
                    System.Data.DataTable dtLineas = (System.Data.DataTable)grdDetalle.DataSource;
                    if (dtLineas != null && dtLineas.Rows.Count > 0)
                    {
                        DialogResult dr = MessageBox.Show("La lista de precios ha sido actualizada. ¿Desea actualizar los precios de los productos en la factura actual?",
                            "Actualizar Precios", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dr == DialogResult.Yes)
                        {
                            // Recalcular precios en las líneas
                            RecalcularPrecios(idCliente);

                            // Actualizar totales
                            if (!string.IsNullOrEmpty(txtNumero.Text))
                            {
                                Totalizar();
                                if (!chkespera.Checked) chkespera.Checked = true;
                                GuardarFactura();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frmerrores = new SELRAZO.Formularios.frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
        }

        private void RecalcularPrecios(string idCliente)
        {
            try
            {
                // Obtener la nueva lista de precios del cliente
                int nuevaListaPrecio = 1;

                using (SELRAZO.AccesoDatos.clsAccesoDatos bd = new SELRAZO.AccesoDatos.clsAccesoDatos())
                {
                    string q = "SELECT ListaPrecio FROM Clientes WHERE IdCliente = @IdCliente";
                    System.Data.SqlClient.SqlParameter[] parms = new System.Data.SqlClient.SqlParameter[]
                    {
                        new System.Data.SqlClient.SqlParameter("@IdCliente", System.Data.SqlDbType.VarChar) { Value = idCliente }
                    };

                    System.Data.DataTable dt = bd.EjecutarQry(q, parms);
                    if (dt.Rows.Count > 0)
                    {
                        nuevaListaPrecio = Convert.ToInt32(dt.Rows[0]["ListaPrecio"]);
                    }
                    else
                    {
                        return; // No se encontró el cliente, salir sin hacer cambios
                    }
                }

                // Recorrer cada línea y actualizar el precio según la nueva lista
                System.Data.DataTable dtLineas = (System.Data.DataTable)grdDetalle.DataSource;

                foreach (System.Data.DataRow drLinea in dtLineas.Rows)
                {
                    // Si la línea está oculta, saltarla
                    if (Convert.ToBoolean(drLinea["oculto"].ToString() == "" ? "False" : drLinea["oculto"].ToString()))
                        continue;

                    string idReferencia = drLinea["IdReferencia"].ToString();

                    // Obtener el precio según la nueva lista
                    using (SELRAZO.AccesoDatos.clsAccesoDatos bd = new SELRAZO.AccesoDatos.clsAccesoDatos())
                    {
                        string q = "SELECT PrecioVenta" + nuevaListaPrecio.ToString() + " FROM Referencias WHERE IdReferencia = @IdReferencia";
                        System.Data.SqlClient.SqlParameter[] parms = new System.Data.SqlClient.SqlParameter[]
                        {
                            new System.Data.SqlClient.SqlParameter("@IdReferencia", System.Data.SqlDbType.VarChar) { Value = idReferencia }
                        };

                        System.Data.DataTable dt = bd.EjecutarQry(q, parms);
                        if (dt.Rows.Count > 0)
                        {
                            string columnaNombre = "PrecioVenta" + nuevaListaPrecio.ToString();

                            // Verificar si la columna existe
                            if (dt.Columns.Contains(columnaNombre))
                            {
                                decimal nuevoPrecio = Convert.ToDecimal(dt.Rows[0][columnaNombre]);

                                // Actualizar el precio en la línea
                                drLinea["Valor"] = nuevoPrecio;
                            }
                        }
                    }
                }

                // Recalcular los totales
                Totalizar();
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frmerrores = new SELRAZO.Formularios.frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
        }
        private void PedidosRappi()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataTable dtPedido = new System.Data.DataTable();
            try
            {
                if (gsepararcuenta == true) return;
                SELRAZO.Formularios.drarolorFacturasRappi rbffacturasrappi = new SELRAZO.Formularios.drarolorFacturasRappi();
                rbffacturasrappi.BringToFront();
                rbffacturasrappi.StartPosition = FormStartPosition.CenterScreen;
                rbffacturasrappi.ShowDialog();
                if (rbffacturasrappi.CodigoRetornado == "") return;
                string _orderid = rbffacturasrappi.CodigoRetornado;
                rbffacturasrappi.Dispose();
                if (_orderid == "") return;
                //Inicia el proceso de descargar el pedido
                if ((grdDetalle.DataSource as System.Data.DataTable).Rows.Count > 0)
                {
                    MessageBox.Show("No se puede cargar el pedido porque hay productos cargados en el documento abierto, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dt = ReglasNegocio.clsFacturacion.SeleccionarPedidoRappi(_orderid);
                if (dt.Rows.Count == 0) return;
                txtIdMesero.Text = gIdMesero + " - " + ReglasNegocio.clsVendedores.SeleccionarNombres(gIdMesero);
                txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                txtNombreCliente.Text = ReglasNegocio.clsClientes.SeleccionarNombres(dt.Rows[0]["Nit"].ToString());
                dtPedido = ReglasNegocio.clsFacturacion.SeleccionarDetalleRappi(_orderid);
                for(int i=0; i<dtPedido.Rows.Count; i++)
                {

                    dtPedido.Rows[i]["ID"] = "";
                    dtPedido.Rows[i]["Numero"] = "";
                    dtPedido.Rows[i]["comandaenviada"] = false;
                    dtPedido.Rows[i]["fechaenviocomanda"] = System.DBNull.Value;
                    dtPedido.Rows[i]["idvendedor"] = "";
                    dtPedido.Rows[i]["idbodega"] = "";
                    dtPedido.Rows[i]["costo"] = ReglasNegocio.clsReferencias.SeleccionarCostoReal(dtPedido.Rows[i]["IdReferencia"].ToString());
                }
                dtPedido.AcceptChanges();
                grdDetalle.DataSource = dtPedido;
                Totalizar();
                GuardarTicket(_orderid);
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frmerrores = new SELRAZO.Formularios.frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
