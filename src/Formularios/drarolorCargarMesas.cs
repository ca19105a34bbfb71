/*
 * Shows every table returned by clsVehiculos.ConsultarMesas as a coloured button, refreshes them
 * on a timer, and on a click either hands the choice back through public fields or opens a billing
 * form for that table. Load builds the buttons, naming each by its Placa, storing that Placa in
 * lstmesas and keeping the row's numero in Tag for occupied tables. refrescarmesas later finds the
 * same buttons by those names. paraTipoMovimiento picks what a click does. Each click first
 * registers the table as in use, and every exit that does not close the form releases it again
 * with LiberarMesa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorCargarMesas : Form
    {       
        /// <summary>
        /// Holds the Placa of the last clicked button. It is used to register and release the
        /// table, and abrirfacturacion reads it for the ControlMesa check.
        /// </summary>
        public string CodigoMesa="";
        /// <summary>
        /// IdCaja and IdUsuario are filled only on the successful "cambiomesa" path, just before
        /// closing, and are emptied again by the Salir button.
        /// </summary>
        public string IdCaja = "";
        public string IdUsuario = "";
        /// <summary>
        /// Holds the Placa of every button Load creates, in creation order. refrescarmesas walks
        /// this list and finds each button through pnlMesas.Controls by name, which works because
        /// each button's Name is the same Placa.
        /// </summary>
        public List<string> lstmesas = new List<string>();
        /// <summary>
        /// "cambiomesa" and "ajuntarmesas" select special click modes. Any other value, including
        /// the empty default of the parameterless constructor, takes the path that opens billing.
        /// </summary>
        public string paraTipoMovimiento="";
        /// <summary>
        /// Set only in "ajuntarmesas" mode, to the Tag of an occupied table whose invoice is not
        /// pending release.
        /// </summary>
        public string NumTicket = "";
        public drarolorCargarMesas() { InitializeComponent(); }
        
        public drarolorCargarMesas(string tipomovimiento) {
            InitializeComponent();
            paraTipoMovimiento = tipomovimiento;
        }

        private void drarolorCargarMesasP_Load(object sender, EventArgs e)
        {
            DataTable dtmesas = new DataTable();
            try
            {               
                // Only the "PELQ" terminal type renames the window. Every other type keeps the
                // designer title.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "PELQ":
                        Text = "Puestos";
                        break;
                }

                dtmesas = clsVehiculos.ConsultarMesas();
                // With no rows the method returns here. The finally block still runs, but the
                // refresh timer is not started.
                if (dtmesas.Rows.Count == 0)return;

                // Removes everything in pnlMesas, including the designer's grid, so the panel ends
                // up holding only the buttons added below.
                pnlMesas.Controls.Clear();
                // Pixel position of the next button. The designer places pnlMesas at 0,0, so the
                // first row starts at top 1 and left 0.
                int filas = pnlMesas.Top+1;
                int columnas = pnlMesas.Left;
                string mesa = "";
                string ocupadopor = "";
                string texto = "";

               // Each pass of the outer loop lays out one row of up to 8 buttons, and the inner
               // loop advances j itself. With 10 rows, the first pass places rows 0 to 7 and
               // leaves j at 8. The second pass places rows 8 and 9, and at j = 10 the inner check
               // returns.
               for (int j = 0; j < dtmesas.Rows.Count; j++)
                { 
                 for (int i = 0; i < 8; i++)
                  {   
                      // Ends Load as soon as the rows run out in the middle of a row. The finally
                      // block still starts the timer.
                      if (j >= dtmesas.Rows.Count)return;                    
                         Button btreferencia = new Button();
                         btreferencia.Size = new Size(105,80);
                         btreferencia.Font = new Font("Microsoft Sans Serif", 9);                    
                         btreferencia.FlatStyle = FlatStyle.Flat;
                         mesa = dtmesas.Rows[j]["numero"].ToString();
                         ocupadopor = dtmesas.Rows[j]["mesero"].ToString();
                         // The waiter name is cut to 11 characters so it fits on the 105 x 80
                         // button.
                         if (ocupadopor.Length > 11) ocupadopor = ocupadopor.Substring(0, 11);
                       
                         // A red button marks a table whose "espera" flag is "1". Its Tag keeps
                         // the row's numero, which the click handler treats as an invoice number.
                         if (dtmesas.Rows[j]["espera"].ToString() == "1")
                         {
                             btreferencia.BackColor = Color.Red;
                             btreferencia.FlatAppearance.BorderColor = Color.Red;
                             btreferencia.Tag = mesa;

                             // The first label line is the "color" value when present, otherwise
                             // "Modelo". The table number and the truncated waiter follow on their
                             // own lines.
                             if (string.IsNullOrEmpty(dtmesas.Rows[j]["color"].ToString()))
                                 texto = dtmesas.Rows[j]["Modelo"].ToString() + Environment.NewLine;
                             else
                                 texto = dtmesas.Rows[j]["color"].ToString() + Environment.NewLine;

                             texto = texto + mesa + Environment.NewLine;
                             texto += ocupadopor;
                             btreferencia.Text = texto;
                         }
                         else
                         {
                             // A yellow button marks a table whose "recogerdinero" flag is "1". It
                             // gets the same Tag and three-line label as a red one.
                             if (dtmesas.Rows[j]["recogerdinero"].ToString() == "1")
                             {
                                 btreferencia.FlatAppearance.BorderColor = Color.Yellow;
                                 btreferencia.BackColor = Color.Yellow;
                                 btreferencia.Tag = mesa;

                                 if (string.IsNullOrEmpty(dtmesas.Rows[j]["color"].ToString()))
                                     texto = dtmesas.Rows[j]["Modelo"].ToString() + Environment.NewLine;
                                 else
                                     texto = dtmesas.Rows[j]["color"].ToString() + Environment.NewLine;

                                 texto = texto + mesa + Environment.NewLine;
                                 texto += ocupadopor;
                                 btreferencia.Text = texto;                                
                             }
                             else
                             {
                                 // A green button is a free table. Tag ends as null, which the
                                 // click handler turns into "" and reads as "no invoice". The
                                 // label is just "Modelo".
                                 btreferencia.FlatAppearance.BorderColor = Color.Green;
                                 btreferencia.BackColor = Color.Green;
                                 btreferencia.Tag = mesa;
                                 btreferencia.Tag = null;
                                 btreferencia.Text = dtmesas.Rows[j]["Modelo"].ToString();                                 
                             }
                         }
                                                     
                         btreferencia.Top = filas;
                         btreferencia.Left = columnas;
                         // Placa becomes the button's Name. It is the key refrescarmesas uses to
                         // find the button and the value the click handler copies into CodigoMesa.
                         btreferencia.Name = dtmesas.Rows[j]["Placa"].ToString();

                         // AccessibleDescription stores a fallback label. refrescarmesas shows it
                         // when the table's Placa no longer appears in the query.
                         if (!string.IsNullOrEmpty(mesa)) {
                             if (string.IsNullOrEmpty(dtmesas.Rows[j]["color"].ToString()))
                                 btreferencia.AccessibleDescription = dtmesas.Rows[j]["Modelo"].ToString();
                             else
                                 btreferencia.AccessibleDescription = dtmesas.Rows[j]["color"].ToString();
                         }
                         else
                             btreferencia.AccessibleDescription = dtmesas.Rows[j]["Modelo"].ToString();

                        btreferencia.Click += btnreferencia_Click;
                        pnlMesas.Controls.Add(btreferencia);

                        // Every created button is recorded here, so lstmesas and the panel's
                        // buttons stay in step.
                        lstmesas.Add(dtmesas.Rows[j]["Placa"].ToString());

                        // 108 is the 105-pixel button width plus a 3-pixel gap.
                        columnas = columnas + 108;
                        j++;
                  }
                    
                    // 83 is the 80-pixel button height plus a 3-pixel gap. columnas returns to the
                    // panel's left edge.
                    filas = filas + 83;
                    columnas = pnlMesas.Left;
                    // The inner loop already moved j past the last placed row, so this step
                    // cancels the outer loop's j++ and no row is skipped.
                    j--;
                }

            }
            catch (Exception ex)
            {
                // Any failure while building shows the error form modally over this window.
                // Buttons already added stay on the panel.
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                // The timer, with its 9000 ms interval set in the designer, runs only when at
                // least one table was loaded.
                if (dtmesas.Rows.Count > 0) tmrrefrescar.Start();
                dtmesas.Dispose();
            }
        }

        /// <summary>
        /// The mode in paraTipoMovimiento decides whether a click returns a selection to the caller
        /// or opens or settles the table's invoice.
        /// </summary>
        private void btnreferencia_Click(object sender, EventArgs e)
        {
            DataTable dtcaja = new DataTable();
            try
            {
                Button boton = (Button) sender;

                CodigoMesa = boton.Name;
                // Free tables carry a null Tag. Turning it into "" lets every later Tag.ToString()
                // comparison work on all three states.
                if (boton.Tag == null) boton.Tag = "";

                // The table is marked in use before any check runs. Each rejected path below calls
                // LiberarMesa to undo this, while paths that close the form leave it registered.
                clsVehiculos.RegistrarMesaEnUso(CodigoMesa,boton.Text,drarolorLogin.IdUsuario, clsUsuario.descripcionusuario(drarolorLogin.IdUsuario));

                switch (paraTipoMovimiento) {
                    // Table change only accepts free tables that have no order, and only for a
                    // user with an open cash register.
                    case "cambiomesa":

                        if (boton.Tag.ToString() != "") { clsVehiculos.LiberarMesa(CodigoMesa); return; }

                        // An empty result means the logged user has no open register, so the table
                        // is released and nothing is chosen.
                        dtcaja = clsCajas.SeleccionarCajaAperturaUsuario(drarolorLogin.IdUsuario);
                        if (dtcaja.Rows.Count == 0)
                        {
                            MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), Text, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                            clsVehiculos.LiberarMesa(CodigoMesa);
                            return;
                        }

                        if (clsFacturacion.MesaConPedido(CodigoMesa))
                        {
                            clsVehiculos.LiberarMesa(CodigoMesa);
                            return;
                        }

                        // Success path: the caller can read CodigoMesa, IdCaja and IdUsuario after
                        // the form closes.
                        IdCaja = dtcaja.Rows[0]["Caja"].ToString();
                        IdUsuario = drarolorLogin.IdUsuario;

                        Close();
                        return;
                    case "ajuntarmesas":
                        DataTable dtcm = clsVehiculos.ControlMesa(CodigoMesa);
                        // Any control row owned by another process_id blocks the table. The
                        // message always names the user from the first row, whichever row
                        // differed.
                        for (int i = 0; i < dtcm.Rows.Count; i++)
                        {
                            if (dtcm.Rows[i]["process_id"].ToString() != drarolorLogin.ProcessID)
                            {
                                MessageBox.Show(string.Format("La mesa se encuentra en uso por el usuario {0}, por favor verifique!", dtcm.Rows[0]["usuario"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                dtcm.Dispose();
                                clsVehiculos.LiberarMesa(CodigoMesa);
                                return;
                            }
                        }
                        dtcm.Dispose();

                        if (boton.Tag.ToString() != "")//si ya tiene un numero entonces es reimpresion
                        {
                            // An invoice waiting for its money to be collected is not handed back.
                            // The table is released instead.
                            if (clsFacturacion.FacturaPendientePorLiberar(boton.Tag.ToString()))
                            {
                                clsVehiculos.LiberarMesa(CodigoMesa);
                                return;
                            }

                            // Only the ticket number is handed back through NumTicket; selecting a
                            // free table only releases it.
                            NumTicket = boton.Tag.ToString();
                            Close();
                        }
                        else
                            clsVehiculos.LiberarMesa(CodigoMesa);
                        return;
                    // The default mode also requires an open register. Its first row supplies the
                    // "Caja" passed to abrirfacturacion below.
                    default:
                         dtcaja = clsCajas.SeleccionarCajaAperturaUsuario(drarolorLogin.IdUsuario);
                            if (dtcaja.Rows.Count == 0)
                            {
                                MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                clsVehiculos.LiberarMesa(CodigoMesa);
                                return;
                            }
                        break;
                }

                // Only the default mode reaches this point. The other two modes have already
                // returned.
                string resultado = "";

                // A free table starts a new invoice, signalled by the empty invoice number.
                if (boton.Tag.ToString()=="") {
                    resultado = abrirfacturacion(CodigoMesa,boton.Text,dtcaja.Rows[0]["Caja"].ToString(), drarolorLogin.IdUsuario,"");            
                } else {
                    // An occupied table whose invoice is pending release goes through the
                    // money-collection dialog instead of opening billing.
                    if (clsFacturacion.FacturaPendientePorLiberar(boton.Tag.ToString()))
                    {
                        // Only "SI" and "MP" act. Any other answer releases the table, disposes
                        // the dialog and returns.
                        drarolorLiberarFacturaRecogerDinero frmrecogerdinero = new drarolorLiberarFacturaRecogerDinero(boton.Tag.ToString()); frmrecogerdinero.BringToFront(); frmrecogerdinero.StartPosition = FormStartPosition.CenterScreen; frmrecogerdinero.ShowDialog();
                        switch (frmrecogerdinero.LiberarFactura){
                            case "SI":
                                clsFacturacion.LiberarFacturaDinero(boton.Tag.ToString());
                                refrescarmesas();
                                clsVehiculos.LiberarMesa(CodigoMesa);
                                break;
                            // "MP" first collects the invoice total, client NIT, consecutive id,
                            // tip percentage and detail rows, then asks for payment methods
                            // against them.
                            case "MP":
                                decimal totalfactura = clsFacturacion.totalfactura(boton.Tag.ToString());
                                string cliente = clsFacturacion.SeleccionarNit(boton.Tag.ToString());
                                string idconsecutivo = clsFacturacion.SeleccionarIdConsecutivo(boton.Tag.ToString());
                                decimal porcentaje = clsFacturacion.porcentajepropina(boton.Tag.ToString());
                                DataTable dtdetallefac = clsFacturacion.SeleccionarDetalle(boton.Tag.ToString());
                                drarolorFormasPagoPosBarDetalleP frmformaspago = new drarolorFormasPagoPosBarDetalleP(boton.Tag.ToString(), "F", totalfactura, cliente, dtdetallefac, porcentaje, true, idconsecutivo); frmformaspago.StartPosition = FormStartPosition.CenterScreen; frmformaspago.ShowDialog();
                                // A null FormasPago means no payment methods were returned, so the
                                // table is only released.
                                if (frmformaspago.FormasPago == null)
                                {
                                    clsVehiculos.LiberarMesa(CodigoMesa);
                                    return; }
                                // The payment methods are stored before the invoice money is
                                // released. The buttons are then refreshed, the table is released
                                // and the cash drawer is opened.
                                clsFacturacion.ModificarFormasPago(boton.Tag.ToString(), frmformaspago.FormasPago);
                                frmformaspago.Dispose(); dtdetallefac.Dispose();
                                clsFacturacion.LiberarFacturaDinero(boton.Tag.ToString());
                                refrescarmesas();
                                clsVehiculos.LiberarMesa(CodigoMesa);
                                General.AbirCajonMonedero();
                                break;
                            default:
                                clsVehiculos.LiberarMesa(CodigoMesa);
                                break;
                        }
                        frmrecogerdinero.Dispose();

                        return;
                    }

                    // An occupied invoice that is neither pending release nor on hold has nothing
                    // to open, so the table is released.
                    if (!clsFacturacion.FacturaEnEspera(boton.Tag.ToString()))
                    {
                        clsVehiculos.LiberarMesa(CodigoMesa);
                        return;
                    }

                    // An invoice on hold is reopened by passing its number, taken from Tag, as
                    // paranumerofactura.
                    resultado = abrirfacturacion(CodigoMesa,boton.Text, dtcaja.Rows[0]["Caja"].ToString(),drarolorLogin.IdUsuario, boton.Tag.ToString());                    
                }

                // "OK" means a billing form was handled, so the selector closes and leaves the
                // table registered. Any other result releases it.
                if (resultado == "OK")
                    Close();
                else 
                    clsVehiculos.LiberarMesa(CodigoMesa);
            }
            catch (Exception ex)
            {
                // After an exception the error form is shown and the handler ends without calling
                // LiberarMesa.
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                // Disposes whichever table dtcaja last referred to, either the empty initial one
                // or the query result.
                dtcaja.Dispose();
            }
        }

        /// <summary>
        /// Returns "OK" once the billing form for the terminal type has been handled, and "" when a
        /// prompt, the cashier check, the ownership check or an exception stops it. The caller
        /// releases the table on "".
        /// </summary>
        private string abrirfacturacion(string paramesa, string descripcionmesa, string paracaja, string parausuario, string paranumerofactura) {
            DataTable dtcm = new DataTable();
            try
            {
                // One client by default. The count is only asked for on a new invoice when the
                // terminal is not self-service and SeleccionaCantidadInventados is "1".
                int cantinvent = 1;
                if (drarolorLogin.EsAutoServicio != "1") {
                    if (paranumerofactura == "") {
                        if (drarolorLogin.SeleccionaCantidadInventados == "1") {
                            drarolorSeleccionarCantidadClientes frminvent = new drarolorSeleccionarCantidadClientes();
                            frminvent.BringToFront();
                            frminvent.StartPosition = FormStartPosition.CenterScreen;
                            frminvent.ShowDialog();
                            cantinvent = frminvent.CantidadClientes;
                            frminvent.Dispose();
                        }
                    }
                    else
                    {
                        // Reopening an existing invoice can require the cashier's password. Any
                        // answer other than "OK" aborts with "".
                        if (drarolorLogin.PideClaveCajeroAbrirMesas == "1") {
                            drarolorConfirmarClaveCajero confclave = new drarolorConfirmarClaveCajero(parausuario); confclave.StartPosition = FormStartPosition.CenterScreen; confclave.BringToFront(); confclave.ShowDialog();
                            string acceso = confclave.Respuesta; confclave.Dispose();
                            if (acceso != "OK") return ""; }
                    }
                }

                // Reads the CodigoMesa field, not paramesa. The only caller passes CodigoMesa as
                // paramesa, so both hold the same table.
                dtcm = clsVehiculos.ControlMesa(CodigoMesa);
                for (int i = 0; i < dtcm.Rows.Count; i++)
                {
                    // A control row from another process_id means another session holds the table.
                    // The message names the user of the first row.
                    if (dtcm.Rows[i]["process_id"].ToString() != drarolorLogin.ProcessID)
                    {
                        MessageBox.Show(string.Format("La mesa se encuentra en uso por el usuario {0}, por favor verifique!", dtcm.Rows[0]["usuario"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return "";
                    }
                }

                // Each terminal type opens its own billing form. "REST", "CAFE", "DISC" and an
                // empty type share the bar form.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "PELQ":
                        drarolorFacturacionPosPeluqueria frmD = new drarolorFacturacionPosPeluqueria(paramesa, paracaja, parausuario, "", cantinvent, paranumerofactura);
                        // The hairdressing form is named "P. " plus the table, while the other
                        // forms use "M. ". The name is set before General.ValidaFormAbierto is
                        // called.
                        frmD.Name = "P. " + paramesa;
                        // The new form is shown, and an existing invoice is loaded into it, only
                        // when General.ValidaFormAbierto returns false. BringToFront runs either
                        // way.
                        if (!General.ValidaFormAbierto(frmD))
                        {
                            frmD.BringToFront();
                            frmD.StartPosition = FormStartPosition.CenterScreen;
                            frmD.Show();
                            if (paranumerofactura != "")
                            {
                                // CargarFactura runs after Show, only for an existing invoice
                                // number.
                                frmD.CargarFactura(paranumerofactura);
                            }
                        }
                        frmD.BringToFront();
                        break;
                    case "CARN":
                        drarolorFacturacionPosCarniceria frmC = new drarolorFacturacionPosCarniceria(paramesa, paracaja, parausuario, "", cantinvent, paranumerofactura);
                        frmC.Name = "M. " + paramesa;
                        if (!General.ValidaFormAbierto(frmC))
                        {
                            frmC.BringToFront();
                            frmC.StartPosition = FormStartPosition.CenterScreen;
                            frmC.Show();
                            if (paranumerofactura != "")
                            {
                                frmC.CargarFactura(paranumerofactura);
                            }
                        }
                        frmC.BringToFront();
                        break;
                    case "DOMI":
                        drarolorFacturacionPosDomicilio frmDomi = new drarolorFacturacionPosDomicilio(paramesa, paracaja, parausuario, "", cantinvent, paranumerofactura);
                        frmDomi.Name = "M. " + paramesa;
                        if (!General.ValidaFormAbierto(frmDomi))
                        {
                            frmDomi.BringToFront();
                            frmDomi.StartPosition = FormStartPosition.CenterScreen;
                            frmDomi.Show();
                            if (paranumerofactura != "")
                            {
                                frmDomi.CargarFactura(paranumerofactura);
                            }
                        }
                        frmDomi.BringToFront();
                        break;
                    case "REST":
                    case "CAFE":
                    case "DISC":
                    case "":
                        drarolorFacturacionPosBar frm = new drarolorFacturacionPosBar(paramesa, paracaja, parausuario, "", cantinvent, paranumerofactura);
                        frm.Name = "M. " + paramesa;
                        if (!General.ValidaFormAbierto(frm))
                        {
                            frm.BringToFront();
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.Show();
                            if (paranumerofactura != "")
                            {
                                frm.CargarFactura(paranumerofactura);
                            }
                        }
                        frm.BringToFront();
                        break;
                }                

                // Also reached when Tipo_TPV matches no case. In that case no form is opened, yet
                // "OK" is still returned.
                return "OK"; }
            catch (Exception ex)
            {
                // Errors are reported on this form, and "" makes the caller release the table.
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
                return "";
            }
            finally
            {
                dtcm.Dispose();
            }
        }

        /// <summary>
        /// Re-queries every table and repaints the existing buttons in place, without creating or
        /// removing any. It runs on each timer tick and after an invoice's money is collected.
        /// </summary>
        private void refrescarmesas()
        {
            DataTable dtserv = new DataTable();
            DataTable dtMesas = new DataTable();
            try
            {
                string mesa = "";
                string ocupadopor = "";
                string texto = "";

                dtMesas = clsVehiculos.ConsultarMesas();

                for (int i = 0; i < lstmesas.Count; i++) {
                    // DataTable filter on the placa column. Single quotes in a Placa are doubled
                    // so the filter expression stays valid.
                    DataRow[] filasmesa = dtMesas.Select(string.Format("placa='{0}'", lstmesas[i].Replace("'", "''")));
                    // CopyToDataTable throws on an empty row array, so an empty clone stands in
                    // when the Placa is not found.
                    dtserv = filasmesa.Length > 0 ? filasmesa.CopyToDataTable() : dtMesas.Clone();
                    // When the Placa is missing from the new query, the button turns green, loses
                    // its Tag and shows the AccessibleDescription saved by Load.
                    if (dtserv.Rows.Count > 0)
                    {
                        mesa = dtserv.Rows[0]["numero"].ToString();
                        ocupadopor = dtserv.Rows[0]["mesero"].ToString();
                        if (ocupadopor.Length > 11) ocupadopor = ocupadopor.Substring(0, 11);
                        // Red and yellow get the same label rule as in Load, except that the base
                        // text is cleaned before the table number and waiter are appended.
                        if (dtserv.Rows[0]["espera"].ToString() == "1")
                        {
                            ((Button)pnlMesas.Controls[lstmesas[i]]).FlatStyle = FlatStyle.Flat;
                            ((Button)pnlMesas.Controls[lstmesas[i]]).BackColor = Color.Red;
                            ((Button)pnlMesas.Controls[lstmesas[i]]).FlatAppearance.BorderColor = Color.Red;
                            ((Button)pnlMesas.Controls[lstmesas[i]]).Tag = mesa;

                            if (string.IsNullOrEmpty(dtserv.Rows[0]["color"].ToString()))
                                texto = dtserv.Rows[0]["Modelo"].ToString();
                            else
                                texto = dtserv.Rows[0]["color"].ToString();

                            // Example: Modelo "Mesa 12", numero "12", mesero "Ana". Removing "12"
                            // leaves "Mesa ", double spaces and line breaks are stripped, and the
                            // label becomes "Mesa " then "12" then "Ana" on three lines.
                            if (mesa != "") texto = texto.Replace(mesa, "");
                            if (ocupadopor != "") texto = texto.Replace(ocupadopor, "");
                            texto = texto.Replace("  ", "").Replace("\r\n", "") + Environment.NewLine;
                            texto = texto + mesa + Environment.NewLine;
                            texto += ocupadopor;
                            ((Button)pnlMesas.Controls[lstmesas[i]]).Text = texto;
                        }
                        else
                        {
                            // Yellow repeats the red handling. A row with neither flag set becomes
                            // a green free table whose label is Modelo.
                            if (dtserv.Rows[0]["recogerdinero"].ToString() == "1")
                            {
                                ((Button)pnlMesas.Controls[lstmesas[i]]).FlatStyle = FlatStyle.Flat;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).BackColor = Color.Yellow;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).FlatAppearance.BorderColor = Color.Yellow;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).Tag = mesa;

                                if (string.IsNullOrEmpty(dtserv.Rows[0]["color"].ToString()))
                                    texto = dtserv.Rows[0]["Modelo"].ToString();
                                else
                                    texto = dtserv.Rows[0]["color"].ToString();

                                if (mesa != "") texto = texto.Replace(mesa, "");
                                if (ocupadopor != "") texto = texto.Replace(ocupadopor, "");
                                texto = texto.Replace("  ", "").Replace("\r\n", "") + Environment.NewLine;
                                texto = texto + mesa + Environment.NewLine;
                                texto += ocupadopor;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).Text = texto;
                            }
                            else
                            {
                                ((Button)pnlMesas.Controls[lstmesas[i]]).FlatStyle = FlatStyle.Flat;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).BackColor = Color.Green;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).FlatAppearance.BorderColor = Color.Green;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).Tag = null;
                                ((Button)pnlMesas.Controls[lstmesas[i]]).Text = dtserv.Rows[0]["Modelo"].ToString();
                            }
                        }
                    }
                    else
                    {
                        ((Button)pnlMesas.Controls[lstmesas[i]]).FlatStyle = FlatStyle.Flat;
                        ((Button)pnlMesas.Controls[lstmesas[i]]).BackColor = Color.Green;
                        ((Button)pnlMesas.Controls[lstmesas[i]]).FlatAppearance.BorderColor = Color.Green;
                        ((Button)pnlMesas.Controls[lstmesas[i]]).Tag = null;
                        ((Button)pnlMesas.Controls[lstmesas[i]]).Text = ((Button)pnlMesas.Controls[lstmesas[i]]).AccessibleDescription;
                    }
                }
            }
            catch (Exception ex)
            {
                // One failure stops the pass, so buttons after it keep their previous look until
                // the next tick.
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                // Only the last filtered table and the full query are disposed here.
                dtserv.Dispose();
                dtMesas.Dispose();
            }
        }

        /// <summary>
        /// Fires every 9000 ms once Load has started the timer.
        /// </summary>
        private void tmrrefrescar_Tick(object sender, EventArgs e)
        {
            refrescarmesas();
        }

        /// <summary>
        /// Usually moves up twice by 80. With Minimum 0, Value 300 becomes 220 and then 140. Value
        /// 100 becomes 20 and stops, because 20 - 80 is not above 0. Value 50 goes straight to 0.
        /// </summary>
        private void btnsubirreferencias_Click(object sender, EventArgs e)
        {
            if (!(pnlMesas.VerticalScroll.Value-80 < 0))
            {
                pnlMesas.VerticalScroll.Value = pnlMesas.VerticalScroll.Value-80;
                // The second step is taken only if it would land above Minimum.
                if (pnlMesas.VerticalScroll.Value - 80 > pnlMesas.VerticalScroll.Minimum)
                    pnlMesas.VerticalScroll.Value = pnlMesas.VerticalScroll.Value - 80;
            }
            else
            {
                pnlMesas.VerticalScroll.Value = 0;
                pnlMesas.VerticalScroll.Value = 0;
            }
        }

        /// <summary>
        /// Usually moves down twice by 80. With Maximum 500, Value 200 becomes 280 and then 360.
        /// Value 400 becomes 480 and stops. Value 450 jumps to 500.
        /// </summary>
        private void btnbajarreferencias_Click(object sender, EventArgs e)
        {
            if (!(pnlMesas.VerticalScroll.Value + 80 > pnlMesas.VerticalScroll.Maximum))
            {
                pnlMesas.VerticalScroll.Value = pnlMesas.VerticalScroll.Value + 80;
                if (pnlMesas.VerticalScroll.Value + 80 < pnlMesas.VerticalScroll.Maximum)
                    pnlMesas.VerticalScroll.Value = pnlMesas.VerticalScroll.Value + 80;
            }
            else
            {
                // When one step would pass Maximum, the value is pinned to Maximum.
                pnlMesas.VerticalScroll.Value = pnlMesas.VerticalScroll.Maximum;
                pnlMesas.VerticalScroll.Value = pnlMesas.VerticalScroll.Maximum;
            }                
        }

        /// <summary>
        /// Leaves without choosing a table, so the public IdCaja and IdUsuario read empty after the
        /// form closes.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            IdCaja = "";
            IdUsuario = "";
            // BeginInvoke queues Close on the form's message loop, so it runs after this click
            // handler has returned.
            BeginInvoke(new MethodInvoker(Close));
        }
    }
}
