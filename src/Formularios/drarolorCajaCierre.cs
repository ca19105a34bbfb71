/*
 * Runs the cash-register closing when the form loads. A login dialog identifies the user, and
 * every register with an open session for that user is checked, along with its warehouse. Each
 * pending opening date is then confirmed, cash is optionally counted, and the close is recorded
 * through clsCajas.CerrarCaja. After a successful close it closes any point-of-sale forms that are
 * open and may email a summary through a web service or SMTP. It then prints or previews the slip
 * according to the user's settings and may open a document-export form. The email path can also
 * export warehouse balances to xlsx, using the shared grdprod grid and a sheet-header handler that
 * sizes its title from that grid's data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using SELRAZO.ReglasNegocio;
using ribiLicencia;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using System.Configuration;
using System.Net.Mail;
using System.IO.Ports;
using RawPrint;
using DevExpress.XtraBars.Ribbon;
using System.Net.Sockets;
using System.Net;
using System.Security.Cryptography;
using BarcodeLib;
using DPFP;
using DPFP.Verification;
using PdfiumViewer;
using DevExpress.Export;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Printing.ExportHelpers;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Ribbon form whose layout is only a ribbon and a memo box; all the work runs in the Load
    /// handler, so showing the form starts the closing.
    /// </summary>
    public class drarolorCajaCierre : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Definicion de Variables
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraEditors.MemoEdit txtTirilla;
        /// <summary>
        /// Closing date parts kept as strings: four-digit year and two-digit month and day, so
        /// month 3 is stored as "03".
        /// </summary>
        private string anioCierre = "";
        private string mesCierre = "";
        private string diaCierre = "";
        /// <summary>
        /// When true, a register whose status for the pending date is "N" ends the load; when false
        /// that status is passed over and the close goes ahead.
        /// </summary>
        private bool cierraAplicacion = true;
        /// <summary>
        /// Passed unchanged to clsCajas.CerrarCaja for every close.
        /// </summary>
        private bool cierreDiasAnteriores = false;
        /// <summary>
        /// Set to true when the "cajaturnos" configuration value is "1"; nothing in this class sets
        /// it back to false.
        /// </summary>
        private bool gcajamanejaturno = false;
        /// <summary>
        /// Created with the form and reused by EnviarCorreoInventario for the xlsx export. It is
        /// never added to the form's controls, and options_CustomizeSheetHeader reads its
        /// DataSource to size the merged title.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdprod = new DevExpress.XtraGrid.GridControl();
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Métodos Constructores
        /// <summary>
        /// Defaults the closing date to today with zero-padded month and day; the Load handler
        /// recomputes these from the current date for each pending opening anyway.
        /// </summary>
        public drarolorCajaCierre()
        {
            InitializeComponent();
            anioCierre = DateTime.Now.Year.ToString();
            mesCierre = DateTime.Now.Month.ToString().PadLeft(2, '0');
            diaCierre = DateTime.Now.Day.ToString().PadLeft(2, '0');
        }
        #endregion
        #region Métodos Constructores
        /// <summary>
        /// Takes explicit date parts. Month and day are left-padded, so "7" becomes "07", while the
        /// year is kept as given; the two flags control the "N" status check and what CerrarCaja
        /// receives.
        /// </summary>
        public drarolorCajaCierre(string strAnioCierre, string strMesCierre, string strDiaCierre, bool blncierraAplicacion, bool blnCierreDiasAnteriores)
        {
            InitializeComponent();
            anioCierre = strAnioCierre;
            mesCierre = strMesCierre.PadLeft(2, '0');
            diaCierre = strDiaCierre.PadLeft(2, '0');
            cierraAplicacion = blncierraAplicacion;
            cierreDiasAnteriores = blnCierreDiasAnteriores;

        }
        #endregion
        #region Eventos Formulario
        /// <summary>
        /// Drives the whole closing. An empty user id or password from the login makes Load return
        /// with the form left open. No open registers, or a register that cannot be found, posts
        /// Close through BeginInvoke so it runs after this handler returns. Exceptions are shown in
        /// frmErrores, and the tables are disposed in finally.
        /// </summary>
        private void drarolorCajaCierre_Load(object sender, EventArgs e)
        {
            DataTable dtConfiguraciones = new DataTable();
            DataTable dtCajas = new DataTable();
            DataTable dtCajasPendientes = new DataTable();
            DataTable dtCaja = new DataTable();
            try
            {
                drarolorLogin2 frmLogin = new drarolorLogin2();
                frmLogin.ShowDialog();
                if (string.IsNullOrEmpty(frmLogin.IdUsuario)) return;
                if (string.IsNullOrEmpty(frmLogin.ClaveUsuario)) return;

                //VERIFICAR CIERRES PENDIENTES DEL USUARIO
                dtCajasPendientes = clsCajas.ValidaCierresPorCajasPendientes(frmLogin.IdUsuario);
                // Each row names one register, in column Caja, with a session open for this user;
                // the registers are processed in turn.
                if (dtCajasPendientes.Rows.Count==0)
                {
                    MessageBox.Show(string.Format("El usuario {0} no tiene cajas abiertas, por favor verificar!", frmLogin.IdUsuario), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                string strCaja = "";
                string bodega = "";
                for (int i = 0; i < dtCajasPendientes.Rows.Count; i++)
                {
                    strCaja = dtCajasPendientes.Rows[i]["Caja"].ToString();
                    dtCajas = clsCajas.Seleccionar(strCaja);
                    if (dtCajas.Rows.Count == 0)
                    {
                        MessageBox.Show(string.Format("La caja {0} no existe, por favor verificar!", strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.BeginInvoke(new MethodInvoker(Close));
                        return;
                    }

                    // The register row supplies the warehouse id used for every later lookup on
                    // this register.
                    bodega = dtCajas.Rows[0]["IdBodega"].ToString();

                    //VERIFICAR ESTRUCTURA 
                    if (!clsBodegas.ExisteBodega(bodega))
                    {
                        // An unknown warehouse returns from Load here, so registers later in the
                        // list are not processed and the form stays open.
                        MessageBox.Show(string.Format("La bodega {0} configurada en el app.config no se encuentra registrada!", bodega), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    //VERIFICAR SI MANEJA TURNOS
                    dtConfiguraciones = clsConfiguracion.Seleccionar("cajaturnos");
                    // The configuration is read again for every register; a value of "1" for any
                    // of them sets the flag for the rest of the form's life.
                    if (dtConfiguraciones.Rows.Count > 0)
                    {
                        if (dtConfiguraciones.Rows[0]["Valor"].ToString() == "1") gcajamanejaturno = true;
                    }

                    double dblEfectivoCaja = 0;


                    // Returns the openings still pending for this warehouse, register and user; a
                    // null or empty result skips the register without a message.
                    dtCaja = clsCajas.ValidaCierresPendientes(bodega, strCaja, frmLogin.IdUsuario);
                    if (dtCaja != null)
                    {
                        if (dtCaja.Rows.Count > 0)
                        {
                            string anioPendiente = "";
                            string mesPendiente = "";
                            string diaPendiente = "";
                            string fechaCierrePendiente = "";
                            string fechaActual = "";
                            string idaperturacaja = "";
                            // Read once per register. A missing key yields null, which is turned
                            // into "" before the comparison further down.
                            string PIDMANEJAARQUEO = System.Configuration.ConfigurationManager.AppSettings["manejaarqueocaja"];
                            string PENVIACORREOCIERRECAJA = System.Configuration.ConfigurationManager.AppSettings["enviacorreocierrecaja"];

                            for (int j = 0; j < dtCaja.Rows.Count; j++)
                            {

                                // Builds the yyyyMMdd key of the opening. The year is the first
                                // four characters of the text form, and month and day are parsed
                                // and padded, so month 3, day 9 gives "0309" after the year.
                                anioPendiente = dtCaja.Rows[j]["FechaApertura"].ToString().Substring(0, 4);
                                mesPendiente = DateTime.Parse(dtCaja.Rows[j]["FechaApertura"].ToString()).Month.ToString().PadLeft(2, '0');
                                diaPendiente = DateTime.Parse(dtCaja.Rows[j]["FechaApertura"].ToString()).Day.ToString().PadLeft(2, '0');
                                fechaCierrePendiente = anioPendiente + mesPendiente + diaPendiente;

                                // The current date is recomputed per row. fechaActual only goes to
                                // the cash-count form, while the pending date key is what gets
                                // closed.
                                anioCierre = DateTime.Now.Year.ToString();
                                mesCierre = DateTime.Now.Month.ToString().PadLeft(2, '0');
                                diaCierre = DateTime.Now.Day.ToString().PadLeft(2, '0');
                                fechaActual = anioCierre + mesCierre + diaCierre;


                                #region Iterar Cierres por Fecha
                                // The message box offers only OK, so it acts as a notice and the
                                // close follows once it is dismissed.
                                if (MessageBox.Show(string.Format("Se va a realizar el cierre del dia {0} de la caja {1}?", diaPendiente + "/" + mesPendiente + "/" + anioPendiente, strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                                {
                                    // Status "N" stops the load only when cierraAplicacion is
                                    // true, while status "C" always stops it. Either return leaves
                                    // later dates and registers unprocessed.
                                    if (clsCajas.EstadoCaja(bodega, strCaja, fechaCierrePendiente, frmLogin.IdUsuario, "") == "N")
                                    {
                                        if (cierraAplicacion == true)
                                        {
                                            MessageBox.Show(string.Format("La caja {0} no tiene apertura del dia!", strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }

                                    if (clsCajas.EstadoCaja(bodega, strCaja, fechaCierrePendiente, frmLogin.IdUsuario, "") == "C")
                                    {
                                        MessageBox.Show(string.Format("La caja {0} ya se encuentra cerrada!", strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }


                                    // The opening id is looked up by user and register, not by the
                                    // pending date. It is the key for the cash total, the close,
                                    // the email and the printing.
                                    idaperturacaja = clsCajas.ConsultarIdCajaApertura(frmLogin.IdUsuario, strCaja);


                                    // The cash-count form is created even when it is never shown,
                                    // because CerrarCaja reads its count and denomination
                                    // properties in every case.
                                    dblEfectivoCaja = clsCajas.EfectivoCaja(idaperturacaja);
                                    drarolorCajaControl frmCajaControl = new drarolorCajaControl(dblEfectivoCaja, bodega, fechaActual);
                                    frmCajaControl.StartPosition = FormStartPosition.CenterParent;

                                    // The drawer opens only when there is cash; the count dialog
                                    // also requires the manejaarqueocaja setting to be "1".
                                    if (dblEfectivoCaja > 0)
                                    {
                                        General.AbirCajonMonedero();
                                        if (PIDMANEJAARQUEO == null) PIDMANEJAARQUEO = "";
                                        if (PIDMANEJAARQUEO == "1")
                                            frmCajaControl.ShowDialog();
                                    }


                                    // Passes the opening, the pending date key, the expected cash
                                    // and the counted amount with note and coin quantities. A
                                    // false result shows an error and skips every follow-up step
                                    // for that date.
                                    if (clsCajas.CerrarCaja(idaperturacaja, bodega, strCaja, fechaCierrePendiente, cierreDiasAnteriores,
                                     dblEfectivoCaja,
                                     frmCajaControl.Arqueo,
                                     frmCajaControl.Billete100,
                                     frmCajaControl.Billete50,
                                     frmCajaControl.Billete20,
                                     frmCajaControl.Billete10,
                                     frmCajaControl.Billete5,
                                     frmCajaControl.Billete2,
                                     frmCajaControl.Billete1,
                                     frmCajaControl.Moneda1000,
                                     frmCajaControl.Moneda500,
                                     frmCajaControl.Moneda200,
                                     frmCajaControl.Moneda100,
                                     frmCajaControl.Moneda50,
                                     frmCajaControl.Moneda20, frmLogin.IdUsuario))
                                    {
                                        // Closes the sales, receipt, expense, return and exchange
                                        // forms once the close is recorded.
                                        CerrarFormulariofacturacionPOS();

                                        // The summary is emailed when
                                        // clsCorreos.EnviarCierreCaja() is true, or otherwise when
                                        // the enviacorreocierrecaja setting is "1".
                                        if (clsCorreos.EnviarCierreCaja())
                                        {
                                            EnviarCorreoCierre(idaperturacaja);
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(PENVIACORREOCIERRECAJA)) PENVIACORREOCIERRECAJA = "";
                                            if (PENVIACORREOCIERRECAJA == "1") EnviarCorreoCierre(idaperturacaja);
                                        }

                                        // Three output modes are chosen by user setting, and the
                                        // first "1" wins. A blind close without printing only
                                        // shows the message, and a blind close with printing sends
                                        // the text slip to the user's printer. Any other user gets
                                        // the slip preview form.
                                        if (clsUsuario.CierreCajaCiegasSinImpresion(frmLogin.IdUsuario) == "1")
                                        {
                                            MessageBox.Show(string.Format("La caja {0} ha sido cerrada exitosamente!", strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else if (clsUsuario.CierreCajaCiegasConImpresion(frmLogin.IdUsuario) == "1")
                                        {
                                            General.ImprimirCierreCajaTexto(idaperturacaja, clsUsuario.nombreimpresora(frmLogin.IdUsuario), true);
                                            MessageBox.Show(string.Format("La caja {0} ha sido cerrada exitosamente!", strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                        {
                                            ImprimirCierre(idaperturacaja);
                                            MessageBox.Show(string.Format("La caja {0} ha sido cerrada exitosamente!", strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }

                                        // A non-empty urlwsexportar setting opens the
                                        // document-sending form modally after each successful
                                        // close.
                                        if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["urlwsexportar"]))
                                        {
                                            drarolorEnviarDocumentos frmEnviarDocumentos = new drarolorEnviarDocumentos();
                                            frmEnviarDocumentos.StartPosition = FormStartPosition.CenterScreen;
                                            frmEnviarDocumentos.BringToFront();
                                            frmEnviarDocumentos.ShowDialog();
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(string.Format("No se pudo realizar el cierre de la caja {0}, comuníquese con el area de sistemas para mas información", strCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }

                                    // Disposed for every pending date, whether or not the close
                                    // worked.
                                    frmCajaControl.Dispose();

                                }
                                #endregion
                                fechaCierrePendiente = "";
                                fechaActual = "";
                            }
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                frmErrores ofrm = new frmErrores(ex);
                ofrm.BringToFront();
                ofrm.ShowDialog(this);
                ofrm.Dispose();
            }
            finally
            {
                // dtCaja is checked because ValidaCierresPendientes may return null, as tested
                // earlier in the loop.
                dtCajas.Dispose();
                dtConfiguraciones.Dispose();
                dtCajasPendientes.Dispose();
                if (dtCaja != null) dtCaja.Dispose();
            }
        }
        #endregion
        #region Metodos
        /// <summary>
        /// Application.OpenForms is copied to a list first, because closing a form removes it from
        /// that collection while it is being enumerated. Forms are matched by type name text, so
        /// renaming one of these classes stops it from being closed here.
        /// </summary>
        private void CerrarFormulariofacturacionPOS()
        {
            List<Form> listForms = new List<Form>();
            foreach (Form item in Application.OpenForms) listForms.Add(item);

            foreach (Form item in listForms)
            {
                if (item.GetType().Name == "drarolorFacturacionPos") item.Close();
                if (item.GetType().Name == "drarolorRecibosPos") item.Close();
                if (item.GetType().Name == "drarolorEgresosPos") item.Close();
                if (item.GetType().Name == "drarolorFacturacionPosBar") item.Close();
                if (item.GetType().Name == "drarolorFacturacionPosLavadero") item.Close();
                if (item.GetType().Name == "drarolorFacturacionPosTaller") item.Close();
                if (item.GetType().Name == "drarolorDevolucionFacturacion") item.Close();
                if (item.GetType().Name == "drarolorCambiosFacturacion") item.Close();
            }
        }

        /// <summary>
        /// Shows the closing slip form for the opening modally. Errors are reported in frmErrores
        /// rather than passed up to Load, so the success message still follows.
        /// </summary>
        private void ImprimirCierre(string pidaperturacaja)
        {
            try
            {
                drarolorTirillaCierreCajaTexto frmTirilla = new drarolorTirillaCierreCajaTexto(pidaperturacaja);
                frmTirilla.StartPosition = FormStartPosition.CenterScreen;
                frmTirilla.BringToFront();
                frmTirilla.ShowDialog();
                frmTirilla.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores ofrm = new frmErrores(ex);
                ofrm.BringToFront();
                ofrm.ShowDialog(this);
                ofrm.Dispose();
            }
        }






        /// <summary>
        /// Sends the closing summary for opening strNumero, taking recipients from the first row of
        /// the correos table. If that row has a urlws value, the text goes through the web service
        /// and the method returns. Otherwise it is sent by SMTP with the account in appSettings. In
        /// both paths a non-empty inventario column also mails the inventory file.
        /// </summary>
        public void EnviarCorreoCierre(string strNumero)
        {
            SqlConnection SQLConectar = new SqlConnection();
            SqlDataAdapter DataAdapter = new SqlDataAdapter();
            DataTable dtCorreos = new DataTable();

            try
            {

                SQLConectar.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SQLConectar.Open();
                DataAdapter.SelectCommand = new SqlCommand();
                DataAdapter.SelectCommand.Connection = SQLConectar;
                // Every row is read, but only the first one is used below.
                DataAdapter.SelectCommand.CommandText = string.Format("select * from correos ");

                DataAdapter.Fill(dtCorreos);
                DataAdapter.SelectCommand.Parameters.Clear();

                String cuerpo = "";
                String pieMail = "";

                // The summary text is built with an empty footer.
                cuerpo = General.GenerarTextoCierreCaja(strNumero, true, pieMail);

                // *** Enviar por correo 
                // cuenta de correo de appSettings ////////////
                String de = ConfigurationManager.AppSettings["correocierrecaja"];
                String contrasena = ConfigurationManager.AppSettings["clavecorreocierrecaja"];
                String remitente = ConfigurationManager.AppSettings["correocierrecaja"];
                String asunto = "";
                String _smtp = ConfigurationManager.AppSettings["servidorsmtp"];
                // int.Parse throws if puertosmtp is missing or not numeric; the exception goes to
                // the catch and is shown in frmErrores.
                int _puerto = int.Parse(ConfigurationManager.AppSettings["puertosmtp"]);
                // SSL is turned on only for the exact value "1".
                bool _ssl = ConfigurationManager.AppSettings["sslsmtp"] == "1";

                String pDestinatario = "";
                String pCopias = "";
                String pInventario = "";

                if (dtCorreos.Rows.Count > 0)
                {
                    pDestinatario = dtCorreos.Rows[0]["destinatario"].ToString();
                    pCopias = dtCorreos.Rows[0]["cc"].ToString();
                    pInventario = dtCorreos.Rows[0]["inventario"].ToString();
                    if (!string.IsNullOrEmpty(dtCorreos.Rows[0]["urlws"].ToString()))
                    {

                        SELRAZO.WSCorreo.LorvaRen WS = new SELRAZO.WSCorreo.LorvaRen();
                        WS.Url = dtCorreos.Rows[0]["urlws"].ToString();

                        String nomempresa = clsEmpresas.nombrecomercial();
                        // Character code 29 is stripped from the body before sending. Any reply
                        // other than "OK" is shown as a warning but does not stop the inventory
                        // step.
                        String RESPUESTA = WS.EnviarCorreo("admin", "<WS_PASSWORD>", nomempresa, cuerpo.ToString().Replace(Convert.ToChar(29).ToString(), ""), pDestinatario, pCopias);
                        if (RESPUESTA != "OK")
                        {
                            MessageBox.Show(RESPUESTA, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        if (!string.IsNullOrEmpty(dtCorreos.Rows[0]["inventario"].ToString()))
                        {
                            EnviarCorreoInventario();
                        }
                        return;
                    }
                }

                // The subject combines the trade name, the closing label and today's date in
                // yyyy/MM/dd form.
                asunto = clsEmpresas.nombrecomercial() + " - CIERRE DE CAJA " + DateTime.Now.ToString("yyyy/MM/dd") + " - SELRAZO";

                ///////cuenta de appSettings/////
                SmtpClient SmtpServer = new SmtpClient();
                SmtpServer.Port = _puerto;
                SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
                SmtpServer.UseDefaultCredentials = false;
                SmtpServer.Host = _smtp;
                SmtpServer.EnableSsl = _ssl;
                // 180000 ms, that is three minutes, before Send gives up.
                SmtpServer.Timeout = 180000;
                SmtpServer.Credentials = new System.Net.NetworkCredential(remitente, contrasena);

                MailMessage mail = new MailMessage(de, pDestinatario);
                // The cc column is split on semicolons, and each non-empty part is added to the
                // message's To list, so "a;;b" adds two recipients.
                string[] cc = pCopias.ToString(System.Globalization.CultureInfo.InvariantCulture).Split(';');


                for (int i = 0; i < cc.Length; i++)
                {
                    if (cc[i].ToString().Length > 0)
                        mail.To.Add(cc[i].ToString());
                }

                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                mail.Subject = asunto;
                mail.Body = cuerpo;
                SmtpServer.Send(mail);
                mail.Dispose();

                if (!string.IsNullOrEmpty(dtCorreos.Rows[0]["inventario"].ToString()))
                {
                    EnviarCorreoInventario();
                }


            }
            catch (Exception ex)
            {
                frmErrores ofrm = new frmErrores(ex);
                ofrm.BringToFront();
                ofrm.ShowDialog();
                ofrm.Dispose();
            }
            finally
            {

                DataAdapter.Dispose();
                SQLConectar.Close();
                SQLConectar.Dispose();
                dtCorreos.Dispose();
            }
        }



        /// <summary>
        /// Exports the warehouse balances to an xlsx file in the app's temp folder and mails it
        /// through General.EnviarCorreoInventario. An empty balance table sends nothing, and any
        /// exception is swallowed, so a failed export or mail gives no message.
        /// </summary>
        public void EnviarCorreoInventario()
        {
            try
            {
                DataTable dt = clsSaldosBodega.Saldosbodega();
                if (dt.Rows.Count == 0) return;

                // A new view is created and added to grdprod on every call. A fresh BindingContext
                // is given before DataSource, since the grid does not sit on a form.
                GridView grdView = new DevExpress.XtraGrid.Views.Grid.GridView();
                grdprod.MainView = grdView;
                grdprod.Name = "grdExportarInventario";
                grdView.Name = "vwFibuExportView";
                grdView.GridControl = this.grdprod;
                this.grdprod.ViewCollection.AddRange(new BaseView[] { grdView });
                grdprod.ForceInitialize();
                grdprod.BindingContext = new BindingContext();
                grdprod.DataSource = dt;


                // This sets the export mode globally for DevExpress exports, so later exports in
                // the process use data-aware mode too.
                ExportSettings.DefaultExportType = ExportType.DataAware;
                XlsxExportOptionsEx options = new XlsxExportOptionsEx();
                options.CustomizeSheetHeader += new CustomizeSheetHeaderEventHandler(options_CustomizeSheetHeader);

                String RutaAplicacion = System.AppDomain.CurrentDomain.BaseDirectory;
                // The name adds six characters of a new GUID, starting at index 1, so two exports
                // on the same day get different files.
                string nomarchivo = "Inventario_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                string ruta = Path.Combine(RutaAplicacion + @"temp\", nomarchivo + ".xlsx");
                grdprod.ExportToXlsx(ruta, options);

                General.EnviarCorreoInventario("INVENTARIO " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "INVENTARIO A LA FECHA", RutaAplicacion + @"temp\\" + nomarchivo + ".xlsx");


            }

            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Writes the sheet title above the data: company data, a caption and the current time in
        /// one bold, 14-point, centred cell, followed by an empty row.
        /// </summary>
        private void options_CustomizeSheetHeader(ContextEventArgs e)
        {
            try
            {
                string pEncabezado = clsEmpresas.SeleccionarDatosEmpresas();
                pEncabezado += "Saldos bodegas" + Environment.NewLine;
                pEncabezado += "Fecha: " + DateTime.Now + Environment.NewLine;

                CellObject cell = new CellObject();
                cell.Value = pEncabezado;
                cell.Formatting = new DevExpress.Export.XlFormattingObject
                {
                    Font = new DevExpress.Export.XlCellFont { Bold = true, Size = 14 },
                    Alignment = new DevExpress.Export.Xl.XlCellAlignment
                    {
                        HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                        VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                    }
                };
                e.ExportContext.AddRow(new CellObject[] { cell });
                e.ExportContext.AddRow();

                // Merges from column 0, row 0 to the last data column, row 1, so 5 columns merge
                // A1:E2 and the title spans the table. This relies on grdprod.DataSource being the
                // DataTable set by EnviarCorreoInventario.
                e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(new DevExpress.Export.Xl.XlCellPosition(0, 0), new DevExpress.Export.Xl.XlCellPosition((((grdprod.DataSource as DataTable).Columns.Count) - 1), 1)));




            }
            catch (Exception ex)
            {
                frmErrores ofrm = new frmErrores(ex);
                ofrm.BringToFront();
                ofrm.ShowDialog(this);
                ofrm.Dispose();
            }
        }

        /// <summary>
        /// Same header layout for a kardex export, with seconds in the timestamp. It uses a fixed
        /// merge over columns 0 to 15, that is 16 columns, and a failed merge is ignored so the
        /// title rows remain.
        /// </summary>
        private void KardexOptions_CustomizeSheetHeader(ContextEventArgs e)
        {
            try
            {
                string pEncabezado = clsEmpresas.SeleccionarDatosEmpresas();
                pEncabezado += "KARDEX DE PRODUCTOS - MOVIMIENTOS DE CAJA" + Environment.NewLine;
                pEncabezado += "Fecha: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

                CellObject cell = new CellObject();
                cell.Value = pEncabezado;
                cell.Formatting = new DevExpress.Export.XlFormattingObject
                {
                    Font = new DevExpress.Export.XlCellFont { Bold = true, Size = 14 },
                    Alignment = new DevExpress.Export.Xl.XlCellAlignment
                    {
                        HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                        VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                    }
                };
                e.ExportContext.AddRow(new CellObject[] { cell });
                e.ExportContext.AddRow();
                try
                {
                    e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(new DevExpress.Export.Xl.XlCellPosition(0, 0), new DevExpress.Export.Xl.XlCellPosition(15, 1)));
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                frmErrores ofrm = new frmErrores(ex);
                ofrm.BringToFront();
                ofrm.ShowDialog();
                ofrm.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with a ribbon and a memo box; the Load event is wired to
        /// drarolorCajaCierre_Load, which starts the closing when the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.txtTirilla = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTirilla.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.Size = new System.Drawing.Size(651, 143);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "ribbonPageGroup1";
            // 
            // txtTirilla
            // 
            this.txtTirilla.Location = new System.Drawing.Point(104, 185);
            this.txtTirilla.Name = "txtTirilla";
            this.txtTirilla.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTirilla.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTirilla.Properties.MaxLength = 500;
            this.txtTirilla.Size = new System.Drawing.Size(421, 220);
            this.txtTirilla.TabIndex = 98;
            // 
            // drarolorCajaCierre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 445);
            this.Controls.Add(this.txtTirilla);
            this.Controls.Add(this.ribbon);
            this.Name = "drarolorCajaCierre";
            this.Ribbon = this.ribbon;
            this.Tag = "72";
            this.Text = "Cierre de Caja";
            this.Load += new System.EventHandler(this.drarolorCajaCierre_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTirilla.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
