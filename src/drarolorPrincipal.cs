/*
 * Main ribbon window of the point-of-sale program. Its navigation elements open the module menus.
 * The terminal button opens a radial menu that leads to sales, cash-box opening, closing history,
 * cash-box closing and table unlocking. Timers keep a clock and recheck the licence. Most handlers
 * read the session's user, terminal type and settings from static members of drarolorLogin, and
 * show a new form centred only when General.ValidaFormAbierto returns false for it. Closing the
 * window clears drarolorLogin.formPrincipal.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using SELRAZO.Clases;
using SELRAZO.Formularios;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;  
using System.Threading;

namespace SELRAZO
{
    public partial class drarolorPrincipal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public drarolorPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The point-of-sale button shows the radial menu of the terminal: sales screen, cash-box
        /// opening, closing history, cash-box closing and unlocking of tables.
        /// </summary>
        private void tnvcTPV_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            // The popup point starts at the window's top-left corner on screen and is shifted by
            // half the width and height, so the radial menu opens at the window's centre; for
            // example, a 1000×600 window at (100,50) gives (600,350).
            System.Drawing.Point p = this.Location;
            p.Offset(this.Width / 2, this.Height / 2);
            this.radialMenu1.ShowPopup(p);
        }

        /// <summary>
        /// Opens the sales screen of the terminal type on the cash box that the user has open:
        /// the table map or the table list for restaurants, bars, hairdressers and butchers, and
        /// the billing screen of the type for the others.
        /// </summary>
        private void bbMesas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtCaja = new System.Data.DataTable();
            try
            {
                // The radial menu is hidden before any warning or sales window appears.
                this.radialMenu1.HidePopup();
                dtCaja = clsCajas.SeleccionarCajaAperturaUsuario(drarolorLogin.IdUsuario);
                // No row means the user has no open cash box, so nothing opens and the user is
                // told to open one first.
                if (dtCaja.Rows.Count == 0)
                {
                    MessageBox.Show("El usuario no ha realizado la apertura de caja, realice la apertura de caja!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only the first row is read, and its Caja column becomes the cash-box id passed
                // to whichever sales form is built below.
                string lsIdCaja = dtCaja.Rows[0]["Caja"].ToString();

                Form lfVenta;
                // DOMI gets the delivery billing form with the fixed first argument DOMIC1. TEXT
                // and ALMA share the textile form, and FPOS and INMO share the generic billing
                // form. Every other type, a null one included, falls to the table screens.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "DOMI":
                        lfVenta = new drarolorFacturacionPosDomicilio("DOMIC1", lsIdCaja, drarolorLogin.IdUsuario, "", 1, "");
                        break;
                    case "TEXT":
                    case "ALMA":
                        lfVenta = new drarolorFacturacionPosTextil("", lsIdCaja, drarolorLogin.IdUsuario, "", 1, "");
                        break;
                    case "FPOS":
                    case "INMO":
                        lfVenta = new drarolorFacturacionPos("", lsIdCaja, drarolorLogin.IdUsuario, "", 1, "");
                        break;
                    default:
                        // Only the exact string "1" selects the map, and any other value gives the
                        // list form. Both receive the cash box and user through properties, not
                        // constructor arguments.
                        if (drarolorLogin.MapaMesasActivo == "1")
                        {
                            drarolorMapaMesas lfMapa = new drarolorMapaMesas();
                            lfMapa.IdCaja = lsIdCaja;
                            lfMapa.IdUsuario = drarolorLogin.IdUsuario;
                            lfVenta = lfMapa;
                        }
                        else
                        {
                            drarolorCargarMesas lfMesas = new drarolorCargarMesas();
                            lfMesas.IdCaja = lsIdCaja;
                            lfMesas.IdUsuario = drarolorLogin.IdUsuario;
                            lfVenta = lfMesas;
                        }
                        break;
                }

                // A new instance is built on every click and shown only when
                // General.ValidaFormAbierto returns false, while BringToFront is called either
                // way.
                if (!General.ValidaFormAbierto(lfVenta))
                {
                    lfVenta.StartPosition = FormStartPosition.CenterScreen;
                    lfVenta.Show();
                }
                lfVenta.BringToFront();
            }
            catch (Exception ex)
            {
                // Any failure, including one from the cash-box query, is shown modally over this
                // window, and the error form is disposed after it closes.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // dtCaja starts as an empty table, so it is not null here even when the query
                // throws.
                dtCaja.Dispose();
            }
        }

        /// <summary>
        /// The history of cash-box openings and closings, for users with that right.
        /// </summary>
        private void bbHistoricoCierres_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.radialMenu1.HidePopup();
            // Only the logged-in user's right is checked; unlike table unlocking, no second login
            // can lend another user's right.
            if (!clsUsuario.puedeverhistoricocierres(drarolorLogin.IdUsuario))
            {
                MessageBox.Show("El administrador no le ha otorgado permisos para ver el histórico de cierres.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            drarolorCajasAperturadas lfHistorico = new drarolorCajasAperturadas();
            if (!General.ValidaFormAbierto(lfHistorico))
            {
                lfHistorico.StartPosition = FormStartPosition.CenterScreen;
                lfHistorico.Show();
            }
            lfHistorico.BringToFront();
        }

        private void tnvcMaestros_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            AbrirMenu(new drarolorMenuMaestros());
        }

        private void tnvcAdministrativo_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            AbrirMenu(new drarolorMenuAdministrativo());
        }

        private void tnvcInventario_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            AbrirMenu(new drarolorMenuInventario());
        }

        private void tnvcInformes_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            AbrirMenu(new drarolorMenuInformes());
        }

        private void tnvcCubos_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            AbrirMenu(new drarolorMenuCubos());
        }

        /// <summary>
        /// The configuration menu opens only with its security password, as in the radial menu.
        /// </summary>
        private void tnvcConfiguracion_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            // The dialog is modal, and its Valor is read before the dialog is disposed.
            drarolorInputBoxPasswordChar formpassword = new drarolorInputBoxPasswordChar("Configuración", "Clave seguridad");
            formpassword.ShowDialog();
            string lsClave = formpassword.Valor;
            formpassword.Dispose();
            // Only the typed text is lowercased before the comparison with the fixed key, so any
            // casing of it is accepted; a null Valor is rejected.
            if (lsClave == null || lsClave.ToLower() != "config_password_placeholder")
            {
                MessageBox.Show(string.Format("Contraseña inconrrecta"), "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            AbrirMenu(new drarolorMenuConfiguracion());
        }

        /// <summary>
        /// Shared by the module buttons, each of which passes a freshly built menu form. The form
        /// is shown centred when General.ValidaFormAbierto returns false and otherwise only brought
        /// to front; in both cases its WindowState is then set to Normal.
        /// </summary>
        private void AbrirMenu(Form lfMenu)
        {
            if (!General.ValidaFormAbierto(lfMenu))
            {
                lfMenu.StartPosition = FormStartPosition.CenterScreen;
                lfMenu.Show();
            }
            else
                lfMenu.BringToFront();
            lfMenu.WindowState = FormWindowState.Normal;
        }

        private void tnvcLicencia_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            // Reuses the licence link's handler, so both open the same licence report.
            hyperlinkLicencia_Click(sender, e);
        }

        private void nvbCerrar_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            // Closing raises FormClosed, whose handler clears the session's reference to this
            // window.
            Close();
        }

        /// <summary>
        /// Keeps the clock of the welcome panel.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Both texts use the current culture, so day and month names follow the machine's
            // language; "h:mm tt" is a 12-hour clock, for example 14:05 shows as "2:05 PM" under
            // an English culture.
            lblFecha.Text = DateTime.Now.ToString("dddd, dd MMMM yyyy");
            lblHora.Text = DateTime.Now.ToString("h:mm tt");
        }

        private void drarolorPrincipal_FormClosed(object sender, FormClosedEventArgs e)
        {
            drarolorLogin.formPrincipal = null;
        }

        /// <summary>
        /// The terminal type that the login read for the company; the company's own record when
        /// the session has none.
        /// </summary>
        private string ObtenerTipoTPVConPrioridad()
        {
            // An empty string counts as missing, the same as null.
            if (!string.IsNullOrEmpty(drarolorLogin.Tipo_TPV))
                return drarolorLogin.Tipo_TPV;
            return clsEmpresas.SeleccionarTipoTPV();
        }

        /// <summary>
        /// Shows the working month of the session in the status bar.
        /// </summary>
        private void ValidarConfiguracion()
        {
            // drarolorLogin.Mes is appended as it stands, with no formatting.
            btFechaTrabajo.Caption = "Mes de trabajo : " + drarolorLogin.Mes;
        }

        private void IniciarNotificacionesRappi()
        {
            RappiNotificationManager.Instance.IniciarServicio();
        }

        /// <summary>
        /// Checks the company with the registration service at start, as the licence timer does
        /// on each tick.
        /// </summary>
        private void wsribi()
        {
            General.ValidarEmpresa();
        }

        /// <summary>
        /// Generates and sends the monthly reports that are missing.
        /// </summary>
        private void GenerarReporteMensual()
        {
            try
            {
                SELRAZO.Reportes.ReporteMensualManager lfReportes = new SELRAZO.Reportes.ReporteMensualManager();
                // Any exception is caught and written to the log, so a report failure does not
                // reach the caller.
                lfReportes.VerificarReportesAlIniciar();
            }
            catch (Exception ex)
            {
                LogToFile($"Error generando reportes mensuales: {ex.Message}");
            }
        }

        /// <summary>
        /// Adds a line to the day's log of the main window, in the Logs folder of the program.
        /// </summary>
        private void LogToFile(string mensaje)
        {
            // Every failure while logging is swallowed, so this method never throws to its caller.
            try
            {
                // The Logs folder sits under the program's base directory and is created on first
                // use.
                string logCarpeta = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                if (!System.IO.Directory.Exists(logCarpeta))
                    System.IO.Directory.CreateDirectory(logCarpeta);
                // One file per day, named Principal_ followed by the date as yyyyMMdd; each line
                // starts with a full timestamp.
                string archivoLog = System.IO.Path.Combine(logCarpeta, $"Principal_{DateTime.Now:yyyyMMdd}.log");
                System.IO.File.AppendAllText(archivoLog, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {mensaje}{Environment.NewLine}");
            }
            catch { }
        }

        private void bbAperturaCaja_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.radialMenu1.HidePopup();
            drarolorCajaApertura lfCajaApertura = new drarolorCajaApertura();
            // When the permission check fails, the form is disposed without being shown.
            if (General.ValidarPermisosFormulario(lfCajaApertura) == false)
            {
                lfCajaApertura.Dispose();
                return;
            }
            if (General.ValidaFormAbierto(lfCajaApertura) == false)
            {
                lfCajaApertura.BringToFront();
                lfCajaApertura.StartPosition = FormStartPosition.CenterScreen;
                lfCajaApertura.Show();
            }
            else
                lfCajaApertura.BringToFront();
           
        }
        private void bbCerrarCaja_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
          
            this.radialMenu1.HidePopup();
            // Up to two confirmations come before closing: this general one and, for ALMA, TEXT
            // and FPOS terminals, a reminder to register the bags. Only the answer "NO" cancels;
            // any other Respuesta continues.
            drarolorMensajeConfirmar lfMensajeCierre = new drarolorMensajeConfirmar("¿Está seguro de hacer el cierre de caja?");
            lfMensajeCierre.StartPosition = FormStartPosition.CenterScreen;
            lfMensajeCierre.BringToFront();
            lfMensajeCierre.ShowDialog();
            if (lfMensajeCierre.Respuesta == "NO")
            {
                lfMensajeCierre.Close();
                return;
            }
            else
            {
                lfMensajeCierre.Close();

                // Other terminal types go straight to the permission check and the closing form.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "ALMA":
                    case "TEXT":
                    case "FPOS":
                        drarolorMensajeConfirmar lfMensajeCierrePOS = new drarolorMensajeConfirmar("¿Señor usuario recuerde registrar las bolsas, desea continuar?");
                        lfMensajeCierrePOS.StartPosition = FormStartPosition.CenterScreen;
                        lfMensajeCierrePOS.BringToFront();
                        lfMensajeCierrePOS.ShowDialog();
                        if (lfMensajeCierrePOS.Respuesta == "NO")
                        {
                            lfMensajeCierrePOS.Close();
                            return;
                        }
                        else
                            lfMensajeCierrePOS.Close();
                        break;
                }

                drarolorCajaCierre lfCajaCierre = new drarolorCajaCierre();
                // As with opening, a failed permission check disposes the form and stops.
                if (General.ValidarPermisosFormulario(lfCajaCierre) == false)
                {
                    lfCajaCierre.Dispose();
                    return;
                }
                if (General.ValidaFormAbierto(lfCajaCierre) == false)
                {
                    lfCajaCierre.StartPosition = FormStartPosition.CenterScreen;
                    lfCajaCierre.BringToFront();
                    lfCajaCierre.Show();
                    lfCajaCierre.Close();
                }
            }
        }

        private void bbDesbloquearMesas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.radialMenu1.HidePopup();
            // Without the right, the user is warned and a second login lets another user authorise
            // the unlock. The operation stops if that login leaves the id or the password empty,
            // or if that user also lacks the right.
            if (clsUsuario.PuedeDesbloquearMesas(drarolorLogin.IdUsuario) == false)
            {
                MessageBox.Show("El administrador no le ha otorgado permisos para desbloquear mesas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                drarolorLogin2 lfLogin2 = new drarolorLogin2();
                lfLogin2.BringToFront();
                lfLogin2.StartPosition = FormStartPosition.CenterScreen;
                lfLogin2.ShowDialog();
                if (string.IsNullOrEmpty(lfLogin2.IdUsuario)) { return; }
                if (string.IsNullOrEmpty(lfLogin2.ClaveUsuario)) { return; }
                if (clsUsuario.PuedeDesbloquearMesas(lfLogin2.IdUsuario) == false)
                {
                    MessageBox.Show("El Usuario ingresado no tiene permisos para desbloquear mesas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }                
            }

            drarolorLiberarMesas lfMesa = new drarolorLiberarMesas();
            lfMesa.StartPosition = FormStartPosition.CenterScreen;
            lfMesa.BringToFront();            
            // The unlocking form is modal and is disposed as soon as it closes.
            lfMesa.ShowDialog();
            lfMesa.Dispose();            
        }

        private void tmValidaLicencia_Tick(object sender, EventArgs e)
        {
            // Company validation and the monthly-licence activity check each run on a new thread
            // on every tick, and neither is awaited.
            ThreadStart tsValidarRece = new ThreadStart(General.ValidarEmpresa);
            Thread thBValidarRece = new Thread(tsValidarRece);
            thBValidarRece.Start();

            ThreadStart tsValidarMenApe = new ThreadStart(General.ValidaLicenciaMensualActiva);
            Thread thBValidarMenApe = new Thread(tsValidarMenApe);
            thBValidarMenApe.Start();

            // This check runs on the calling thread, and only the result "F" ends the program,
            // through Invoke on this form's thread.
            string lsLicenciaVencida = General.ValidaLicenciaMensual();
            if (lsLicenciaVencida == "F")
                Invoke(new MethodInvoker
                   (() =>
                   {
                       Application.Exit();
                   })
               );
        }

        private void drarolorPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            Keys lfKey = e.KeyData;
            switch (lfKey)
            {
                // F12 opens the reference detail form without a modal loop, building a new one on
                // each press.
                case Keys.F12:
                    drarolorDetalleReferencia lfDetReferncia = new drarolorDetalleReferencia();
                    lfDetReferncia.BringToFront();
                    lfDetReferncia.StartPosition = FormStartPosition.CenterScreen;
                    lfDetReferncia.Show();
                    break;
            }
        }

        private void lblFecha_Click(object sender, EventArgs e)
        {

        }

        private void hyperlinkLicencia_Click(object sender, EventArgs e)
        {
            try
            {
                // A new licence report is built on each call and shown without a modal loop; a
                // failure in building or showing it goes to the error dialog.
                drarolorReportLicencia lfLicenciaDetalle = new drarolorReportLicencia();
                lfLicenciaDetalle.StartPosition = FormStartPosition.CenterScreen;
                lfLicenciaDetalle.BringToFront();
                lfLicenciaDetalle.Show() ;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
