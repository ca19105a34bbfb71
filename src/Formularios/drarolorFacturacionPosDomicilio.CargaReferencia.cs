/*
 * Adds a product reference to a point-of-sale delivery invoice and drives the saving of that
 * invoice. CargarInfoReferencia looks up the typed code and rejects references that are missing,
 * inactive or sold out. It then works out the unit price from the client's price list, the
 * happy-hour settings and any client-specific price, and writes or updates a grid row. Hidden
 * mandatory extras and chosen optional extras are added alongside, all sharing the row's
 * idregistro key. It saves the invoice before opening the dialogs that need its number, and it
 * leaves the loaded values in the shared LecturaItems_* fields. The save paths share the
 * guardaractivado flag, so a second save cannot start while one is running, and each clears the
 * flag in its finally block.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Globalization;
using DevExpress.XtraEditors;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : Form
    {

        #region "Importacion y Exportacion Archivos"

        /// <summary>
        /// Returns true when the reference was handled, meaning a line was written or the
        /// price-edit panel was filled for the user to finish. Returns false when the reference was
        /// rejected, a save failed, another save was running, or an exception was shown. Reads
        /// txtCodigoRef, txtIdCliente and LecturaItems_ID, and sets LecturaItems_IdRegistro to the
        /// line's group key.
        /// </summary>
        public bool CargarInfoReferencia()
        {
            // Every table starts empty and non-null so the finally block can dispose it whichever
            // step fails. For an edited line dttInfArticulos stays empty, so the mandatory extras
            // loop below adds nothing.
            DataTable dttDatos = new DataTable();
            DataTable dttFacturador = new DataTable();
            DataTable dttInfCaracteristicas = new DataTable();
            DataTable Datos = new DataTable();
            DataTable dttInfArticulos = new DataTable();
            DataRow dtwDatos;
            decimal valorlista = 0;

            try
            {

                //ADICIONO LA INFORMACION DE LA REFERENCIA
                dttDatos = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarFacturacionPOS(txtCodigoRef.Text);
                // When the code matches more than one row, the chooser dialog writes the picked
                // code back into the text box and the lookup is repeated with
                // SeleccionarFacturacion on that code. If the returned code matches nothing, the
                // zero-row check below rejects it.
                if (dttDatos.Rows.Count > 1)
                {
                    SELRAZO.Formularios.drarolorReferenciasCodigoBarras frmcodigo = new SELRAZO.Formularios.drarolorReferenciasCodigoBarras(txtCodigoRef.Text, SELRAZO.Formularios.drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    frmcodigo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    frmcodigo.ShowDialog();
                    txtCodigoRef.Text = frmcodigo.CodigoRetornado;
                    dttDatos = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarFacturacion(txtCodigoRef.Text);
                    frmcodigo.Dispose();
                }

                // On each rejection, the typed code is put back and selected after
                // LimpiarControlesDetalle clears the detail controls, so the user can correct it
                // without retyping.
                if (dttDatos.Rows.Count == 0)
                {
                    string codigo = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = codigo;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // Estado is compared as text, so only a value whose string form is exactly "False"
                // marks the reference inactive. For inactive and sold-out references, the box is
                // first switched to the IdReferencia found, so that code is what stays selected.
                if (dttDatos.Rows[0]["Estado"].ToString() == "False")
                {
                    txtCodigoRef.Text = dttDatos.Rows[0]["IdReferencia"].ToString();
                    string codigo = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = codigo;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // A blank productoagotado is read as False. Any text other than True or False
                // makes Boolean.Parse throw, and the catch block handles it.
                if (Boolean.Parse(dttDatos.Rows[0]["productoagotado"].ToString() == "" ? "False" : dttDatos.Rows[0]["productoagotado"].ToString()) == true)
                {
                    txtCodigoRef.Text = dttDatos.Rows[0]["IdReferencia"].ToString();
                    string codigo = txtCodigoRef.Text;
                    MessageBox.Show("El producto seleccionado se encuentra agotado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = codigo;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }


                // The client's billing row is used below only to choose its price list.
                dttFacturador = SELRAZO.ReglasNegocio.clsClientes.SeleccionarFacturador(txtIdCliente.Text);

                txtCodigoRef.Text = dttDatos.Rows[0]["IdReferencia"].ToString();
                // Blank tipo, IVA, ipc, icui, ibua and impoconsumo fall back to False or 0.
                // Descuento and costoreal must hold numbers, or Decimal.Parse throws. The quantity
                // always starts at 1.
                LecturaItems_DescripcionRef = dttDatos.Rows[0]["Referencia"].ToString().TrimStart().TrimEnd();
                LecturaItems_CantidadRef = Decimal.Parse("1");
                LecturaItems_EsServicio = Boolean.Parse(dttDatos.Rows[0]["tipo"].ToString() == "" ? "False" : dttDatos.Rows[0]["tipo"].ToString());
                LecturaItems_IVA = dttDatos.Rows[0]["IVA"].ToString() == "" ? 0 : Decimal.Parse(dttDatos.Rows[0]["IVA"].ToString());
                LecturaItems_IPC = dttDatos.Rows[0]["ipc"].ToString() == "" ? 0 : Decimal.Parse(dttDatos.Rows[0]["ipc"].ToString());
                LecturaItems_ICUI = Decimal.Parse(dttDatos.Rows[0]["icui"].ToString() == "" ? "0" : dttDatos.Rows[0]["icui"].ToString());
                LecturaItems_IBUA = Decimal.Parse(dttDatos.Rows[0]["ibua"].ToString() == "" ? "0" : dttDatos.Rows[0]["ibua"].ToString());
                // A blank impoconsumo is written back into the looked-up row as "0" before it is
                // parsed.
                if (dttDatos.Rows[0]["impoconsumo"].ToString() == "") dttDatos.Rows[0]["impoconsumo"] = "0";
                LecturaItems_Impoconsumo = Decimal.Parse(dttDatos.Rows[0]["impoconsumo"].ToString());
                LecturaItems_DescuentoRef = Decimal.Parse(dttDatos.Rows[0]["Descuento"].ToString());
                LecturaItems_Costo = Decimal.Parse(dttDatos.Rows[0]["costoreal"].ToString());
                LecturaItems_IdBodega = dttDatos.Rows[0]["idbodega"].ToString();

                // A reference that carries impoconsumo is billed with IVA 0, so the main line
                // never carries both taxes.
                if (LecturaItems_Impoconsumo > 0) { LecturaItems_IVA = Decimal.Parse("0"); }

                // The base price column is "PrecioVenta" followed by a list number. A client whose
                // ListaPrecio is 3 gets PrecioVenta3. A blank list, list 1, or no billing row at
                // all uses the form's IdListaPrecios instead, so an IdListaPrecios of 2 reads
                // PrecioVenta2.
                if (dttFacturador.Rows.Count > 0)
                {
                    if ((dttFacturador.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dttFacturador.Rows[0]["ListaPrecio"].ToString()) != "1")
                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + (dttFacturador.Rows[0]["ListaPrecio"].ToString() == "" ? IdListaPrecios : dttFacturador.Rows[0]["ListaPrecio"].ToString())].ToString());
                    else
                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());
                }
                else
                    LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());

                //validando horas felices
                string weekday = DateTime.Now.ToString("dddd", this.dateTimeFormats);
                // Blank hours parse as midnight. The window includes both ends and is checked
                // within a single day. A 15:00 to 18:00 window matches at 16:30 and at exactly
                // 18:00, while a window whose start is after its end, such as 22:00 to 02:00,
                // never matches.
                TimeSpan inicio = DateTime.Parse(dttDatos.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dttDatos.Rows[0]["horainicio"].ToString()).TimeOfDay;
                TimeSpan fin = DateTime.Parse(dttDatos.Rows[0]["horafin"].ToString() == "" ? "00:00" : dttDatos.Rows[0]["horafin"].ToString()).TimeOfDay;
                TimeSpan actual = DateTime.Now.TimeOfDay;

                // weekday is the day name in the form's dateTimeFormats, and the case labels are
                // Spanish day names. The accented and unaccented spellings of miércoles and sábado
                // both read the unaccented flag column. A name that matches no label keeps the
                // base price.
                switch (weekday.ToLower())
                {
                    case "lunes":
                        // Every day follows the same pattern. A blank or false flag for the day
                        // keeps the base price. Otherwise the current time must fall inside the
                        // window for listapreciohorafeliz to apply.
                        if (dttDatos.Rows[0]["lunes"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["lunes"].ToString()))
                        {
                            if ((actual >= inicio && actual <= fin) == true)
                            {
                                // Only lists 1 to 4 replace the price, and a blank list reads as 0
                                // and keeps it. For example, on a flagged lunes with a 15:00 to
                                // 18:00 window at 16:30, a list of 2 sets the price from
                                // PrecioVenta2, while 0 or 5 changes nothing.
                                int lista = dttDatos.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dttDatos.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    case "martes":
                        if (dttDatos.Rows[0]["martes"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["martes"].ToString()))
                        {
                            if ((actual >= inicio && actual <= fin) == true)
                            {
                                int lista = dttDatos.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dttDatos.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    case "miércoles":
                    case "miercoles":
                        if (dttDatos.Rows[0]["miercoles"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["miercoles"].ToString()))
                        {
                            if ((actual >= inicio && actual <= fin) == true)
                            {
                                int lista = dttDatos.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dttDatos.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    case "jueves":
                        if (dttDatos.Rows[0]["jueves"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["jueves"].ToString()))
                        {
                            if ((actual >= inicio && actual <= fin) == true)
                            {
                                int lista = dttDatos.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dttDatos.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    case "viernes":
                        if (dttDatos.Rows[0]["viernes"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["viernes"].ToString()))
                        {
                            if ((actual >= inicio && actual <= fin) == true)
                            {
                                int lista = dttDatos.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dttDatos.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    case "sábado":
                    case "sabado":
                        if (dttDatos.Rows[0]["sabado"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["sabado"].ToString()))
                        {
                            if ((actual >= inicio && actual <= fin) == true)
                            {
                                int lista = dttDatos.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dttDatos.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    case "domingo":
                        if (dttDatos.Rows[0]["domingo"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["domingo"].ToString()))
                        {
                            if ((actual >= inicio && actual <= fin) == true)
                            {
                                int lista = dttDatos.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dttDatos.Rows[0]["listapreciohorafeliz"].ToString());
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = Decimal.Parse(dttDatos.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                }

                // A price found for this client and reference replaces every price chosen above,
                // happy-hour prices included. A result of zero or less means no such price, and
                // the earlier price stays.
                valorlista = SELRAZO.ReglasNegocio.clsReferenciasListasPrecios.SeleccionarPrecioLista(txtIdCliente.Text, dttDatos.Rows[0]["IdReferencia"].ToString());

                if (valorlista > 0)
                {
                    LecturaItems_Valor = valorlista;
                }

                // For references whose price may be changed, the price-edit fields get quantity 1,
                // the description and the computed price, and focus moves to the quantity. The
                // method then returns true without touching the grid, so no line, extras or save
                // happen here.
                if (dttDatos.Rows[0]["modificaprecio"].ToString() != "" && Boolean.Parse(dttDatos.Rows[0]["modificaprecio"].ToString()))
                {
                    txtCantidad_Modifica_Ref.EditValue = Decimal.Parse("1");
                    txtDescripcion_Modifica_Ref.Text = LecturaItems_DescripcionRef;
                    txtValor_Modifica_Ref.EditValue = LecturaItems_Valor;
                    txtCantidad_Modifica_Ref.Focus();
                    txtCantidad_Modifica_Ref.SelectAll();
                    return true;
                }

                // A blank LecturaItems_ID means a new line; otherwise the grid row with that ID is
                // updated in place. The ID is placed in quotes in a filter expression, and if no
                // row matches, indexing [0] throws and the catch block shows the error.
                Datos = (DataTable)grdDetalle.DataSource;
                if (LecturaItems_ID.Trim() == "") dtwDatos = Datos.NewRow(); else dtwDatos = Datos.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];
                dtwDatos["IdReferencia"] = txtCodigoRef.Text;
                dtwDatos["Descripcion"] = LecturaItems_DescripcionRef;
                dtwDatos["Cantidad"] = LecturaItems_CantidadRef;
                dtwDatos["Valor"] = LecturaItems_Valor;
                dtwDatos["ipc"] = LecturaItems_IPC;
                dtwDatos["icui"] = LecturaItems_ICUI;
                dtwDatos["ibua"] = LecturaItems_IBUA;
                dtwDatos["impoconsumo"] = LecturaItems_Impoconsumo;
                dtwDatos["IVA"] = LecturaItems_IVA;
                dtwDatos["estado"] = "E";
                dtwDatos["tipo"] = LecturaItems_EsServicio;
                dtwDatos["costo"] = LecturaItems_Costo;
                dtwDatos["idbodega"] = LecturaItems_IdBodega;
                // This key is stored as "idregistro" on the main line and on every mandatory and
                // optional extra below. That links the whole group, and the dialogs receive it to
                // attach their choices. It is "_" plus 15 hex characters, 16 in all. An edited
                // line keeps its own, so the extras it already has stay linked to it.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                var guid = esNuevo ? '_' + System.Guid.NewGuid().ToString("N").Substring(0, 15) : dtwDatos["idregistro"].ToString();
                dtwDatos["idregistro"] = guid;
                LecturaItems_IdRegistro = guid;

                // A nonzero invoice-wide discount percentage overrides the reference's own
                // discount on the main line, while the extras below always get 0.
                if (Totales_PorcDescuento != 0) dtwDatos["Descuento"] = Totales_PorcDescuento;
                else dtwDatos["Descuento"] = LecturaItems_DescuentoRef;

                // Only a new row gets its own ID, a random value separate from its idregistro, and
                // is appended. An edited row is already in the table.
                if (LecturaItems_ID == "")
                {
                    dtwDatos["ID"] = '_' + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    Datos.Rows.Add(dtwDatos);
                }

                grdDetalle.DataSource = Datos;
                int row = grdDetalle.CurrentCell.RowIndex;

                // The code and description are kept here because LimpiarControlesDetalle clears
                // the detail controls and the extras and dialogs below still need them.
                string referencia = txtCodigoRef.Text;
                string referenciadescripcion = LecturaItems_DescripcionRef;

                LimpiarControlesDetalle();
                txtCodigoRef.Enabled = true;

                txtCodigoRef.Focus();

                // An empty txtNumero means the invoice has not been saved yet. It is totalled and
                // saved here with chkespera checked, before the dialogs below receive
                // txtNumero.Text. If that save fails, the line stays in the grid and the method
                // returns false.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    Totalizar();

                    if (!GuardarFactura())
                        return false;
                }

                // Mandatory extras are added, to a new line only (an edited line already has them),
                // as hidden, non-printing lines with no discount. They carry their own price,
                // taxes, cost and warehouse, and their IVA is set to 0 when they carry
                // impoconsumo, as for the main line.
                if (esNuevo) dttInfArticulos = SELRAZO.ReglasNegocio.clsReferencias.ConsultarObligatorios(referencia);

                // Each mandatory component row becomes its own hidden line tied to the main line
                // by guid. Its ipc, icui and ibua come from per-component lookups, not from the
                // query row.
                for (int i = 0; i < dttInfArticulos.Rows.Count; i++)
                {
                    dtwDatos = Datos.NewRow();
                    dtwDatos["ID"] = '_' + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtwDatos["IdReferencia"] = dttInfArticulos.Rows[i]["idcomponente"].ToString();
                    dtwDatos["Descripcion"] = dttInfArticulos.Rows[i]["componente"].ToString();
                    dtwDatos["Cantidad"] = Decimal.Parse(dttInfArticulos.Rows[i]["cantidad"].ToString());
                    dtwDatos["Valor"] = Decimal.Parse(dttInfArticulos.Rows[i]["valor"].ToString());
                    dtwDatos["ipc"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIPC(dttInfArticulos.Rows[i]["idcomponente"].ToString());
                    dtwDatos["impoconsumo"] = Decimal.Parse(dttInfArticulos.Rows[i]["impoconsumo"].ToString());
                    dtwDatos["IVA"] = Decimal.Parse(dttInfArticulos.Rows[i]["iva"].ToString());
                    dtwDatos["Descuento"] = Decimal.Parse("0");
                    dtwDatos["icui"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarICUI(dttInfArticulos.Rows[i]["idcomponente"].ToString());
                    dtwDatos["ibua"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIBUA(dttInfArticulos.Rows[i]["idcomponente"].ToString());
                    if (Decimal.Parse(dttInfArticulos.Rows[i]["impoconsumo"].ToString()) > 0) dtwDatos["IVA"] = Decimal.Parse("0");
                    dtwDatos["estado"] = "E";
                    dtwDatos["imprimir"] = false;
                    dtwDatos["oculto"] = true;
                    dtwDatos["idregistro"] = guid;
                    dtwDatos["costo"] = Decimal.Parse(dttInfArticulos.Rows[i]["costoreal"].ToString());
                    dtwDatos["idbodega"] = dttInfArticulos.Rows[i]["idbodega"].ToString();

                    Datos.Rows.Add(dtwDatos);
                }

                grdDetalle.DataSource = Datos;
                dtwDatos = null;

                // The table is cleared and reset so that the optional query, or the emptiness
                // check for an edited line, starts from an empty table.
                dttInfArticulos.Rows.Clear();
                dttInfArticulos.Columns.Clear();
                dttInfArticulos.Reset();

                if (esNuevo) dttInfArticulos = SELRAZO.ReglasNegocio.clsReferencias.ConsultarOpcionales(referencia);

                // Optional extras open only when the setting abrirarticulosautomatico is "1" or
                // empty. Any other value skips them without adding anything.
                if (dttInfArticulos.Rows.Count > 0)
                {
                    string valor = SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("abrirarticulosautomatico").Trim();
                    if (valor == "1" || string.IsNullOrEmpty(valor))
                    {
                        // The optional rows are reduced to the first row of each distinct nivel,
                        // in the order the levels first appear. Rows with nivel 1, 1, 2, 1, 3 give
                        // three dialogs, for levels 1, 2 and 3. nivel must convert to int, or the
                        // grouping throws.
                        var dttDistinctInfArticulos = dttInfArticulos.Clone();
                        dttDistinctInfArticulos = dttInfArticulos.AsEnumerable()
                             .GroupBy(r => Convert.ToInt32(r["nivel"]))
                             .Select(g => g.First())
                             .CopyToDataTable();

                        int i = 0;
                        while (i < dttDistinctInfArticulos.Rows.Count)
                        {
                            // Each level opens its own modal dialog in turn, receiving the invoice
                            // number, reference, description, group key, quantity 1 and that
                            // level.
                            drarolorReferenciasArticulos articulos = new drarolorReferenciasArticulos(txtNumero.Text, referencia, referenciadescripcion, guid,
                                1, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dttDistinctInfArticulos.Rows[i]["nivel"].ToString()));
                            articulos.StartPosition = FormStartPosition.CenterScreen;
                            articulos.ShowDialog();

                            // A cancelled level adds nothing, and the loop moves on to the next
                            // level.
                            if (articulos.gcancelar)
                            { }
                            else
                            {
                                // The previous table is emptied before the dialog's dtResultado
                                // replaces it, and a null result adds no lines. Each chosen
                                // component becomes a hidden, non-printing line built the same way
                                // as the mandatory ones and tied to the same guid.
                                if (dttInfArticulos != null)
                                {
                                    dttInfArticulos.Rows.Clear();
                                    dttInfArticulos.Columns.Clear();
                                }
                                dttInfArticulos = articulos.dtResultado;
                                if (dttInfArticulos != null)
                                {
                                    for (int j = 0; j < dttInfArticulos.Rows.Count; j++)
                                    {
                                        dtwDatos = Datos.NewRow();
                                        dtwDatos["ID"] = '_' + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                                        dtwDatos["IdReferencia"] = dttInfArticulos.Rows[j]["idcomponente"].ToString();
                                        dtwDatos["Descripcion"] = dttInfArticulos.Rows[j]["componente"].ToString();
                                        dtwDatos["Cantidad"] = Decimal.Parse(dttInfArticulos.Rows[j]["cantidad"].ToString());
                                        dtwDatos["Valor"] = Decimal.Parse(dttInfArticulos.Rows[j]["valor"].ToString());
                                        dtwDatos["ipc"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIPC(dttInfArticulos.Rows[j]["idcomponente"].ToString());
                                        dtwDatos["impoconsumo"] = Decimal.Parse(dttInfArticulos.Rows[j]["impoconsumo"].ToString());
                                        dtwDatos["IVA"] = Decimal.Parse(dttInfArticulos.Rows[j]["iva"].ToString());
                                        dtwDatos["Descuento"] = Decimal.Parse("0");
                                        dtwDatos["icui"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarICUI(dttInfArticulos.Rows[j]["idcomponente"].ToString());
                                        dtwDatos["ibua"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIBUA(dttInfArticulos.Rows[j]["idcomponente"].ToString());
                                        if (Decimal.Parse(dttInfArticulos.Rows[j]["impoconsumo"].ToString()) > 0) dtwDatos["IVA"] = Decimal.Parse("0");
                                        dtwDatos["estado"] = "E";
                                        dtwDatos["imprimir"] = false;
                                        dtwDatos["oculto"] = true;
                                        dtwDatos["idregistro"] = guid;
                                        dtwDatos["costo"] = Decimal.Parse(dttInfArticulos.Rows[j]["costoreal"].ToString());
                                        dtwDatos["idbodega"] = dttInfArticulos.Rows[j]["idbodega"].ToString();

                                        Datos.Rows.Add(dtwDatos);
                                    }

                                    grdDetalle.DataSource = Datos;
                                }

                                articulos.Dispose();
                            }

                            i++;
                        }

                        dttDistinctInfArticulos.Dispose();
                    }
                }

                // If another save has already set guardaractivado, the method returns false here.
                // At that point the line and its extras are already in the grid, but totals have
                // not been recomputed.
                if (guardaractivado) return false;
                // With the flag set, the invoice is marked pending and totalled again, now
                // including the new lines.
                guardaractivado = true;
                chkespera.Checked = true;
                Totalizar();

                // Characteristics are looked up for every reference, new or edited. When the same
                // setting allows it, the invoice is saved first and the characteristics dialog
                // then gets its number and the group key. A failed save returns false before the
                // dialog opens.
                dttInfCaracteristicas = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarCaracteristicas(referencia);

                if (dttInfCaracteristicas.Rows.Count > 0)
                {
                    string valor = SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("abrirarticulosautomatico").Trim();
                    if (valor == "1" || string.IsNullOrEmpty(valor))
                    {
                        if (!GuardarFactura())
                            return false;

                        drarolorReferenciasCaracteristicas caracteristicas = new drarolorReferenciasCaracteristicas(referencia, txtNumero.Text, guid, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                        caracteristicas.StartPosition = FormStartPosition.CenterScreen;
                        caracteristicas.ShowDialog();
                        caracteristicas.Dispose();
                    }
                }
                // The grid scrolls to the last row and selects it on its Descripcion cell. For a
                // new reference without extras, that row is the line just added.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the lookups, parses, dialogs or saves is shown in frmErrores,
                // modal over this form, and the method returns false.
                frmErrores vent_error = new frmErrores(ex);
                vent_error.BringToFront();
                vent_error.ShowDialog(this);
                vent_error.Dispose();
                return false;
            }
            finally
            {
                // The save flag is cleared and the working tables are disposed whichever return or
                // exception ended the method.
                guardaractivado = false;
                dttFacturador.Dispose();
                dttDatos.Dispose();
                dttInfCaracteristicas.Dispose();
                if (dttInfArticulos != null) dttInfArticulos.Dispose();
                Datos.Dispose();
            }
        }

        #endregion

        #region "Controles Grid"

        /// <summary>
        /// Totals the invoice and saves it as pending, with chkespera checked, without finalising
        /// it. While guardaractivado is set, a second click returns at once.
        /// </summary>
        private void btnPreFactura_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;
                chkespera.Checked = true;
                Totalizar();

                if (!GuardarFactura())
                    return;
            }
            catch (Exception ex)
            {
                frmErrores vent_error = new frmErrores(ex);
                vent_error.BringToFront();
                vent_error.ShowDialog(this);
                vent_error.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

        /// <summary>
        /// Records in the shared ControlFoco field that the reference code box has focus.
        /// </summary>
        private void txtCodigoRef_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdReferencia";
        }

        #endregion

        /// <summary>
        /// Finalises the invoice. The user must have PuedeFacturar and GuardarTicket("") must
        /// succeed; then the invoice is totalled and saved with chkespera unchecked. While another
        /// save is running, the click does nothing.
        /// </summary>
        private void btnTotalizar_Click(object sender, EventArgs e)
        {
            try
            {

                if (!drarolorLogin.PuedeFacturar)
                {
                    MessageBox.Show("El usuario no tiene permisos para facturar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (guardaractivado) return;
                guardaractivado = true;

                // The pending state and the dates are kept so that a failed final save can put
                // them back.
                bool estadopreview = chkespera.Checked;

                // The ticket is saved first. If that fails, the method returns before any date or
                // checkbox changes, and only the flag is cleared.
                if (!GuardarTicket("")) return;

                //para agregar la hora de la transferencia del pedido a factura     
                DateTime fechaPedidos = dtmFecha;
                DateTime fechaCreacion = dtmFechaCreacion;

                // A pending invoice being finalised takes the current time as its date, creation
                // date and due date.
                if (chkespera.Checked)
                {
                    dtmFecha = System.DateTime.Now;
                    dtmFechaCreacion = System.DateTime.Now;
                    dtmFechaVencimiento = System.DateTime.Now;
                }

                chkespera.Checked = false;
                Totalizar();

                // When the final save fails, the checkbox, the date and the creation date return
                // to the values they had before the click.
                if (!GuardarFactura())
                {
                    chkespera.Checked = estadopreview;
                    dtmFecha = fechaPedidos;
                    dtmFechaCreacion = fechaCreacion;
                    return;
                }
            }
            catch (Exception ex)
            {
                frmErrores vent_error = new frmErrores(ex);
                vent_error.BringToFront();
                vent_error.ShowDialog(this);
                vent_error.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

        /// <summary>
        /// Row deletion is handed to EliminarRegistro, which runs without checking or setting
        /// guardaractivado.
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            EliminarRegistro();
        }
    }
}
