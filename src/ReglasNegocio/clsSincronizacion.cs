/*
 * Switches the program between a principal and an auxiliary database and watches for the principal
 * to return. CambiarModoAuxiliar saves both sets of settings in static fields on drarolorLogin. It
 * then rewrites the executable's config so globalConexion and bdAdmitivo point at the auxiliary
 * values, and starts an 8-second timer. Each tick calls ValidarConexionPrincipal. Once the
 * principal opens, the timer is torn down, and CambiarModoNormal restores the saved principal
 * values and a progress window is shown, on the UI thread when a form is open. Code elsewhere
 * reads globalConexion through ConfigurationManager, so the RefreshSection calls are what make it
 * see each swap.
 */
using System;
using System.Linq;
using System.Configuration;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Data;
using SELRAZO.Formularios;
using System.Windows.Forms;

namespace SELRAZO.ReglasNegocio
{
    class clsSincronizacion
    {
        /// <summary>
        /// Returns true only if the saved principal string opens a connection and that connection
        /// can switch to the saved principal administrative database. Any exception, including one
        /// from an empty string, gives false. It reads the static fields that CambiarModoAuxiliar
        /// fills.
        /// </summary>
        public static bool ValidarConexionPrincipal()
        {
            SqlConnection vConexion = new SqlConnection();

            try
            {
                vConexion.ConnectionString = drarolorLogin.stringConexionPrincipal;
                vConexion.Open();
                vConexion.ChangeDatabase(drarolorLogin.bdAdministrativaPrincipal);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (vConexion.State == ConnectionState.Open) vConexion.Close();
                vConexion.Dispose();
            }
        }

        public void CambiarModoAuxiliar()
        {
            drarolorLogin.ConexionAuxiliar = true;
            // The principal values are read from config before the file is rewritten below. This
            // keeps them available for CambiarModoNormal to write back.
            drarolorLogin.bdAdministrativaPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
            drarolorLogin.bdAdministrativaAuxiliar = ConfigurationManager.AppSettings["bdAdmitivoAuxiliar"];
            drarolorLogin.stringConexionPrincipal = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            drarolorLogin.stringConexionAuxiliar = ConfigurationManager.ConnectionStrings["auxiliarConexion"].ConnectionString;

            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString = drarolorLogin.stringConexionAuxiliar;
            configuration.AppSettings.Settings["bdAdmitivo"].Value = drarolorLogin.bdAdministrativaAuxiliar;
            configuration.Save(ConfigurationSaveMode.Modified, forceSaveAll: true);

            // ConfigurationManager caches sections. Without these refreshes, the running process
            // would keep reading the old connection string even though the file changed.
            ConfigurationManager.RefreshSection("connectionStrings");
            ConfigurationManager.RefreshSection("appSettings");

            // The third link of the main form's status bar holds the mode caption; the update is
            // skipped when no main form is set.
            if (drarolorLogin.formPrincipal != null)
                ((DevExpress.XtraBars.BarItemLinkReadOnlyCollection)drarolorLogin.formPrincipal.StatusBar.ItemLinks)[2].Caption = "Modo : Contingencia";

            // No field keeps this timer. The handler gets it back from sender in order to stop it.
            System.Timers.Timer vTemporizadorDeConexiones = new System.Timers.Timer(8000);
            vTemporizadorDeConexiones.AutoReset = true;
            vTemporizadorDeConexiones.Elapsed += new System.Timers.ElapsedEventHandler(timerValidaConexion_Elapsed);
            vTemporizadorDeConexiones.Enabled = true;


        }

        /// <summary>
        /// Set once the principal is reachable, so later ticks return at once. It is never reset,
        /// so one instance switches back only once.
        /// </summary>
        private bool entroEventoTimer = false;
        private void timerValidaConexion_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            System.Timers.Timer vTemporizadorDeConexiones = (System.Timers.Timer)sender;
            if (entroEventoTimer)
                return;
            if (ValidarConexionPrincipal())
            {
                entroEventoTimer = true;

                // Unsubscribing with a new delegate works because delegates for the same method
                // and target compare equal.
                vTemporizadorDeConexiones.Elapsed -= new System.Timers.ElapsedEventHandler(timerValidaConexion_Elapsed);
                vTemporizadorDeConexiones.Stop();
                vTemporizadorDeConexiones.Close();
                vTemporizadorDeConexiones.Dispose();

                // Runs on the UI thread when a form is available. The DoEvents calls let the
                // window repaint between the fixed progress steps of 30, 50 and 100.
                Action vSincronizar = () =>
                {
                    CambiarModoNormal();
                    drarolorSincronizacion vSincronizadorVentana = new drarolorSincronizacion();
                    vSincronizadorVentana.Show();
                    vSincronizadorVentana.lblMensaje.Text = "Se ha establecido conexión nuevamente con el servidor principal, por favor espere un momento mientras se sincroniza la información";
                    Application.DoEvents();
                    vSincronizadorVentana.barraProgreso.Minimum = 0;
                    vSincronizadorVentana.barraProgreso.Maximum = 100;                
                    System.Threading.Thread.Sleep(2000);

                    vSincronizadorVentana.lblMensaje.Text = "Sincronizando clientes.";
                    vSincronizadorVentana.BringToFront();
                    Application.DoEvents();
                    vSincronizadorVentana.BringToFront();
                    vSincronizadorVentana.barraProgreso.Value = 30;

                    Application.DoEvents();
                    vSincronizadorVentana.BringToFront();
                    vSincronizadorVentana.barraProgreso.Value = 50;

                    Application.DoEvents();
                    vSincronizadorVentana.lblMensaje.Text = "Sincronizando facturas.";
                    vSincronizadorVentana.BringToFront();
                    vSincronizadorVentana.barraProgreso.Value = 100;

                    Application.DoEvents();
                    vSincronizadorVentana.Close();

                    vSincronizadorVentana.Dispose();
                };
                // System.Timers.Timer raises Elapsed on a worker thread, so the first open form is
                // used to queue the switch onto the UI thread. With no form open, the switch runs
                // directly on the timer's thread.
                Form vFormularioUI = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (vFormularioUI != null && vFormularioUI.InvokeRequired)
                    vFormularioUI.BeginInvoke(vSincronizar);
                else
                    vSincronizar();
            }
        }

        /// <summary>
        /// Writes back whatever principal values the static fields hold, so it depends on
        /// CambiarModoAuxiliar having stored them first.
        /// </summary>
        public static void CambiarModoNormal()
        {
            drarolorLogin.ConexionAuxiliar = false;
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString = drarolorLogin.stringConexionPrincipal;
            configuration.AppSettings.Settings["bdAdmitivo"].Value = drarolorLogin.bdAdministrativaPrincipal;
            configuration.Save(ConfigurationSaveMode.Modified, forceSaveAll: true);

            ConfigurationManager.RefreshSection("connectionStrings");
            ConfigurationManager.RefreshSection("appSettings");

            if (drarolorLogin.formPrincipal != null)
                ((DevExpress.XtraBars.BarItemLinkReadOnlyCollection)drarolorLogin.formPrincipal.StatusBar.ItemLinks)[2].Caption = "Modo : Normal";
        }

        /// <summary>
        /// Only replaces the value of a key that already exists; an unknown key is not added. The
        /// file is saved and both sections are refreshed either way.
        /// </summary>
        public static void UpdateAppSettings(string clave,string valor)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (ConfigurationManager.AppSettings.AllKeys.Contains(clave))
            {
                
                configuration.AppSettings.Settings[clave].Value = valor;
            }           
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("connectionStrings");
            ConfigurationManager.RefreshSection("appSettings");

        }
    }
}
