/*
 * Prints invoices and comandas, resets the form for a new sale, and loads clients and item
 * references into this point-of-sale form. Invoices go to one of several print routines chosen by
 * drarolorLogin.ImpresoraFacturaTexto. Comandas go to each printer row returned by clsFacturacion,
 * after which the comanda is marked as printed. NuevaFactura clears the form, loads a fixed client
 * id and the seller from configuration, and releases the previous table before moving to table
 * code DOMIC1. Pressing Enter on an empty client or reference box opens a search dialog; the
 * chosen record is then loaded through CargarCliente or CargarInfoReferencia.
 */
using System;

using System.Windows.Forms;
using System.Data;


using System.Drawing;

using System.Data.OleDb;
using SELRAZO.ReglasNegocio;
using System.Configuration;


using System.Drawing.Printing;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : Form
    {
        #region Impresiones
        /// <summary>
        /// Prints an invoice in the format selected by drarolorLogin.ImpresoraFacturaTexto; an empty
        /// number prints nothing, and any error is shown in the error dialog instead of
        /// propagating.
        /// </summary>
        private void ImprimirFactura(string Numero, bool facturanueva)
        {
            try
            {
                if (Numero == "") return;
                // General.AbirCajonMonedero is called only when facturanueva is true, and before
                // any printing, so calls with facturanueva false skip it.
                if (facturanueva) { General.AbirCajonMonedero(); }
                // Each value from "0" to "3" selects one routine. Any other value, including null,
                // falls to the default branch and General.ImprimirFactura.
                switch (drarolorLogin.ImpresoraFacturaTexto)
                {
                    case "0":

                        // The "numerocopiasfacturas" setting overrides the login's copy count only
                        // when it parses to more than zero; a missing, empty or zero value falls
                        // back to drarolorLogin.NumeroCopiasFactura. A value that is not an integer
                        // throws and lands in the error dialog.
                        string strcopiasfacturas = System.Configuration.ConfigurationManager.AppSettings["numerocopiasfacturas"];
                        if (!string.IsNullOrEmpty(strcopiasfacturas))
                        {
                            if (int.Parse(strcopiasfacturas.Trim()) > 0)
                            {
                                // Each pass creates a ReglasNegocio.ImprimirFactura for Numero and
                                // keeps no reference to it, so any effect comes from its
                                // constructor. For a setting of "3", x runs 1, 2, 3, which makes
                                // three instances.
                                for (int x = 1; x <= int.Parse(strcopiasfacturas.Trim()); x++)
                                { ReglasNegocio.ImprimirFactura imprimirfactura = new ReglasNegocio.ImprimirFactura(Numero); }
                            }
                            else
                            {
                                // This branch runs when the setting parses to zero or less, for
                                // example "0" or "-2". If drarolorLogin.NumeroCopiasFactura is
                                // also 0 or less, the loop body never runs and nothing is printed.
                                for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                { ReglasNegocio.ImprimirFactura imprimirfactura = new ReglasNegocio.ImprimirFactura(Numero); }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            { ReglasNegocio.ImprimirFactura imprimirfactura = new ReglasNegocio.ImprimirFactura(Numero); }
                        }



                        break;
                    case "1":
                        General.ImprimirFacturaTexto(Numero, "", false);
                        break;
                    case "2":
                        General.ImprimirFacturaPDF(Numero);
                        break;
                    case "3":
                        General.ImprimirFacturaTextoCorta(Numero, "");
                        break;
                    default:
                        General.ImprimirFactura(Numero);
                        break;
                }
                
            }
            catch (Exception ex)
            {
                // The exception is caught here and not rethrown, so the caller carries on after
                // the user closes the modal error dialog, which is then disposed.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Sends comanda numero to every printer row from SeleccionarImpresorasComanda. Rows with
        /// an empty nombreimpresora are skipped, and so are printers for which
        /// clsImpresoras.ComandaEnPantalla is true. ActualizarImprimirComanda runs only if the loop
        /// finishes without an exception; an exception mid-loop skips it and shows the error
        /// dialog.
        /// </summary>
        private void ImprimirComanda(string numero)
        {
            DataTable dtImpresoras = new DataTable();
            try
            {
                dtImpresoras = clsFacturacion.SeleccionarImpresorasComanda(numero);
                // When there are no printer rows, the method returns before GuardarReimpresion and
                // ActualizarImprimirComanda, so nothing is recorded. The finally block still
                // disposes the table.
                if (dtImpresoras.Rows.Count == 0) return;

                clsFacturacion.GuardarReimpresion(txtNumero.Text, this.IdUsuario);
                string impresora = "";

                for (int i = 0; i < dtImpresoras.Rows.Count; i++)
                {

                    impresora = dtImpresoras.Rows[i]["nombreimpresora"].ToString();
                    // The empty check uses the untrimmed name. The clsImpresoras lookups receive
                    // the trimmed name, and the print calls below receive the untrimmed one.
                    if (dtImpresoras.Rows[i]["nombreimpresora"].ToString() == "") continue;
                    if (!clsImpresoras.ComandaEnPantalla(impresora.Trim()))
                    {
                        string marcaimpresora = clsImpresoras.MarcaImpresora(impresora.Trim());
                        // ToLower makes the comparison case-insensitive: "Driver" or "DRIVER" use
                        // ReglasNegocio.ImprimirComanda, and every other brand string uses
                        // General.ImprimirComandas.
                        switch (marcaimpresora.ToLower())
                        {
                            case "driver":
                                ReglasNegocio.ImprimirComanda f = new ReglasNegocio.ImprimirComanda(numero, dtImpresoras.Rows[i]["nombreimpresora"].ToString());
                                break;
                            default:
                                General.ImprimirComandas(numero, dtImpresoras.Rows[i]["nombreimpresora"].ToString());
                                break;
                        }
                    }
                }
                clsFacturacion.ActualizarImprimirComanda(numero);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally { dtImpresoras.Dispose(); }
        }

        /// <summary>
        /// Follows the same steps as ImprimirComanda, but every named printer row goes to
        /// ReglasNegocio.ImprimirComanda without the on-screen or brand checks. The comanda number
        /// is read from txtNumero.Text for the query, the print calls and the final update.
        /// </summary>
        private void ImprimirComandaFuente(string numero)
        {
            DataTable dtImpresoras = new DataTable();
            try
            {
                dtImpresoras = clsFacturacion.SeleccionarImpresorasComanda(txtNumero.Text);
                if (dtImpresoras.Rows.Count == 0) return;

                clsFacturacion.GuardarReimpresion(txtNumero.Text, this.IdUsuario);
                string impresora = "";

                string numero1 = txtNumero.Text;

                for (int i = 0; i < dtImpresoras.Rows.Count; i++)
                {

                    impresora = dtImpresoras.Rows[i]["nombreimpresora"].ToString();
                    if (dtImpresoras.Rows[i]["nombreimpresora"].ToString() == "") continue;

                    ReglasNegocio.ImprimirComanda f = new ReglasNegocio.ImprimirComanda(txtNumero.Text, dtImpresoras.Rows[i]["nombreimpresora"].ToString());
                }
                clsFacturacion.ActualizarImprimirComanda(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally { dtImpresoras.Dispose(); }
        }
        #endregion

        #region Carga de Controles
        /// <summary>
        /// Binds the given table to grdDetalle, checks chkespera and recomputes totals with
        /// Totalizar. Any error is shown in the error dialog.
        /// </summary>
        public void CargarDetalle(DataTable pdtdetalle)
        {
            try
            {
                chkespera.Checked = true;
                this.grdDetalle.DataSource = pdtdetalle;
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally { pdtdetalle.Dispose(); }
        }

        #region Control Proceso PosRestaurante
        /// <summary>
        /// The three Limpiar calls run before the grid is rebound, and Totalizar runs last, after
        /// client, seller and table are set. That way the totals come from the freshly bound grid.
        /// </summary>
        private void NuevaFactura()
        {
            try
            {
                LimpiarControles();
                LimpiarControlesDetalle();
                LimpiarControlesSubtotales();
                // The grid is bound to whatever SeleccionarDetallePOS returns for the fixed code
                // "**NINGUNO**".
                this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS("**NINGUNO**");
                txtIdCliente.Text = "222222222222";
                CargarCliente(txtIdCliente.Text);
                // If "vendedorcontado" is absent from appSettings, ToString throws, and the error
                // dialog appears with the form already partly cleared.
                gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                txtIdMesero.Text = gIdMesero + " - " + clsVendedores.SeleccionarNombres(gIdMesero);

                // Only when the label shows something other than "FAMILIAS" is IdConsecutivo
                // reloaded from clsCajas for IdCaja and the label reset to its black and
                // slate-gray look. A second call in a row leaves both untouched.
                if (labelFamilia.Text != "FAMILIAS")
                {
                    IdConsecutivo = clsCajas.SeleccionarConsecutivo(IdCaja);
                    labelFamilia.Appearance.BackColor2 = Color.Black;
                    labelFamilia.Appearance.BackColor = Color.LightSlateGray;
                    labelFamilia.Text = "FAMILIAS";
                }

                // The table currently in strCodigoMesa is released before the field is
                // overwritten. Doing it in the other order would leave that table held. The title
                // then shows IdCaja and the new table's name.
                clsVehiculos.LiberarMesa(strCodigoMesa);
                strCodigoMesa = "DOMIC1";
                lblMesa.Text = clsVehiculos.SeleccionarNombreMesa(strCodigoMesa);
                this.Text = "FACTURACIÓN - CAJA: " + this.IdCaja + "  | " + lblMesa.Text;
                Totalizar();
                txtCodigoRef.Focus();
                btnTotalizar.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }
        #endregion

        #region Clientes
        /// <summary>
        /// Only the Return key is handled; all other keys pass through. An empty box opens the
        /// client search, and a non-empty box loads the typed id directly.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys vKeyData = e.KeyData;
                if (vKeyData == Keys.Return)
                {
                    if (txtIdCliente.Text.Trim() == "")
                    {
                        drarolorBusquedaClientes f = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                        f.ShowDialog();
                        DataRow dr = f.drRegistroSeleccionado;
                        // Cancelling the search leaves the client box empty and focused, and the
                        // dialog is disposed before returning.
                        if (dr == null)
                        {
                            txtIdCliente.Text = "";
                            txtIdCliente.Focus();
                            f.Dispose();
                            return;
                        }
                        else
                        {
                            // A non-empty PrioridadRegistro from the search dialog takes
                            // precedence over the selected row's IdCliente column.
                            if (!String.IsNullOrEmpty(f.PrioridadRegistro)) txtIdCliente.Text = f.PrioridadRegistro;
                            else txtIdCliente.Text = dr["IdCliente"].ToString();
                            if (CargarCliente(txtIdCliente.Text))
                            {
                                if (txtIdCliente.Text != "222222222222")
                                {
                                    // A negative balance is reported as a credit in the client's
                                    // favour. For example, a Saldo of -15000 is shown as
                                    // Math.Abs(-15000) formatted with "c0", which is currency with
                                    // no decimals. A zero or positive balance shows nothing, and
                                    // the fixed id loaded by NuevaFactura skips the query.
                                    decimal saldo = clsClientes.Saldo(txtIdCliente.Text);
                                    if (saldo < 0)
                                    {
                                        drarolorMensaje fs = new drarolorMensaje("El cliente " + this.txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldo).ToString("c0"));
                                        fs.StartPosition = FormStartPosition.CenterScreen;
                                        fs.BringToFront();
                                        fs.ShowDialog();
                                        fs.Dispose();
                                    }
                                }
                            }
                        }
                        f.Dispose();
                    }
                    else
                    {
                        if (CargarCliente(txtIdCliente.Text))
                        {
                            if (txtIdCliente.Text != "222222222222")
                            {
                                decimal saldo = clsClientes.Saldo(txtIdCliente.Text);
                                if (saldo < 0)
                                {
                                    drarolorMensaje fs = new drarolorMensaje("El cliente " + this.txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldo).ToString("c0"));
                                    fs.StartPosition = FormStartPosition.CenterScreen;
                                    fs.BringToFront();
                                    fs.ShowDialog();
                                    fs.Dispose();
                                }
                            }
                            // After a successful load, the id is reselected so the next keystrokes
                            // replace it.
                            txtIdCliente.Focus();
                            txtIdCliente.SelectAll();
                        }
                        else
                        {
                            // When CargarCliente returns false, the name box is cleared and the
                            // typed id is written back, so the user can correct it.
                            string vcodigo = txtIdCliente.Text;
                            txtNombreCliente.Text = "";
                            txtIdCliente.Text = vcodigo;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        private void txtIdCliente_Enter(object sender, EventArgs e)
        {
            // ControlFoco records which box last received focus, for other handlers on this form
            // to read.
            this.ControlFoco = "IdCliente";
        }

        /// <summary>
        /// Unlike the Enter handler, cancelling this search reloads the fixed client id used by
        /// NuevaFactura instead of leaving the box empty. A successful pick moves focus on to the
        /// reference box.
        /// </summary>
        private void btnConsularClientes_Click(object sender, EventArgs e)
        {
            DataRow dr = null;
            try
            {
                drarolorBusquedaClientes consultac = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                consultac.BringToFront();
                consultac.StartPosition = FormStartPosition.CenterScreen;

                consultac.ShowDialog();
                if (consultac.drRegistroSeleccionado == null)
                {
                    txtIdCliente.Text = "222222222222";
                    txtIdCliente.Focus();
                    CargarCliente(txtIdCliente.Text);
                    consultac.Dispose();
                    return;
                }
                dr = consultac.drRegistroSeleccionado;
                // As in the Enter handler, PrioridadRegistro wins over the row's IdCliente when it
                // is set.
                if (!string.IsNullOrEmpty(consultac.PrioridadRegistro)) txtIdCliente.Text = consultac.PrioridadRegistro;
                else txtIdCliente.Text = dr["IdCliente"].ToString();
                CargarCliente(txtIdCliente.Text);
                consultac.Dispose();
                txtCodigoRef.Focus();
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
                dr = null;
            }
        }
        #endregion
        #region Detalle
        private void btnCodigoRefBarra_Click(object sender, EventArgs e)
        {
            // Clears the reference box and enables and focuses it, so the next code typed or
            // scanned starts from an empty field.
            txtCodigoRef.Text = "";
            txtCodigoRef.Enabled = true;
            txtCodigoRef.Focus();
        }
      
        /// <summary>
        /// Only Return is handled. An empty box opens the reference search with this.IdBodega, and
        /// the chosen IdReferencia is stored in both LecturaItems_CodigoRef and the box before
        /// CargarInfoReferencia runs.
        /// </summary>
        private void txtCodigoRef_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drRegistroSeleccionado = null;
            try
            {
                Keys vKeyData = e.KeyData;
                if (vKeyData == Keys.Return)
                {
                    #region Consultar Codigos
                    if (txtCodigoRef.Text.Trim() == "")
                    {
                        drarolorBusqueda consultac = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", this.IdBodega);
                        consultac.ShowDialog();
                        drRegistroSeleccionado = consultac.drRegistroSeleccionado;
                        // The dialog can be disposed here because the selected row has already
                        // been copied to drRegistroSeleccionado.
                        consultac.Dispose();
                        if (drRegistroSeleccionado == null)
                        {
                            txtCodigoRef.Text = "";
                            txtCodigoRef.Focus();
                            return;
                        }
                        LecturaItems_CodigoRef = drRegistroSeleccionado["IdReferencia"].ToString();
                        txtCodigoRef.Text = LecturaItems_CodigoRef;
                    }
                    #endregion


                    if (CargarInfoReferencia())
                    {

                    }
                    else
                    {
                        // When CargarInfoReferencia fails, the detail controls are cleared but the
                        // typed code is put back. The method returns, so Totalizar is skipped.
                        string vcodigo = txtCodigoRef.Text;
                        LimpiarControlesDetalle();
                        txtCodigoRef.Text = vcodigo;

                        return;
                    }

                    // Totals are recomputed only after a reference has loaded successfully.
                    Totalizar();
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
                // Clearing the local row reference in finally runs on every path, including the
                // early returns and the error path.
                drRegistroSeleccionado = null;
            }
        }

        #endregion
        #endregion
    }
}
