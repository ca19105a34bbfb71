/*
 * Handles item entry and saving for a point-of-sale invoice form. CargarInfoReferencia looks up
 * the typed code and checks that it exists, is active and is not sold out. It then sets the price
 * from the price list, happy-hour and client price rules, and writes the line into the DataTable
 * bound to grdDetalle. After that it adds the line's required components and chosen combo options
 * under a shared idregistro, saves the invoice, and opens a characteristics dialog. The buttons
 * save the invoice either on hold or as final. The shared guardaractivado flag blocks overlapping
 * saves, and chkespera sets the hold state before Totalizar and GuardarFactura run.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;


using DPFP;
using DPFP.Capture;
using DPFP.Verification;


using System.Data.Sql;
using System.Data.SqlClient;

using System.Media;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraPrinting;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosPeluqueria : Form
    {
        /// <summary>
        /// Returns true when the line is written to the grid or handed to the price-edit fields.
        /// Returns false on any validation failure, failed save, blocked re-entry or caught
        /// exception. It fills the form-level LecturaItems_* fields as it goes, and the grid row is
        /// built from those fields.
        /// </summary>
        public bool CargarInfoReferencia()
        {
            DataTable dtReferencias = new DataTable();
            DataTable dtCliente = new DataTable();
            DataTable dtCaracteristicas = new DataTable();
            DataTable dtRetorno = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataRow MyRow;

            try
            {
                // A code can match more than one reference. In that case the user picks one in a
                // dialog before any checks run.
                dtReferencias = ReglasNegocio.clsReferencias.SeleccionarFacturacionPOS(txtCodigoRef.Text);

                if (dtReferencias.Rows.Count > 1)
                {
                    // The dialog's CodigoRetornado replaces the typed code, and the reference is
                    // read again with SeleccionarFacturacion. If that code finds nothing, the
                    // zero-row check below catches it.
                    drarolorReferenciasCodigoBarras f = new drarolorReferenciasCodigoBarras(txtCodigoRef.Text, drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.ShowDialog();
                    txtCodigoRef.Text = f.CodigoRetornado;
                    dtReferencias = ReglasNegocio.clsReferencias.SeleccionarFacturacion(txtCodigoRef.Text);
                    f.Dispose();
                }

                // LimpiarControlesDetalle clears the code box, so the typed code is saved first
                // and put back. The user can then correct it in place.
                if (dtReferencias.Rows.Count == 0)
                {
                    string Codigo = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = Codigo;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }
                // A boolean value from a DataRow turns into the string "False" when false. Before
                // the message, the typed code is replaced by the stored IdReferencia.
                if (dtReferencias.Rows[0]["Estado"].ToString() == "False")
                {
                    txtCodigoRef.Text = dtReferencias.Rows[0]["IdReferencia"].ToString();
                    string Codigo = txtCodigoRef.Text;
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = Codigo;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // A blank productoagotado counts as false. bool.Parse accepts "True" or "False" in
                // any letter case and throws on anything else, which the catch below handles.
                if (bool.Parse(dtReferencias.Rows[0]["productoagotado"].ToString() == "" ? "False" : dtReferencias.Rows[0]["productoagotado"].ToString()))
                {
                    txtCodigoRef.Text = dtReferencias.Rows[0]["IdReferencia"].ToString();
                    string Codigo = txtCodigoRef.Text;
                    MessageBox.Show("El producto seleccionado se encuentra agotado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = Codigo;
                    txtCodigoRef.Focus();
                    txtCodigoRef.SelectAll();
                    return false;
                }

                // The client row is read only to choose the price list column further down.
                dtCliente = ReglasNegocio.clsClientes.SeleccionarFacturador(txtIdCliente.Text);

                txtCodigoRef.Text = dtReferencias.Rows[0]["IdReferencia"].ToString();
                LecturaItems_DescripcionRef = dtReferencias.Rows[0]["Referencia"].ToString().TrimStart().TrimEnd();
                // Every line read from the code box starts with a quantity of 1.
                LecturaItems_CantidadRef = decimal.Parse("1");
                // Blank service and ask-for-seller flags default to false.
                LecturaItems_EsServicio = bool.Parse(dtReferencias.Rows[0]["tipo"].ToString() == "" ? "False" : dtReferencias.Rows[0]["tipo"].ToString());
                LecturaItems_SolicitaVendedor = bool.Parse(dtReferencias.Rows[0]["pidevendedor"].ToString() == "" ? "False" : dtReferencias.Rows[0]["pidevendedor"].ToString());

                LecturaItems_IVA = dtReferencias.Rows[0]["IVA"].ToString() == "" ? decimal.Zero : decimal.Parse(dtReferencias.Rows[0]["IVA"].ToString());
                LecturaItems_IPC = dtReferencias.Rows[0]["ipc"].ToString() == "" ? decimal.Zero : decimal.Parse(dtReferencias.Rows[0]["ipc"].ToString());
                // A blank impoconsumo is written back into the reference row as "0" so that
                // decimal.Parse on the next line succeeds.
                if( dtReferencias.Rows[0]["impoconsumo"].ToString() == "" )
                    dtReferencias.Rows[0]["impoconsumo"] = "0";
                LecturaItems_Impoconsumo = decimal.Parse(dtReferencias.Rows[0]["impoconsumo"].ToString());
                LecturaItems_DescuentoRef = decimal.Parse(dtReferencias.Rows[0]["Descuento"].ToString());
                LecturaItems_Costo = decimal.Parse(dtReferencias.Rows[0]["costoreal"].ToString());
                LecturaItems_IdBodega = dtReferencias.Rows[0]["idbodega"].ToString();

                // A positive impoconsumo zeroes IVA, so the line carries only one of the two
                // taxes. For example, IVA 19 with impoconsumo 8 stores IVA 0 and impoconsumo 8.
                if (LecturaItems_Impoconsumo > decimal.Zero)
                    LecturaItems_IVA = decimal.Parse("0");

                // The price column is "PrecioVenta" plus a list number. If the client's
                // ListaPrecio is "3", PrecioVenta3 is used. A blank list, list "1" or no client
                // row uses IdListaPrecios instead. Because a blank list already maps to "1" in the
                // condition, the inner fallback to IdListaPrecios does not run.
                if (dtCliente.Rows.Count > 0)
                {
                    if ((dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtCliente.Rows[0]["ListaPrecio"].ToString()) != "1")
                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + (dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? IdListaPrecios : dtCliente.Rows[0]["ListaPrecio"].ToString())].ToString());
                    else
                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());
                }
                else
                    LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());
                
                #region HORA FELIZ

                // The weekday name comes from the dateTimeFormats culture, and the switch matches
                // Spanish names. Miércoles and sábado are accepted with or without the accent. A
                // name that matches no case leaves the price unchanged.
                string day = DateTime.Now.ToString("dddd", dateTimeFormats);
                // A blank start or end time defaults to "00:00", and only the time of day is used.
                // The window is inclusive at both ends and does not wrap past midnight. So
                // 22:00–02:00 matches no time, and 00:00–00:00 matches only exactly midnight.
                TimeSpan hinicio = DateTime.Parse(dtReferencias.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dtReferencias.Rows[0]["horainicio"].ToString()).TimeOfDay;
                TimeSpan hfin = DateTime.Parse(dtReferencias.Rows[0]["horafin"].ToString() == "" ? "00:00" : dtReferencias.Rows[0]["horafin"].ToString()).TimeOfDay;
                TimeSpan hnow = DateTime.Now.TimeOfDay;


                switch (day.ToLower())
                {
                    // A happy-hour price applies only when all three hold: the weekday column is
                    // non-blank and true, the current time is inside the window, and
                    // listapreciohorafeliz is 1 to 4. For example, Monday 15:30 with a 15:00–17:00
                    // window and list 2 gives PrecioVenta2. A blank list or a list of 0 or 5 keeps
                    // the price set above.
                    case "lunes":
                        if (!(dtReferencias.Rows[0]["lunes"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["lunes"].ToString()))
                        {
                            if (hnow >= hinicio && hnow <= hfin)
                            {
                                int lista = dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse( dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() );
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    // Same rule as Monday, using the martes column.
                    case "martes":
                        if (!(dtReferencias.Rows[0]["martes"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["martes"].ToString()))
                        {
                            if (hnow >= hinicio && hnow <= hfin)
                            {
                                int lista = dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse( dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() );
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    // Both spellings read the unaccented miercoles column.
                    case "miércoles":
                    case "miercoles":
                        if (!(dtReferencias.Rows[0]["miercoles"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["miercoles"].ToString()))
                        {
                            if (hnow >= hinicio && hnow <= hfin)
                            {
                                int lista = dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse( dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() );
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    // Same rule, using the jueves column.
                    case "jueves":
                        if (!(dtReferencias.Rows[0]["jueves"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["jueves"].ToString()))
                        {
                            if (hnow >= hinicio && hnow <= hfin)
                            {
                                int lista = dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse( dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() );
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    // Same rule, using the viernes column.
                    case "viernes":
                        if (!(dtReferencias.Rows[0]["viernes"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["viernes"].ToString()))
                        {
                            if (hnow >= hinicio && hnow <= hfin)
                            {
                                int lista = dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse( dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() );
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    // Both spellings read the unaccented sabado column.
                    case "sábado":
                    case "sabado":
                        if (!(dtReferencias.Rows[0]["sabado"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["sabado"].ToString()))
                        {
                            if (hnow >= hinicio && hnow <= hfin)
                            {
                                int lista = dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse( dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() );
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                    // Same rule, using the domingo column.
                    case "domingo":
                        if (!(dtReferencias.Rows[0]["domingo"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["domingo"].ToString()))
                        {
                            if (hnow >= hinicio && hnow <= hfin)
                            {
                                int lista = dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse( dtReferencias.Rows[0]["listapreciohorafeliz"].ToString() );
                                switch (lista)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(dtReferencias.Rows[0]["PrecioVenta" + lista].ToString());
                                        break;
                                }
                            }
                        }
                        break;
                }
                #endregion

                // A client-specific price for this reference overrides both the list price and the
                // happy-hour price. A result of 0 or less counts as no such price.
                decimal precio = ReglasNegocio.clsReferenciasListasPrecios.SeleccionarPrecioLista(txtIdCliente.Text, dtReferencias.Rows[0]["IdReferencia"].ToString());
                if (precio > 0)
                {
                    LecturaItems_Valor = precio;
                }


                // When the reference allows price changes, the code fills the edit controls and
                // returns before touching the grid. The LecturaItems_* fields stay set with the
                // values read above.
                if (!(dtReferencias.Rows[0]["modificaprecio"].ToString() == "") && bool.Parse(dtReferencias.Rows[0]["modificaprecio"].ToString()))
                {
                    txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                    txtDescripcion_Modifica_Ref.Text = LecturaItems_DescripcionRef;
                    txtValor_Modifica_Ref.EditValue = LecturaItems_Valor;
                    txtCantidad_Modifica_Ref.Focus();
                    txtCantidad_Modifica_Ref.SelectAll();
                    return true;
                }

                // This is the grid's bound table, so rows added to it appear in grdDetalle.
                dtDetalle = (DataTable)grdDetalle.DataSource;

                // A blank LecturaItems_ID starts a new row. Otherwise the existing row with that
                // ID is edited in place. If no row has that ID, indexing [0] throws, and the catch
                // below shows the error.
                if (LecturaItems_ID.Trim() == "")
                    MyRow = dtDetalle.NewRow();
                else
                    MyRow = dtDetalle.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                MyRow["IdReferencia"] = txtCodigoRef.Text;
                MyRow["Descripcion"] = LecturaItems_DescripcionRef;
                MyRow["Cantidad"] = LecturaItems_CantidadRef;
                MyRow["Valor"] = LecturaItems_Valor;
                MyRow["ipc"] = LecturaItems_IPC;
                MyRow["impoconsumo"] = LecturaItems_Impoconsumo;
                MyRow["IVA"] = LecturaItems_IVA;
                // The main line is stored with estado "E", while component and option rows get
                // "0".
                MyRow["estado"] = "E";
                MyRow["tipo"] = LecturaItems_EsServicio;
                MyRow["costo"] = LecturaItems_Costo;
                MyRow["idbodega"] = LecturaItems_IdBodega;

                // idregistro ties the main line to every component and option row added below, so
                // they can be treated as one group. The value is an underscore followed by the
                // first 15 hex characters of a GUID. An edited line keeps its own, so the rows it
                // already has stay linked to it.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                string Registro = esNuevo ? "_" + Guid.NewGuid().ToString("N").Substring(0, 15) : MyRow["idregistro"].ToString();
                MyRow["idregistro"] = Registro;
                LecturaItems_IdRegistro = Registro;

                // A nonzero form-wide discount percentage takes precedence over the reference's
                // own discount.
                if (Totales_PorcDescuento != decimal.Zero)
                    MyRow["Descuento"] = Totales_PorcDescuento;
                else
                    MyRow["Descuento"] = LecturaItems_DescuentoRef;

                // Only new rows ask for a seller (when the reference requires one), get a fresh ID
                // and are added. An edited row is already in the table.
                if (LecturaItems_ID == "")
                {
                    if (LecturaItems_SolicitaVendedor)
                    {
                        drarolorSeleccionarMesero objSeleccionarVendedor = new drarolorSeleccionarMesero();
                        objSeleccionarVendedor.StartPosition = FormStartPosition.CenterScreen;
                        objSeleccionarVendedor.ShowDialog();
                        string pIdVendedor = objSeleccionarVendedor.Documento;
                        objSeleccionarVendedor.Dispose();

                        MyRow["idvendedor"] = pIdVendedor;
                    }
                    MyRow["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtDetalle.Rows.Add(MyRow);
                }

                grdDetalle.DataSource = dtDetalle;
                int CurrentRow = grdDetalle.CurrentCell.RowIndex;

                // The code and description are kept here because LimpiarControlesDetalle clears
                // them. The component, option and characteristics steps below still need them.
                string rReferencia = txtCodigoRef.Text;
                string rDescripcion = LecturaItems_DescripcionRef;

                LimpiarControlesDetalle();
                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();

                // A blank invoice number means the invoice has not been stored yet. It is saved on
                // hold here so the option and characteristics dialogs receive a number. If the
                // save fails, the method returns false with the line already in the grid.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    Totalizar();
                    if (!GuardarFactura())
                        return false;
                }

                #region COMPONENTES

                // Required components are added, to a new line only (an edited line already has
                // them), as hidden, non-printing rows with zero discount and estado "0". Each uses
                // its own stored price, cost and warehouse.
                if (esNuevo) dtRetorno = ReglasNegocio.clsReferencias.ConsultarObligatorios(rReferencia);
                // When a line is edited, dtRetorno is still the empty table from the start, so
                // this loop adds nothing.
                for (int i = 0; i < dtRetorno.Rows.Count; i++)
                {
                    MyRow = dtDetalle.NewRow();
                    MyRow["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    MyRow["IdReferencia"] = dtRetorno.Rows[i]["idcomponente"].ToString();
                    MyRow["Descripcion"] = dtRetorno.Rows[i]["componente"].ToString();
                    MyRow["Cantidad"] = decimal.Parse(dtRetorno.Rows[i]["cantidad"].ToString());
                    MyRow["Valor"] = decimal.Parse(dtRetorno.Rows[i]["valor"].ToString());
                    // The component's ipc comes from a separate lookup by component code, not from
                    // the component row.
                    MyRow["ipc"] = ReglasNegocio.clsReferencias.SeleccionarIPC(dtRetorno.Rows[i]["idcomponente"].ToString());
                    MyRow["impoconsumo"] = decimal.Parse(dtRetorno.Rows[i]["impoconsumo"].ToString());
                    MyRow["IVA"] = decimal.Parse(dtRetorno.Rows[i]["iva"].ToString());
                    // Same rule as the main line: a positive impoconsumo zeroes IVA on the
                    // component.
                    if (decimal.Parse(dtRetorno.Rows[i]["impoconsumo"].ToString()) > decimal.Zero)
                        MyRow["IVA"] = decimal.Parse("0");
                    MyRow["Descuento"] = decimal.Parse("0");
                    MyRow["estado"] = "0";
                    MyRow["imprimir"] = false;
                    MyRow["oculto"] = true;
                    MyRow["idregistro"] = Registro;
                    MyRow["costo"] = decimal.Parse(dtRetorno.Rows[i]["costoreal"].ToString());
                    MyRow["idbodega"] = dtRetorno.Rows[i]["idbodega"].ToString();

                    dtDetalle.Rows.Add(MyRow);
                }
                grdDetalle.DataSource = dtDetalle;
                MyRow = null;

                #endregion

                // The table is emptied and reset so it can take the option query result without
                // leftover columns.
                dtRetorno.Rows.Clear();
                dtRetorno.Columns.Clear();
                dtRetorno.Reset();

                #region COMBOS 
                // The option rows are grouped by the long column nivel, and the first row of each
                // group gives one level number. One selection dialog then opens per level, in the
                // order the levels first appear. For example, rows with nivel 1, 1, 2 open dialogs
                // for levels 1 and 2.
                if (esNuevo) dtRetorno = ReglasNegocio.clsReferencias.ConsultarOpcionales(rReferencia);
                if (dtRetorno.Rows.Count > 0)
                {
                    // copio las columnas de la tabla al datatable retorno
                    DataTable dtOpciones = dtRetorno.Clone();

                    // agrupo los datos por niveles para obtener los posibles escojencias de opciones
                    dtOpciones = dtRetorno
                         .AsEnumerable().GroupBy(r => r.Field<long>("nivel"))
                              .Select(g => g.First())
                         .CopyToDataTable();

                    for (int j = 0; j < dtOpciones.Rows.Count; j++)
                    {
                        // abro la pantalla por cada nivel de opciones para solicitar los codigos de los productos que se desean en el combo
                        drarolorReferenciasArticulos f = new drarolorReferenciasArticulos(txtNumero.Text, rReferencia, rDescripcion, Registro, decimal.One, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dtOpciones.Rows[j]["nivel"].ToString()));
                        f.StartPosition = FormStartPosition.CenterScreen;
                        f.ShowDialog();
                        // The previous result is cleared before the dialog's dtResultado replaces
                        // it. A null result adds no rows for that level.
                        if (dtRetorno != null)
                        {
                            dtRetorno.Rows.Clear();
                            dtRetorno.Columns.Clear();
                        }
                        dtRetorno = f.dtResultado;
                        if (dtRetorno != null)
                        {
                            for (int i = 0; i < dtRetorno.Rows.Count; i++)
                            {
                                MyRow = dtDetalle.NewRow();
                                MyRow["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                MyRow["IdReferencia"] = dtRetorno.Rows[i]["idcomponente"].ToString();
                                MyRow["Descripcion"] = dtRetorno.Rows[i]["componente"].ToString();
                                MyRow["Cantidad"] = decimal.Parse(dtRetorno.Rows[i]["cantidad"].ToString());
                                MyRow["Valor"] = decimal.Parse(dtRetorno.Rows[i]["valor"].ToString());
                                MyRow["ipc"] = ReglasNegocio.clsReferencias.SeleccionarIPC(dtRetorno.Rows[i]["idcomponente"].ToString());
                                MyRow["impoconsumo"] = decimal.Parse(dtRetorno.Rows[i]["impoconsumo"].ToString());
                                MyRow["IVA"] = decimal.Parse(dtRetorno.Rows[i]["iva"].ToString());
                                if (decimal.Parse(dtRetorno.Rows[i]["impoconsumo"].ToString()) > decimal.Zero)
                                    MyRow["IVA"] = decimal.Parse("0");
                                MyRow["Descuento"] = decimal.Parse("0");
                                MyRow["estado"] = "0";
                                MyRow["imprimir"] = false;
                                MyRow["oculto"] = true;
                                MyRow["idregistro"] = Registro;
                                MyRow["costo"] = decimal.Parse(dtRetorno.Rows[i]["costoreal"].ToString());
                                MyRow["idbodega"] = dtRetorno.Rows[i]["idbodega"].ToString();

                                dtDetalle.Rows.Add(MyRow);
                            }
                            grdDetalle.DataSource = dtDetalle;
                        }
                        f.Dispose();
                    }
                    dtOpciones.Dispose();
                }
                #endregion

                // If another save is already running, the method stops here and returns false.
                // Otherwise it sets the flag, which the finally block clears.
                if (guardaractivado)
                    return false;
                else
                    guardaractivado = true;

                chkespera.Checked = true;
                Totalizar();
                // If the reference has characteristics, the invoice is saved first. The
                // characteristics dialog then receives the stored invoice number and this line's
                // Registro.
                dtCaracteristicas = ReglasNegocio.clsReferencias.SeleccionarCaracteristicas(rReferencia);
                if (dtCaracteristicas.Rows.Count > 0)
                {
                    if (!GuardarFactura())
                        return false;

                    drarolorReferenciasCaracteristicas f = new drarolorReferenciasCaracteristicas(rReferencia, txtNumero.Text, Registro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.ShowDialog();
                    f.Dispose();
                }

                // The last grid row is selected and scrolled into view, with focus on its
                // Descripcion cell. At least one row exists at this point because a line was just
                // written.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;
                return true;
            }
            catch (Exception exp)
            {
                frmErrores f = new frmErrores(exp);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;
            }
            finally
            {
                // This runs on every exit path, including early returns: it clears the save flag
                // and disposes the local tables.
                guardaractivado = false;

                dtCliente.Dispose();
                dtReferencias.Dispose();
                dtCaracteristicas.Dispose();
                if (dtRetorno != null)
                    dtRetorno.Dispose();
                dtDetalle.Dispose();
            }
        }

        /// <summary>
        /// Saves the current invoice on hold after recomputing totals. The shared flag ignores
        /// clicks that arrive while another save is running.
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
            catch (Exception exp)
            {
                frmErrores f = new frmErrores(exp);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally { guardaractivado = false; }
        }

        /// <summary>
        /// Records which control has focus so code reading ControlFoco can act on the code box.
        /// </summary>
        private void txtCodigoRef_Enter(object sender, EventArgs e)
        {
            this.ControlFoco = "IdReferencia";
        }
        /// <summary>
        /// Finalizes the invoice. GuardarTicket runs first and aborts on failure. If the invoice
        /// was on hold, its date, creation date and due date are set to now. It is then totaled and
        /// saved with the hold flag cleared.
        /// </summary>
        private void btnTotalizar_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado)
                    return;

                guardaractivado = true;

                bool epera = chkespera.Checked;
                if (!GuardarTicket())
                    return;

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
                    // On a failed save, the hold flag, date and creation date go back to their
                    // values from before the click.
                    chkespera.Checked = epera;
                    dtmFecha = fecha;
                    dtmFechaCreacion = creacion;
                    return;
                }
            }
            catch (Exception exp)
            {
                frmErrores f = new frmErrores(exp);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally { guardaractivado = false; }
        }
        /// <summary>
        /// Delegates to EliminarRegistro.
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            EliminarRegistro();
        }
    }
}
