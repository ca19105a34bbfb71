/*
 * Adds products to the point-of-sale invoice on this form and saves the invoice at several points.
 * CargarInfoReferencia resolves the typed code, rejects missing, inactive or sold-out products,
 * and picks a price from the customer's list, a happy-hour list and a per-customer price. It then
 * opens the price-edit fields or writes the line and its components into the table bound to
 * grdDetalle. The click handlers share the guardaractivado flag with it: each sets the flag before
 * saving and clears it in finally. chkespera chooses between saving on hold and final totalizing,
 * and Totalizar runs before every GuardarFactura call here.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using SELRAZO;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using SELRAZO.ReglasNegocio;
using DPFP;
using DPFP.Capture;
using System.Windows.Forms;
using BarcodeLib;
using Spire.Pdf;
using System.Media;
using Newtonsoft.Json;
using RawPrint;
using System.Net.Http;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosCarniceria : Form
    {
        /// <summary>
        /// Looks up the typed code or barcode, checks that the product exists, is active and is in
        /// stock, and picks its price. It then adds the product line and, to a new line, its
        /// mandatory components and the optional components the user picks to the detail grid
        /// (an edited line keeps its own). Returns true when the line was added or when the
        /// price-edit fields were opened, and false on a rejection, a failed save or an exception.
        /// </summary>
        public bool CargarInfoReferencia()
        {
            DataTable dtMaestro = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtDetalleTmp = new DataTable();
            DataRow newRow;
            // Starts as an empty table, so for an edited line, which skips the component queries,
            // both component loops below run zero times.
            DataTable dtResultado = new DataTable();
            string DiaSemana;
            TimeSpan HoraInicio;
            TimeSpan HoraFin;
            TimeSpan HoraActual;
            decimal gvalorcliente;
            DataTable dtCaracteristicasProductos = new DataTable();
            string gIdRegistro;
            string gIdReferencia;

            // Any exception from the lookups, the parsing or a save goes to the catch, which shows
            // frmErrores and returns false; finally runs on every return path, the early ones
            // included.
            try
            {
                // Several rows mean the code or barcode is ambiguous, and a single row is the
                // product; the checks below read only row 0.
                dtMaestro = clsReferencias.SeleccionarFacturacionPOS(txtCodigoRef.Text);

                // The code chosen in the barcode dialog replaces the typed text and is looked up
                // again with SeleccionarFacturacion, not the POS query, so that row feeds
                // everything that follows.
                if (dtMaestro.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras frmcodigo = new drarolorReferenciasCodigoBarras(txtCodigoRef.Text, drarolorReferenciasCodigoBarras.Tipo.codigobarras);

                    frmcodigo.StartPosition = FormStartPosition.CenterScreen;
                    frmcodigo.ShowDialog();

                    txtCodigoRef.Text = frmcodigo.CodigoRetornado;
                    dtMaestro = clsReferencias.SeleccionarFacturacion(txtCodigoRef.Text);
                    frmcodigo.Dispose();
                }

                // The typed text is saved before LimpiarControlesDetalle and put back afterwards,
                // so the user can correct the code where they typed it.
                if (dtMaestro.Rows.Count == 0)
                {
                    gIdReferencia = txtCodigoRef.Text;

                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = gIdReferencia;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // A boolean column converts to "True" or "False", so only an explicit false
                // rejects the product; an empty Estado lets it through.
                if (dtMaestro.Rows[0]["Estado"].ToString() == "False")
                {
                    txtCodigoRef.Text = dtMaestro.Rows[0]["IdReferencia"].ToString();
                    gIdReferencia = txtCodigoRef.Text;

                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = gIdReferencia;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // An empty productoagotado counts as not sold out; bool.Parse accepts "True" or
                // "False" in any letter case and throws on other text.
                if (bool.Parse(dtMaestro.Rows[0]["productoagotado"].ToString() == "" ? "false" : dtMaestro.Rows[0]["productoagotado"].ToString()) == true)
                {
                    txtCodigoRef.Text = dtMaestro.Rows[0]["IdReferencia"].ToString();
                    gIdReferencia = txtCodigoRef.Text;

                    MessageBox.Show("El producto seleccionado se encuentra agotado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = gIdReferencia;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // The customer's billing row is read only to find its price list in ListaPrecio.
                dtDetalle = clsClientes.SeleccionarFacturador(txtIdCliente.Text);

                txtCodigoRef.Text = dtMaestro.Rows[0]["IdReferencia"].ToString();
                LecturaItems_DescripcionRef = dtMaestro.Rows[0]["Referencia"].ToString().TrimStart().TrimEnd();
                // A scanned product always starts with a quantity of 1; the price-edit path below
                // also shows 1.
                LecturaItems_CantidadRef = decimal.Parse("1");
                LecturaItems_EsServicio = bool.Parse(dtMaestro.Rows[0]["tipo"].ToString() == "" ? "false" : dtMaestro.Rows[0]["tipo"].ToString());
                // Empty tax fields (IVA, impoconsumo, IPC, ICUI, IBUA) default to 0. Descuento and
                // costoreal have no default, so an empty value there makes decimal.Parse throw and
                // the catch ends the load.
                LecturaItems_IVA = dtMaestro.Rows[0]["IVA"].ToString() == "" ? decimal.Parse("0") : decimal.Parse(dtMaestro.Rows[0]["IVA"].ToString());
                // Writing "0" back into the row keeps later reads of impoconsumo numeric.
                if (dtMaestro.Rows[0]["impoconsumo"].ToString() == "") dtMaestro.Rows[0]["impoconsumo"] = "0";
                LecturaItems_Impoconsumo = decimal.Parse(dtMaestro.Rows[0]["impoconsumo"].ToString());
                LecturaItems_DescuentoRef = decimal.Parse(dtMaestro.Rows[0]["Descuento"].ToString());
                LecturaItems_Costo = decimal.Parse(dtMaestro.Rows[0]["costoreal"].ToString());
                LecturaItems_IdBodega = dtMaestro.Rows[0]["idbodega"].ToString();
                LecturaItems_IPC = dtMaestro.Rows[0]["ipc"].ToString() == "" ? decimal.Parse("0") : decimal.Parse(dtMaestro.Rows[0]["ipc"].ToString());
                LecturaItems_ICUI = decimal.Parse(dtMaestro.Rows[0]["icui"].ToString() == "" ? "0" : dtMaestro.Rows[0]["icui"].ToString());
                LecturaItems_IBUA = decimal.Parse(dtMaestro.Rows[0]["ibua"].ToString() == "" ? "0" : dtMaestro.Rows[0]["ibua"].ToString());

                // IVA and consumption tax never both apply to a line: IVA 19 with impoconsumo 8
                // gives IVA 0 and impoconsumo 8.
                if (LecturaItems_Impoconsumo > 0) LecturaItems_IVA = decimal.Parse("0");

                // The price column is "PrecioVenta" plus a list number. A customer list other than
                // "1" picks that column, so "3" gives PrecioVenta3. An empty list, list "1" or no
                // customer row falls back to the form's IdListaPrecios, so list "1" does not force
                // PrecioVenta1.
                if (dtDetalle.Rows.Count > 0)
                {
                    if ((dtDetalle.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtDetalle.Rows[0]["ListaPrecio"].ToString()) != "1")
                        LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + (dtDetalle.Rows[0]["ListaPrecio"].ToString() == "" ? IdListaPrecios : dtDetalle.Rows[0]["ListaPrecio"].ToString())].ToString());
                    else
                        LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());
                }
                else
                    LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());

                //HORA_FELIZ
                DiaSemana = DateTime.Now.ToString("dddd", dateTimeFormats);

                // Empty start or end times become 00:00. The window is inclusive at both ends and
                // needs start <= end: 15:00 to 17:00 matches at 16:30, but 22:00 to 02:00 never
                // matches.
                HoraInicio = DateTime.Parse(dtMaestro.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dtMaestro.Rows[0]["horainicio"].ToString()).TimeOfDay;
                HoraFin = DateTime.Parse(dtMaestro.Rows[0]["horafin"].ToString() == "" ? "00:00" : dtMaestro.Rows[0]["horafin"].ToString()).TimeOfDay;

                // The current time of day is read once, so every day branch compares the same
                // instant.
                HoraActual = DateTime.Now.TimeOfDay;

                // Only Spanish day names produced through dateTimeFormats match a case. Any other
                // name hits default and leaves the price chosen above.
                switch (DiaSemana.ToLower())
                {
                    // Each day case has the same steps: the product's flag column for that day
                    // must be non-empty and true, and the current time must fall in the window
                    // before the happy-hour list replaces the price.
                    case "lunes":
                        if (dtMaestro.Rows[0]["lunes"].ToString() != "")
                        {
                            if (bool.Parse(dtMaestro.Rows[0]["lunes"].ToString()) == true)
                            {
                                if (HoraActual >= HoraInicio && HoraActual <= HoraFin)
                                {
                                    int HoraFelizPrecio = dtMaestro.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtMaestro.Rows[0]["listapreciohorafeliz"].ToString());

                                    // Only lists 1 to 4 change the price. For example,
                                    // listapreciohorafeliz 2 during the window gives PrecioVenta2,
                                    // while 0, an empty value or 5 keeps the current price.
                                    switch (HoraFelizPrecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + HoraFelizPrecio.ToString()].ToString());
                                            break;
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        break;
                    case "martes":
                        if (dtMaestro.Rows[0]["martes"].ToString() != "")
                        {
                            if (bool.Parse(dtMaestro.Rows[0]["martes"].ToString()) == true)
                            {
                                if (HoraActual >= HoraInicio && HoraActual <= HoraFin)
                                {
                                    int HoraFelizPrecio = dtMaestro.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtMaestro.Rows[0]["listapreciohorafeliz"].ToString());

                                    switch (HoraFelizPrecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + HoraFelizPrecio.ToString()].ToString());
                                            break;
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        break;
                    // The accented and unaccented spellings both read the unaccented "miercoles"
                    // column.
                    case "miércoles":
                    case "miercoles":
                        if (dtMaestro.Rows[0]["miercoles"].ToString() != "")
                        {
                            if (bool.Parse(dtMaestro.Rows[0]["miercoles"].ToString()) == true)
                            {
                                if (HoraActual >= HoraInicio && HoraActual <= HoraFin)
                                {
                                    int HoraFelizPrecio = dtMaestro.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtMaestro.Rows[0]["listapreciohorafeliz"].ToString());

                                    switch (HoraFelizPrecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + HoraFelizPrecio.ToString()].ToString());
                                            break;
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        break;
                    case "jueves":
                        if (dtMaestro.Rows[0]["jueves"].ToString() != "")
                        {
                            if (bool.Parse(dtMaestro.Rows[0]["jueves"].ToString()) == true)
                            {
                                if (HoraActual >= HoraInicio && HoraActual <= HoraFin)
                                {
                                    int HoraFelizPrecio = dtMaestro.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtMaestro.Rows[0]["listapreciohorafeliz"].ToString());

                                    switch (HoraFelizPrecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + HoraFelizPrecio.ToString()].ToString());
                                            break;
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        break;
                    case "viernes":
                        if (dtMaestro.Rows[0]["viernes"].ToString() != "")
                        {
                            if (bool.Parse(dtMaestro.Rows[0]["viernes"].ToString()) == true)
                            {
                                if (HoraActual >= HoraInicio && HoraActual <= HoraFin)
                                {
                                    int HoraFelizPrecio = dtMaestro.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtMaestro.Rows[0]["listapreciohorafeliz"].ToString());

                                    switch (HoraFelizPrecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + HoraFelizPrecio.ToString()].ToString());
                                            break;
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        break;
                    // The accented and unaccented spellings both read the unaccented "sabado"
                    // column.
                    case "sábado":
                    case "sabado":
                        if (dtMaestro.Rows[0]["sabado"].ToString() != "")
                        {
                            if (bool.Parse(dtMaestro.Rows[0]["sabado"].ToString()) == true)
                            {
                                if (HoraActual >= HoraInicio && HoraActual <= HoraFin)
                                {
                                    int HoraFelizPrecio = dtMaestro.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtMaestro.Rows[0]["listapreciohorafeliz"].ToString());

                                    switch (HoraFelizPrecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + HoraFelizPrecio.ToString()].ToString());
                                            break;
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        break;
                    case "domingo":
                        if (dtMaestro.Rows[0]["domingo"].ToString() != "")
                        {
                            if (bool.Parse(dtMaestro.Rows[0]["domingo"].ToString()) == true)
                            {
                                if (HoraActual >= HoraInicio && HoraActual <= HoraFin)
                                {
                                    int HoraFelizPrecio = dtMaestro.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtMaestro.Rows[0]["listapreciohorafeliz"].ToString());

                                    switch (HoraFelizPrecio)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            LecturaItems_Valor = decimal.Parse(dtMaestro.Rows[0]["PrecioVenta" + HoraFelizPrecio.ToString()].ToString());
                                            break;
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        break;
                    // An unmatched day name applies no happy-hour price.
                    default:
                        break;
                }

                //FIN_HORA_FELIZ

                gvalorcliente = clsReferenciasListasPrecios.SeleccionarPrecioLista(txtIdCliente.Text, dtMaestro.Rows[0]["IdReferencia"].ToString());
                // A positive per-customer price overrides both the list price and the happy-hour
                // price; zero means the customer has no own price.
                if (gvalorcliente > 0)
                {
                    LecturaItems_Valor = gvalorcliente;
                }

                // For a product whose price may be edited, nothing is written to the grid here.
                // The edit fields are filled with quantity 1, the description and the chosen
                // price, and the method returns true with the LecturaItems_ values still set.
                if (dtMaestro.Rows[0]["modificaprecio"].ToString() != "" && bool.Parse(dtMaestro.Rows[0]["modificaprecio"].ToString()) == true)
                {
                    txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                    txtDescripcion_Modifica_Ref.Text = LecturaItems_DescripcionRef;
                    txtValor_Modifica_Ref.EditValue = LecturaItems_Valor;

                    txtCantidad_Modifica_Ref.Focus();
                    txtCantidad_Modifica_Ref.SelectAll();
                    return true;
                }

                // The grid must be bound to a DataTable; rows are added to that table, not to the
                // grid.
                dtDetalleTmp = (DataTable)grdDetalle.DataSource;

                // An empty LecturaItems_ID adds a new row; otherwise the row with that ID is
                // edited in place, and Select()[0] throws when no row has it.
                if (LecturaItems_ID.Trim() == "")
                    newRow = dtDetalleTmp.NewRow();
                else
                    newRow = dtDetalleTmp.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                // These fields are written to both a new row and an edited row, so an edit
                // restores the catalog price, taxes and quantity 1.
                newRow["IdReferencia"] = txtCodigoRef.Text;
                newRow["Descripcion"] = LecturaItems_DescripcionRef;
                newRow["Cantidad"] = LecturaItems_CantidadRef;
                newRow["Valor"] = LecturaItems_Valor;
                newRow["impoconsumo"] = LecturaItems_Impoconsumo;
                newRow["IVA"] = LecturaItems_IVA;
                // Every line written here, the main line and each component, starts with estado
                // "0".
                newRow["estado"] = "0";
                newRow["tipo"] = LecturaItems_EsServicio;
                newRow["costo"] = LecturaItems_Costo;
                newRow["ipc"] = LecturaItems_IPC;
                newRow["icui"] = LecturaItems_ICUI;
                newRow["ibua"] = LecturaItems_IBUA;
                newRow["idbodega"] = LecturaItems_IdBodega;

                // The registration id is "_" plus the first 15 hex characters of a GUID. The main
                // line and every component added below share it, which ties them together as one
                // group. An edited line keeps its own, so the components it already has stay
                // linked to it.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                gIdRegistro = esNuevo ? "_" + Guid.NewGuid().ToString("N").Substring(0, 15) : newRow["idregistro"].ToString();

                newRow["idregistro"] = gIdRegistro;
                LecturaItems_IdRegistro = gIdRegistro;

                // A form-wide discount percentage, when non-zero, replaces the product's own
                // discount; with Totales_PorcDescuento 10 and a product discount of 5 the line
                // gets 10.
                if (Totales_PorcDescuento != 0)
                    newRow["Descuento"] = Totales_PorcDescuento;
                else
                    newRow["Descuento"] = LecturaItems_DescuentoRef;

                // Only a new row gets its own ID, which differs from its idregistro, and is
                // appended; an edited row is already in the table.
                if (LecturaItems_ID == "")
                {
                    newRow["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtDetalleTmp.Rows.Add(newRow);
                }


                grdDetalle.DataSource = dtDetalleTmp;

                // The code and description are captured before LimpiarControlesDetalle clears the
                // inputs, because the component queries and dialogs below still need them.
                int gindexrow = grdDetalle.CurrentCell.RowIndex;
                gIdReferencia = txtCodigoRef.Text;
                string gDescripcion = LecturaItems_DescripcionRef;

                LimpiarControlesDetalle();
                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();

                // An invoice without a number is first totaled and saved on hold; the
                // optional-component and characteristics dialogs below receive txtNumero.Text. If
                // that save fails, the method returns false with the line already in the grid.
                if (txtNumero.Text == "")
                {

                    chkespera.Checked = true;
                    Totalizar();

                    if (!GuardarFactura())
                    {
                        return false;
                    }
                }

                // Mandatory components are added, to a new line only (an edited line already has
                // them), as hidden, non-printing lines with zero discount. Their price and tax come
                // from the component query, and ICUI, IBUA and IPC are looked up per component.
                if (esNuevo) dtResultado = clsReferencias.ConsultarObligatorios(gIdReferencia);

                // Each mandatory component row becomes its own grid line with a fresh ID.
                for (int t = 0; t < dtResultado.Rows.Count; t++)
                {
                    newRow = dtDetalleTmp.NewRow();

                    newRow["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    newRow["IdReferencia"] = dtResultado.Rows[t]["idcomponente"].ToString();
                    newRow["Descripcion"] = dtResultado.Rows[t]["componente"].ToString();
                    newRow["Cantidad"] = decimal.Parse(dtResultado.Rows[t]["cantidad"].ToString());
                    newRow["Valor"] = decimal.Parse(dtResultado.Rows[t]["valor"].ToString());
                    newRow["icui"] = clsReferencias.SeleccionarICUI(dtResultado.Rows[t]["idcomponente"].ToString());
                    newRow["ibua"] = clsReferencias.SeleccionarIBUA(dtResultado.Rows[t]["idcomponente"].ToString());
                    newRow["ipc"] = clsReferencias.SeleccionarIPC(dtResultado.Rows[t]["idcomponente"].ToString());
                    newRow["impoconsumo"] = decimal.Parse(dtResultado.Rows[t]["impoconsumo"].ToString());
                    newRow["IVA"] = decimal.Parse(dtResultado.Rows[t]["iva"].ToString());
                    // The same tax rule as the main line: a component with consumption tax has its
                    // IVA zeroed.
                    if (decimal.Parse(dtResultado.Rows[t]["impoconsumo"].ToString()) > 0) newRow["IVA"] = decimal.Parse("0");
                    newRow["Descuento"] = decimal.Parse("0");
                    newRow["estado"] = "0";
                    // Components stay in the detail but are hidden and not printed; the shared
                    // idregistro ties them to the main line.
                    newRow["imprimir"] = false;
                    newRow["oculto"] = true;
                    newRow["idregistro"] = gIdRegistro;
                    newRow["costo"] = decimal.Parse(dtResultado.Rows[t]["costoreal"].ToString());
                    newRow["idbodega"] = dtResultado.Rows[t]["idbodega"].ToString();

                    dtDetalleTmp.Rows.Add(newRow);
                }

                grdDetalle.DataSource = dtDetalleTmp;

                // The table is cleared and reset so it can hold the optional-component result, or
                // stay empty for an edited line.
                newRow = null;
                dtResultado.Rows.Clear();
                dtResultado.Columns.Clear();
                dtResultado.Reset();

                // Optional components are offered only for a new line.
                if (esNuevo) dtResultado = clsReferencias.ConsultarOpcionales(gIdReferencia);

                if (dtResultado.Rows.Count > 0)
                {
                    DataTable result = dtResultado.Clone();

                    // Keeping the first row of each nivel gives one dialog per level, in order of
                    // first appearance; rows with nivel 1, 1, 2 open two dialogs. nivel must be an
                    // Int64 column or Field throws, and Count > 0 guards CopyToDataTable, which
                    // throws on an empty set.
                    result = (from r in dtResultado.AsEnumerable()
                              group r by r.Field<Int64>("nivel") into g
                              select g.First()).CopyToDataTable();

                    for (int j = 0; j < result.Rows.Count; j++)
                    {
                        // The dialog gets the invoice number, the main product, its idregistro,
                        // quantity 1 and the level, so what the user picks is linked to this line.
                        drarolorReferenciasArticulos frmReferencias = new drarolorReferenciasArticulos(txtNumero.Text, gIdReferencia, gDescripcion, gIdRegistro, 1, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(result.Rows[j]["nivel"].ToString()));

                        frmReferencias.StartPosition = FormStartPosition.CenterScreen;
                        frmReferencias.ShowDialog();

                        // A cancelled level adds nothing and moves on to the next level.
                        if (frmReferencias.gcancelar)
                        {
                            continue;
                        }

                        if (dtResultado != null)
                        {
                            dtResultado.Rows.Clear();
                            dtResultado.Columns.Clear();
                        }
                        // The dialog's own result table replaces the one used so far; a null
                        // result adds no rows.
                        dtResultado = frmReferencias.dtResultado;

                        // Picked optional components get the same hidden, non-printing,
                        // zero-discount mapping and idregistro as the mandatory ones.
                        if (dtResultado != null)
                        {
                            for (int t = 0; t < dtResultado.Rows.Count; t++)
                            {
                                newRow = dtDetalleTmp.NewRow();

                                newRow["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                newRow["IdReferencia"] = dtResultado.Rows[t]["idcomponente"].ToString();
                                newRow["Descripcion"] = dtResultado.Rows[t]["componente"].ToString();
                                newRow["Cantidad"] = decimal.Parse(dtResultado.Rows[t]["cantidad"].ToString());
                                newRow["Valor"] = decimal.Parse(dtResultado.Rows[t]["valor"].ToString());
                                newRow["icui"] = clsReferencias.SeleccionarICUI(dtResultado.Rows[t]["idcomponente"].ToString());
                                newRow["ibua"] = clsReferencias.SeleccionarIBUA(dtResultado.Rows[t]["idcomponente"].ToString());
                                newRow["ipc"] = clsReferencias.SeleccionarIPC(dtResultado.Rows[t]["idcomponente"].ToString());
                                newRow["impoconsumo"] = decimal.Parse(dtResultado.Rows[t]["impoconsumo"].ToString());
                                newRow["IVA"] = decimal.Parse(dtResultado.Rows[t]["iva"].ToString());
                                if (decimal.Parse(dtResultado.Rows[t]["impoconsumo"].ToString()) > 0) newRow["IVA"] = decimal.Parse("0");
                                newRow["Descuento"] = decimal.Parse("0");
                                newRow["estado"] = "0";
                                newRow["imprimir"] = false;
                                newRow["oculto"] = true;
                                newRow["idregistro"] = gIdRegistro;
                                newRow["costo"] = decimal.Parse(dtResultado.Rows[t]["costoreal"].ToString());
                                newRow["idbodega"] = dtResultado.Rows[t]["idbodega"].ToString();

                                dtDetalleTmp.Rows.Add(newRow);
                            }

                            grdDetalle.DataSource = dtDetalleTmp;
                        }

                        frmReferencias.Dispose();
                    }

                    result.Dispose();
                }

                // If another save is already running, the method stops here with false; the line
                // and its components are already in the grid.
                if (guardaractivado) return false;

                guardaractivado = true;

                // The invoice is totaled on hold every time, but saved here only when the product
                // has characteristics.
                chkespera.Checked = true;
                Totalizar();

                // When the product has characteristics, the invoice is saved first and then the
                // characteristics dialog opens for this invoice number and idregistro. A failed
                // save returns false before the dialog.
                dtCaracteristicasProductos = clsReferencias.SeleccionarCaracteristicas(gIdReferencia);

                if (dtCaracteristicasProductos.Rows.Count > 0)
                {
                    if (!GuardarFactura())
                    {
                        return false;
                    }

                    drarolorReferenciasCaracteristicas frmCaracteristicas = new drarolorReferenciasCaracteristicas(gIdReferencia, txtNumero.Text, gIdRegistro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    frmCaracteristicas.StartPosition = FormStartPosition.CenterScreen;
                    frmCaracteristicas.ShowDialog();
                    frmCaracteristicas.Dispose();
                }

                // Selecting and scrolling to the last row leaves the newest line visible, with its
                // Descripcion cell current.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = (grdDetalle.RowCount - 1);
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;

                return true;
            }
            catch (Exception e)
            {
                // The error dialog is modal and owned by this form, so the user must close it
                // before going on.
                frmErrores f = new frmErrores(e);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;
            }
            finally
            {
                // The flag is cleared on every exit, so the next scan or button click can save
                // again.
                guardaractivado = false;

                dtMaestro.Dispose();
                dtDetalle.Dispose();
                dtCaracteristicasProductos.Dispose();
                if (dtResultado != null)
                    dtResultado.Dispose();
                dtDetalleTmp.Dispose();
            }
        }

        /// <summary>
        /// Saves the current invoice as a pre-invoice: it is totaled and saved with chkespera
        /// checked, so it stays on hold.
        /// </summary>
        private void btnPreFactura_Click(object sender, EventArgs e)
        {
            try
            {
                // A click that arrives while a save is running is ignored; finally clears the flag
                // again afterwards.
                if (guardaractivado) return;

                guardaractivado = true;

                chkespera.Checked = true;
                Totalizar();

                // A failed save ends the handler; the finally block still clears the flag.
                if (!GuardarFactura()) return;
            }
            catch (Exception f)
            {
                frmErrores frmError = new frmErrores(f);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

        /// <summary>
        /// Records the entry field as the focused control by setting ControlFoco to "IdReferencia".
        /// </summary>
        private void txtCodigoRef_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdReferencia";
        }

        /// <summary>
        /// Closes the sale: the ticket is saved first, then the invoice is totaled and saved with
        /// chkespera unchecked, taking it off hold.
        /// </summary>
        private void btnTotalizar_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado) return;

                guardaractivado = true;

                // The on-hold state is saved so it can be put back if the final save fails.
                bool gcambia = chkespera.Checked;

                // A failed ticket save stops the handler before any date or state changes.
                if (!GuardarTicket()) return;

                DateTime gfecha = dtmFecha;
                DateTime gfechacreacion = dtmFechaCreacion;

                // An invoice that was on hold is dated now, with its date, creation and due date
                // all set to the current time, before it is saved for good; the earlier date and
                // creation date are kept for a rollback.
                if (chkespera.Checked)
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                }

                // Unchecking chkespera before Totalizar makes the totals and the save below treat
                // the invoice as final, not on hold.
                chkespera.Checked = false;
                Totalizar();

                // On a failed final save the on-hold state, the date and the creation date are put
                // back, so the user can retry.
                if (!GuardarFactura())
                {
                    chkespera.Checked = gcambia;
                    dtmFecha = gfecha;
                    dtmFechaCreacion = gfechacreacion;
                    return;
                }
            }
            catch (Exception f)
            {
                frmErrores frmError = new frmErrores(f);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

        /// <summary>
        /// Removing a line is handled entirely by EliminarRegistro.
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            EliminarRegistro();
        }
    }
}
