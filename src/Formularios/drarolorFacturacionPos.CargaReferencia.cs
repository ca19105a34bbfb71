/*
 * Turns a reference code typed at the point of sale into an invoice detail row, and keeps that
 * detail grid in step with stock lots and the stored document. CargarInfoReferencia is the main
 * path. It looks the code up, rejects unknown, inactive or sold-out items, and works out the
 * quantity from the typed multiplier or a serial scale. It then sets taxes and a price (client
 * list, then happy-hour list, then a per-client custom price) and writes a new or edited row into
 * the grid's DataTable. ActualizarCantidades rebuilds a reference's rows so its quantity is spread
 * over lot balances, and eliminarregistro deletes rows, treating lot-split references as a group.
 * These methods share the grid table, the LecturaItems_* fields, txtNumero (empty until the
 * document is first saved) and the guardaractivado flag, which blocks a second save while one is
 * running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPos : Form
    {
        /// <summary>
        /// Loads the reference in txtCodigoRef and adds it to the detail grid, or edits the row
        /// whose ID is in LecturaItems_ID. Returns false when the reference is rejected, the first
        /// save fails or any exception is shown, and true otherwise. On the way it fills the
        /// LecturaItems_* fields from the reference row, clears the entry controls, focuses the new
        /// row and, when txtNumero is still empty, saves the document as on hold.
        /// </summary>
        public bool CargarInfoReferencia()
        {
            // Every table starts as an empty instance so the finally block can dispose each one
            // whether or not a query replaced it.
            DataTable dtInfoReferencia = new DataTable();
            DataTable dtCliente = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtSaldoLote = new DataTable();
            DataTable dtDetalleLotes = new DataTable();
            DataTable dtFacturacion_Temp = new DataTable();
            try
            {
                dtInfoReferencia = clsReferencias.SeleccionarFacturacionPOS(txtCodigoRef.Text);                
                // More than one row means the code matched several items. A picker dialog lets the
                // user choose one, its returned code replaces the typed text, and a second query
                // loads just that item. If that query returns no rows, the empty-result check
                // below handles it.
                if (dtInfoReferencia.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras refer = new drarolorReferenciasCodigoBarras(txtCodigoRef.Text, drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    refer.StartPosition = FormStartPosition.CenterScreen;
                    refer.ShowDialog();
                    txtCodigoRef.Text = refer.CodigoRetornado;
                    dtInfoReferencia = clsReferencias.SeleccionarFacturacion(txtCodigoRef.Text);
                    refer.Dispose();
                }

                // LimpiarControlesDetalle clears the code box as well, so the typed text is saved
                // first and put back, selected, for the user to correct.
                if (dtInfoReferencia.Rows.Count == 0)
                {
                    string dd = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = dd;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }
                // The state is compared as the text "False", the string form of a false boolean
                // column.
                if (dtInfoReferencia.Rows[0]["Estado"].ToString() == "False")
                {
                    // The box is set to the stored reference id, so a barcode or alternate code
                    // typed by the user is replaced before it is kept for re-editing.
                    txtCodigoRef.Text = dtInfoReferencia.Rows[0]["IdReferencia"].ToString();
                    string codigoreferencia = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = codigoreferencia;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }
                // A blank sold-out flag counts as not sold out; any other text must parse as a
                // boolean or the catch block reports it.
                if (bool.Parse(dtInfoReferencia.Rows[0]["productoagotado"].ToString() == "" ? "False" : dtInfoReferencia.Rows[0]["productoagotado"].ToString()))
                {
                    txtCodigoRef.Text = dtInfoReferencia.Rows[0]["IdReferencia"].ToString();
                    string codigoreferencia = txtCodigoRef.Text;
                    MessageBox.Show("El producto seleccionado se encuentra agotado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = codigoreferencia;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // The customer row is used only to pick the price list below; an unknown customer
                // yields no rows and the default list applies.
                dtCliente = SELRAZO.ReglasNegocio.clsClientes.SeleccionarFacturador(txtIdCliente.Text);

                txtCodigoRef.Text = dtInfoReferencia.Rows[0]["IdReferencia"].ToString();
                LecturaItems_DescripcionRef = dtInfoReferencia.Rows[0]["Referencia"].ToString().TrimStart().TrimEnd();
                int cantidadx = 0;
                // The pending multiplier is typed as a number followed by "*". "3*" gives 3. A
                // blank, "0*" or any text that is not a whole number leaves cantidadx at 0 and the
                // quantity defaults to 1. CantidaX is then cleared so the multiplier applies to
                // this item only.
                int.TryParse(CantidaX.Replace("*", ""), out cantidadx); //Si es == " " toma es decimal.Parse("1")
                if (cantidadx == 0) LecturaItems_CantidadRef = decimal.Parse("1");
                else LecturaItems_CantidadRef = decimal.Parse(CantidaX.Replace("*", ""));
                CantidaX = "";


                // Items sold by weight ("kg" or "g", in any case) take their quantity from the
                // scale instead of the multiplier.
                switch (dtInfoReferencia.Rows[0]["IdUnidad"].ToString().ToLower())
                {
                    case "kg":
                    case "g":
                        System.IO.Ports.SerialPort sp = new System.IO.Ports.SerialPort();

                        using (sp)
                        {
                            try
                            {
                                // PuertoBascula holds the port name and baud rate separated by
                                // ";", for example "COM3;9600" opens COM3 at 9600 baud with 8 data
                                // bits, no parity and one stop bit.
                                if (!string.IsNullOrEmpty(drarolorLogin.PuertoBascula))
                                {
                                    string[] puerto = drarolorLogin.PuertoBascula.Split(';');

                                    sp.BaudRate = int.Parse(puerto[1]);
                                    sp.DataBits = 8;
                                    sp.Parity = System.IO.Ports.Parity.None;
                                    sp.StopBits = System.IO.Ports.StopBits.One;
                                    sp.Handshake = System.IO.Ports.Handshake.None;
                                    sp.PortName = puerto[0];
                                    sp.ReadTimeout = 2000;
                                    sp.Open();
                                    // One line is read with a 2000 ms timeout. Only a positive
                                    // reading replaces the quantity, so a zero or empty scale
                                    // keeps the typed or default amount.
                                    string lectura = sp.ReadLine().Replace("\r", "").Replace("\n", "");
                                    if (decimal.Parse(lectura) > 0)
                                        LecturaItems_CantidadRef = decimal.Parse(lectura);
                                }
                            }
                            catch (Exception x)
                            {
                                // Scale errors (timeout, bad port text, unreadable reading) are
                                // shown but not rethrown, so the item is still added with the
                                // quantity worked out before.
                                MessageBox.Show("LECTURA BASCULA: " + x.Message.ToString());
                            }
                        }

                        break;
                    default:
                        break;
                }

                // Blank tax and flag columns default to False or 0. Descuento and costoreal are
                // parsed without that default, so a blank there throws into the catch block.
                LecturaItems_EsServicio = bool.Parse(dtInfoReferencia.Rows[0]["tipo"].ToString() == "" ? "False" : dtInfoReferencia.Rows[0]["tipo"].ToString());
                LecturaItems_IVA = dtInfoReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["IVA"].ToString());
                // The blank value is written back into the row as "0" before it is parsed.
                if (dtInfoReferencia.Rows[0]["impoconsumo"].ToString() == "")
                    dtInfoReferencia.Rows[0]["impoconsumo"] = "0";
                LecturaItems_Impoconsumo = decimal.Parse(dtInfoReferencia.Rows[0]["impoconsumo"].ToString());
                LecturaItems_DescuentoRef = decimal.Parse(dtInfoReferencia.Rows[0]["Descuento"].ToString());
                LecturaItems_IPC = decimal.Parse(dtInfoReferencia.Rows[0]["ipc"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["ipc"].ToString());
                LecturaItems_ICUI = decimal.Parse(dtInfoReferencia.Rows[0]["icui"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["icui"].ToString());
                LecturaItems_IBUA = decimal.Parse(dtInfoReferencia.Rows[0]["ibua"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["ibua"].ToString());
                LecturaItems_Costo = decimal.Parse(dtInfoReferencia.Rows[0]["costoreal"].ToString());
                LecturaItems_IdBodega = dtInfoReferencia.Rows[0]["idbodega"].ToString();

                // When the item carries the consumption tax (impoconsumo), IVA is forced to 0, so
                // a row never carries both.
                if (LecturaItems_Impoconsumo > 0)
                    LecturaItems_IVA = decimal.Parse("0");

                // A customer list of "1" or blank uses the form's IdListaPrecios. Any other value
                // names the column directly, for example list "3" reads column PrecioVenta3.
                if (dtCliente.Rows.Count > 0)
                {
                    if ((dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtCliente.Rows[0]["ListaPrecio"].ToString()) != "1")
                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + (dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? IdListaPrecios : dtCliente.Rows[0]["ListaPrecio"].ToString())].ToString());
                    else
                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());
                }
                else
                    LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());

                // The weekday name comes from the dateTimeFormats culture and must match the
                // Spanish names below. Accented and unaccented spellings are both accepted for
                // Wednesday and Saturday.
                var diasemana = DateTime.Now.ToString("dddd", dateTimeFormats);
                // Blank start or end times become 00:00. Because the check below is start <= now
                // <= end, a window never spans midnight. Two blank times match only at exactly
                // 00:00.
                var horadesdehorafeliz = DateTime.Parse(dtInfoReferencia.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dtInfoReferencia.Rows[0]["horainicio"].ToString()).TimeOfDay;
                var horahastahorafeliz = DateTime.Parse(dtInfoReferencia.Rows[0]["horafin"].ToString() == "" ? "00:00" : dtInfoReferencia.Rows[0]["horafin"].ToString()).TimeOfDay;
                TimeSpan timeHoraActual = DateTime.Now.TimeOfDay;
                // The seven day branches do the same thing. If the item's flag for today is true
                // and the current time is inside the window, listapreciohorafeliz 1 to 4 switches
                // the price to that PrecioVenta column. Example: wednesday flag true, 15:00 to
                // 17:00, list 2, at 16:30 the price becomes PrecioVenta2. Any other list value,
                // including blank (0), keeps the earlier price.
                switch (diasemana.ToLower())
                {
                    case "lunes":
                        if (!(dtInfoReferencia.Rows[0]["lunes"].ToString() == "") && bool.Parse(dtInfoReferencia.Rows[0]["lunes"].ToString()))
                        {
                            if (timeHoraActual >= horadesdehorafeliz && timeHoraActual <= horahastahorafeliz)
                            {
                                var listapreciohorafeliz = dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (listapreciohorafeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;
                    case "martes":
                        if (!(dtInfoReferencia.Rows[0]["martes"].ToString() == "") && bool.Parse(dtInfoReferencia.Rows[0]["martes"].ToString()))
                        {
                            if (timeHoraActual >= horadesdehorafeliz && timeHoraActual <= horahastahorafeliz)
                            {
                                var listapreciohorafeliz = dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (listapreciohorafeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;
                    case "miércoles":
                    case "miercoles":
                        if (!(dtInfoReferencia.Rows[0]["miercoles"].ToString() == "") && bool.Parse(dtInfoReferencia.Rows[0]["miercoles"].ToString()))
                        {
                            if (timeHoraActual >= horadesdehorafeliz && timeHoraActual <= horahastahorafeliz)
                            {
                                var listapreciohorafeliz = dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (listapreciohorafeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;
                    case "jueves":
                        if (!(dtInfoReferencia.Rows[0]["jueves"].ToString() == "") && bool.Parse(dtInfoReferencia.Rows[0]["jueves"].ToString()))
                        {
                            if (timeHoraActual >= horadesdehorafeliz && timeHoraActual <= horahastahorafeliz)
                            {
                                var listapreciohorafeliz = dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (listapreciohorafeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;
                    case "viernes":
                        if (!(dtInfoReferencia.Rows[0]["viernes"].ToString() == "") && bool.Parse(dtInfoReferencia.Rows[0]["viernes"].ToString()))
                        {
                            if (timeHoraActual >= horadesdehorafeliz && timeHoraActual <= horahastahorafeliz)
                            {
                                var listapreciohorafeliz = dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (listapreciohorafeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;
                    case "sábado":
                    case "sabado":
                        if (!(dtInfoReferencia.Rows[0]["sabado"].ToString() == "") && bool.Parse(dtInfoReferencia.Rows[0]["sabado"].ToString()))
                        {
                            if (timeHoraActual >= horadesdehorafeliz && timeHoraActual <= horahastahorafeliz)
                            {
                                var listapreciohorafeliz = dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (listapreciohorafeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;
                    case "domingo":
                        if (!(dtInfoReferencia.Rows[0]["domingo"].ToString() == "") && bool.Parse(dtInfoReferencia.Rows[0]["domingo"].ToString()))
                        {
                            if (timeHoraActual >= horadesdehorafeliz && timeHoraActual <= horahastahorafeliz)
                            {
                                var listapreciohorafeliz = dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtInfoReferencia.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (listapreciohorafeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;
                }

                //buscar precios por lista personalizada
                var preciopersonalizado = clsReferenciasListasPrecios.SeleccionarPrecioLista(txtIdCliente.Text, dtInfoReferencia.Rows[0]["IdReferencia"].ToString());
                // A positive custom price for this customer and reference overrides every earlier
                // price, happy hour included. Zero or less means there is none.
                if (preciopersonalizado > 0)
                {
                    LecturaItems_Valor = preciopersonalizado;
                }

                dtDetalle = (DataTable)grdDetalle.DataSource;
                DataRow Fila;
                // An empty LecturaItems_ID means a new row. Otherwise the existing row is located
                // by ID, and if none matches, indexing the empty result throws into the catch
                // block.
                if (LecturaItems_ID.Trim() == "")
                    Fila = dtDetalle.NewRow();
                else
                {
                    Fila = dtDetalle.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];
                }

                Fila["IdReferencia"] = txtCodigoRef.Text;
                Fila["Descripcion"] = LecturaItems_DescripcionRef;
                Fila["Cantidad"] = LecturaItems_CantidadRef;
                Fila["Valor"] = LecturaItems_Valor;
                Fila["impoconsumo"] = LecturaItems_Impoconsumo;
                Fila["IVA"] = LecturaItems_IVA;
                Fila["estado"] = "0";
                Fila["tipo"] = LecturaItems_EsServicio;
                Fila["costo"] = LecturaItems_Costo;
                Fila["ipc"] = LecturaItems_IPC;
                Fila["icui"] = LecturaItems_ICUI;
                Fila["ibua"] = LecturaItems_IBUA;
                Fila["idbodega"] = LecturaItems_IdBodega;

                // Each call gives the row a new idregistro of "_" plus 15 hex characters, even
                // when an existing row is edited. LecturaItems_IdRegistro keeps it for other
                // methods.
                string nuevoIDRegistro = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                Fila["idregistro"] = nuevoIDRegistro;
                LecturaItems_IdRegistro = nuevoIDRegistro;
                // A document-wide discount percentage, when not zero, takes precedence over the
                // reference's own discount.
                if (Totales_PorcDescuento != 0)
                    Fila["Descuento"] = Totales_PorcDescuento;
                else
                    Fila["Descuento"] = LecturaItems_DescuentoRef;

                // A lot is assigned only when lots are enabled globally ("SI") and the reference
                // handles lots. A blank reference flag counts as True here.
                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (bool.Parse(dtInfoReferencia.Rows[0]["manejalotes"].ToString() == "" ? "True" : dtInfoReferencia.Rows[0]["manejalotes"].ToString()) == true)
                    {
                        // Lot rows with Lote and Saldo for this reference, the month, the form's
                        // warehouse and the reference's lot method; they are walked in the order
                        // returned.
                        dtSaldoLote = clsSaldosBodega.SeleccionarInventarioBodegaLotes(dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), drarolorLogin.Mes, IdBodega, dtInfoReferencia.Rows[0]["metodolote"].ToString());

                        // Only one unit is placed, so the loop stops as soon as one lot has been
                        // assigned.
                        decimal cantidad = 1;

                        for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                        {
                            if (cantidad == 0)
                                break;

                            var cantidadrelacionada = decimal.Zero;
                            if (dtDetalleLotes.Rows.Count > 0)
                            {
                                var filasencontradas = (from w in dtDetalleLotes.AsEnumerable()
                                                        where w.Field<string>("IdReferencia") == dtInfoReferencia.Rows[0]["IdReferencia"].ToString()
                                                          && w.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()
                                                        select w).ToList();
                                foreach (DataRow filaitem in filasencontradas)
                                    cantidadrelacionada += decimal.Parse(filaitem["Cantidad"].ToString());
                            }
                            // Quantities already stored for this document number and lot are
                            // subtracted from the amount counted against the lot before its
                            // balance is compared.
                            dtFacturacion_Temp = clsSalidas.SeleccionarDetalleLote(txtNumero.Text, dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), dtSaldoLote.Rows[fila]["Lote"].ToString());
                            for (int j = 0; j < dtFacturacion_Temp.Rows.Count; j++)
                            {
                                cantidadrelacionada -= decimal.Parse(dtFacturacion_Temp.Rows[j]["Cantidad"].ToString());
                            }

                            // Lots with exactly zero left are skipped. Both branches below assign
                            // the lot and set cantidad to 0, so the first lot whose remaining
                            // amount is not zero is the one written to the row.
                            if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - cantidadrelacionada == 0)
                                continue;

                            if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - cantidadrelacionada < cantidad)
                            {
                                Fila["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                cantidad -= cantidad;
                            }
                            else if (cantidad > 0)
                            {
                                Fila["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                cantidad -= cantidad;
                            }
                        }
                    }
                }

                // Only new rows get an ID and are added; an edited row is already in the table and
                // was changed in place.
                if (LecturaItems_ID == "")
                {                   
                    Fila["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtDetalle.Rows.Add(Fila);                    
                }

                grdDetalle.DataSource = dtDetalle;

                // The grid's focus moves to the row just written, on its Cantidad column, so the
                // quantity can be edited next.
                int rowhandled = vwDetalle.LocateByValue("ID", Fila["ID"].ToString());
                vwDetalle.FocusedRowHandle = vwDetalle.GetRowHandle(rowhandled);
                vwDetalle.FocusedColumn = vwDetalle.Columns["Cantidad"];

                // The entry controls are cleared first, then the description and the unit price
                // (currency format of the current culture) are shown for the item just added.
                LimpiarControlesDetalle();
                LimpiarControlesColumnas();

                lblDescripcionRef.Text = Fila["Descripcion"].ToString();
                txtComodin.Text = decimal.Parse(Fila["Valor"].ToString().Trim()).ToString("c2");
                lblComodin.Text = "Valor Unitario";


                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();
                // PostEditor and UpdateCurrentRow push any pending cell edit into the focused row
                // before totals are computed.
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();

                // With no document number yet, the first item triggers a save as an on-hold
                // document. Totalizar must run before GuardarFactura so the saved totals include
                // this item.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;

                    Totalizar();
                    if (!GuardarFactura()) return false;
                    
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including the parse errors noted above, is shown in the error form
                // modal to this window, and the method reports false.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                // The save guard is released on every exit path, and the working tables are
                // disposed.
                guardaractivado = false;
                dtCliente.Dispose();
                dtInfoReferencia.Dispose();
                dtDetalleLotes.Dispose();
                dtSaldoLote.Dispose();
                dtFacturacion_Temp.Dispose();
                dtDetalle.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the grid rows of one reference so pCantidad is spread across lot balances. When
        /// the lot query returns no rows, the grid is reassigned unchanged. Otherwise every
        /// existing row of the reference is deleted from storage and from the grid, then new rows
        /// are added lot by lot. Example with pCantidad 10 and lots A 4, B 3, C 8: rows A 4, B 3, C
        /// 3. With only A 4 and B 3, a third row of 3 with an empty lot takes the rest.
        /// </summary>
        private void ActualizarCantidades(string pID
            , string pNumero
            , string pIdReferencia
            , string pDescripcion
            , decimal pCantidad
            , decimal pValor
            , decimal pIVA
            , decimal pImpoconsumo
            , decimal pibua
            , decimal picui
            , decimal pDescuento
            , string ptipo, string pmetodolote, decimal pipc)
        {
            DataTable dtDetalle = new DataTable();
            DataTable dtSaldoLotes = new DataTable();
            try
            {
                dtDetalle = (DataTable)grdDetalle.DataSource;

                // The lot query is filtered by the login month, the form's warehouse and the
                // method passed in, and its row order decides which lots are used first.
                dtSaldoLotes = clsSaldosBodega.SeleccionarInventarioBodegaLotes(pIdReferencia, drarolorLogin.Mes, IdBodega, pmetodolote);

                if (dtSaldoLotes.Rows.Count > 0)
                {                    
                    var filasencontradas = (from w in dtDetalle.AsEnumerable()
                                        where w.Field<string>("IdReferencia") == pIdReferencia
                                        select w).ToList();
                    foreach (DataRow fila in filasencontradas)
                    {
                        // Each row is deleted from the stored document before it leaves the grid,
                        // so storage and grid drop the same rows.
                        clsFacturacion.EliminarProducto(fila["ID"].ToString(), txtNumero.Text, fila["IdReferencia"].ToString());
                        dtDetalle.Rows.Remove(fila);
                    }
                    // Marks the remaining rows as unchanged after the removals.
                    dtDetalle.AcceptChanges();

                    for (int fila = 0; fila < dtSaldoLotes.Rows.Count; fila++)
                    {
                        var cantidadrelacionada = decimal.Zero;
                        if (dtDetalle.Rows.Count > 0)
                        {
                            // Counts the amount of this reference already placed in the current
                            // lot, so its Saldo is not used twice.
                            var filasencontradas2 = (from w in dtDetalle.AsEnumerable()
                                                where w.Field<string>("IdReferencia") == pIdReferencia
                                              && w.Field<string>("lote") == dtSaldoLotes.Rows[fila]["Lote"].ToString()
                                                select w).ToList();
                            foreach (DataRow filaitem in filasencontradas2)
                                cantidadrelacionada += decimal.Parse(filaitem["Cantidad"].ToString());
                        }

                        var cantidadconsaldo = decimal.Parse(dtSaldoLotes.Rows[fila]["Saldo"].ToString());
                        cantidadconsaldo -= cantidadrelacionada;
                        // A lot with nothing left adds no row.
                        if (cantidadconsaldo == 0)
                            continue;

                        
                        // When the lot holds less than what is still needed, it gets a row for its
                        // remaining amount, and pCantidad is reduced by the lot's full Saldo
                        // column.
                        if (cantidadconsaldo < pCantidad)
                        {
                            if (pCantidad > 0)
                            {
                                DataRow Fila2 = dtDetalle.NewRow();
                                Fila2["Numero"] = pNumero;
                                Fila2["IdReferencia"] = pIdReferencia;
                                Fila2["Descripcion"] = pDescripcion;
                                Fila2["lote"] = dtSaldoLotes.Rows[fila]["Lote"].ToString();
                                Fila2["Cantidad"] = cantidadconsaldo;
                                Fila2["Valor"] = pValor;
                                Fila2["impoconsumo"] = pImpoconsumo;
                                Fila2["IVA"] = pIVA;
                                Fila2["Descuento"] = pDescuento;
                                Fila2["oculto"] = 0;
                                Fila2["tipo"] = ptipo;
                                Fila2["ipc"] = pipc;
                                Fila2["ibua"] = pibua;
                                Fila2["icui"] = picui;
                                // Cost and warehouse are looked up again for each row created, and
                                // the row ID is "_" plus 10 hex characters.
                                Fila2["costo"] = clsReferencias.SeleccionarCostoReal(pIdReferencia);
                                Fila2["idbodega"] = clsReferencias.SeleccionarBodega(pIdReferencia);
                                Fila2["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 10);

                                dtDetalle.Rows.Add(Fila2);
                                pCantidad -= decimal.Parse(dtSaldoLotes.Rows[fila]["Saldo"].ToString());
                            }
                        }
                        else if (pCantidad > 0)
                        {
                            DataRow Fila2 = dtDetalle.NewRow();
                            Fila2["Numero"] = pNumero;
                            Fila2["IdReferencia"] = pIdReferencia;
                            Fila2["Descripcion"] = pDescripcion;
                            Fila2["lote"] = dtSaldoLotes.Rows[fila]["Lote"].ToString();
                            Fila2["Cantidad"] = pCantidad;
                            Fila2["Valor"] = pValor;
                            Fila2["impoconsumo"] = pImpoconsumo;
                            Fila2["IVA"] = pIVA;
                            Fila2["Descuento"] = pDescuento;
                            Fila2["oculto"] = 0;
                            Fila2["tipo"] = ptipo;
                            Fila2["ipc"] = pipc;
                            Fila2["ibua"] = pibua;
                            Fila2["icui"] = picui;
                            Fila2["costo"] = clsReferencias.SeleccionarCostoReal(pIdReferencia);
                            Fila2["idbodega"] = clsReferencias.SeleccionarBodega(pIdReferencia);
                            Fila2["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 10);

                            dtDetalle.Rows.Add(Fila2);
                            pCantidad -= pCantidad;
                        }
                    }

                    // Quantity left over after all lots goes into one row with an empty lot. This
                    // row also sets Anulado to 0.
                    if (pCantidad > 0)
                    {
                        DataRow Fila2 = dtDetalle.NewRow();
                        Fila2["Numero"] = pNumero;
                        Fila2["IdReferencia"] = pIdReferencia;
                        Fila2["Descripcion"] = pDescripcion;
                        Fila2["lote"] = "";
                        Fila2["Cantidad"] = pCantidad;
                        Fila2["Valor"] = pValor;
                        Fila2["impoconsumo"] = pImpoconsumo;
                        Fila2["IVA"] = pIVA;
                        Fila2["Descuento"] = pDescuento;
                        Fila2["Anulado"] = 0;
                        Fila2["oculto"] = 0;
                        Fila2["tipo"] = ptipo;
                        Fila2["ipc"] = pipc;
                        Fila2["ibua"] = pibua;
                        Fila2["icui"] = picui;
                        Fila2["costo"] = clsReferencias.SeleccionarCostoReal(pIdReferencia);
                        Fila2["idbodega"] = clsReferencias.SeleccionarBodega(pIdReferencia);
                        Fila2["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 10);

                        dtDetalle.Rows.Add(Fila2);
                        pCantidad -= pCantidad;
                    }
                }
                grdDetalle.DataSource = dtDetalle;                                 
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Deletes the focused detail row after a yes/no confirmation, then refreshes the totals.
        /// Rows of a reference that does not use lots, or all rows when lots are off globally
        /// ("NO"), are removed one at a time. For a lot-split reference, confirming on the first of
        /// its rows deletes all of them, confirming on the last deletes only that one, and a row in
        /// the middle is left in place.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {                
                System.Data.DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

                // No focused data row (an empty grid or a group row) means nothing to delete.
                if (dr == null) return;

                if (MessageBox.Show(string.Format("¿Está seguro de eliminar el registro {0} ?", dr["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                
                DataTable dtDetalle = grdDetalle.DataSource as DataTable;

                if (drarolorLogin.ManejaLotes == "NO")
                {
                    SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                    dtDetalle.Rows.Remove(dr);
                    dtDetalle.AcceptChanges();
                }
                else
                {
                    if (!clsReferencias.ManejaLotes(dr["IdReferencia"].ToString()))
                    {
                        clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                        dtDetalle.Rows.Remove(dr);
                        dtDetalle.AcceptChanges();
                    }
                    else
                    {
                        var filasencontradas = (from w in dtDetalle.AsEnumerable()
                                        where w.Field<string>("IdReferencia") == dr["IdReferencia"].ToString()
                                        select w).ToList();

                        // The position is taken within this reference's rows in table order, not
                        // within the whole grid. A reference with a single row is at 0 and that
                        // row is deleted.
                        var existeregistro = filasencontradas.IndexOf(dr);
                        if (existeregistro == 0)
                        {
                            foreach (DataRow fila in filasencontradas)
                            {
                                clsFacturacion.EliminarProducto(fila["ID"].ToString(), txtNumero.Text, fila["IdReferencia"].ToString());
                                dtDetalle.Rows.Remove(fila);
                            }
                        }
                        else
                        {
                            if ((filasencontradas.Count - 1) == existeregistro)
                            {
                                clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                                dtDetalle.Rows.Remove(dr);
                            }
                        }
                        dtDetalle.AcceptChanges();
                    }
                }

                // Once the grid is empty, the item display resets and the document-wide discount
                // goes back to 0, so a new sale does not inherit it.
                if (((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    lblDescripcionRef.Text = "";
                    txtComodin.Text = "";
                    lblComodin.Text = "Valor Unitario";
                    Totales_PorcDescuento = 0;
                }

                Totalizar();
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
        /// Saves the current sale as an on-hold document. guardaractivado makes a second click
        /// ignored while a save is under way, and it is cleared in finally even when saving fails
        /// or throws. Totalizar runs first so the saved totals are current.
        /// </summary>
        private void btnPreFactura_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;
                chkespera.Checked = true;
                Totalizar();
                if (!GuardarFactura()) return;                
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
                guardaractivado = false;
            }
        }

        /// <summary>
        /// Records in ControlFoco that the reference code box is the input with focus.
        /// </summary>
        private void txtCodigoRef_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdReferencia";
        }
    }
}
