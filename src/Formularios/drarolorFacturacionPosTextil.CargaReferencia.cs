/*
 * Adds a product reference to a point-of-sale invoice grid. The reference is typed into
 * txtCodigoRef, and its row is read from clsReferencias and checked for existence, active state
 * and stock. Its price is then chosen from the client's price list, a weekday happy-hour list and
 * a per-client price, and written with its taxes, cost and discount into the grid's DataTable.
 * Mandatory components and user-picked optional components follow, all sharing one group id.
 * Totalizar and GuardarFactura save the invoice around these steps, and the button handlers share
 * the guardaractivado flag with this method so that saves do not overlap.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Formulario con todas las funcionalidades de facturación del producto textil.
    /// </summary>
    public partial class drarolorFacturacionPosTextil : Form
    {
        #region ::Propiedades, Métodos y Funciones::

        /// <summary>
        /// Método que carga la información de la referencia ingresada, sea por código o código de barras.
        /// </summary>
        public bool CargarInfoReferencia()  // Nombre del método: CargarInfoReferencia ----> De retorno boleano
        {
            // All tables start as empty instances so the finally block can dispose them without
            // null checks, even when an exception is thrown before a query result replaces them.
            DataTable dt = new DataTable();
            DataTable dtCliente = new DataTable();
            DataTable dtDetallesA = new DataTable();
            DataTable dtDetalles = new DataTable();
            DataRow row;
            DataTable dtreferencias = new DataTable();
            string hoy;
            TimeSpan HoraInicio, HoraFinal, Ahora;
            decimal valorLista, DesctoMaximo;
            string _RefAnterior;
            int gPosition;
            string IdRef, DescRef, gIndice;
            DataRow rowComponente;
            drarolorReferenciasCodigoBarras f;
            string Reftemp;

            try
            {
                // A code can match several references. When more than one row comes back, a picker
                // dialog lets the user choose one, and that code is queried again through
                // SeleccionarFacturacion.
                dt = clsReferencias.SeleccionarFacturacionPOS(txtCodigoRef.Text);
                if (dt.Rows.Count > 1)  // Verificamos si el resultado retornó más de una referencia
                {
                    f = new drarolorReferenciasCodigoBarras(txtCodigoRef.Text, drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.ShowDialog();

                    // The chosen code is written back into the text box, so every later step and
                    // the row's IdReferencia use it instead of the ambiguous code that was typed.
                    txtCodigoRef.Text = f.CodigoRetornado;
                    dt = clsReferencias.SeleccionarFacturacion(txtCodigoRef.Text);

                    f.Dispose();
                }

                // On no match, the user is warned and the detail inputs are cleared. The typed
                // code is put back and selected so it can be corrected, and false tells the caller
                // nothing was added.
                if (dt.Rows.Count == 0)  // Si la referencia dada no existe ...
                {
                    Reftemp = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = Reftemp;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // The check compares the cell's text with "False", so only a stored false blocks
                // the reference. A DBNull cell gives "" and is treated as active.
                if (dt.Rows[0]["Estado"].ToString() == "False")  // Si la referencia dada es inactiva ...
                {
                    // The stored IdReferencia replaces the typed text, which may have been a
                    // barcode. It is kept across LimpiarControlesDetalle so the box shows the real
                    // code after the warning.
                    txtCodigoRef.Text = dt.Rows[0]["IdReferencia"].ToString();
                    _RefAnterior = txtCodigoRef.Text;

                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();

                    txtCodigoRef.Text = _RefAnterior;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // An empty productoagotado cell counts as not sold out. Any other text goes to
                // bool.Parse, and text that is not "True" or "False" throws into the catch block.
                if (bool.Parse(dt.Rows[0]["productoagotado"].ToString() == "" ? "False" : dt.Rows[0]["productoagotado"].ToString()))  // Si la referencia dada está agotada...
                {
                    txtCodigoRef.Text = dt.Rows[0]["IdReferencia"].ToString();
                    _RefAnterior = txtCodigoRef.Text;

                    MessageBox.Show("El producto seleccionado se encuentra agotado, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();

                    txtCodigoRef.Text = _RefAnterior;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }


                // The client record is used further down only to choose which PrecioVenta column
                // supplies the price.
                dtCliente = clsClientes.SeleccionarFacturador(txtIdCliente.Text);

                // Almacenamos los valores de la selección de la referencia indicada.
                txtCodigoRef.Text = dt.Rows[0]["IdReferencia"].ToString();
                LecturaItems_DescripcionRef = dt.Rows[0]["Referencia"].ToString().TrimStart().TrimEnd();
                // A newly read reference always starts with quantity 1.
                LecturaItems_CantidadRef = decimal.Parse("1");
                // Empty cells become false or 0 before parsing. Non-empty text that does not parse
                // throws into the catch block and the method returns false.
                LecturaItems_EsServicio = bool.Parse(dt.Rows[0]["tipo"].ToString() == "" ? "False" : dt.Rows[0]["tipo"].ToString());
                LecturaItems_IVA = dt.Rows[0]["IVA"].ToString() == "" ? 0 : decimal.Parse(dt.Rows[0]["IVA"].ToString());
                LecturaItems_IPC = dt.Rows[0]["ipc"].ToString() == "" ? 0 : decimal.Parse(dt.Rows[0]["ipc"].ToString());
                LecturaItems_ICUI = decimal.Parse(dt.Rows[0]["icui"].ToString() == "" ? "0" : dt.Rows[0]["icui"].ToString());
                LecturaItems_IBUA = decimal.Parse(dt.Rows[0]["ibua"].ToString() == "" ? "0" : dt.Rows[0]["ibua"].ToString());

                // A blank impoconsumo is written back into the row as "0", so the parse that
                // follows succeeds. This changes dt itself, not only a local value.
                if (dt.Rows[0]["impoconsumo"].ToString() == "")	dt.Rows[0]["impoconsumo"] = "0";  // Este if funciona porque si el campo viene en blanco no lo recibe con el tipo de dato correcto.
                
                LecturaItems_Impoconsumo = decimal.Parse(dt.Rows[0]["impoconsumo"].ToString());
                // Descuento and costoreal are parsed with no empty check, so a blank in either one
                // ends in the error dialog.
                LecturaItems_DescuentoRef = decimal.Parse(dt.Rows[0]["Descuento"].ToString());
                LecturaItems_Costo = decimal.Parse(dt.Rows[0]["costoreal"].ToString());
                LecturaItems_IdBodega = dt.Rows[0]["idbodega"].ToString();


                // Impoconsumo and IVA are never both kept. For example, impoconsumo 8 with IVA 19
                // leaves IVA 0 on the line.
                if (LecturaItems_Impoconsumo > 0)  LecturaItems_IVA = decimal.Parse("0"); // Si la referencia tiene impoconsumo se iguala el IVA a cero.


                if (dtCliente.Rows.Count > 0)  // Para la selección de la lista de precios
                {
                    // When the client exists and its ListaPrecio is neither blank nor "1", the
                    // price comes from that list: ListaPrecio "3" reads column PrecioVenta3. A
                    // blank list, list "1" or a missing client falls back to PrecioVenta plus the
                    // form's IdListaPrecios.
                    if ((dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtCliente.Rows[0]["ListaPrecio"].ToString()) != "1") LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + (dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? IdListaPrecios : dtCliente.Rows[0]["ListaPrecio"].ToString())].ToString());
                    else LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());
                }
                else
                    LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());


                // The day name is formatted with dateTimeFormats, and the switch compares its
                // lowercase form with Spanish names. A day string that matches no case leaves the
                // price unchanged.
                hoy = DateTime.Now.ToString("dddd", dateTimeFormats);

                //Se carga la lista de precios de la hora feliz de acuerdo al día de la semana
                HoraInicio = DateTime.Parse(dt.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dt.Rows[0]["horainicio"].ToString()).TimeOfDay;
                HoraFinal = DateTime.Parse(dt.Rows[0]["horafin"].ToString() == "" ? "00:00" : dt.Rows[0]["horafin"].ToString()).TimeOfDay;
                Ahora = DateTime.Now.TimeOfDay;
                switch (hoy.ToLower())
                {
                    // Each day case follows the same rule. The price changes only when that day's
                    // flag is non-empty and true, the current time falls in the window, and
                    // listapreciohorafeliz is 1 to 4. Then the price comes from PrecioVenta1 to
                    // PrecioVenta4, while 0, blank or any other number keeps the earlier price.
                    case "lunes":
                        if (!(dt.Rows[0]["lunes"].ToString() == ""))
                            if (bool.Parse(dt.Rows[0]["lunes"].ToString()))
                            {
                                if (Ahora >= HoraInicio && Ahora <= HoraFinal)
                                {
                                    int listaprecio = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                                    switch (listaprecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + listaprecio.ToString()].ToString());
                                            break;
                                    }
                                }                                
                            }
                        break;
                    case "martes":
                        if (!(dt.Rows[0]["martes"].ToString() == ""))
                            if (bool.Parse(dt.Rows[0]["martes"].ToString()))
                            {
                                if (Ahora >= HoraInicio && Ahora <= HoraFinal)
                                {
                                    int listaprecio = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                                    switch (listaprecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + listaprecio.ToString()].ToString());
                                            break;
                                    }
                                }
                            }
                        break;
                    // Both accented and unaccented spellings reach the same branch, which reads
                    // the unaccented miercoles column.
                    case "miércoles":
                    case "miercoles":
                        if (!(dt.Rows[0]["miercoles"].ToString() == ""))
                            if (bool.Parse(dt.Rows[0]["miercoles"].ToString()))
                            {
                                if (Ahora >= HoraInicio && Ahora <= HoraFinal)
                                {
                                    int listaprecio = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                                    switch (listaprecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + listaprecio.ToString()].ToString());
                                            break;
                                    }
                                }
                            }
                        break;
                    case "jueves":
                        if (!(dt.Rows[0]["jueves"].ToString() == ""))
                            if (bool.Parse(dt.Rows[0]["jueves"].ToString()))
                            {
                                if (Ahora >= HoraInicio && Ahora <= HoraFinal)
                                {
                                    int listaprecio = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                                    switch (listaprecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + listaprecio.ToString()].ToString());
                                            break;
                                    }
                                }
                            }
                        break;
                    case "viernes":
                        if (!(dt.Rows[0]["viernes"].ToString() == ""))
                            if (bool.Parse(dt.Rows[0]["viernes"].ToString()))
                            {
                                if (Ahora >= HoraInicio && Ahora <= HoraFinal)
                                {
                                    int listaprecio = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                                    switch (listaprecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + listaprecio.ToString()].ToString());
                                            break;
                                    }
                                }
                            }
                        break;
                    // As with Wednesday, both spellings of Saturday read the unaccented sabado
                    // column.
                    case "sábado":
                    case "sabado":
                        if (!(dt.Rows[0]["sabado"].ToString() == ""))
                            if (bool.Parse(dt.Rows[0]["sabado"].ToString()))
                            {
                                if (Ahora >= HoraInicio && Ahora <= HoraFinal)
                                {
                                    int listaprecio = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                                    switch (listaprecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + listaprecio.ToString()].ToString());
                                            break;
                                    }
                                }                                
                            }
                        break;
                    case "domingo":
                        if (!(dt.Rows[0]["domingo"].ToString() == ""))
                            if (bool.Parse(dt.Rows[0]["domingo"].ToString()))
                            {
                                if (Ahora >= HoraInicio && Ahora <= HoraFinal)
                                {
                                    int listaprecio = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                                    switch (listaprecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dt.Rows[0]["PrecioVenta" + listaprecio.ToString()].ToString());
                                            break;
                                    }
                                }                               
                            }
                        break;
                }

                // Para para el caso de un precio de referencia^para determinado cliente
                valorLista = clsReferenciasListasPrecios.SeleccionarPrecioLista(txtIdCliente.Text, dt.Rows[0]["IdReferencia"].ToString());

                // A positive per-client price for this reference overrides the list and happy-hour
                // price chosen above. A result of 0 or less keeps that earlier price.
                if (valorLista > 0)
                {
                    LecturaItems_Valor = valorLista;
                }

                // Verifica si la referencia selccionada en la tabla de referencias tiene el campo modificaprecio en verdadero o falso
                if (!(dt.Rows[0]["modificaprecio"].ToString() == "") && bool.Parse(dt.Rows[0]["modificaprecio"].ToString()))
                {
                    // For references whose price may be edited, the modify panel is filled with
                    // quantity 1, the description and the computed price. The method then returns
                    // true without touching the grid, so the consecutive discount, components and
                    // saves below are skipped on this path.
                    txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                    txtDescripcion_Modifica_Ref.Text = LecturaItems_DescripcionRef;
                    txtValor_Modifica_Ref.EditValue = LecturaItems_Valor;

                    txtCantidad_Modifica_Ref.Focus();
                    txtCantidad_Modifica_Ref.SelectAll();
                    return true;
                }

                // A positive maximum discount for the current consecutive replaces the reference's
                // own discount. It can itself be replaced by the invoice-wide percentage when the
                // row is filled.
                DesctoMaximo = clsConsecutivos.DescuentoConsecutivo(IdConsecutivo);
                if (DesctoMaximo > 0) LecturaItems_DescuentoRef = DesctoMaximo;

                //Selecciona el item de la referencia indicada para modificar o inserta un nuevo registro.
                dtDetalles = (DataTable)grdDetalle.DataSource;
                // An empty LecturaItems_ID means a new line. Otherwise the existing grid row with
                // that ID is edited in place, and no matching row makes the [0] index throw into
                // the catch block.
                if (LecturaItems_ID.Trim() == "") row = dtDetalles.NewRow();
                else row = dtDetalles.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                // Actualiza todos los campos de vista de la fila del grid de facturación de la nueva referencia.
                row["IdReferencia"] = txtCodigoRef.Text;
                row["Descripcion"] = LecturaItems_DescripcionRef;
                row["Cantidad"] = LecturaItems_CantidadRef;
                row["Valor"] = LecturaItems_Valor;
                row["ipc"] = LecturaItems_IPC;
                row["icui"] = LecturaItems_ICUI;
                row["ibua"] = LecturaItems_IBUA;
                row["impoconsumo"] = LecturaItems_Impoconsumo;
                row["IVA"] = LecturaItems_IVA;
                row["estado"] = "0";
                row["tipo"] = LecturaItems_EsServicio;
                row["costo"] = LecturaItems_Costo;
                row["idbodega"] = LecturaItems_IdBodega;
                // The group id is "_" followed by the first 15 hex digits of a new GUID, 16
                // characters in all. It is stored on the main row and on every component row added
                // below, which ties them together as one item.
                gIndice = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);  // Identificador para cada grupo de los items
                row["idregistro"] = gIndice;
                // The same group id is kept in LecturaItems_IdRegistro for use after this method
                // returns.
                LecturaItems_IdRegistro = gIndice;

                // A non-zero invoice-wide discount percentage wins over the per-reference or
                // consecutive discount.
                if (Totales_PorcDescuento != 0) row["Descuento"] = Totales_PorcDescuento;  // Si existe una anulación de % descuento esa prevalece
                else row["Descuento"] = LecturaItems_DescuentoRef;

                // Only new rows get an ID and are appended. An edited row already belongs to
                // dtDetalles.
                if (LecturaItems_ID == "")  // Si el ID del registro a insertar es nuevo generamos una GUID
                {
                    row["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtDetalles.Rows.Add(row);
                }

                // dtDetalles is the grid's own data source table cast back, not a copy, so rows
                // added here change what the grid shows.
                grdDetalle.DataSource = dtDetalles;



                gPosition = grdDetalle.CurrentCell.RowIndex;

                // Guarda la última referencia e información para ir a buscar a la base de datos los componentes
                IdRef = txtCodigoRef.Text;
                // The reference code and description are copied before LimpiarControlesDetalle
                // runs, because the component queries and dialogs below still need them.
                DescRef = LecturaItems_DescripcionRef;

                // Limpia los controles de input de información.
                LimpiarControlesDetalle();

                // Vuelve el foco al cuadro del código de referencia para ingresar una nueva referencia
                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();

                // Verifica que no exista ningún número de factura (aun no está guardada) para que la guarde indirectamente y asigne un número.
                if (txtNumero.Text == "")
                {
                    // An invoice with no number is saved first as waiting (chkespera) after
                    // totalizing, so that txtNumero has a value to pass to the component dialogs.
                    // If the save fails, the method returns false and the row just added stays in
                    // the grid.
                    chkespera.Checked = true;
                    Totalizar();
                    if (!GuardarFactura()) return false;
                }


                // Busca si existen componentes obligatorios y se actualiza la tabla dtDetalles
                dtDetallesA = clsReferencias.ConsultarObligatorios(IdRef);
                // Each mandatory component becomes its own row with a new ID and the parent's
                // group id. It has zero discount, and it is hidden and not printed. Its ipc, icui
                // and ibua are looked up per component code, and IVA is set to zero when
                // impoconsumo is positive, the same rule used for the main line.
                for (int i = 0; i < dtDetallesA.Rows.Count; i++)
                {
                    rowComponente = dtDetalles.NewRow();
                    rowComponente["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    rowComponente["IdReferencia"] = dtDetallesA.Rows[i]["idcomponente"].ToString();
                    rowComponente["Descripcion"] = dtDetallesA.Rows[i]["componente"].ToString();
                    rowComponente["Cantidad"] = decimal.Parse(dtDetallesA.Rows[i]["cantidad"].ToString());
                    rowComponente["Valor"] = decimal.Parse(dtDetallesA.Rows[i]["valor"].ToString());
                    rowComponente["ipc"] = clsReferencias.SeleccionarIPC(dtDetallesA.Rows[i]["idcomponente"].ToString());
                    rowComponente["impoconsumo"] = decimal.Parse(dtDetallesA.Rows[i]["impoconsumo"].ToString());
                    rowComponente["IVA"] = decimal.Parse(dtDetallesA.Rows[i]["iva"].ToString());
                    if (decimal.Parse(dtDetallesA.Rows[i]["impoconsumo"].ToString()) > 0) rowComponente["IVA"] = decimal.Parse("0");
                    rowComponente["Descuento"] = decimal.Parse("0");
                    rowComponente["estado"] = "0";
                    rowComponente["imprimir"] = false;
                    rowComponente["oculto"] = true;
                    rowComponente["idregistro"] = gIndice;
                    rowComponente["icui"] = clsReferencias.SeleccionarICUI(dtDetallesA.Rows[i]["idcomponente"].ToString());
                    rowComponente["ibua"] = clsReferencias.SeleccionarIBUA(dtDetallesA.Rows[i]["idcomponente"].ToString());
                    rowComponente["costo"] = decimal.Parse(dtDetallesA.Rows[i]["costoreal"].ToString());
                    rowComponente["idbodega"] = dtDetallesA.Rows[i]["idbodega"].ToString();
                    dtDetalles.Rows.Add(rowComponente);
                }

                grdDetalle.DataSource = dtDetalles;

                // Liberación de recursos
                rowComponente = null;
                // The mandatory result is emptied of rows and columns and reset before the
                // variable is reused for the optional query.
                dtDetallesA.Rows.Clear();
                dtDetallesA.Columns.Clear();
                dtDetallesA.Reset();

                // Busca si existen componentes opcionales y se actualiza la tabla dtDetalles
                dtDetallesA = clsReferencias.ConsultarOpcionales(IdRef);

                if (dtDetallesA.Rows.Count > 0)
                {
                    // Se crea en un nuevo DataTable los registros que si pertenecen a niveles distintos, es decir, no repetidos.
                    DataTable dtCuenta = dtDetallesA.Clone();
                    // One row is kept for each distinct nivel value, the first one met, so the
                    // user sees one dialog per level. The order follows where each level first
                    // appears, and the Clone above is replaced immediately.
                    dtCuenta = dtDetallesA.AsEnumerable().GroupBy(r => Convert.ToInt32(r["nivel"])).Select(g => g.First()).CopyToDataTable();

                    //Se itera cada respectivo nivel y lo muestra al usuario para que seleccione las opciones que desee
                    for (int i = 0; i < dtCuenta.Rows.Count; i++)
                    {
                        // Each option dialog gets the invoice number, the reference, its
                        // description, the group id and the level. It returns the chosen
                        // components in dtResultado.
                        drarolorReferenciasArticulos fO = new drarolorReferenciasArticulos(txtNumero.Text, IdRef, DescRef, gIndice, 1, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dtCuenta.Rows[i]["nivel"].ToString()));
                        fO.StartPosition = FormStartPosition.CenterScreen;
                        fO.ShowDialog();

                        // A cancelled dialog adds nothing for that level, and the loop goes on to
                        // the next level.
                        if (fO.gcancelar) { }
                        else
                        {
                            // The earlier contents of dtDetallesA are cleared before the variable
                            // is pointed at the dialog's result table.
                            if (dtDetallesA != null)
                            {
                                dtDetallesA.Rows.Clear();
                                dtDetallesA.Columns.Clear();
                            }
                            dtDetallesA = fO.dtResultado;

                            // The chosen options are mapped into grid rows exactly like the
                            // mandatory components: hidden, not printed, zero discount, in the
                            // same group and with the same IVA and impoconsumo rule.
                            if (dtDetallesA != null)
                            {
                                // Actualizando el grid de detalle de facturación de acuerdo a los nuevos componentes seleccionados.
                                for (int j = 0; j < dtDetallesA.Rows.Count; j++)
                                {
                                    rowComponente = dtDetalles.NewRow();
                                    rowComponente["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                    rowComponente["IdReferencia"] = dtDetallesA.Rows[j]["idcomponente"].ToString();
                                    rowComponente["Descripcion"] = dtDetallesA.Rows[j]["componente"].ToString();
                                    rowComponente["Cantidad"] = decimal.Parse(dtDetallesA.Rows[j]["cantidad"].ToString());
                                    rowComponente["Valor"] = decimal.Parse(dtDetallesA.Rows[j]["valor"].ToString());
                                    rowComponente["ipc"] = clsReferencias.SeleccionarIPC(dtDetallesA.Rows[j]["idcomponente"].ToString());
                                    rowComponente["impoconsumo"] = decimal.Parse(dtDetallesA.Rows[j]["impoconsumo"].ToString());
                                    rowComponente["IVA"] = decimal.Parse(dtDetallesA.Rows[j]["iva"].ToString());
                                    if (decimal.Parse(dtDetallesA.Rows[j]["impoconsumo"].ToString()) > 0) rowComponente["IVA"] = decimal.Parse("0");
                                    rowComponente["Descuento"] = decimal.Parse("0");
                                    rowComponente["estado"] = "0";
                                    rowComponente["imprimir"] = false;
                                    rowComponente["oculto"] = true;
                                    rowComponente["idregistro"] = gIndice;
                                    rowComponente["icui"] = clsReferencias.SeleccionarICUI(dtDetallesA.Rows[j]["idcomponente"].ToString());
                                    rowComponente["ibua"] = clsReferencias.SeleccionarIBUA(dtDetallesA.Rows[j]["idcomponente"].ToString());
                                    rowComponente["costo"] = decimal.Parse(dtDetallesA.Rows[j]["costoreal"].ToString());
                                    rowComponente["idbodega"] = dtDetallesA.Rows[j]["idbodega"].ToString();
                                    dtDetalles.Rows.Add(rowComponente);
                                }

                                grdDetalle.DataSource = dtDetalles;
                            }
                            fO.Dispose();
                        }
                    }

                    dtCuenta.Dispose();
                }

                
                // If a save is already flagged as running, the method returns false here, after
                // the rows and components have been added. The finally block then clears the flag.
                if (guardaractivado) return false;

                //Guarda nuevamente la factura con todos los cambios.
                guardaractivado = true;
                // The flag is raised before totalizing so the button handlers return early while
                // this work runs. The finally block lowers it on every exit path.
                chkespera.Checked = true;
                Totalizar();

                
                //Se verifica la existencia de dependencias de una o más características
                dtreferencias = clsReferencias.SeleccionarCaracteristicas(IdRef);
                // When the reference has characteristics, the invoice is saved first so the
                // characteristics dialog receives the current number and group id. A failed save
                // returns false before the dialog opens.
                if (dtreferencias.Rows.Count > 0)
                {

                    if (!GuardarFactura()) return false;
                    drarolorReferenciasCaracteristicas fC = new drarolorReferenciasCaracteristicas(IdRef, txtNumero.Text, gIndice, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    fC.StartPosition = FormStartPosition.CenterScreen;
                    fC.ShowDialog();
                    fC.Dispose();
                }

                // Selecciona el último ítem del grid
                grdDetalle.ClearSelection();
                // The grid scrolls to the last row and its Descripcion cell becomes current and
                // selected, so the newest line is visible.
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;


                return true;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is shown in the error form as a modal dialog,
                // and the caller receives false.
                frmErrores fError = new frmErrores(ex);
                fError.BringToFront();
                fError.ShowDialog(this);
                fError.Dispose();
                return false;
            }
            finally
            {
                // The flag is cleared on every exit, including the early returns for missing,
                // inactive or sold-out references.
                guardaractivado = false;
                dtCliente.Dispose();
                dt.Dispose();
                dtreferencias.Dispose();
                if (dtDetallesA != null) dtDetallesA.Dispose();
                dtDetalles.Dispose();
            }
        }

        /// <summary>
        /// Saves the invoice as waiting after totalizing. The flag stops a second save from
        /// starting while one is running, and the finally block clears it.
        /// </summary>
        private void btnPreFactura_Click(object sender, EventArgs e)  // Guarda la factura
        {
            try
            {
                if (guardaractivado) return;  // En caso que esté guardando la factura actual no...

                guardaractivado = true;
                chkespera.Checked = true;
                Totalizar();

                if (!GuardarFactura()) return;
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

        private void txtCodigoRef_Enter(object sender, EventArgs e)
        {
           // Records that the reference code box has focus, for other code that reads ControlFoco.
           ControlFoco = "IdReferencia";
        }
       
        /// <summary>
        /// Closes the invoice. If GuardarTicket fails, nothing else happens. Otherwise a waiting
        /// invoice gets its date, creation date and due date stamped with the current time, the
        /// waiting mark is cleared, and the invoice is totalized and saved.
        /// </summary>
        private void btnTotalizar_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado) return;  // En caso que esté guardando la factura actual no...
                guardaractivado = true;

                // The waiting state and both dates are captured beforehand so they can be put back
                // if GuardarFactura fails.
                bool espera = chkespera.Checked;
                if (!GuardarTicket()) return;
                DateTime fecha = dtmFecha;
                DateTime creacion = dtmFechaCreacion;

                if (chkespera.Checked)
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                }
               
                chkespera.Checked = false;
                Totalizar();
                if (!GuardarFactura())
                {
                    // After a failed save the waiting checkbox, date and creation date return to
                    // their earlier values.
                    chkespera.Checked = espera;
                    dtmFecha = fecha;
                    dtmFechaCreacion = creacion;                  
                    return;
                }

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

     

        private void btnEliminar_Click(object sender, EventArgs e)
        {
           // Deleting a line is handed entirely to EliminarRegistro.
           EliminarRegistro();
        }
        #endregion
    }
}
