/*
 * Builds a fixed tool window whose accordion groups the sales documents, the purchasing documents
 * and the accounting export, and turns each leaf click into a new screen passed to
 * AbrirFormulario. The constructor builds the whole tree once through InitializeComponent, where
 * ConfigurarEntrada gives every leaf its name, caption and handler. Each click creates a fresh
 * instance that AbrirFormulario either shows or disposes, so the menu keeps no reference to opened
 * screens and no state between clicks.
 */
namespace SELRAZO
{
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraBars.Ribbon;
    using SELRAZO.Formularios;
    using SELRAZO.ReglasNegocio;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Administrative menu: invoicing and the customer documents, purchasing documents and
    /// accounting export. Each entry opens
    /// its screen as drarolorMenuMaestros does: permission check first, then the open-once check.
    /// </summary>
    public class drarolorMenuAdministrativo : RibbonForm
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private AccordionControl accordionControl1;
        private AccordionControlElement accVentas;
        private AccordionControlElement accFacturacion;
        private AccordionControlElement accFacturasGeneradas;
        private AccordionControlElement accTotalizarFacturas;
        private AccordionControlElement accCotizaciones;
        private AccordionControlElement accRemisiones;
        private AccordionControlElement accPedidosClientes;
        private AccordionControlElement accNotasClientes;
        private AccordionControlElement accRecibos;
        private AccordionControlElement accComprasMercancia;
        private AccordionControlElement accNotasProveedores;
        private AccordionControlElement accCausacionGastos;
        private AccordionControlElement accEgresos;
        private AccordionControlElement accCompras;
        private AccordionControlElement accOrdenesCompras;
        private AccordionControlElement accDevolucionCompras;
        private AccordionControlElement accContabilidad;
        private AccordionControlElement accExportarSIIGO;
        private System.ComponentModel.IContainer components = null;

        public drarolorMenuAdministrativo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens a screen that the user may open, once: a screen already open is brought to the
        /// front instead. Screens that set no Tag of their own are checked under their name.
        /// </summary>
        private void AbrirFormulario(Form formulario)
        {
            // Applied only when Tag is null, so a Tag set by the screen's own constructor is left
            // as it is.
            if (formulario.Tag == null)
                formulario.Tag = formulario.Name;

            // Overloads are picked at compile time and formulario is typed Form, so without the
            // explicit cast the Form overload would run even for ribbon screens.
            bool permitido = formulario is RibbonForm ? General.ValidarPermisosFormulario((RibbonForm)formulario) : General.ValidarPermisosFormulario(formulario);
            if (!permitido)
            {
                // The caller already built the screen, so a refused one is disposed here and
                // nothing is shown.
                formulario.Dispose();
                return;
            }

            // Checked only after the permission passed; when it returns true the new instance is
            // disposed unseen.
            if (!General.ValidaFormAbierto(formulario))
            {
                // Set before Show because StartPosition only applies when a form is first shown;
                // Show is modeless, so this method returns at once.
                formulario.StartPosition = FormStartPosition.CenterScreen;
                formulario.Show();
            }
            else
            {
                formulario.Dispose();
            }
        }

        private void accFacturacion_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorFacturacion(false));
        }

        private void accFacturasGeneradas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorFacturasGeneradas(""));
        }

        private void accTotalizarFacturas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorTotalizarFacturas());
        }

        private void accOrdenesCompras_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorOrdenesCompras());
        }

        private void accDevolucionCompras_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorDevolucionCompras());
        }

        private void accCotizaciones_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorCotizacion());
        }

        private void accRemisiones_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorRemisiones());
        }

        private void accPedidosClientes_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorPedidosClientes());
        }

        private void accNotasClientes_Click(object sender, EventArgs e)
        {
            // The cash box and user ids are read from drarolorLogin at click time, not when the
            // menu was built.
            AbrirFormulario(new drarolorNotasClientes(drarolorLogin.IdCaja, drarolorLogin.IdUsuario));
        }

        private void accRecibos_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorRecibos());
        }

        private void accComprasMercancia_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorComprasMercancia());
        }

        private void accNotasProveedores_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorNotasProveedores());
        }

        private void accCausacionGastos_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorCausacionGastos());
        }

        private void accEgresos_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorEgresos());
        }

        private void accExportarSIIGO_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorExportarContabilidadSIIGOArchivo());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Style Item makes the element a clickable leaf, while the groups keep their default style
        /// and only expand; += adds one subscription per call.
        /// </summary>
        private void ConfigurarEntrada(AccordionControlElement entrada, string nombre, string texto, EventHandler alPulsar)
        {
            entrada.Name = nombre;
            entrada.Style = ElementStyle.Item;
            entrada.Text = texto;
            entrada.Click += alPulsar;
        }

        /// <summary>
        /// The label is added to the panel after the accordion, so it docks Top first and the Fill
        /// accordion takes the space below it. Leaves appear in each group's AddRange order, not
        /// the order of the ConfigurarEntrada calls: Órdenes de compra is configured first but
        /// shows fifth under Compras.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.accordionControl1 = new AccordionControl();
            this.accVentas = new AccordionControlElement();
            this.accFacturacion = new AccordionControlElement();
            this.accFacturasGeneradas = new AccordionControlElement();
            this.accTotalizarFacturas = new AccordionControlElement();
            this.accCotizaciones = new AccordionControlElement();
            this.accRemisiones = new AccordionControlElement();
            this.accPedidosClientes = new AccordionControlElement();
            this.accNotasClientes = new AccordionControlElement();
            this.accRecibos = new AccordionControlElement();
            this.accComprasMercancia = new AccordionControlElement();
            this.accNotasProveedores = new AccordionControlElement();
            this.accCausacionGastos = new AccordionControlElement();
            this.accEgresos = new AccordionControlElement();
            this.accCompras = new AccordionControlElement();
            this.accOrdenesCompras = new AccordionControlElement();
            this.accDevolucionCompras = new AccordionControlElement();
            this.accContabilidad = new AccordionControlElement();
            this.accExportarSIIGO = new AccordionControlElement();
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
            this.labelControl1.Text = "Administrativo";
            this.accordionControl1.Dock = DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new AccordionControlElement[] { this.accVentas, this.accCompras, this.accContabilidad });
            this.accordionControl1.ExpandElementMode = ExpandElementMode.Single;
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.TabIndex = 0;
            this.accVentas.Elements.AddRange(new AccordionControlElement[] { this.accFacturacion, this.accFacturasGeneradas, this.accTotalizarFacturas, this.accCotizaciones, this.accRemisiones, this.accPedidosClientes, this.accNotasClientes, this.accRecibos });
            this.accVentas.Name = "accVentas";
            this.accVentas.Text = "Ventas";
            this.ConfigurarEntrada(this.accFacturacion, "accFacturacion", "Facturación", new EventHandler(this.accFacturacion_Click));
            this.ConfigurarEntrada(this.accFacturasGeneradas, "accFacturasGeneradas", "Facturas generadas", new EventHandler(this.accFacturasGeneradas_Click));
            this.ConfigurarEntrada(this.accTotalizarFacturas, "accTotalizarFacturas", "Totalizar facturas", new EventHandler(this.accTotalizarFacturas_Click));
            this.ConfigurarEntrada(this.accCotizaciones, "accCotizaciones", "Cotizaciones", new EventHandler(this.accCotizaciones_Click));
            this.ConfigurarEntrada(this.accRemisiones, "accRemisiones", "Remisiones", new EventHandler(this.accRemisiones_Click));
            this.ConfigurarEntrada(this.accPedidosClientes, "accPedidosClientes", "Pedidos de clientes", new EventHandler(this.accPedidosClientes_Click));
            this.ConfigurarEntrada(this.accNotasClientes, "accNotasClientes", "Notas de clientes", new EventHandler(this.accNotasClientes_Click));
            this.ConfigurarEntrada(this.accRecibos, "accRecibos", "Recibos de caja", new EventHandler(this.accRecibos_Click));
            this.accCompras.Elements.AddRange(new AccordionControlElement[] { this.accComprasMercancia, this.accNotasProveedores, this.accCausacionGastos, this.accEgresos, this.accOrdenesCompras, this.accDevolucionCompras });
            this.accCompras.Name = "accCompras";
            this.accCompras.Text = "Compras";
            this.ConfigurarEntrada(this.accOrdenesCompras, "accOrdenesCompras", "Órdenes de compra", new EventHandler(this.accOrdenesCompras_Click));
            this.ConfigurarEntrada(this.accDevolucionCompras, "accDevolucionCompras", "Devolución de compras", new EventHandler(this.accDevolucionCompras_Click));
            this.ConfigurarEntrada(this.accComprasMercancia, "accComprasMercancia", "Compras", new EventHandler(this.accComprasMercancia_Click));
            this.ConfigurarEntrada(this.accNotasProveedores, "accNotasProveedores", "Notas de proveedores", new EventHandler(this.accNotasProveedores_Click));
            this.ConfigurarEntrada(this.accCausacionGastos, "accCausacionGastos", "Causación de gastos", new EventHandler(this.accCausacionGastos_Click));
            this.ConfigurarEntrada(this.accEgresos, "accEgresos", "Egresos", new EventHandler(this.accEgresos_Click));
            this.accContabilidad.Elements.AddRange(new AccordionControlElement[] { this.accExportarSIIGO });
            this.accContabilidad.Name = "accContabilidad";
            this.accContabilidad.Text = "Contabilidad";
            this.ConfigurarEntrada(this.accExportarSIIGO, "accExportarSIIGO", "Exportar contabilidad SIIGO", new EventHandler(this.accExportarSIIGO_Click));
            this.ClientSize = new System.Drawing.Size(340, 564);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "drarolorMenuAdministrativo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Administrativo";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
