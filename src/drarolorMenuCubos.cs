/*
 * Builds a fixed tool window with one Cubos group: one report that takes no company list and four
 * reports consolidated over several company databases. The consolidated entries first ask for the
 * companies through SeleccionarEmpresas and only pass the chosen table to the report's constructor
 * when it has rows; the report is then shown or disposed by AbrirFormulario. Nothing chosen means
 * no report screen is created at all.
 */
namespace SELRAZO
{
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraBars.Ribbon;
    using SELRAZO.Formularios;
    using SELRAZO.Informes;
    using SELRAZO.ReglasNegocio;
    using System;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Cubes menu: the pivot reports and the reports consolidated over the company databases that the user picks among those of rutabdempresas. Each entry opens
    /// its screen as drarolorMenuMaestros does: permission check first, then the open-once check.
    /// </summary>
    public class drarolorMenuCubos : RibbonForm
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private AccordionControl accordionControl1;
        private AccordionControlElement accCubos;
        private AccordionControlElement accInventarioVentas;
        private AccordionControlElement accVentasPorMediosPagoEmpresas;
        private AccordionControlElement accVentasProductosConsolidadoEmpresas;
        private AccordionControlElement accReportePedidosClientesEmpresas;
        private AccordionControlElement accSaldosBodegaEmpresas;
        private System.ComponentModel.IContainer components = null;

        public drarolorMenuCubos()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens a screen that the user may open, once: a screen already open is brought to the
        /// front instead. Screens that set no Tag of their own are checked under their name.
        /// </summary>
        private void AbrirFormulario(Form formulario)
        {
            if (formulario.Tag == null)
                formulario.Tag = formulario.Name;

            bool permitido = formulario is RibbonForm ? General.ValidarPermisosFormulario((RibbonForm)formulario) : General.ValidarPermisosFormulario(formulario);
            if (!permitido)
            {
                formulario.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(formulario))
            {
                formulario.StartPosition = FormStartPosition.CenterScreen;
                formulario.Show();
            }
            else
            {
                formulario.Dispose();
            }
        }

        /// <summary>
        /// The company databases (rows of rutabdempresas) that a consolidated report takes, as the
        /// user checks them; null when none is checked.
        /// </summary>
        private DataTable SeleccionarEmpresas()
        {
            // The picker is shown modally, so this method waits until the user closes it.
            drarolorSeleccionarRutaEmpresas seleccion = new drarolorSeleccionarRutaEmpresas();
            seleccion.StartPosition = FormStartPosition.CenterScreen;
            seleccion.ShowDialog();
            // Read before the picker is disposed; the dialog result is not checked, so the table
            // alone decides, whether the user confirmed or closed the window.
            DataTable empresas = seleccion.drRegistrosSeleccionados;
            seleccion.Dispose();
            // Null and an empty table both become null, so callers test one case: a table with 0
            // rows opens nothing.
            return empresas == null || empresas.Rows.Count == 0 ? null : empresas;
        }

        private void accInventarioVentas_Click(object sender, EventArgs e)
        {
            // Passes the class name as a string, as the other report entries do, and no company
            // table.
            AbrirFormulario(new drarolorInventarioVentas("drarolorInventarioVentas", ""));
        }

        private void accVentasPorMediosPagoEmpresas_Click(object sender, EventArgs e)
        {
            // The companies are picked before AbrirFormulario runs, so the picker appears even
            // when the report is then refused or already open.
            DataTable empresas = SeleccionarEmpresas();
            if (empresas != null)
                AbrirFormulario(new drarolorVentasPorMediosPagoEmpresas("drarolorVentasPorMediosPagoEmpresas", empresas));
        }

        private void accVentasProductosConsolidadoEmpresas_Click(object sender, EventArgs e)
        {
            DataTable empresas = SeleccionarEmpresas();
            if (empresas != null)
                AbrirFormulario(new drarolorVentasProductosConsolidadoEmpresas("drarolorVentasProductosConsolidadoEmpresas", empresas));
        }

        private void accReportePedidosClientesEmpresas_Click(object sender, EventArgs e)
        {
            DataTable empresas = SeleccionarEmpresas();
            if (empresas != null)
                AbrirFormulario(new drarolorReportePedidosClientesEmpresas("drarolorReportePedidosClientesEmpresas", empresas));
        }

        private void accSaldosBodegaEmpresas_Click(object sender, EventArgs e)
        {
            DataTable empresas = SeleccionarEmpresas();
            // Unlike the other consolidated reports, this constructor takes only the table,
            // without a name string.
            if (empresas != null)
                AbrirFormulario(new drarolorSaldosBodegaEmpresas(empresas));
        }

        /// <summary>
        /// Disposes components only when set; the base call always runs.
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
        /// Marks the element as a clickable leaf and subscribes its handler once per call.
        /// </summary>
        private void ConfigurarEntrada(AccordionControlElement entrada, string nombre, string texto, EventHandler alPulsar)
        {
            entrada.Name = nombre;
            entrada.Style = ElementStyle.Item;
            entrada.Text = texto;
            entrada.Click += alPulsar;
        }

        /// <summary>
        /// All five leaves sit under the single Cubos group, in the AddRange order that the
        /// ConfigurarEntrada calls also follow; the accordion fills the panel below the Top-docked
        /// label.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.accordionControl1 = new AccordionControl();
            this.accCubos = new AccordionControlElement();
            this.accInventarioVentas = new AccordionControlElement();
            this.accVentasPorMediosPagoEmpresas = new AccordionControlElement();
            this.accVentasProductosConsolidadoEmpresas = new AccordionControlElement();
            this.accReportePedidosClientesEmpresas = new AccordionControlElement();
            this.accSaldosBodegaEmpresas = new AccordionControlElement();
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
            this.labelControl1.Text = "Cubos";
            this.accordionControl1.Dock = DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new AccordionControlElement[] { this.accCubos });
            this.accordionControl1.ExpandElementMode = ExpandElementMode.Single;
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.TabIndex = 0;
            this.accCubos.Elements.AddRange(new AccordionControlElement[] { this.accInventarioVentas, this.accVentasPorMediosPagoEmpresas, this.accVentasProductosConsolidadoEmpresas, this.accReportePedidosClientesEmpresas, this.accSaldosBodegaEmpresas });
            this.accCubos.Name = "accCubos";
            this.accCubos.Text = "Cubos";
            this.ConfigurarEntrada(this.accInventarioVentas, "accInventarioVentas", "Inventario movimiento", new EventHandler(this.accInventarioVentas_Click));
            this.ConfigurarEntrada(this.accVentasPorMediosPagoEmpresas, "accVentasPorMediosPagoEmpresas", "Ventas por medios de pago por empresas", new EventHandler(this.accVentasPorMediosPagoEmpresas_Click));
            this.ConfigurarEntrada(this.accVentasProductosConsolidadoEmpresas, "accVentasProductosConsolidadoEmpresas", "Ventas productos por empresas", new EventHandler(this.accVentasProductosConsolidadoEmpresas_Click));
            this.ConfigurarEntrada(this.accReportePedidosClientesEmpresas, "accReportePedidosClientesEmpresas", "Pedidos de clientes por empresas", new EventHandler(this.accReportePedidosClientesEmpresas_Click));
            this.ConfigurarEntrada(this.accSaldosBodegaEmpresas, "accSaldosBodegaEmpresas", "Saldos de bodegas por empresas", new EventHandler(this.accSaldosBodegaEmpresas_Click));
            this.ClientSize = new System.Drawing.Size(340, 564);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "drarolorMenuCubos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cubos";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
