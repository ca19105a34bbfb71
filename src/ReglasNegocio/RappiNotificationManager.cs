/*
 * Polls an order service on a WinForms timer through one shared manager instance and opens an
 * alert window for each order id it has not seen before. IniciarServicio checks a configuration
 * flag, records the ids of orders already present so they raise no alert, and starts the timer;
 * each tick runs ConsultarOrdenesPendientes. Choosing the detail in an alert opens or reuses one
 * management form and selects that order in it. Errors are written to the console instead of being
 * thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocios;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    public class RappiNotificationManager
    {
        private clsRappiApi rappiApi;
        private Timer tmrConsultaOrdenes;
        /// <summary>
        /// Built lazily on the first read of Instance; the constructor is private, so Instance is
        /// the only way to get a manager.
        /// </summary>
        private static RappiNotificationManager _instance;
        public static RappiNotificationManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new RappiNotificationManager();
                return _instance;
            }
        }

        /// <summary>
        /// Ids are added but never removed, so an order raises at most one alert while the manager
        /// lives.
        /// </summary>
        private HashSet<string> ordenesNotificadas = new HashSet<string>();
        /// <summary>
        /// Kept so repeated detail requests reuse one window; it is rebuilt once the user closes it
        /// and it is disposed.
        /// </summary>
        private drarolorOrdenesRappi formularioGestion = null;

        private RappiNotificationManager()
        {
            rappiApi = new clsRappiApi();
            tmrConsultaOrdenes = new Timer();
            // 20000 ms, so about 20 seconds between the end of one query and the next tick.
            tmrConsultaOrdenes.Interval = 20000;
            tmrConsultaOrdenes.Tick += TmrConsultaOrdenes_Tick;
        }

        public void IniciarServicio()
        {
            try
            {
                // Only the exact string "1" enables the service; any other value just logs that it
                // is disabled.
                if (clsConfiguracion.SeleccionarValor("rappihabilitado") == "1")
                {
                    // This method is async void and is not awaited, so the timer starts while the
                    // startup ids may still be loading.
                    ConsultarOrdenesIniciales();
                    tmrConsultaOrdenes.Start();
                    Console.WriteLine("Servicio de notificaciones Rappi iniciado correctamente");
                }
                else
                {
                    Console.WriteLine("Servicio de notificaciones Rappi no iniciado (deshabilitado)");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al iniciar servicio de notificaciones Rappi: {ex.Message}");
            }
        }

        private async void ConsultarOrdenesIniciales()
        {
            try
            {
                var ordenes = await rappiApi.ConsultarOrdenesRappiAsync();
                foreach (var orden in ordenes)
                {
                    ordenesNotificadas.Add(orden.OrderId);
                }
                Console.WriteLine($"Servicio iniciado - {ordenes.Count} órdenes existentes registradas");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al consultar órdenes iniciales: {ex.Message}");
            }
        }

        private async void TmrConsultaOrdenes_Tick(object sender, EventArgs e)
        {
            await ConsultarOrdenesPendientes();
        }

        public async System.Threading.Tasks.Task ConsultarOrdenesPendientes()
        {
            try
            {
                // Stopping the timer keeps ticks from starting a second query while this one is
                // awaited; the finally block restarts it even after an error.
                tmrConsultaOrdenes.Stop();

                var nuevasOrdenes = await rappiApi.ConsultarOrdenesRappiAsync();

                foreach (var orden in nuevasOrdenes)
                {
                    if (!ordenesNotificadas.Contains(orden.OrderId))
                    {
                        // The id is stored before the alert is shown, so an order whose alert
                        // fails to open is not retried on later ticks.
                        ordenesNotificadas.Add(orden.OrderId);
                        MostrarNotificacion(orden);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al consultar órdenes pendientes: {ex.Message}");
            }
            finally
            {
                tmrConsultaOrdenes.Start();
            }
        }

        private void MostrarNotificacion(OrdenRappi orden)
        {
            try
            {
                // A form that reports InvokeRequired belongs to another thread, so the alert is
                // created on that form's UI thread through Invoke; with no such form it is created
                // on the current thread.
                Form mainForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && f.InvokeRequired);

                if (mainForm != null)
                {
                    mainForm.Invoke(new Action(() =>
                    {
                        var notificacion = new drarolorRappiAlerta(orden);
                        notificacion.OnVerDetalle += Notificacion_OnVerDetalle;
                        notificacion.Show();
                    }));
                }
                else
                {
                    var notificacion = new drarolorRappiAlerta(orden);
                    notificacion.OnVerDetalle += Notificacion_OnVerDetalle;
                    notificacion.Show();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al mostrar notificación: {ex.Message}");
            }
        }

        private void Notificacion_OnVerDetalle(OrdenRappi orden)
        {
            try
            {
                // Si no existe el formulario o fue cerrado, crear uno nuevo
                if (formularioGestion == null || formularioGestion.IsDisposed)
                {
                    formularioGestion = new drarolorOrdenesRappi();
                    formularioGestion.Show();
                }
                else
                {
                    formularioGestion.BringToFront();
                }

                // Seleccionar la orden en el grid
                formularioGestion.SeleccionarOrden(orden);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al abrir formulario de gestión: {ex.Message}");
                // Unlike the polling errors, this one follows a user action, so it is also shown
                // in a message box.
                MessageBox.Show($"Error al abrir la gestión de pedidos: {ex.Message}", 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
