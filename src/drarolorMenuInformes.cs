/*
 * Builds a fixed tool window whose accordion holds four report groups: sales, cash, portfolio and
 * purchasing, and inventory and production. Most leaves construct their report directly and pass
 * it to AbrirFormulario; two first ask for a number in a modal input box and open nothing when it
 * is blank, and the hours-worked entry computes a date range for the current month. Each click
 * builds a new instance that AbrirFormulario shows or disposes, and the menu keeps no reference to
 * it.
 */
namespace SELRAZO
{
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraBars.Ribbon;
    using SELRAZO.Formularios;
    using SELRAZO.Informes;
    using SELRAZO.ReglasNegocio;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Reports menu: sales, cash, purchasing, portfolio and inventory reports of the current company. Each entry opens
    /// its screen as drarolorMenuMaestros does: permission check first, then the open-once check.
    /// </summary>
    public class drarolorMenuInformes : RibbonForm
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private AccordionControl accordionControl1;
        /// <summary>
        /// Group elements such as this one get no click handler; only leaves configured through
        /// ConfigurarEntrada open screens.
        /// </summary>
        private AccordionControlElement accInformesVentas;
        private AccordionControlElement accVentasPorProductos;
        private AccordionControlElement accVentasProductosConsolidado;
        private AccordionControlElement accVentasProductosVendedor;
        private AccordionControlElement accVentasPorMeseros;
        private AccordionControlElement accVentasXLineas;
        private AccordionControlElement accVentasXDiasFormasPagos;
        private AccordionControlElement accVentasXDiasHoras;
        private AccordionControlElement accVentasXDescuentoXDias;
        private AccordionControlElement accVentasXComision;
        private AccordionControlElement accVentasXComisionDetallado;
        private AccordionControlElement accVentasPropinas;
        private AccordionControlElement accVentasPropinasVendedores;
        private AccordionControlElement accVentasPropinasXDias;
        private AccordionControlElement accProductosPorTicket;
        private AccordionControlElement accInformeClientes;
        private AccordionControlElement accInformesCaja;
        private AccordionControlElement accComprobanteDiario;
        private AccordionControlElement accComprobanteDiarioXCaja;
        private AccordionControlElement accCierreCajaRangos;
        private AccordionControlElement accAperturasCajonMonedero;
        private AccordionControlElement accCostoMercanciaVendidaXDia;
        private AccordionControlElement accInformesCartera;
        private AccordionControlElement accCxC;
        private AccordionControlElement accCxCEdades;
        private AccordionControlElement accCxCHistorico;
        private AccordionControlElement accCxP;
        private AccordionControlElement accComprasGenerales;
        private AccordionControlElement accInformeSaldosRemisiones;
        private AccordionControlElement accInformesInventario;
        private AccordionControlElement accProductos;
        private AccordionControlElement accInventarioMovimientosConsolidado;
        private AccordionControlElement accRecetas;
        private AccordionControlElement accProduccionCompuestos;
        private AccordionControlElement accControlEmpleados;
        private System.ComponentModel.IContainer components = null;

        public drarolorMenuInformes()
        {
            // The constructor only builds the controls; no report is created until a leaf is
            // clicked.
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens a screen that the user may open, once: a screen already open is brought to the
        /// front instead. Screens that set no Tag of their own are checked under their name.
        /// </summary>
        private void AbrirFormulario(Form formulario)
        {
            // Only a null Tag is replaced, so a screen whose constructor set its own Tag keeps it.
            if (formulario.Tag == null)
                formulario.Tag = formulario.Name;

            // formulario is typed Form and overloads bind at compile time, so the cast is what
            // sends ribbon reports to the RibbonForm overload.
            bool permitido = formulario is RibbonForm ? General.ValidarPermisosFormulario((RibbonForm)formulario) : General.ValidarPermisosFormulario(formulario);
            if (!permitido)
            {
                // The report was built by the caller and is never shown when refused, so it is
                // disposed here.
                formulario.Dispose();
                return;
            }

            // When ValidaFormAbierto returns true, the new instance is disposed without being
            // shown.
            if (!General.ValidaFormAbierto(formulario))
            {
                // StartPosition only applies on first show, so it is set before the modeless Show
                // call.
                formulario.StartPosition = FormStartPosition.CenterScreen;
                formulario.Show();
            }
            else
            {
                formulario.Dispose();
            }
        }

        private void accVentasPorProductos_Click(object sender, EventArgs e)
        {
            // Every report of this kind gets its own class name as the first string and an empty
            // second string.
            AbrirFormulario(new drarolorVentasPorProductos("drarolorVentasPorProductos", ""));
        }

        private void accVentasProductosConsolidado_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasProductosConsolidado("drarolorVentasProductosConsolidado", ""));
        }

        private void accVentasProductosVendedor_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasProductosVendedor("drarolorVentasProductosVendedor", ""));
        }

        private void accVentasPorMeseros_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasPorMeseros("drarolorVentasPorMeseros", ""));
        }

        private void accVentasXLineas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasXLineas("drarolorVentasXLineas", ""));
        }

        private void accVentasXDiasFormasPagos_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasXDiasFormasPagos("drarolorVentasXDiasFormasPagos", ""));
        }

        private void accVentasXDiasHoras_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasXDiasHoras("drarolorVentasXDiasHoras", ""));
        }

        private void accVentasXDescuentoXDias_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasXDescuentoXDias("drarolorVentasXDescuentoXDias", ""));
        }

        private void accVentasXComision_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasXComision("drarolorVentasXComision", ""));
        }

        private void accVentasXComisionDetallado_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasXComisionDetallado("drarolorVentasXComisionDetallado", ""));
        }

        private void accVentasPropinas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasPropinas("drarolorVentasPropinas", ""));
        }

        private void accVentasPropinasVendedores_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasPropinasVendedores("drarolorVentasPropinasVendedores", ""));
        }

        private void accVentasPropinasXDias_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorVentasPropinasXDias("drarolorVentasPropinasXDias", ""));
        }

        private void accProductosPorTicket_Click(object sender, EventArgs e)
        {
            // Takes a single empty string and no name string, unlike the sales reports above it.
            AbrirFormulario(new drarolorProductosPorTicket(""));
        }

        private void accInformeClientes_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorInformeClientes());
        }

        private void accComprobanteDiario_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorComprobanteDiario("drarolorComprobanteDiario", ""));
        }

        /// <summary>The daily journal of one cash-box opening, asked by its number.</summary>
        private void accComprobanteDiarioXCaja_Click(object sender, EventArgs e)
        {
            // The using block disposes the input box when the handler ends, whether or not a
            // report opened.
            using (drarolorInputBox numero = new drarolorInputBox("Comprobante diario por caja", "Número de la apertura de caja"))
            {
                // ShowDialog with the menu as owner blocks until the box closes, so Valor is read
                // afterwards.
                numero.ShowDialog(this);
                // Whitespace alone counts as blank and opens nothing; otherwise the trimmed text
                // is passed, so an entry of "  42 " reaches the report as "42".
                if (numero.Valor.Trim() != "")
                    AbrirFormulario(new drarolorComprobanteDiarioXCaja("drarolorComprobanteDiarioXCaja", numero.Valor.Trim()));
            }
        }

        private void accCierreCajaRangos_Click(object sender, EventArgs e)
        {
            // The cash-close and drawer-opening screens take no arguments.
            AbrirFormulario(new drarolorCierreCajaRangos());
        }

        private void accAperturasCajonMonedero_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorAperturasCajonMonedero());
        }

        private void accCostoMercanciaVendidaXDia_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorCostoMercanciaVendidaXDia("drarolorCostoMercanciaVendidaXDia", ""));
        }

        private void accCxC_Click(object sender, EventArgs e)
        {
            // The portfolio reports take the name string plus two empty strings.
            AbrirFormulario(new drarolorCxC("drarolorCxC", "", ""));
        }

        private void accCxCEdades_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorCxCEdades("drarolorCxCEdades", "", ""));
        }

        private void accCxCHistorico_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorCxCHistorico("drarolorCxCHistorico", "", ""));
        }

        private void accCxP_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorCxP("drarolorCxP", "", ""));
        }

        private void accComprasGenerales_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorComprasGenerales("drarolorComprasGenerales", ""));
        }

        private void accInformeSaldosRemisiones_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorInformeSaldosRemisiones("drarolorInformeSaldosRemisiones", ""));
        }

        private void accProductos_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorProductos());
        }

        private void accInventarioMovimientosConsolidado_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorInventarioMovimientosConsolidadoP("drarolorInventarioMovimientosConsolidadoP", ""));
        }

        private void accRecetas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorRecetas());
        }

        private void accProduccionCompuestos_Click(object sender, EventArgs e)
        {
            // Same pattern as the cash-box journal: a blank order number opens nothing, and the
            // trimmed number is the report's only argument.
            using (drarolorInputBox numero = new drarolorInputBox("Producción de compuestos", "Número de la orden de producción"))
            {
                numero.ShowDialog(this);
                if (numero.Valor.Trim() != "")
                    AbrirFormulario(new drarolorReporteProduccionCompuestos(numero.Valor.Trim()));
            }
        }

        private void accControlEmpleados_Click(object sender, EventArgs e)
        {
            // The range runs from the first of the current month at midnight to one minute before
            // tomorrow: on the 17th, AddDays(1 - 17) moves back 16 days to the 1st at 00:00, and
            // Today plus one day minus one minute gives 23:59 of the 17th. On the 1st, AddDays(0)
            // leaves the start at today.
            AbrirFormulario(new drarolorControlEmpleados("drarolorControlEmpleados", "", DateTime.Today.AddDays(1 - DateTime.Today.Day), DateTime.Today.AddDays(1).AddMinutes(-1)));
        }

        /// <summary>
        /// components is disposed only when called with disposing true and set; base.Dispose always
        /// runs and releases the controls the form holds.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets Style Item so the element is a clickable leaf instead of an expandable group, and
        /// adds the handler with +=, one subscription per call.
        /// </summary>
        private void ConfigurarEntrada(AccordionControlElement entrada, string nombre, string texto, EventHandler alPulsar)
        {
            entrada.Name = nombre;
            entrada.Style = ElementStyle.Item;
            entrada.Text = texto;
            entrada.Click += alPulsar;
        }

        /// <summary>
        /// Layout is suspended while the four groups are filled and resumed only after EndInit. The
        /// label, added to the panel after the accordion, docks Top first so the Fill accordion
        /// takes the rest. In Single expand mode opening one group collapses the others; leaves
        /// show in each group's AddRange order, so the sales group lists fifteen entries from
        /// Ventas por productos to Clientes.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.accordionControl1 = new AccordionControl();
            this.accInformesVentas = new AccordionControlElement();
            this.accVentasPorProductos = new AccordionControlElement();
            this.accVentasProductosConsolidado = new AccordionControlElement();
            this.accVentasProductosVendedor = new AccordionControlElement();
            this.accVentasPorMeseros = new AccordionControlElement();
            this.accVentasXLineas = new AccordionControlElement();
            this.accVentasXDiasFormasPagos = new AccordionControlElement();
            this.accVentasXDiasHoras = new AccordionControlElement();
            this.accVentasXDescuentoXDias = new AccordionControlElement();
            this.accVentasXComision = new AccordionControlElement();
            this.accVentasXComisionDetallado = new AccordionControlElement();
            this.accVentasPropinas = new AccordionControlElement();
            this.accVentasPropinasVendedores = new AccordionControlElement();
            this.accVentasPropinasXDias = new AccordionControlElement();
            this.accProductosPorTicket = new AccordionControlElement();
            this.accInformeClientes = new AccordionControlElement();
            this.accInformesCaja = new AccordionControlElement();
            this.accComprobanteDiario = new AccordionControlElement();
            this.accComprobanteDiarioXCaja = new AccordionControlElement();
            this.accCierreCajaRangos = new AccordionControlElement();
            this.accAperturasCajonMonedero = new AccordionControlElement();
            this.accCostoMercanciaVendidaXDia = new AccordionControlElement();
            this.accInformesCartera = new AccordionControlElement();
            this.accCxC = new AccordionControlElement();
            this.accCxCEdades = new AccordionControlElement();
            this.accCxCHistorico = new AccordionControlElement();
            this.accCxP = new AccordionControlElement();
            this.accComprasGenerales = new AccordionControlElement();
            this.accInformeSaldosRemisiones = new AccordionControlElement();
            this.accInformesInventario = new AccordionControlElement();
            this.accProductos = new AccordionControlElement();
            this.accInventarioMovimientosConsolidado = new AccordionControlElement();
            this.accRecetas = new AccordionControlElement();
            this.accProduccionCompuestos = new AccordionControlElement();
            this.accControlEmpleados = new AccordionControlElement();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            base.SuspendLayout();
            this.panelControl1.Controls.Add(this.accordionControl1);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Name = "panelControl1";
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Dock = DockStyle.Top;
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Informes";
            this.accordionControl1.Dock = DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new AccordionControlElement[] { this.accInformesVentas, this.accInformesCaja, this.accInformesCartera, this.accInformesInventario });
            this.accordionControl1.ExpandElementMode = ExpandElementMode.Single;
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.TabIndex = 0;
            this.accInformesVentas.Elements.AddRange(new AccordionControlElement[] { this.accVentasPorProductos, this.accVentasProductosConsolidado, this.accVentasProductosVendedor, this.accVentasPorMeseros, this.accVentasXLineas, this.accVentasXDiasFormasPagos, this.accVentasXDiasHoras, this.accVentasXDescuentoXDias, this.accVentasXComision, this.accVentasXComisionDetallado, this.accVentasPropinas, this.accVentasPropinasVendedores, this.accVentasPropinasXDias, this.accProductosPorTicket, this.accInformeClientes });
            this.accInformesVentas.Name = "accInformesVentas";
            this.accInformesVentas.Text = "Ventas";
            this.ConfigurarEntrada(this.accVentasPorProductos, "accVentasPorProductos", "Ventas por productos", new EventHandler(this.accVentasPorProductos_Click));
            this.ConfigurarEntrada(this.accVentasProductosConsolidado, "accVentasProductosConsolidado", "Ventas productos agrupados", new EventHandler(this.accVentasProductosConsolidado_Click));
            this.ConfigurarEntrada(this.accVentasProductosVendedor, "accVentasProductosVendedor", "Ventas productos por vendedor", new EventHandler(this.accVentasProductosVendedor_Click));
            this.ConfigurarEntrada(this.accVentasPorMeseros, "accVentasPorMeseros", "Ventas por vendedor", new EventHandler(this.accVentasPorMeseros_Click));
            this.ConfigurarEntrada(this.accVentasXLineas, "accVentasXLineas", "Ventas por línea", new EventHandler(this.accVentasXLineas_Click));
            this.ConfigurarEntrada(this.accVentasXDiasFormasPagos, "accVentasXDiasFormasPagos", "Ventas día a día por formas de pago", new EventHandler(this.accVentasXDiasFormasPagos_Click));
            this.ConfigurarEntrada(this.accVentasXDiasHoras, "accVentasXDiasHoras", "Ventas por días y horas", new EventHandler(this.accVentasXDiasHoras_Click));
            this.ConfigurarEntrada(this.accVentasXDescuentoXDias, "accVentasXDescuentoXDias", "Descuentos de ventas por días", new EventHandler(this.accVentasXDescuentoXDias_Click));
            this.ConfigurarEntrada(this.accVentasXComision, "accVentasXComision", "Ventas comisión por productos", new EventHandler(this.accVentasXComision_Click));
            this.ConfigurarEntrada(this.accVentasXComisionDetallado, "accVentasXComisionDetallado", "Ventas comisión detallado", new EventHandler(this.accVentasXComisionDetallado_Click));
            this.ConfigurarEntrada(this.accVentasPropinas, "accVentasPropinas", "Propinas", new EventHandler(this.accVentasPropinas_Click));
            this.ConfigurarEntrada(this.accVentasPropinasVendedores, "accVentasPropinasVendedores", "Propinas por vendedor", new EventHandler(this.accVentasPropinasVendedores_Click));
            this.ConfigurarEntrada(this.accVentasPropinasXDias, "accVentasPropinasXDias", "Propinas por días", new EventHandler(this.accVentasPropinasXDias_Click));
            this.ConfigurarEntrada(this.accProductosPorTicket, "accProductosPorTicket", "Productos por ticket", new EventHandler(this.accProductosPorTicket_Click));
            this.ConfigurarEntrada(this.accInformeClientes, "accInformeClientes", "Clientes", new EventHandler(this.accInformeClientes_Click));
            this.accInformesCaja.Elements.AddRange(new AccordionControlElement[] { this.accComprobanteDiario, this.accComprobanteDiarioXCaja, this.accCierreCajaRangos, this.accAperturasCajonMonedero, this.accCostoMercanciaVendidaXDia });
            this.accInformesCaja.Name = "accInformesCaja";
            this.accInformesCaja.Text = "Caja";
            this.ConfigurarEntrada(this.accComprobanteDiario, "accComprobanteDiario", "Comprobante diario", new EventHandler(this.accComprobanteDiario_Click));
            this.ConfigurarEntrada(this.accComprobanteDiarioXCaja, "accComprobanteDiarioXCaja", "Comprobante diario por caja", new EventHandler(this.accComprobanteDiarioXCaja_Click));
            this.ConfigurarEntrada(this.accCierreCajaRangos, "accCierreCajaRangos", "Cierres de caja por rangos", new EventHandler(this.accCierreCajaRangos_Click));
            this.ConfigurarEntrada(this.accAperturasCajonMonedero, "accAperturasCajonMonedero", "Aperturas cajón monedero", new EventHandler(this.accAperturasCajonMonedero_Click));
            this.ConfigurarEntrada(this.accCostoMercanciaVendidaXDia, "accCostoMercanciaVendidaXDia", "Costo de la mercancía vendida por día", new EventHandler(this.accCostoMercanciaVendidaXDia_Click));
            this.accInformesCartera.Elements.AddRange(new AccordionControlElement[] { this.accCxC, this.accCxCEdades, this.accCxCHistorico, this.accCxP, this.accComprasGenerales, this.accInformeSaldosRemisiones });
            this.accInformesCartera.Name = "accInformesCartera";
            this.accInformesCartera.Text = "Cartera y compras";
            this.ConfigurarEntrada(this.accCxC, "accCxC", "Cuentas por cobrar", new EventHandler(this.accCxC_Click));
            this.ConfigurarEntrada(this.accCxCEdades, "accCxCEdades", "Cuentas por cobrar por edades", new EventHandler(this.accCxCEdades_Click));
            this.ConfigurarEntrada(this.accCxCHistorico, "accCxCHistorico", "Histórico cuentas por cobrar", new EventHandler(this.accCxCHistorico_Click));
            this.ConfigurarEntrada(this.accCxP, "accCxP", "Cuentas por pagar", new EventHandler(this.accCxP_Click));
            this.ConfigurarEntrada(this.accComprasGenerales, "accComprasGenerales", "Compras generales", new EventHandler(this.accComprasGenerales_Click));
            this.ConfigurarEntrada(this.accInformeSaldosRemisiones, "accInformeSaldosRemisiones", "Saldos de remisiones", new EventHandler(this.accInformeSaldosRemisiones_Click));
            this.accInformesInventario.Elements.AddRange(new AccordionControlElement[] { this.accProductos, this.accInventarioMovimientosConsolidado, this.accRecetas, this.accProduccionCompuestos, this.accControlEmpleados });
            this.accInformesInventario.Name = "accInformesInventario";
            this.accInformesInventario.Text = "Inventario y producción";
            this.ConfigurarEntrada(this.accProductos, "accProductos", "Productos", new EventHandler(this.accProductos_Click));
            this.ConfigurarEntrada(this.accInventarioMovimientosConsolidado, "accInventarioMovimientosConsolidado", "Inventario movimiento consolidado", new EventHandler(this.accInventarioMovimientosConsolidado_Click));
            this.ConfigurarEntrada(this.accRecetas, "accRecetas", "Recetas", new EventHandler(this.accRecetas_Click));
            this.ConfigurarEntrada(this.accProduccionCompuestos, "accProduccionCompuestos", "Producción de compuestos", new EventHandler(this.accProduccionCompuestos_Click));
            this.ConfigurarEntrada(this.accControlEmpleados, "accControlEmpleados", "Horas trabajadas", new EventHandler(this.accControlEmpleados_Click));
            this.ClientSize = new System.Drawing.Size(340, 564);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "drarolorMenuInformes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Informes";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
