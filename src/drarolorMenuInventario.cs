/*
 * Builds a fixed-size tool window whose accordion groups inventory screens under "Movimientos" and
 * "Consultas". Each leaf's Click handler creates a new instance of its screen and hands it to
 * AbrirFormulario. That method checks permission with General first and only then asks
 * General.ValidaFormAbierto whether the screen is already open, showing or disposing the new
 * instance accordingly. ConfigurarEntrada wires each leaf during InitializeComponent.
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
    /// Inventory menu: stock movements, physical count and stock queries. Each entry opens
    /// its screen as drarolorMenuMaestros does: permission check first, then the open-once check.
    /// </summary>
    public class drarolorMenuInventario : RibbonForm
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private AccordionControl accordionControl1;
        private AccordionControlElement accMovimientos;
        private AccordionControlElement accEntradas;
        private AccordionControlElement accSalidas;
        private AccordionControlElement accTraslados;
        private AccordionControlElement accInventarioFisico;
        private AccordionControlElement accConsultas;
        private AccordionControlElement accConsultaInventario;
        private AccordionControlElement accSaldosBodega;
        private System.ComponentModel.IContainer components = null;

        public drarolorMenuInventario()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens a screen that the user may open, once: a screen already open is brought to the
        /// front instead. Screens that set no Tag of their own are checked under their name.
        /// </summary>
        private void AbrirFormulario(Form formulario)
        {
            // The Tag is filled before either General check runs, so a screen with no Tag is
            // looked up by its Name, while a preset Tag is kept.
            if (formulario.Tag == null)
                formulario.Tag = formulario.Name;

            // The cast picks the RibbonForm overload; without it, overload resolution on the Form
            // parameter would always choose the Form overload.
            bool permitido = formulario is RibbonForm ? General.ValidarPermisosFormulario((RibbonForm)formulario) : General.ValidarPermisosFormulario(formulario);
            if (!permitido)
            {
                // A denied instance was never shown and no caller keeps it, so it is released
                // here.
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
                // Only the already open copy stays; the freshly built duplicate is disposed
                // unshown.
                formulario.Dispose();
            }
        }

        private void accEntradas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorEntradas());
        }

        private void accSalidas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorSalidas());
        }

        private void accTraslados_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorTrasladosBodegas());
        }

        private void accInventarioFisico_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorInventarioFisico());
        }

        private void accConsultaInventario_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorConsultaInventario());
        }

        private void accSaldosBodega_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorSaldosBodega());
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
        /// Item style makes the element a clickable leaf; the group elements keep their default
        /// style and only hold children.
        /// </summary>
        private void ConfigurarEntrada(AccordionControlElement entrada, string nombre, string texto, EventHandler alPulsar)
        {
            entrada.Name = nombre;
            entrada.Style = ElementStyle.Item;
            entrada.Text = texto;
            entrada.Click += alPulsar;
        }

        /// <summary>
        /// Every BeginInit/SuspendLayout call at the start is matched by EndInit/ResumeLayout at
        /// the end. ExpandElementMode.Single keeps at most one group expanded.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.accordionControl1 = new AccordionControl();
            this.accMovimientos = new AccordionControlElement();
            this.accEntradas = new AccordionControlElement();
            this.accSalidas = new AccordionControlElement();
            this.accTraslados = new AccordionControlElement();
            this.accInventarioFisico = new AccordionControlElement();
            this.accConsultas = new AccordionControlElement();
            this.accConsultaInventario = new AccordionControlElement();
            this.accSaldosBodega = new AccordionControlElement();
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
            this.labelControl1.Text = "Inventario";
            this.accordionControl1.Dock = DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new AccordionControlElement[] { this.accMovimientos, this.accConsultas });
            this.accordionControl1.ExpandElementMode = ExpandElementMode.Single;
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.TabIndex = 0;
            this.accMovimientos.Elements.AddRange(new AccordionControlElement[] { this.accEntradas, this.accSalidas, this.accTraslados, this.accInventarioFisico });
            this.accMovimientos.Name = "accMovimientos";
            this.accMovimientos.Text = "Movimientos";
            this.ConfigurarEntrada(this.accEntradas, "accEntradas", "Entradas", new EventHandler(this.accEntradas_Click));
            this.ConfigurarEntrada(this.accSalidas, "accSalidas", "Salidas", new EventHandler(this.accSalidas_Click));
            this.ConfigurarEntrada(this.accTraslados, "accTraslados", "Traslados entre bodegas", new EventHandler(this.accTraslados_Click));
            this.ConfigurarEntrada(this.accInventarioFisico, "accInventarioFisico", "Inventario físico", new EventHandler(this.accInventarioFisico_Click));
            this.accConsultas.Elements.AddRange(new AccordionControlElement[] { this.accConsultaInventario, this.accSaldosBodega });
            this.accConsultas.Name = "accConsultas";
            this.accConsultas.Text = "Consultas";
            this.ConfigurarEntrada(this.accConsultaInventario, "accConsultaInventario", "Consulta de inventario", new EventHandler(this.accConsultaInventario_Click));
            this.ConfigurarEntrada(this.accSaldosBodega, "accSaldosBodega", "Saldos por bodega", new EventHandler(this.accSaldosBodega_Click));
            this.ClientSize = new System.Drawing.Size(340, 564);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "drarolorMenuInventario";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Inventario";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
