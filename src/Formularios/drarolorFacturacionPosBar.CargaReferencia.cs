/*
 * Reads a typed or scanned reference code, checks it and works out its price, then writes it as a
 * line in the DataTable behind grdDetalle, along with its required and optional component rows. It
 * also handles the pre-invoice, totalize, delete and focus events. CargarInfoReferencia runs in
 * this order: look up the code, let the user pick when a barcode matches several references,
 * reject missing, inactive or sold-out items, price the item, write the row, save a draft if the
 * invoice has no number yet, add the components, then open the features dialog. The LecturaItems_*
 * fields carry the item being read between these steps. The guardaractivado flag is shared with
 * the button handlers: each one returns early while it is set, sets it itself and clears it in
 * finally. Totalizar is always called before GuardarFactura, after chkespera has been set to the
 * state being saved.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;


using DevExpress.XtraPrinting;


using SELRAZO.ReglasNegocio;
using System.Net.Mail;

using System.Drawing.Printing;
using ribiLicencia;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : Form
    {
        /// <summary>
        /// Returns true when the line was added or updated, and also when the editable-price path
        /// has filled the modify controls. Returns false on a validation message, a failed save, an
        /// exception, or when guardaractivado is already set. In that last case the line and its
        /// components are already in the grid.
        /// </summary>
        public bool CargarInfoReferencia()
        {
            /******* Información Referencia */
            DataTable dtReferencias = new DataTable();
            DataTable dtClientes = new DataTable();
            DataTable dtCaracteristicasDefault = new DataTable();
            DataRow drNuevo;
            DataTable dtTemporal = new DataTable();
            DataTable dtTemporal2 = new DataTable();
            DataRow drNuevo2;

            string diadiasemana;
            TimeSpan tsHoraInicio, tsHoraFin, tsHoraTranscurre;
            decimal precioespecial = 0;
            string id, descripcion;

            string parametroconfiguracion, idregistro;

            try
            {
                // Looks up the code typed in txtCodigoRef. Several rows come back when more than
                // one reference shares the same barcode.
                dtReferencias = clsReferencias.SeleccionarFacturacionPOS(txtCodigoRef.Text);

                #region Control seleccion mas de una referencia con el mismo codigo barras
                // With several matches a dialog lets the user pick one. The chosen code is then
                // looked up again with SeleccionarFacturacion. If that lookup finds nothing, the
                // existence check below catches it.
                if (dtReferencias.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras frm = new drarolorReferenciasCodigoBarras(txtCodigoRef.Text, drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();

                    txtCodigoRef.Text = frm.CodigoRetornado;

                    dtReferencias = clsReferencias.SeleccionarFacturacion(txtCodigoRef.Text);

                    frm.Dispose();
                }
                #endregion
                #region Control de existencia referencia
                // On every rejection the code is saved before LimpiarControlesDetalle runs and
                // written back afterwards. It is then focused and selected, so the cashier can
                // overtype it at once.
                if (dtReferencias.Rows.Count == 0)
                {
                    string xcodref = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                    LimpiarControlesDetalle();

                    txtCodigoRef.Text = xcodref;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // Estado is compared as text, so only a value that prints as "False" counts as
                // inactive. An empty (DBNull) value prints as "" and passes as active.
                if (dtReferencias.Rows[0]["Estado"].ToString() == "False")
                {
                    // The inactive and sold-out branches replace the typed code with the
                    // reference's own IdReferencia, so the box shows that code rather than the
                    // barcode.
                    txtCodigoRef.Text = dtReferencias.Rows[0]["IdReferencia"].ToString();

                    string xcodref = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                    LimpiarControlesDetalle();
                    
                    txtCodigoRef.Text = xcodref;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // An empty productoagotado counts as not sold out. Any text that bool.Parse can't
                // read throws and ends in the catch block.
                if (bool.Parse(dtReferencias.Rows[0]["productoagotado"].ToString() == "" ? "False" : dtReferencias.Rows[0]["productoagotado"].ToString()))
                {
                    txtCodigoRef.Text = dtReferencias.Rows[0]["IdReferencia"].ToString();

                    string xcodref = txtCodigoRef.Text;
                    MessageBox.Show("El producto seleccionado se encuentra agotado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    

                    LimpiarControlesDetalle();

                    txtCodigoRef.Text = xcodref;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }
                #endregion
                #region Cargar información cliente
                // Loads the client in txtIdCliente. It is only used below to pick a price list,
                // and when no row comes back the form's default list is used.
                dtClientes = clsClientes.SeleccionarFacturador(txtIdCliente.Text);

                #endregion

                // From here on only the first returned row is used.
                txtCodigoRef.Text = dtReferencias.Rows[0]["IdReferencia"].ToString();
                LecturaItems_DescripcionRef = dtReferencias.Rows[0]["Referencia"].ToString().TrimStart().TrimEnd();
                // A scanned item always starts with quantity 1.
                LecturaItems_CantidadRef = decimal.Parse("1");
                LecturaItems_EsServicio = bool.Parse(dtReferencias.Rows[0]["tipo"].ToString() == "" ? "False" : dtReferencias.Rows[0]["tipo"].ToString());
                LecturaItems_IdBodega = dtReferencias.Rows[0]["idbodega"].ToString().TrimStart().TrimEnd();
                // IVA, ipc, icui and ibua treat an empty value as zero.
                LecturaItems_IVA = (dtReferencias.Rows[0]["IVA"].ToString() == "" ? decimal.Zero : decimal.Parse(dtReferencias.Rows[0]["IVA"].ToString()));
                LecturaItems_IPC = dtReferencias.Rows[0]["ipc"].ToString() == "" ? decimal.Zero : decimal.Parse(dtReferencias.Rows[0]["ipc"].ToString());
                LecturaItems_ICUI = decimal.Parse(dtReferencias.Rows[0]["icui"].ToString() == "" ? "0" : dtReferencias.Rows[0]["icui"].ToString());
                LecturaItems_IBUA = decimal.Parse(dtReferencias.Rows[0]["ibua"].ToString() == "" ? "0" : dtReferencias.Rows[0]["ibua"].ToString());
                
                // An empty impoconsumo is written back into the row as "0", so the parse on the
                // next statement can't fail.
                if (dtReferencias.Rows[0]["impoconsumo"].ToString() == "")
                    dtReferencias.Rows[0]["impoconsumo"] = "0";

                LecturaItems_Impoconsumo = decimal.Parse(dtReferencias.Rows[0]["impoconsumo"].ToString());

                // These two columns have no empty-value guard, so an empty Descuento or costoreal
                // ends in the catch block.
                LecturaItems_DescuentoRef = decimal.Parse(dtReferencias.Rows[0]["Descuento"].ToString());
                LecturaItems_Costo = decimal.Parse(dtReferencias.Rows[0]["costoreal"].ToString());

                // An item that carries impoconsumo gets no IVA on its line. For example,
                // impoconsumo 8 with IVA 19 leaves the line at impoconsumo 8 and IVA 0.
                if (LecturaItems_Impoconsumo > decimal.Zero)
                    LecturaItems_IVA = decimal.Zero;

                // The price column name is "PrecioVenta" plus a list number. A client with
                // ListaPrecio "3" reads PrecioVenta3. A client with an empty list or list "1", or
                // no client row at all, reads PrecioVenta plus IdListaPrecios, which may itself be
                // a list other than 1.
                if (dtClientes.Rows.Count > 0)
                {
                    if ((dtClientes.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtClientes.Rows[0]["ListaPrecio"].ToString()) != "1")
                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + (dtClientes.Rows[0]["ListaPrecio"].ToString() == "" ? IdListaPrecios : dtClientes.Rows[0]["ListaPrecio"].ToString())].ToString());
                    else
                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());
                }
                else
                    LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());


                // The day name comes from dateTimeFormats and is lowercased. It is then matched
                // against Spanish day names, accepting both accented and unaccented spellings of
                // miércoles and sábado. The flag columns themselves are spelled without accents.
                diadiasemana = System.DateTime.Now.ToString("dddd", dateTimeFormats);

                // Empty start and end hours parse as 00:00. With both empty, the window below
                // shrinks to the single instant 00:00:00.
                tsHoraInicio = DateTime.Parse(dtReferencias.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dtReferencias.Rows[0]["horainicio"].ToString()).TimeOfDay;
                tsHoraFin = DateTime.Parse(dtReferencias.Rows[0]["horafin"].ToString() == "" ? "00:00" : dtReferencias.Rows[0]["horafin"].ToString()).TimeOfDay;
                tsHoraTranscurre = System.DateTime.Now.TimeOfDay;

                // Happy-hour pricing applies when today's flag column is true and the current time
                // lies within [horainicio, horafin], ends included. In that case
                // listapreciohorafeliz 1 to 4 replaces the price with that PrecioVenta column, and
                // any other value keeps the price. For example, 17:00–19:00 with list 2 at 18:30
                // reads PrecioVenta2. A window like 22:00–02:00 never matches, because start is
                // compared before end on the same day.
                switch (diadiasemana.ToLower())
                {
                    // All seven day branches are the same apart from the flag column they read.
                    case "lunes":
                        if (dtReferencias.Rows[0]["lunes"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["lunes"].ToString()))
                        {
                            if (tsHoraTranscurre >= tsHoraInicio && tsHoraTranscurre <= tsHoraFin)
                            {
                                int listapreciofeliz = (dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtReferencias.Rows[0]["listapreciohorafeliz"].ToString()));
                                switch (listapreciofeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + listapreciofeliz].ToString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case "martes":
                        if (dtReferencias.Rows[0]["martes"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["martes"].ToString()))
                        {
                            if (tsHoraTranscurre >= tsHoraInicio && tsHoraTranscurre <= tsHoraFin)
                            {
                                int listapreciofeliz = (dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtReferencias.Rows[0]["listapreciohorafeliz"].ToString()));
                                switch (listapreciofeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + listapreciofeliz].ToString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case "miércoles":
                    case "miercoles":
                        if (dtReferencias.Rows[0]["miercoles"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["miercoles"].ToString()))
                        {
                            if (tsHoraTranscurre >= tsHoraInicio && tsHoraTranscurre <= tsHoraFin)
                            {
                                int listapreciofeliz = (dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtReferencias.Rows[0]["listapreciohorafeliz"].ToString()));
                                switch (listapreciofeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + listapreciofeliz].ToString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case "jueves":
                        if (dtReferencias.Rows[0]["jueves"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["jueves"].ToString()))
                        {
                            if (tsHoraTranscurre >= tsHoraInicio && tsHoraTranscurre <= tsHoraFin)
                            {
                                int listapreciofeliz = (dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtReferencias.Rows[0]["listapreciohorafeliz"].ToString()));
                                switch (listapreciofeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + listapreciofeliz].ToString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case "viernes":
                        if (dtReferencias.Rows[0]["viernes"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["viernes"].ToString()))
                        {
                            if (tsHoraTranscurre >= tsHoraInicio && tsHoraTranscurre <= tsHoraFin)
                            {
                                int listapreciofeliz = (dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtReferencias.Rows[0]["listapreciohorafeliz"].ToString()));
                                switch (listapreciofeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + listapreciofeliz].ToString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case "sábado":
                    case "sabado":
                        if (dtReferencias.Rows[0]["sabado"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["sabado"].ToString()))
                        {
                            if (tsHoraTranscurre >= tsHoraInicio && tsHoraTranscurre <= tsHoraFin)
                            {
                                int listapreciofeliz = (dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtReferencias.Rows[0]["listapreciohorafeliz"].ToString()));
                                switch (listapreciofeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + listapreciofeliz].ToString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case "domingo":
                        if (dtReferencias.Rows[0]["domingo"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["domingo"].ToString()))
                        {
                            if (tsHoraTranscurre >= tsHoraInicio && tsHoraTranscurre <= tsHoraFin)
                            {
                                int listapreciofeliz = (dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtReferencias.Rows[0]["listapreciohorafeliz"].ToString()));
                                switch (listapreciofeliz)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + listapreciofeliz].ToString());
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                }

                // A client-specific price for this reference overrides the list and happy-hour
                // prices, but only when it is greater than zero. A zero or negative result leaves
                // the price already chosen.
                precioespecial = clsReferenciasListasPrecios.SeleccionarPrecioLista(txtIdCliente.Text, dtReferencias.Rows[0]["IdReferencia"].ToString());

                if (precioespecial > decimal.Zero)
                {
                    LecturaItems_Valor = precioespecial;
                }



                // For items whose price may be edited, this method only fills the modify controls
                // (quantity 1, description, computed price), moves focus to the quantity and
                // returns. The grid is not touched on this path.
                if (dtReferencias.Rows[0]["modificaprecio"].ToString() != "" && bool.Parse(dtReferencias.Rows[0]["modificaprecio"].ToString()))
                {
                    txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                    txtDescripcion_Modifica_Ref.Text = LecturaItems_DescripcionRef;
                    txtValor_Modifica_Ref.EditValue = LecturaItems_Valor;

                    txtCantidad_Modifica_Ref.Focus();
                    txtCantidad_Modifica_Ref.SelectAll();

                    return true;
                }

                // The grid is bound to a DataTable, so the line is written straight into that
                // table.
                dtTemporal = (DataTable)grdDetalle.DataSource;

                // An empty LecturaItems_ID means a new line. Otherwise the existing row with that
                // ID is edited in place. If no row has that ID, indexing [0] throws and ends in
                // the catch block.
                if (LecturaItems_ID.Trim() == "")
                    drNuevo = dtTemporal.NewRow();
                else
                    drNuevo = dtTemporal.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                drNuevo["IdReferencia"] = txtCodigoRef.Text;
                drNuevo["Descripcion"] = LecturaItems_DescripcionRef;
                drNuevo["Cantidad"] = LecturaItems_CantidadRef;
                drNuevo["Valor"] = LecturaItems_Valor;
                drNuevo["impoconsumo"] = LecturaItems_Impoconsumo;
                drNuevo["IVA"] = LecturaItems_IVA;
                drNuevo["estado"] = "E";
                drNuevo["tipo"] = LecturaItems_EsServicio;
                drNuevo["costo"] = LecturaItems_Costo;
                drNuevo["ipc"] = LecturaItems_IPC;
                drNuevo["icui"] = LecturaItems_ICUI;
                drNuevo["ibua"] = LecturaItems_IBUA;
                drNuevo["idbodega"] = LecturaItems_IdBodega;
                // idregistro links the main row with every required and optional component row and
                // with the feature dialog, so all of them must get the same value. An edited row
                // keeps its own, so the components it already has stay linked to it.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                // The id is an underscore plus the first 15 of the GUID's 32 hex digits, 16
                // characters in all. Line IDs are built the same way below.
                idregistro = esNuevo ? "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15) : drNuevo["idregistro"].ToString();
                drNuevo["idregistro"] = idregistro;
                LecturaItems_IdRegistro = idregistro;

                // A non-zero form-wide discount percentage replaces the reference's own discount
                // on the main line.
                if (Totales_PorcDescuento != decimal.Zero)
                    drNuevo["Descuento"] = Totales_PorcDescuento;
                else
                    drNuevo["Descuento"] = LecturaItems_DescuentoRef;

                // Only a new row gets an ID and is added to the table. An edited row is already in
                // the table.
                if (LecturaItems_ID == "")
                {
                    drNuevo["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtTemporal.Rows.Add(drNuevo);
                }
                grdDetalle.DataSource = dtTemporal;

                // Code and description are copied before LimpiarControlesDetalle runs. The
                // component queries and the dialogs below use these copies.
                id = txtCodigoRef.Text;
                descripcion = LecturaItems_DescripcionRef;

                LimpiarControlesDetalle();

                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();

                // The component and feature dialogs below receive txtNumero.Text. So when the
                // invoice has no number yet, it is first totalized and saved as a waiting draft,
                // and a failed save stops here.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    Totalizar();
                    if (!GuardarFactura())
                        return false;
                }

                // For an edited row dtTemporal2 stays as the empty table declared above, so the
                // loop adds nothing.
                if (esNuevo) dtTemporal2 = clsReferencias.ConsultarObligatorios(id);

                // Required components are added, to a new row only, as hidden, non-printing rows
                // with no discount, priced from the component data rather than from the price
                // lists. An edited row already has its components.
                for (int i = 0; i < dtTemporal2.Rows.Count; i++)
                {
                    drNuevo2 = dtTemporal.NewRow();
                    drNuevo2["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    drNuevo2["IdReferencia"] = dtTemporal2.Rows[i]["idcomponente"].ToString();
                    drNuevo2["Descripcion"] = dtTemporal2.Rows[i]["componente"].ToString();
                    drNuevo2["Cantidad"] = decimal.Parse(dtTemporal2.Rows[i]["cantidad"].ToString());
                    drNuevo2["Valor"] = decimal.Parse(dtTemporal2.Rows[i]["valor"].ToString());
                    drNuevo2["impoconsumo"] = decimal.Parse(dtTemporal2.Rows[i]["impoconsumo"].ToString());
                    drNuevo2["IVA"] = decimal.Parse(dtTemporal2.Rows[i]["iva"].ToString());

                    // Same rule as for the main item: a component with impoconsumo has its IVA set
                    // to zero.
                    if (decimal.Parse(dtTemporal2.Rows[i]["impoconsumo"].ToString()) > decimal.Zero)
                       drNuevo2["IVA"] = decimal.Parse("0");

                    drNuevo2["Descuento"] = decimal.Parse("0");
                    drNuevo2["estado"] = "E";
                    drNuevo2["imprimir"] = false;
                    drNuevo2["oculto"] = true;
                    drNuevo2["idregistro"] = idregistro;
                    // Each component's ipc, icui and ibua take three separate lookups per
                    // component row.
                    drNuevo2["ipc"] = clsReferencias.SeleccionarIPC(dtTemporal2.Rows[i]["idcomponente"].ToString());
                    drNuevo2["icui"] = clsReferencias.SeleccionarICUI(dtTemporal2.Rows[i]["idcomponente"].ToString());
                    drNuevo2["ibua"] = clsReferencias.SeleccionarIBUA(dtTemporal2.Rows[i]["idcomponente"].ToString());
                    drNuevo2["costo"] = decimal.Parse(dtTemporal2.Rows[i]["costoreal"].ToString());
                    drNuevo2["idbodega"] = dtTemporal2.Rows[i]["idbodega"].ToString();
                    dtTemporal.Rows.Add(drNuevo2);
                }
                grdDetalle.DataSource = dtTemporal;

                // Reset drops the columns as well as the rows, so the optional-component query
                // below starts from an empty schema.
                drNuevo2 = null;
                dtTemporal2.Rows.Clear();
                dtTemporal2.Columns.Clear();
                dtTemporal2.Reset();

                if (esNuevo) dtTemporal2 = clsReferencias.ConsultarOpcionales(id);

                if (dtTemporal2.Rows.Count > 0)
                {
                    // With abrirarticulosautomatico set to "1", or empty or missing, one dialog
                    // opens per option level. Any other value skips the optional components
                    // entirely.
                    parametroconfiguracion = clsConfiguracion.SeleccionarValor("abrirarticulosautomatico").Trim();
                    if (parametroconfiguracion == "1" || string.IsNullOrEmpty(parametroconfiguracion))
                    {
                        DataTable niveldt = dtTemporal2.Clone();
                        // Keeps the first row of each distinct nivel, in the order the levels
                        // first appear in the query result. For example, levels 2,1,2,3 give
                        // dialogs for 2, 1 and 3. An empty nivel makes Convert.ToInt32 throw,
                        // which ends in the catch block.
                        niveldt = dtTemporal2.AsEnumerable().GroupBy(r => Convert.ToInt32(r["nivel"])).Select(g => g.First()).CopyToDataTable();

                        for (int i = 0; i < niveldt.Rows.Count; i++)
                        {
                            // Each dialog is opened for quantity 1 of the main item and gets the
                            // shared idregistro, so the rows it returns belong to this line.
                            drarolorReferenciasArticulos frm = new drarolorReferenciasArticulos(txtNumero.Text, id, descripcion, idregistro, decimal.One, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(niveldt.Rows[i]["nivel"].ToString()));
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.ShowDialog();

                            // Cancelling a level adds nothing for it, and the loop moves on to the
                            // next level.
                            if (frm.gcancelar)
                            {
                            }
                            else
                            {
                                dtTemporal2.Rows.Clear();
                                dtTemporal2.Columns.Clear();

                                // dtTemporal2 is replaced by the dialog's result. The outer loop
                                // runs over niveldt, so this swap doesn't affect it.
                                dtTemporal2 = frm.dtResultado;

                                if (dtTemporal2 != null)
                                {
                                    // Each chosen option becomes a hidden, non-printing row with
                                    // no discount, priced from the dialog's data. The rules are
                                    // the same as for required components.
                                    for (int y = 0; y < dtTemporal2.Rows.Count; y++)
                                    {
                                        drNuevo2 = dtTemporal.NewRow();
                                        drNuevo2["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                                        drNuevo2["IdReferencia"] = dtTemporal2.Rows[y]["idcomponente"].ToString();
                                        drNuevo2["Descripcion"] = dtTemporal2.Rows[y]["componente"].ToString();
                                        drNuevo2["Cantidad"] = decimal.Parse(dtTemporal2.Rows[y]["cantidad"].ToString());
                                        drNuevo2["Valor"] = decimal.Parse(dtTemporal2.Rows[y]["valor"].ToString());
                                        drNuevo2["ipc"] = clsReferencias.SeleccionarIPC(dtTemporal2.Rows[y]["idcomponente"].ToString());
                                        drNuevo2["impoconsumo"] = decimal.Parse(dtTemporal2.Rows[y]["impoconsumo"].ToString());
                                        drNuevo2["IVA"] = decimal.Parse(dtTemporal2.Rows[y]["iva"].ToString());
                                        drNuevo2["Descuento"] = decimal.Parse("0");

                                        drNuevo2["icui"] = clsReferencias.SeleccionarICUI(dtTemporal2.Rows[y]["idcomponente"].ToString());
                                        drNuevo2["ibua"] = clsReferencias.SeleccionarIBUA(dtTemporal2.Rows[y]["idcomponente"].ToString());

                                        if (decimal.Parse(dtTemporal2.Rows[y]["impoconsumo"].ToString()) > decimal.Zero)
                                            drNuevo2["IVA"] = decimal.Parse("0");

                                        drNuevo2["estado"] = "E";
                                        drNuevo2["imprimir"] = false;
                                        drNuevo2["oculto"] = true;
                                        drNuevo2["idregistro"] = idregistro;
                                        drNuevo2["costo"] = decimal.Parse(dtTemporal2.Rows[y]["costoreal"].ToString());
                                        drNuevo2["idbodega"] = dtTemporal2.Rows[y]["idbodega"].ToString();
                                        dtTemporal.Rows.Add(drNuevo2);
                                    }
                                    grdDetalle.DataSource = dtTemporal;
                                }
                                frm.Dispose();
                            }
                        }
                        niveldt.Dispose();
                    }
                }

                // If another save is already running, the method stops here and returns false. By
                // then the line and its components are already in the grid.
                if (guardaractivado)
                    return false;

                #region Guardar de forma temporal factura con item en estado borrador
                // The flag is set, then the invoice is marked as waiting and the totals are
                // recalculated.
                guardaractivado = true;
                chkespera.Checked = true;
                Totalizar();
                #endregion

                // Features are only offered when the reference has any and the same setting allows
                // automatic dialogs. The invoice is saved first, so the dialog can work with its
                // number and the line's idregistro.
                dtCaracteristicasDefault = clsReferencias.SeleccionarCaracteristicas(id);

                if (dtCaracteristicasDefault.Rows.Count > 0)
                {
                    parametroconfiguracion = clsConfiguracion.SeleccionarValor("abrirarticulosautomatico").Trim();
                    if (parametroconfiguracion == "1" || string.IsNullOrEmpty(parametroconfiguracion))
                    {
                        if (!GuardarFactura())
                            return false;

                        drarolorReferenciasCaracteristicas frm = new drarolorReferenciasCaracteristicas(id, txtNumero.Text, idregistro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }

                // Scrolls to the last grid row and selects its Descripcion cell, so the newest
                // line is visible and current.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;

                grdDetalle.Refresh();

                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;

                return true;
            }
            catch (Exception exi)
            {
                // Any exception is shown modally in frmErrores, and the method returns false.
                frmErrores frm = new frmErrores(exi);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                // Always clears guardaractivado, even when the method returned early at the
                // guarded check above.
                guardaractivado = false;
                dtClientes.Dispose();
                dtReferencias.Dispose();
                dtCaracteristicasDefault.Dispose();

                if (dtTemporal2 != null)
                    dtTemporal2.Dispose();
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Saves the invoice as a waiting draft (pre-invoice). A save already running makes the
        /// click do nothing. The return inside try still reaches finally, which clears the flag.
        /// </summary>
        private void btnPreFactura_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado)
                    return;

                guardaractivado = true;
                
                chkespera.Checked = true;
                Totalizar();

                if (!GuardarFactura())
                    return;

                
            }
            catch (Exception exAs)
            {
                frmErrores frmError = new frmErrores(exAs);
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
        /// Records in ControlFoco that the reference code box has focus.
        /// </summary>
        private void txtCodigoRef_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdReferencia";
        }

        /// <summary>
        /// Closes the invoice. GuardarTicket("") runs first, and a failure stops before anything
        /// else changes. A waiting invoice is re-dated to now, so a draft opened at 10:00 and
        /// closed at 11:30 is dated 11:30. The invoice is then totalized and saved as final.
        /// </summary>
        private void btnTotalizar_Click(object sender, EventArgs e)
        {
            bool gespera;
            DateTime _dtmFecha, _dtmFechaCreacion;
            try
            {
                if (guardaractivado)
                    return;

                guardaractivado = true;

                gespera = chkespera.Checked;
                // Account splitting is turned off for this save and again in finally, so it never
                // stays on after a totalize click.
                gsepararcuenta = false;

                if (!GuardarTicket(""))
                    return;

                // The original dates are kept so they can be put back if the final save fails.
                _dtmFecha = dtmFecha;
                _dtmFechaCreacion = dtmFechaCreacion;

                if (chkespera.Checked)
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                }

                // chkespera is cleared before Totalizar, the same order as the other paths, where
                // the flag is set before totals are computed.
                chkespera.Checked = false;
                Totalizar();

                // A failed final save puts back the waiting flag and the invoice and creation
                // dates, so the draft stays as it was.
                if (!GuardarFactura())
                {
                    chkespera.Checked = gespera;
                    dtmFecha = _dtmFecha;
                    dtmFechaCreacion = _dtmFechaCreacion;
                    return;
                }

                

            }
            catch (Exception exAs)
            {
                frmErrores frmError = new frmErrores(exAs);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                guardaractivado = false;
                gsepararcuenta = false;
            }
        }
        /// <summary>
        /// Deleting the selected line is handed to EliminarRegistro.
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            EliminarRegistro();
        }
    }
}
