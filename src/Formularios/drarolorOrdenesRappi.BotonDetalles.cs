/*
 * Builds and shows a modal details window for the Rappi order row whose details button was pressed
 * in the orders grid. The handler resolves the row to an OrdenRappi and writes a summary from its
 * own fields. It then appends extra lines from the raw order data returned by
 * ObtenerDatosOriginalesPedidoRappi, read through dynamic member access. Products come from the
 * DataTable of ObtenerDetallesPedidoRappi, or from the items in the raw data when that table is
 * null or empty. The window closes with Cerrar, prints through ImprimirDetallesOrden, and for
 * pending orders can hand off to RepBtnAceptar_ButtonClick.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.ReglasNegocios;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        // Método para el botón de detalles
        private void RepBtnDetalles_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Usar la fila capturada por ButtonPressedEventArgs en lugar del foco actual
            int rowHandleActual = _filaClickeada >= 0 ? _filaClickeada : vistaOrdenes.FocusedRowHandle;
            
            // The row handle comes from _filaClickeada when it is 0 or more, otherwise from the
            // grid's focused row; for example a captured handle of 3 wins even if row 5 has focus,
            // while -1 falls back to focus. A negative result, such as no focused row, ends the
            // handler with no window.
            if (rowHandleActual < 0) return;
            
            // GetRow returns the bound object for the handle, and the as cast yields null for
            // anything that is not an OrdenRappi, in which case nothing is shown. The captured
            // handle is cleared only after this succeeds, so the next click starts from -1 unless
            // it is set again.
            ReglasNegocios.OrdenRappi orden = vistaOrdenes.GetRow(rowHandleActual) as ReglasNegocios.OrdenRappi;
            if (orden == null) return;
            
            // Resetear la fila clickeada después de usarla
            _filaClickeada = -1;
            
            // Mostrar detalles de la orden en un formulario
            using (Form frmDetalles = new Form())
            {
                // The dialog is built in code and disposed, with its child controls, when the
                // using block ends after ShowDialog returns. Sizable with a 600x600 minimum lets
                // the user enlarge it while keeping the layout below readable.
                frmDetalles.Text = "Detalles de la Orden Rappi";
                frmDetalles.Size = new Size(650, 750);
                frmDetalles.StartPosition = FormStartPosition.CenterParent;
                frmDetalles.FormBorderStyle = FormBorderStyle.Sizable;
                frmDetalles.MinimumSize = new Size(600, 600);
                frmDetalles.MaximizeBox = true;
                frmDetalles.BackColor = Color.White;
                frmDetalles.ShowIcon = false;
                
                // Panel para el encabezado
                Panel pnlEncabezado = new Panel();
                // The header covers the top 70 pixels and is anchored left and right so it
                // stretches when the window is widened.
                pnlEncabezado.BackColor = Color.FromArgb(255, 90, 0);
                pnlEncabezado.Location = new Point(0, 0);
                pnlEncabezado.Size = new Size(650, 70);
                pnlEncabezado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                
                Label lblTitulo = new Label();
                lblTitulo.Text = string.Format("ORDEN RAPPI #{0}", orden.OrderId);
                lblTitulo.ForeColor = Color.White;
                lblTitulo.Font = new Font("Segoe UI", 14, FontStyle.Bold);
                lblTitulo.Location = new Point(20, 20);
                lblTitulo.AutoSize = true;
                pnlEncabezado.Controls.Add(lblTitulo);
                frmDetalles.Controls.Add(pnlEncabezado);
                
                // Panel principal con scroll
                Panel pnlPrincipal = new Panel();
                // The scrolling body sits between the header, which ends at 70, and the button
                // bar, which starts at 620, spanning 80 to 610. Anchoring on all four sides lets
                // it grow with the window, and AutoScroll adds scrollbars when its children extend
                // past it.
                pnlPrincipal.Location = new Point(10, 80);
                pnlPrincipal.Size = new Size(620, 530);
                pnlPrincipal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                pnlPrincipal.AutoScroll = true;
                pnlPrincipal.BorderStyle = BorderStyle.FixedSingle;
                pnlPrincipal.BackColor = Color.White;
                
                // Panel de información general
                Panel pnlInfoGeneral = new Panel();
                pnlInfoGeneral.Location = new Point(10, 10);
                pnlInfoGeneral.Size = new Size(580, 220);
                pnlInfoGeneral.BorderStyle = BorderStyle.FixedSingle;
                pnlInfoGeneral.BackColor = Color.FromArgb(248, 248, 252);
                
                // Texto principal - agregar información adicional
                Label txtDetalle = new Label();
                // The base summary uses only the grid's order object, so it appears even if the
                // raw data below cannot be read. The date uses a 24-hour day/month/year pattern,
                // and C2 formats the total as currency with two decimals in the current culture,
                // so 1234.5 shows as 1234.50 with that culture's symbol and separators.
                string infoDetalle = string.Format(
                    "Cliente: {0}\nFecha: {1}\nEstado: {2}\nTotal: {3}",
                    orden.CustomerName,
                    orden.OrderDate.ToString("dd/MM/yyyy HH:mm:ss"),
                    orden.Status,
                    orden.Total.ToString("C2")
                );
                
                // Obtener datos adicionales de la orden original para mostrar más detalles
                try
                {
                    // The raw data is read through dynamic, so each member access is resolved at
                    // run time; each field is checked against null before use, and a missing
                    // section simply adds no line. Lines are appended one at a time, so if a later
                    // access throws, the lines already added stay in the summary.
                    dynamic datosOriginales = ObtenerDatosOriginalesPedidoRappi(orden.OrderId);
                    if (datosOriginales != null && datosOriginales.order_detail != null)
                    {
                        dynamic datosOrden = datosOriginales.order_detail;
                        
                        // Mostrar método de pago
                        if (datosOrden.payment_method != null)
                        {
                            // The payment method is passed as text to ConvertirMetodoPago and its
                            // result is shown as returned.
                            string metodoPago = ConvertirMetodoPago(datosOrden.payment_method.ToString());
                            infoDetalle += string.Format("\nMétodo de pago: {0}", metodoPago);
                        }
                        
                        // Agregar información financiera detallada (subtotal, cargos y propina)
                        if (datosOrden.totals != null)
                        {
                            // Mostrar subtotal (total de productos)
                            if (datosOrden.totals.total_products != null)
                            {
                                // Convert.ToDecimal turns the raw value into a decimal so it can
                                // use the same C2 currency format as the total.
                                infoDetalle += string.Format("\nSubtotal productos: {0}", Convert.ToDecimal(datosOrden.totals.total_products).ToString("C2"));
                            }
                            
                            // Shipping and service fee are each shown only when present under
                            // charges, so either can appear without the other.
                            if (datosOrden.totals.charges != null)
                            {
                                // Mostrar costo de envío
                                if (datosOrden.totals.charges.shipping != null)
                                {
                                    infoDetalle += string.Format("\nCosto envío: {0}", Convert.ToDecimal(datosOrden.totals.charges.shipping).ToString("C2"));
                                }
                                
                                // Mostrar tarifa de servicio
                                if (datosOrden.totals.charges.service_fee != null)
                                {
                                    infoDetalle += string.Format("\nTarifa servicio: {0}", Convert.ToDecimal(datosOrden.totals.charges.service_fee).ToString("C2"));
                                }
                            }
                            
                            // Mostrar propina si existe en other_totals
                            if (datosOrden.totals.other_totals != null && 
                                datosOrden.totals.other_totals.tip != null)
                            {
                                // The tip is converted first so it can be compared: a tip of 0
                                // adds no line, while 2.5 adds a Propina line showing 2.50 in
                                // currency format.
                                decimal tip = Convert.ToDecimal(datosOrden.totals.other_totals.tip);
                                if (tip > 0)
                                    infoDetalle += string.Format("\nPropina: {0}", tip.ToString("C2"));
                            }
                        }
                        
                        // Agregar información adicional sobre el pedido
                        if (datosOrden.cooking_time != null)
                        {
                            // Cooking time, delivery method and operation type are written as
                            // their raw values, with no conversion or formatting.
                            infoDetalle += string.Format("\nTiempo preparación: {0} minutos", datosOrden.cooking_time);
                        }
                        
                        // Mostrar método de entrega si está disponible
                        if (datosOrden.delivery_method != null)
                        {
                            infoDetalle += string.Format("\nMétodo entrega: {0}", datosOrden.delivery_method);
                        }
                        
                        // Mostrar tipo de operación de entrega si está disponible
                        if (datosOrden.delivery_operation_type != null)
                        {
                            infoDetalle += string.Format("\nTipo operación: {0}", datosOrden.delivery_operation_type);
                        }
                        
                        // Contar productos para mostrar cantidad total
                        if (datosOrden.items != null)
                        {
                            // Items are counted by enumerating rather than by reading a count
                            // property, which works for any enumerable the dynamic value holds.
                            // This counts item entries, not their quantities, so one item with
                            // quantity 3 counts as 1.
                            int cantidadProductos = 0;
                            foreach (var item in datosOrden.items)
                            {
                                cantidadProductos++;
                            }
                            infoDetalle += string.Format("\nCantidad de productos: {0}", cantidadProductos);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while reading the raw data is only written to debug output. The
                    // dialog still opens with whatever summary lines were built before the
                    // failure.
                    System.Diagnostics.Debug.WriteLine(string.Format("Error obteniendo detalles: {0}", ex.Message));
                }
                
                // With AutoSize off, the label keeps its 550x190 area, so summary lines beyond
                // that height are cut off instead of enlarging the box. UseMnemonic false makes an
                // ampersand in a name or other value show as written rather than being taken as a
                // keyboard accelerator.
                txtDetalle.Text = infoDetalle;
                txtDetalle.Location = new Point(15, 15);
                txtDetalle.Size = new Size(550, 190);
                txtDetalle.Font = new Font("Segoe UI", 10);
                txtDetalle.ForeColor = Color.FromArgb(60, 60, 60);
                txtDetalle.AutoSize = false;
                txtDetalle.UseMnemonic = false;
                
                pnlInfoGeneral.Controls.Add(txtDetalle);
                pnlPrincipal.Controls.Add(pnlInfoGeneral);
                
                // Etiqueta para productos
                Label lblProductos = new Label();
                lblProductos.Text = "PRODUCTOS DEL PEDIDO:";
                // The products heading starts at 250, 20 pixels below the info box, which ends at
                // 230 (10 plus 220).
                lblProductos.Location = new Point(10, 250);
                lblProductos.Size = new Size(300, 25);
                lblProductos.Font = new Font("Segoe UI", 12, FontStyle.Bold);
                lblProductos.ForeColor = Color.FromArgb(255, 90, 0);
                pnlPrincipal.Controls.Add(lblProductos);
                
                // Lista de productos
                ListBox lstProductos = new ListBox();
                // The list starts at 285, below the 25-pixel heading, and ends at 505, inside the
                // body's 530 height, so at the default size the body needs no scrolling.
                lstProductos.Location = new Point(10, 285);
                lstProductos.Size = new Size(580, 220);
                lstProductos.Font = new Font("Segoe UI", 10);
                lstProductos.BackColor = Color.FromArgb(250, 250, 253);
                lstProductos.BorderStyle = BorderStyle.FixedSingle;
                
                // Cargar los productos del pedido
                try
                {
                    // Rows are read by the Cantidad, Descripcion and Valor columns, and each
                    // becomes one line such as "2x Pizza - " followed by the value in currency
                    // format.
                    DataTable dtDetalles = ObtenerDetallesPedidoRappi(orden.OrderId);
                    
                    // Both a null table and an empty one go to the fallback, which reads items
                    // from the raw order data.
                    if (dtDetalles != null && dtDetalles.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtDetalles.Rows)
                        {
                            // If Valor cannot be converted, Convert.ToDecimal throws and the catch
                            // below adds an error line after the rows already listed.
                            string item = string.Format("{0}x {1} - {2}", 
                                row["Cantidad"], 
                                row["Descripcion"],
                                Convert.ToDecimal(row["Valor"]).ToString("C2"));
                            
                            lstProductos.Items.Add(item);
                        }
                    }
                    else
                    {
                        // Si no hay detalles, usar los datos originales del pedido
                        dynamic datosOriginales = ObtenerDatosOriginalesPedidoRappi(orden.OrderId);
                        // The raw data is fetched again here because the earlier result was scoped
                        // to the summary block.
                        if (datosOriginales != null && datosOriginales.order_detail != null && datosOriginales.order_detail.items != null)
                        {
                            foreach (var item in datosOriginales.order_detail.items)
                            {
                                // Missing fields take defaults so each item still gets a line:
                                // name "Producto", quantity "1", and price as the literal text
                                // "$0", which does not pass through the culture's currency format
                                // like the other prices.
                                string nombre = item.name != null ? item.name.ToString() : "Producto";
                                string cantidad = item.quantity != null ? item.quantity.ToString() : "1";
                                string precio = item.price != null ? Convert.ToDecimal(item.price).ToString("C2") : "$0";
                                
                                string itemText = string.Format("{0}x {1} - {2}", cantidad, nombre, precio);
                                
                                // Incluir nota si existe
                                if (item.comments != null && !string.IsNullOrEmpty(item.comments.ToString()))
                                {
                                    // A note or SKU is appended only when it converts to a
                                    // non-empty string, so empty values add no brackets.
                                    itemText += string.Format(" (Nota: {0})", item.comments);
                                }
                                
                                // Si tiene código SKU, agregarlo
                                if (item.sku != null && !string.IsNullOrEmpty(item.sku.ToString()))
                                {
                                    itemText += string.Format(" [SKU: {0}]", item.sku);
                                }
                                
                                lstProductos.Items.Add(itemText);
                            }
                        }
                        else
                        {
                            // This message appears when the table had no rows and the raw data
                            // lacks order_detail or its items.
                            lstProductos.Items.Add("No se pudieron cargar los productos del pedido.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception while loading products is shown as a list entry instead of a
                    // message box, leaving the rest of the dialog usable.
                    lstProductos.Items.Add(string.Format("Error al cargar productos: {0}", ex.Message));
                }
                
                pnlPrincipal.Controls.Add(lstProductos);
                frmDetalles.Controls.Add(pnlPrincipal);
                
                // Panel de botones - fijo en la parte inferior
                Panel pnlBotones = new Panel();
                pnlBotones.BackColor = Color.FromArgb(240, 240, 240);
                // The button bar is placed at 620 for the initial 750 height and anchored to the
                // bottom so it stays below the body when the window is resized.
                pnlBotones.Location = new Point(0, 620);
                pnlBotones.Size = new Size(650, 80);
                pnlBotones.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                pnlBotones.BorderStyle = BorderStyle.FixedSingle;
                
                // Botón Cerrar
                Button btnCerrar = new Button();
                btnCerrar.Text = "Cerrar";
                // Setting DialogResult makes a click close the modal dialog without needing a
                // Click handler.
                btnCerrar.DialogResult = DialogResult.OK;
                btnCerrar.Location = new Point(540, 20);
                btnCerrar.Size = new Size(90, 40);
                btnCerrar.BackColor = Color.FromArgb(108, 117, 125);
                btnCerrar.ForeColor = Color.White;
                btnCerrar.FlatStyle = FlatStyle.Flat;
                btnCerrar.FlatAppearance.BorderSize = 0;
                btnCerrar.Font = new Font("Segoe UI", 11, FontStyle.Bold);
                btnCerrar.Cursor = Cursors.Hand;
                // On hover the button switches to a darker shade and restores its base color on
                // leave, so each pair of colors must be edited together.
                btnCerrar.MouseEnter += (s, args) => btnCerrar.BackColor = Color.FromArgb(90, 98, 104);
                btnCerrar.MouseLeave += (s, args) => btnCerrar.BackColor = Color.FromArgb(108, 117, 125);
                pnlBotones.Controls.Add(btnCerrar);
                
                // Botón Imprimir
                Button btnImprimir = new Button();
                btnImprimir.Text = "Imprimir";
                btnImprimir.Location = new Point(430, 20);
                btnImprimir.Size = new Size(90, 40);
                btnImprimir.BackColor = Color.FromArgb(52, 152, 219);
                btnImprimir.ForeColor = Color.White;
                btnImprimir.FlatStyle = FlatStyle.Flat;
                btnImprimir.FlatAppearance.BorderSize = 0;
                btnImprimir.Font = new Font("Segoe UI", 11, FontStyle.Bold);
                btnImprimir.Cursor = Cursors.Hand;
                // Print errors are shown in a message box and the dialog stays open, so the user
                // can retry or close it.
                btnImprimir.Click += (s, args) => {
                    try {
                        ImprimirDetallesOrden(orden);
                    } catch (Exception ex) {
                        MessageBox.Show("Error al imprimir: " + ex.Message, 
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };
                btnImprimir.MouseEnter += (s, args) => btnImprimir.BackColor = Color.FromArgb(41, 128, 185);
                btnImprimir.MouseLeave += (s, args) => btnImprimir.BackColor = Color.FromArgb(52, 152, 219);
                pnlBotones.Controls.Add(btnImprimir);
                
                // Si la orden está pendiente, también mostrar botón Aceptar
                if (orden.Status == "Pendiente")
                {
                    // The Aceptar button is created only when Status equals "Pendiente" exactly,
                    // using a case-sensitive comparison; other states show only Cerrar and
                    // Imprimir. The buttons are laid out from right to left at 540, 430 and 320.
                    Button btnAceptar = new Button();
                    btnAceptar.Text = "Aceptar";
                    btnAceptar.Location = new Point(320, 20);
                    btnAceptar.Size = new Size(90, 40);
                    btnAceptar.BackColor = Color.FromArgb(46, 204, 113);
                    btnAceptar.ForeColor = Color.White;
                    btnAceptar.FlatStyle = FlatStyle.Flat;
                    btnAceptar.FlatAppearance.BorderSize = 0;
                    btnAceptar.Font = new Font("Segoe UI", 11, FontStyle.Bold);
                    btnAceptar.Cursor = Cursors.Hand;
                    // Close on a modal form hides it only after this event finishes, so
                    // RepBtnAceptar_ButtonClick runs inside this click, before ShowDialog returns.
                    // It receives a null sender and null arguments rather than grid event data.
                    btnAceptar.Click += (s, args) => {
                        frmDetalles.Close();
                        // Cerrar el formulario y llamar al handler normal del botón aceptar
                        RepBtnAceptar_ButtonClick(null, null);
                    };
                    btnAceptar.MouseEnter += (s, args) => btnAceptar.BackColor = Color.FromArgb(39, 174, 96);
                    btnAceptar.MouseLeave += (s, args) => btnAceptar.BackColor = Color.FromArgb(46, 204, 113);
                    pnlBotones.Controls.Add(btnAceptar);
                }
                
                // The bar is added last, and ShowDialog then blocks until the dialog is closed by
                // Cerrar, Aceptar or the window's close box.
                frmDetalles.Controls.Add(pnlBotones);
                
                // Mostrar el formulario
                frmDetalles.ShowDialog();
            }
        }
    }
}
