using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Clases;
using SELRAZO.ReglasNegocio;
using SELRAZO.ReglasNegocios;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        private clsRappiApi _rappiApi;
        private List<OrdenRappi> _ordenesActuales;
        private DateTime _ultimaActualizacion;
        private PanelControl panelSuperior;
        private SimpleButton btnRefrescar;
        private LabelControl lblTitulo;
        private PanelControl panelFiltros;
        private LabelControl lblUltimaActualizacion;
        private CheckEdit chkAutoRefresh;
        private GridControl gridOrdenes;
        private GridView vistaOrdenes;
        private GridColumn colId;
        private GridColumn colCliente;
        private GridColumn colFecha;
        private GridColumn colTotal;
        private GridColumn colEstado;
        private GridColumn colAceptar;
        private RepositoryItemButtonEdit repBtnAceptar;
        private GridColumn colRechazar;
        private RepositoryItemButtonEdit repBtnRechazar;
        private GridColumn colDetalles;
        private RepositoryItemButtonEdit repBtnDetalles;
        private PanelControl panelInferior;
        private LabelControl lblTotalPendientes;
        private LabelControl lblTotalOrdenes;
        private System.Windows.Forms.Timer refreshTimer;
        private CheckEdit chkAutoAceptacion;
        private bool _autoAceptacionActivada = false;
        private int _filaClickeada = -1; // Para rastrear la fila sobre la que se hizo clic
        private bool _actualizandoDatos = false; // Para prevenir edición durante actualizaciones
        private string gIdMesero = "";
        private System.ComponentModel.IContainer components = null;

        public drarolorOrdenesRappi()
        {
            InitializeComponent();
            ConfigurarFormulario();
            _rappiApi = new clsRappiApi();
            _ordenesActuales = new List<OrdenRappi>();
            ConfigurarEventos();
            CargarDatosIniciales();
        }

        private void ConfigurarFormulario()
        {
            this.Text = "Gestión de Órdenes Rappi";
            this.WindowState = FormWindowState.Maximized;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MinimumSize = new Size(1400, 800);

            ConfigurarGrillaAvanzada();
        }

        private void ConfigurarGrillaAvanzada()
        {
            // Configurar la vista principal
            vistaOrdenes.Appearance.HeaderPanel.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            vistaOrdenes.Appearance.HeaderPanel.ForeColor = Color.White;
            vistaOrdenes.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            // Configurar apariencia de filas
            vistaOrdenes.Appearance.EvenRow.BackColor = Color.FromArgb(250, 250, 253);
            vistaOrdenes.Appearance.OddRow.BackColor = Color.White;
            vistaOrdenes.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 235, 238);
            vistaOrdenes.Appearance.FocusedRow.ForeColor = Color.FromArgb(224, 20, 76);
            vistaOrdenes.Appearance.FocusedRow.Font = new Font("Segoe UI", 10.5F, FontStyle.Bold);

            // Altura de filas
            vistaOrdenes.RowHeight = 50;
            vistaOrdenes.Appearance.Row.Font = new Font("Segoe UI", 10.5F);

            // Configurar columnas
            ConfigurarColumnasGrilla();

            // Configurar botones
            ConfigurarBotonesGrilla();

            // Configurar propiedades adicionales
            vistaOrdenes.OptionsView.EnableAppearanceEvenRow = true;
            vistaOrdenes.OptionsView.EnableAppearanceOddRow = true;
            vistaOrdenes.OptionsBehavior.Editable = false;
            vistaOrdenes.OptionsSelection.EnableAppearanceFocusedCell = false;
            vistaOrdenes.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        }

        private void ConfigurarColumnasGrilla()
        {
            // ID - MÁS PEQUEÑO
            colId.Width = 130;
            colId.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colId.AppearanceCell.Font = new Font("Consolas", 10.5F, FontStyle.Bold);
            colId.AppearanceCell.BackColor = Color.FromArgb(245, 245, 250);
            colId.Caption = "ID ORDEN";

            // Cliente - MÁS ANCHO
            colCliente.Width = 220;
            colCliente.AppearanceCell.Font = new Font("Segoe UI", 10.5F);
            colCliente.Caption = "CLIENTE";

            // Fecha - MÁS ANCHO
            colFecha.Width = 180;
            colFecha.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colFecha.AppearanceCell.Font = new Font("Segoe UI", 10F);
            colFecha.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            colFecha.Caption = "FECHA PEDIDO";

            // Total - MÁS ANCHO
            colTotal.Width = 140;
            colTotal.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colTotal.AppearanceCell.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            colTotal.AppearanceCell.BackColor = Color.FromArgb(240, 255, 240);
            colTotal.DisplayFormat.FormatString = "c0";
            colTotal.Caption = "TOTAL";

            // Estado - MÁS ANCHO
            colEstado.Width = 120;
            colEstado.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colEstado.AppearanceCell.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            colEstado.Caption = "ESTADO";

            // Método de Pago
            var colPago = new GridColumn();
            colPago.FieldName = "PaymentMethodDisplay";
            colPago.Caption = "MÉTODO PAGO";
            colPago.Width = 110;
            colPago.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colPago.AppearanceCell.Font = new Font("Segoe UI", 9F, FontStyle.Bold);

            vistaOrdenes.Columns.Add(colPago);

            // Items
            var colItems = new GridColumn();
            colItems.FieldName = "ItemsCount";
            colItems.Caption = "ITEMS";
            colItems.Width = 60;
            colItems.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            vistaOrdenes.Columns.Add(colItems);

            // Envío
            var colEnvio = new GridColumn();
            colEnvio.FieldName = "ShippingCost";
            colEnvio.Caption = "ENVÍO";
            colEnvio.Width = 80;
            colEnvio.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colEnvio.DisplayFormat.FormatString = "c0";
            vistaOrdenes.Columns.Add(colEnvio);

            // Prioridad
            var colPrioridad = new GridColumn();
            colPrioridad.FieldName = "PriorityLevel";
            colPrioridad.Caption = "PRIORIDAD";
            colPrioridad.Width = 100;
            colPrioridad.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            vistaOrdenes.Columns.Add(colPrioridad);

            // Columnas de acción
            colAceptar.Width = 90;
            colAceptar.Caption = "ACEPTAR";

            colRechazar.Width = 90;
            colRechazar.Caption = "RECHAZAR";

            colDetalles.Width = 90;
            colDetalles.Caption = "DETALLES";
        }

        private void ConfigurarBotonesGrilla()
        {
            repBtnAceptar.Buttons[0].Kind = ButtonPredefines.Left;
            repBtnAceptar.Buttons[0].Appearance.BackColor = Color.FromArgb(46, 204, 113);
            repBtnAceptar.Buttons[0].Appearance.ForeColor = Color.White;
            repBtnAceptar.Buttons[0].Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            repBtnAceptar.Buttons[0].Appearance.Options.UseBackColor = true;
            repBtnAceptar.Buttons[0].Appearance.Options.UseForeColor = true;
            repBtnAceptar.Buttons[0].Appearance.Options.UseFont = true;
            repBtnAceptar.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            repBtnRechazar.Buttons[0].Kind = ButtonPredefines.Right;
            repBtnRechazar.Buttons[0].Appearance.BackColor = Color.FromArgb(231, 76, 60);
            repBtnRechazar.Buttons[0].Appearance.ForeColor = Color.White;
            repBtnRechazar.Buttons[0].Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            repBtnRechazar.Buttons[0].Appearance.Options.UseBackColor = true;
            repBtnRechazar.Buttons[0].Appearance.Options.UseForeColor = true;
            repBtnRechazar.Buttons[0].Appearance.Options.UseFont = true;
            repBtnRechazar.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            repBtnDetalles.Buttons[0].Kind = ButtonPredefines.Redo;
            repBtnDetalles.Buttons[0].Appearance.BackColor = Color.FromArgb(52, 152, 219);
            repBtnDetalles.Buttons[0].Appearance.ForeColor = Color.White;
            repBtnDetalles.Buttons[0].Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            repBtnDetalles.Buttons[0].Appearance.Options.UseBackColor = true;
            repBtnDetalles.Buttons[0].Appearance.Options.UseForeColor = true;
            repBtnDetalles.Buttons[0].Appearance.Options.UseFont = true;
            repBtnDetalles.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        private void ConfigurarEventos()
        {
            // Eventos de la grilla
            vistaOrdenes.MouseDown += VistaOrdenes_MouseDown;

            // Eventos de botones
            btnRefrescar.Click += BtnRefrescar_Click;
            chkAutoRefresh.CheckedChanged += ChkAutoRefresh_CheckedChanged;
            refreshTimer.Tick += RefreshTimer_Tick;
            chkAutoAceptacion.CheckedChanged += ChkAutoAceptacion_CheckedChanged;

            // Eventos para estilos
            vistaOrdenes.RowCellStyle += VistaOrdenes_RowCellStyle;

            // Evento para manejar clics en botones de la grilla
            repBtnAceptar.ButtonClick += RepBtnAceptar_ButtonClick;
            repBtnRechazar.ButtonClick += RepBtnRechazar_ButtonClick;
            repBtnDetalles.ButtonClick += RepBtnDetalles_ButtonClick;
        }

        private void VistaOrdenes_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == colEstado)
            {
                var estado = vistaOrdenes.GetRowCellValue(e.RowHandle, colEstado)?.ToString();
                switch (estado)
                {
                    case "Pendiente":
                        e.Appearance.BackColor = Color.FromArgb(255, 243, 205);
                        e.Appearance.ForeColor = Color.FromArgb(243, 156, 18);
                        break;
                    case "Aceptada":
                        e.Appearance.BackColor = Color.FromArgb(212, 237, 218);
                        e.Appearance.ForeColor = Color.FromArgb(46, 204, 113);
                        break;
                    case "Rechazada":
                        e.Appearance.BackColor = Color.FromArgb(248, 215, 218);
                        e.Appearance.ForeColor = Color.FromArgb(231, 76, 60);
                        break;
                    case "Completada":
                        e.Appearance.BackColor = Color.FromArgb(209, 231, 221);
                        e.Appearance.ForeColor = Color.FromArgb(22, 160, 133);
                        break;
                }
            }
        }

        private void VistaOrdenes_MouseDown(object sender, MouseEventArgs e)
        {
            var hitInfo = vistaOrdenes.CalcHitInfo(e.Location);

            if (!hitInfo.InRowCell || hitInfo.Column == null) return;

            _filaClickeada = hitInfo.RowHandle;

            var rowHandle = hitInfo.RowHandle;
            if (rowHandle < 0) return;

            var currentRow = vistaOrdenes.GetRow(rowHandle) as OrdenRappi;
            if (currentRow == null) return;

            // Si hizo clic en la columna Aceptar
            if (hitInfo.Column == colAceptar)
            {
                RepBtnAceptar_ButtonClick(sender, null);
            }
            // Si hizo clic en la columna Rechazar
            else if (hitInfo.Column == colRechazar)
            {
                RepBtnRechazar_ButtonClick(sender, null);
            }
            // Si hizo clic en la columna Detalles
            else if (hitInfo.Column == colDetalles)
            {
                RepBtnDetalles_ButtonClick(sender, null);
            }
        }

        private async void CargarDatosIniciales()
        {
            using (var progress = new DevExpress.Utils.WaitDialogForm("Cargando órdenes de Rappi...", "Conectando con la plataforma..."))
            {
                try
                {
                    await ActualizarOrdenes();
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show($"Error al cargar órdenes: {ex.Message}",
                        "Error de Conexión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private async Task ActualizarOrdenes()
        {
            // Prevenir múltiples actualizaciones simultáneas
            if (_actualizandoDatos)
            {
                Console.WriteLine("⚠️ Ya hay una actualización en curso, esperando...");
                return;
            }

            _actualizandoDatos = true;

            try
            {
                using (var progress = new DevExpress.Utils.WaitDialogForm("Actualizando órdenes...", "Conectando con Rappi..."))
                {
                    Console.WriteLine($"INICIO ActualizarOrdenes. ThreadID: {System.Threading.Thread.CurrentThread.ManagedThreadId}");

                    // Obtener órdenes recientes
                    var newOrders = _rappiApi.GetPendingOrdersFromWatcher();
                    Console.WriteLine($"ActualizarOrdenes - Recibido de API: {newOrders?.Count ?? 0} órdenes");

                    _ordenesActuales = newOrders?.Where(o => o != null).ToList() ?? new List<OrdenRappi>();
                    _ultimaActualizacion = DateTime.Now;

                    // Actualizar IDs de órdenes pendientes
                    var nuevosPendientes = _ordenesActuales
                        .Where(o => o != null && (string.IsNullOrEmpty(o.Status) || o.Status.ToLower() == "created" || o.Status.ToLower() == "pendiente"))
                        .Select(o =>
                        {
                            var id = o.GetRappiOrderId();
                            Console.WriteLine($"ActualizarOrdenes - Orden PENDIENTE: ID={id}, Status='{o.Status}' (datos) -> '{Rappi_IdsPedidos.GetRappiOrderStatus(id)}' (BD)");
                            return id;
                        })
                        .ToList();
                    Clases.Rappi_IdsPedidos.ActualizarOrdenesPendientes(nuevosPendientes);

                    // Mostrar información de depuración
                    System.Diagnostics.Debug.WriteLine($"✅ Total órdenes en memoria: {_ordenesActuales.Count}");
                    System.Diagnostics.Debug.WriteLine($"📋 IDs de órdenes pendientes: {string.Join(", ", nuevosPendientes)}");

                    Console.WriteLine($"Asignando a gridControl.DataSource. Count = {_ordenesActuales.Count}");
                    for (int i = 0; i < _ordenesActuales.Count; i++)
                    {
                        Console.WriteLine($"  Item[{i}]: {(_ordenesActuales[i] == null ? "NULL!" : _ordenesActuales[i].GetRappiFormatedOrderId())}");
                    }

                    // Debug: Verificar orden 27756 específicamente
                    var orden27756 = _ordenesActuales.FirstOrDefault(o => o.GetRappiFormatedOrderId() == "2_27756");
                    if (orden27756 != null)
                    {
                        Console.WriteLine($"  🔍 PRE-BINDING orden 27756: Status='{orden27756.Status}', IsCancelled='{orden27756.IsCancelled}'");
                        var statusBD = SELRAZO.Clases.Rappi_IdsPedidos.GetRappiOrderStatus(orden27756.GetRappiOrderId());
                        Console.WriteLine($"  🔍 BD status para 2_27756: '{statusBD}'");
                    }

                    // Deselect current selection before rebinding to prevent click-to-edit issues
                    vistaOrdenes.ClearSelection();
                    try {
                        vistaOrdenes.EndSort();
                    } catch {
                        // Ignore errors if grid is not fully initialized yet
                    }

                    gridOrdenes.RefreshDataSource();
                    gridOrdenes.DataSource = _ordenesActuales;

                    // Debug: Verificar después del binding
                    orden27756 = _ordenesActuales.FirstOrDefault(o => o.GetRappiFormatedOrderId() == "2_27756");
                    if (orden27756 != null)
                    {
                        Console.WriteLine($"  🔍 POST-BINDING orden 27756: Status='{orden27756.Status}', IsCancelled='{orden27756.IsCancelled}'");
                    }

                    // IMPORTANTE: Restaurar visibilidad de botones de acción
                    colAceptar.Visible = true;
                    colRechazar.Visible = true;
                    colDetalles.Visible = false;

                    ActualizarEstadisticas();

                    // AUTO-ACEPTACIÓN: Aceptar órdenes nuevas automáticamente si está activada
                    if (_autoAceptacionActivada)
                    {
                        _ = Task.Run(async () => await AceptarOrdenesNuevasAutomaticamente());
                    }

                    // ENVIAR ÓRDENES NUEVAS AL DASHBOARD (SignalR/SSE)
                    // Usar Task.Run para no bloquear la UI
                    _ = Task.Run(async () => await EnviarOrdenesNuevasAlDashboard());
                }
            }
            finally
            {
                _actualizandoDatos = false;
                Console.WriteLine($"FIN ActualizarOrdenes. ThreadID: {System.Threading.Thread.CurrentThread.ManagedThreadId}");
            }
        }

       /// <summary>
       /// Filtra órdenes nuevas y las envía al dashboard de delivery
       /// </summary>
       private async Task EnviarOrdenesNuevasAlDashboard()
       {
           try
           {
               // Obtener órdenes pendientes (nuevas)
               var ordenesPendientes = _ordenesActuales.Where(o =>
                   !string.IsNullOrEmpty(o.Status) &&
                   (o.Status.ToLower() == "pendiente" ||
                    o.Status.ToLower() == "created")).ToList();

               if (ordenesPendientes.Count == 0)
               {
                   System.Diagnostics.Debug.WriteLine("📭 No hay órdenes pendientes para enviar al dashboard");
                   return;
               }

               System.Diagnostics.Debug.WriteLine($"📤 Enviando {ordenesPendientes.Count} órdenes al dashboard...");

               // Convertir a formato que espera el dashboard
               var ordenesParaDashboard = ordenesPendientes.Select(o => new
               {
                   Id = o.GetRappiFormatedOrderId(),
                   NumeroOrden = o.Id.ToString(),
                   TipoPedido = o.Source ?? "RAPPI",
                   Tipo = ObtenerTipoPedido(o.Source),
                   Cliente = o.Customer?.FullName ?? "Cliente Rappi",
                   Estado = "pendiente",
                   Vendedor = "Rappi",
                   FechaHora = DateTime.Now,
                   Total = o.Total,
                   Prioridad = ObtenerPrioridad(o),
                   Tiempo = ObtenerTiempo(o)
               }).ToList();

               System.Diagnostics.Debug.WriteLine($"📦 Enviando {ordenesParaDashboard.Count} órdenes al dashboard...");

               // Enviar al BroadcastOrderService
               await Services.BroadcastOrderService.Instance.NotifyOrdersBatch(ordenesParaDashboard);

               System.Diagnostics.Debug.WriteLine($"✅ Órdenes enviadas al dashboard exitosamente");

           }
           catch (Exception ex)
           {
               System.Diagnostics.Debug.WriteLine($"❌ Error enviando órdenes al dashboard: {ex.Message}");
           }
       }

       private string ObtenerTipoPedido(string source)
       {
           if (string.IsNullOrEmpty(source)) return "Delivery";

           var sourceLower = source.ToLower();

           if (sourceLower.Contains("rappi")) return "Delivery";
           if (sourceLower.Contains("pedidosya")) return "Take Out";
           if (sourceLower.Contains("app_gestion")) return "Delivery";

           return "Delivery";
       }

       private string ObtenerPrioridad(OrdenRappi orden)
       {
           // Lógica simple de prioridad basada en método de pago
           if (orden.PaymentMethodId?.ToLower().Contains("vale digital") == true)
               return "alta";

           return "normal";
       }

       private string ObtenerTiempo(OrdenRappi orden)
       {
           // Calcular tiempo desde creación
           var tiempo = DateTime.Now - orden.OrderTime;
           return $"{(int)tiempo.TotalMinutes} min";
       }

            private void ActualizarEstadisticas()
        {
            var total = _ordenesActuales.Count;
            var pendientes = _ordenesActuales.Count(o => o.Status == "Pendiente");
            var aceptadas = _ordenesActuales.Count(o => o.Status == "Aceptada");

            lblTotalOrdenes.Text = $"Total: {total}";
            lblTotalPendientes.Text = $"Pendientes: {pendientes}";
            lblUltimaActualizacion.Text = $"Actualizado: {DateTime.Now:HH:mm:ss}";

            // Actualizar estadísticas en el panel inferior
            var lblStats = new Label
            {
                Text = $"📊 Estadísticas: | ✅ Aceptadas: {aceptadas} |Recuerde dar clic en el boton Aceptar para que se actualice el estado de la orden | ❌ Pendientes: {pendientes} |",
                Font = new Font("Segoe UI", 11F, FontStyle.Bold),
                ForeColor = Color.FromArgb(74, 144, 226),
                Location = new Point(20, 15),
                Width = 700
            };

            // Limpiar y agregar nuevo label. The previous label and the font made for it are
            // released, not only removed from the panel.
            foreach (Control anterior in panelInferior.Controls.Cast<Control>().ToList())
            {
                Font fuente = anterior.Font;
                anterior.Dispose();
                fuente.Dispose();
            }
            panelInferior.Controls.Clear();
            panelInferior.Controls.Add(lblStats);
        }

        /// <summary>
        /// Confirmar o rechazar una orden pendiente (Endpoint: ConfirmOrReject)
        /// </summary>
        private async Task ConfirmarOrden(OrdenRappi orden)
        {
            if (orden == null) return;

            // Capturar el estado ANTES de procesar (en el momento de la solicitud)
            string estadoOrdenSolicitud = orden.Status ?? "created";
            string orderId = orden.GetRappiOrderId();

            // ==============================
            // ORDEN FIRE AUTOMÁTICA
            // NO detener el flujo, enviar nuevos estatus a Rappi y sincronizar tiempos
            // ==============================

            // Verificar si es una orden FIRE (está en seguimiento automático)
            bool esOrdenFire = Clases.Rappi_IdsPedidos.OrdenFire(orderId);

            if (esOrdenFire)
            {
                // Obtener la fase actual de la orden FIRE
                var fireResult = Clases.Rappi_IdsPedidos.AvanzarOrdenFire(orderId);
                var faseActualFire = Clases.Rappi_IdsPedidos.GetOrdenFireFase(orderId);

                // Sincronizar tiempos con StatusMesero si es POS
                if (orden.Source == "app_gestion" && !string.IsNullOrEmpty(gIdMesero))
                {
                    try
                    {
                        string notasFire = "";
                        switch (faseActualFire)
                        {
                            case 1: notasFire = "[App Gestion][FIRE] Aceptada"; break;
                            case 2: notasFire = "[App Gestion][FIRE] En preparación"; break;
                            case 3: notasFire = "[App Gestion][FIRE] Esperando Rider"; break;
                            case 4: notasFire = "[App Gestion][FIRE] En camino"; break;
                            case 5: notasFire = "[App Gestion][FIRE] Completada"; break;
                        }

                        if (!string.IsNullOrEmpty(notasFire))
                        {
                            string cliente = orden.Customer?.FullName ?? "Cliente";
                            clsPedidos pedidos = new clsPedidos();
                            string nomMes = pedidos.GetNomMesero(gIdMesero);
                            DateTime fechaAhora = SELRAZO.Utilidades.DateUtils.Now();

                            DataRow filaAccion = Clases.clspedidos.gdtbDatos.NewRow();
                            filaAccion["id_pedido"] = Rappi_IdsPedidos.ConvertOrderId(orderId);
                            filaAccion["fecha_hora"] = fechaAhora;
                            filaAccion["vendedor"] = nomMes;
                            filaAccion["tipo_pedido"] = "3";
                            filaAccion["nombre_cliente"] = cliente;
                            filaAccion["estado"] = "96"; // 96 = estado de espera
                            filaAccion["notas"] = notasFire;
                            filaAccion["total_carrito"] = orden.Total;
                            Clases.clspedidos.gdtbDatos.Rows.Add(filaAccion);
                        }
                    }
                    catch (Exception exPc)
                    {
                        System.Diagnostics.Debug.WriteLine($"⚠️ Error sincronizando orden FIRE: {exPc.Message}");
                    }
                }

                // Si la orden está completada (fase 5), remover del seguimiento FIRE
                if (faseActualFire >= 5)
                {
                    Clases.Rappi_IdsPedidos.RemoverOrdenFire(orderId);
                    System.Diagnostics.Debug.WriteLine($"✅ Orden FIRE {orderId} completada y removida del seguimiento");
                }

                // Aceptar la orden en la API pero no detener el flujo
                await _rappiApi.ConfirmOrRejectOrder(orden, "APP_ACCEPTED", true);

                return; // NO llamar a PararSecuenciaAutomatica()
            }

            // Si NO es una orden FIRE, el flujo continúa normalmente (comportamiento original)

            // Primero: llamar a la API para confirmar la orden
            bool resultado = await _rappiApi.ConfirmOrRejectOrder(orden, "APP_ACCEPTED", true);

            // Actualizar la BD usando Rappi_IdsPedidos
            SELRAZO.Clases.Rappi_IdsPedidos.ActualizarEstadoPedido(orderId, estadoOrdenSolicitud);

            if (resultado)
            {
                gbfMain gbf = new gbfMain();
                gbf.CambioEstadoOrdenesRappi?.Invoke();
            }
        }

        /// <summary>
        /// Rechazar una orden pendiente (Endpoint: CancelOrder)
        /// </summary>
        private async Task RechazarOrden(OrdenRappi orden)
        {
            if (orden == null) return;

            var resultado = XtraMessageBox.Show(
                $"¿Está seguro de RECHAZAR la orden {orden.GetRappiFormatedOrderId()}?\n\n" +
                $"Cliente: {orden.Customer?.FullName ?? "Cliente Rappi"}\n" +
                $"Total: {orden.Total:c0}\n\n" +
                "⚠️ El cliente será notificado de la cancelación.",
                "Confirmar Rechazo",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (resultado == DialogResult.Yes)
            {
                using (var progress = new DevExpress.Utils.WaitDialogForm("Rechazando orden...", "Notificando cancelación..."))
                {
                    // Llamar al endpoint CancelOrder
                    bool success = await _rappiApi.CancelOrder(orden, "APP_CANCELED");

                    if (success)
                    {
                        MessageBox.Show(
                            $"❌ Orden {orden.GetRappiFormatedOrderId()} rechazada correctamente.\n\n" +
                            "El cliente ha sido notificado de la cancelación.",
                            "Orden Rechazada",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                        // Actualizar la lista
                        _ = ActualizarOrdenes();
                        gbfMain gbf = new gbfMain();
                        gbf.CambioEstadoOrdenesRappi?.Invoke();
                    }
                }
            }
        }

        #region EVENT HANDLERS

        private async Task AceptarOrdenesNuevasAutomaticamente()
        {
            if (!_autoAceptacionActivada || _ordenesActuales == null || _ordenesActuales.Count == 0)
                return;

            int ordenesAceptadas = 0;

            foreach (var orden in _ordenesActuales)
            {
                // Aceptar solo las pendientes (las aceptadas ya están tomadas en Rappi)
                if (orden.Status == "Pendiente")
                {
                    try
                    {
                        var resultado = await _rappiApi.ConfirmOrRejectOrder(orden, "APP_ACCEPTED", true);
                        if (resultado)
                        {
                            ordenesAceptadas++;
                        }
                    }
                    catch
                    {
                        // Continuar con las demás órdenes
                    }
                }
            }

            if (ordenesAceptadas > 0)
            {
                System.Diagnostics.Debug.WriteLine($"AUTO: {ordenesAceptadas} órdenes Rappi aceptadas automáticamente");
            }
        }

        private OrdenRappi ObtenerOrdenPorHandle(int rowHandle)
        {
            return vistaOrdenes.GetRow(rowHandle) as OrdenRappi;
        }

        private void MostrarDetallesOrden(OrdenRappi orden)
        {
#if DEBUG
#else
            Application.UseWaitCursor = true;
#endif
            try
            {
                // Verificar si la orden tiene datos. Si faltan condiciones clave, recargar explícitamente.
                if (string.IsNullOrEmpty(orden.OrderDetails) ||
                    (!string.IsNullOrEmpty(orden.OrderDetails) && orden.OrderDetails.Contains("E_STORE_ORDER_DOES_NOT_EXIST")))
                {
                    Console.WriteLine($"DEBUG: Cargando detalles de orden {orden?.GetRappiOrderId()}");
                    orden = _rappiApi.LoadOrderDetails(orden);
                }

                // Verificar si hay desajuste en órdenes (si tiene JSON útil)
                if (!string.IsNullOrEmpty(orden.OrderDetails) &&
                    !orden.OrderDetails.Contains("E_STORE_ORDER_DOES_NOT_EXIST") &&
                    (orden.Items == null || orden.Items.Count == 0))
                {
                    orden.IdTipoEnvio = 2;
                    orden.SyncCounts();
                    Console.WriteLine($"✅ Datos Rappi sincronizados: {orden.Items.Count} ítems para la orden {orden?.GetRappiOrderId()}");
                }

                // Crear el objeto de cliente con la información real de la orden
                var cliente = new ventasCliente
                {
                    nombre_completo = orden.Customer?.FullName ?? "Cliente Rappi",
                    nombre = orden.Customer?.FirstName ?? "",
                    apellido = orden.Customer?.LastName ?? "",
                    telefono = orden.Customer?.Phone ?? "",
                    direccion = orden.Customer?.Address ?? "",
                    aclaraciones = orden.Customer?.Comments ?? ""
                };

                print_details_efactura frm = new print_details_efactura(true);
                frm.mClientePOS = cliente;
                frm.mOrdenRappiActual = orden; // Pasar la orden Rappi directamente

                frm.Show();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show($"Error al mostrar detalles de la orden: {ex.Message}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
#if DEBUG
#else
            Application.UseWaitCursor = false;
#endif
        }
        #endregion
    }
}
