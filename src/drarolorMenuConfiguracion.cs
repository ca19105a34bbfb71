/*
 * Builds a fixed tool window with two accordion groups, one for document sequences and print
 * formats and one for data imports, and opens the matching screen for each leaf click. Every click
 * creates a new screen instance and hands it to AbrirFormulario, which shows it or disposes it;
 * the menu keeps no reference to what it opened.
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
    /// Configuration menu, behind its security password: document sequences, print formats and data imports. Each entry opens
    /// its screen as drarolorMenuMaestros does: permission check first, then the open-once check.
    /// </summary>
    public class drarolorMenuConfiguracion : RibbonForm
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private AccordionControl accordionControl1;
        private AccordionControlElement accConfiguracion;
        private AccordionControlElement accConsecutivos;
        private AccordionControlElement accFormatoImpresion;
        private AccordionControlElement accImportar;
        private AccordionControlElement accImportarInformacion;
        private AccordionControlElement accImportarFacturas;
        private System.ComponentModel.IContainer components = null;

        public drarolorMenuConfiguracion()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens a screen that the user may open, once: a screen already open is brought to the
        /// front instead. Screens that set no Tag of their own are checked under their name.
        /// </summary>
        private void AbrirFormulario(Form formulario)
        {
            // The default is applied before the permission check, so both checks get a screen
            // whose Tag is set.
            if (formulario.Tag == null)
                formulario.Tag = formulario.Name;

            // The explicit cast is what routes ribbon screens to the RibbonForm overload, since
            // the static type here is Form.
            bool permitido = formulario is RibbonForm ? General.ValidarPermisosFormulario((RibbonForm)formulario) : General.ValidarPermisosFormulario(formulario);
            if (!permitido)
            {
                formulario.Dispose();
                return;
            }

            // A screen refused above never reaches this check; an instance reported as already
            // open is disposed without being shown.
            if (!General.ValidaFormAbierto(formulario))
            {
                // Must precede Show, as StartPosition is read when the form is first shown.
                formulario.StartPosition = FormStartPosition.CenterScreen;
                formulario.Show();
            }
            else
            {
                formulario.Dispose();
            }
        }

        private void accConsecutivos_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorMaestroConsecutivos());
        }

        private void accFormatoImpresion_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorFormatoImpresionDocumento());
        }

        private void accImportarInformacion_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorImportarInformacion());
        }

        private void accImportarFacturas_Click(object sender, EventArgs e)
        {
            AbrirFormulario(new drarolorImportarFacturas());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ConfigurarEntrada(AccordionControlElement entrada, string nombre, string texto, EventHandler alPulsar)
        {
            entrada.Name = nombre;
            entrada.Style = ElementStyle.Item;
            entrada.Text = texto;
            entrada.Click += alPulsar;
        }

        /// <summary>
        /// Builds the two groups under one accordion in Single expand mode, so opening Importar
        /// collapses Configuración; the label docks Top before the filled accordion because it was
        /// added to the panel last.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.accordionControl1 = new AccordionControl();
            this.accConfiguracion = new AccordionControlElement();
            this.accConsecutivos = new AccordionControlElement();
            this.accFormatoImpresion = new AccordionControlElement();
            this.accImportar = new AccordionControlElement();
            this.accImportarInformacion = new AccordionControlElement();
            this.accImportarFacturas = new AccordionControlElement();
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
            this.labelControl1.Text = "Configuración";
            this.accordionControl1.Dock = DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new AccordionControlElement[] { this.accConfiguracion, this.accImportar });
            this.accordionControl1.ExpandElementMode = ExpandElementMode.Single;
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.TabIndex = 0;
            this.accConfiguracion.Elements.AddRange(new AccordionControlElement[] { this.accConsecutivos, this.accFormatoImpresion });
            this.accConfiguracion.Name = "accConfiguracion";
            this.accConfiguracion.Text = "Configuración";
            this.ConfigurarEntrada(this.accConsecutivos, "accConsecutivos", "Consecutivos", new EventHandler(this.accConsecutivos_Click));
            this.ConfigurarEntrada(this.accFormatoImpresion, "accFormatoImpresion", "Formato de impresión de documentos", new EventHandler(this.accFormatoImpresion_Click));
            this.accImportar.Elements.AddRange(new AccordionControlElement[] { this.accImportarInformacion, this.accImportarFacturas });
            this.accImportar.Name = "accImportar";
            this.accImportar.Text = "Importar";
            this.ConfigurarEntrada(this.accImportarInformacion, "accImportarInformacion", "Importar información", new EventHandler(this.accImportarInformacion_Click));
            this.ConfigurarEntrada(this.accImportarFacturas, "accImportarFacturas", "Importar facturas", new EventHandler(this.accImportarFacturas_Click));
            this.ClientSize = new System.Drawing.Size(340, 564);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "drarolorMenuConfiguracion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configuración";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
