/*
 * Builds a borderless menu window whose accordion groups lead to master-data maintenance forms,
 * and opens the matching form when an item is clicked. InitializeComponent creates the controls
 * and wires every Click handler plus the Load handler. On load, the terminal type held by
 * drarolorLogin renames or hides items, the accounting flag hides three accounting entries, and
 * the "contingenciaactiva" app setting disables and greys eight entries. Most item handlers follow
 * one path: create a new form instance, stop if General.ValidarPermisosFormulario returns false,
 * then branch on General.ValidaFormAbierto, centering and showing the instance when it returns
 * false. The title label and top bar let the user drag the window through Win32 messages, since
 * the form has no border of its own.
 */
namespace SELRAZO
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using SELRAZO.Formularios;
    using SELRAZO.ReglasNegocio;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Menu form derived from the DevExpress RibbonForm; all of its state is the designer-created
    /// controls, and its behaviour lives in the Load handler, the two drag handlers and one Click
    /// handler per accordion item.
    /// </summary>
    public class drarolorMenuMaestros : RibbonForm
    {
        /// <summary>
        /// Win32 message sent when the left mouse button goes down in a window's non-client area;
        /// the drag handlers pass the same value as the literal 0xa1 rather than through this
        /// constant.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xa1;
        /// <summary>
        /// Win32 hit-test code for the caption bar; sent as wParam with WM_NCLBUTTONDOWN so Windows
        /// starts a window move, and the drag handlers pass it as the literal 2.
        /// </summary>
        public const int HT_CAPTION = 2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Docked at the bottom of panelControl1 and holding the seven top-level entries: Terceros,
        /// Referencias, Ubicación, Permisos, Contabilidad, Otros and the standalone Desbloquear
        /// mesas item.
        /// </summary>
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
        /// <summary>
        /// Group captioned "Terceros" holding Clientes, Proveedores and Vendedores; the Load
        /// handler may relabel all three children depending on the terminal type.
        /// </summary>
        private DevExpress.XtraBars.Navigation.AccordionControlElement accMaestros;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accBodegas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accGrupos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accReferencias;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accVendedores;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accClientes;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accProveedores;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accMediosPago;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accSubGrupos;
        private DevExpress.XtraEditors.SimpleButton btnMinimizar;
        private DevExpress.XtraEditors.SimpleButton btnRegresar;
        /// <summary>
        /// Created with the components container and tied to barManager1 in InitializeComponent;
        /// btnRegresar hands it to General.RadialMenu, and the table-unlock handler closes its
        /// popup first.
        /// </summary>
        private RadialMenu radialMenu1;
        /// <summary>
        /// Bound to this form and to the four dock controls; radialMenu1 uses it as its Manager, so
        /// it must exist before the radial menu is used.
        /// </summary>
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Group captioned "Otros" holding fifteen items, several of which the Load handler hides
        /// or disables.
        /// </summary>
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement4;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accRegistroCajas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accLineas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accMesas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accGruposComentarios;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accMotivosAnulacion;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accDescuentos;
        /// <summary>
        /// Group captioned "Permisos"; two of its five children, accPermisosReportes and
        /// accGruposPermisos, are set invisible in InitializeComponent and nothing in this class
        /// shows them again.
        /// </summary>
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement2;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accGruposReportes;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accPermisosReportes;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accGruposPermisos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accGruposUsuarios;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accUsuarios;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accTextoFacturas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accImpresoras;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accDiseñoMesas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accSalones;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accEtiquetas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accCentroCostos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accDepartamentos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accCiudades;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accImpuestos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accImpuestosClientes;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accImpuestosProveedor;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accUnidadMedidas;
        /// <summary>
        /// Group captioned "Ubicación" holding Paises, Departamentos and Ciudades.
        /// </summary>
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement3;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accPaises;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accConfigurarCorreos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accBancos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accConectores;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accImportarDocumentos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accIvas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accParametrizacionContable;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accConceptosContables;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accBonos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accDesbloquearMesas;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accSubCategoria;
        /// <summary>
        /// Group captioned "Referencias" holding nine product-related items, including Conectores
        /// and Unidad de medidas.
        /// </summary>
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;
        /// <summary>
        /// Group captioned "Contabilidad"; the Load handler hides three of its six children (Ivas,
        /// Concepto contables, Parametrización contable) when the accounting flag is not "1".
        /// </summary>
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement5;

        /// <summary>
        /// P/Invoke into user32; the drag handlers use it to post the caption-press message to this
        /// window's handle, and the return value is ignored.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// P/Invoke into user32; releases the mouse capture the clicked control took on button
        /// down, which must happen before the caption message so Windows can take over the drag.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Container that owns radialMenu1 and barManager1, both constructed with it in
        /// InitializeComponent; Dispose releases it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// All controls and event wiring come from InitializeComponent; the visibility and caption
        /// rules are applied later in drarolorMenuMaestros_Load, not here.
        /// </summary>
        public drarolorMenuMaestros()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs once after InitializeComponent, so any Text or Visible set here overrides the
        /// designer values; for example, accVendedores starts as "Vendedores - Meseros -Empleados"
        /// and becomes "Estilistas" under "PELQ". The three checks are independent, so with "INMO"
        /// and contingency "1" accMesas ends up both hidden and disabled.
        /// </summary>
        private void drarolorMenuMaestros_Load(object sender, EventArgs e)
        {
            // Switching on a string is null-tolerant in C#, so a null terminal type falls through
            // to default and leaves the designer layout untouched.
            switch (drarolorLogin.Tipo_TPV)
            {
                // Hides the table-layout and room items and relabels two items; accMesas stays
                // visible, only renamed to "Puestos".
                case "PELQ":
                    this.accDiseñoMesas.Visible = false;
                    this.accSalones.Visible = false;
                    this.accVendedores.Text = "Estilistas";
                    this.accMesas.Text = "Puestos";
                    break;

                // Hides four items (Mesas, Diseño de mesas, Salones, Imprimir etiquetas) and
                // relabels the three children of the Terceros group.
                case "INMO":
                    this.accMesas.Visible = false;
                    this.accDiseñoMesas.Visible = false;
                    this.accSalones.Visible = false;
                    this.accEtiquetas.Visible = false;
                    this.accVendedores.Text = "Vendedores";
                    this.accClientes.Text = "Inquilinos";
                    this.accProveedores.Text = "Propietarios";
                    break;

                // Any other value, including an empty string, keeps the designer captions and
                // visibility.
                default:
                    break;
            }

            // Only the exact string "1" keeps the three accounting items; null, empty or "0" all
            // hide them, so the comparison needs no null check.
            if (drarolorLogin.ManejaInterfazContable != "1")
            {
                this.accIvas.Visible = false;
                this.accConceptosContables.Visible = false;

                this.accParametrizacionContable.Visible = false;
            }

            // The null or empty check comes first so ToString is never called on a missing
            // setting; an absent key leaves all items enabled.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
            {
                // Exact match only: a value such as "true" or " 1" does not trigger the disabled
                // set.
                if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                {
                    // Each of the eight items below is set to Enabled false and also given a grey
                    // ForeColor; both lines need to change together if an item is added to or
                    // removed from this list.
                    this.accBodegas.Enabled = false;
                    this.accBodegas.Appearance.Normal.ForeColor = Color.Gray;

                    this.accReferencias.Enabled = false;
                    this.accReferencias.Appearance.Normal.ForeColor = Color.Gray;

                    this.accProveedores.Enabled = false;
                    this.accProveedores.Appearance.Normal.ForeColor = Color.Gray;

                    this.accRegistroCajas.Enabled = false;
                    this.accRegistroCajas.Appearance.Normal.ForeColor = Color.Gray;

                    this.accVendedores.Enabled = false;
                    this.accVendedores.Appearance.Normal.ForeColor = Color.Gray;

                    this.accUsuarios.Enabled = false;
                    this.accUsuarios.Appearance.Normal.ForeColor = Color.Gray;

                    this.accMediosPago.Enabled = false;
                    this.accMediosPago.Appearance.Normal.ForeColor = Color.Gray;

                    this.accMesas.Enabled = false;
                    this.accMesas.Appearance.Normal.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Drag handler for the title label: MouseMove fires repeatedly while the left button is
        /// held, and the first call hands the move to Windows, which tracks the mouse from then on.
        /// </summary>
        private void labelControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Without releasing capture first, the label keeps receiving mouse input and the
                // caption message does not start a move.
                ReleaseCapture();
                // Makes Windows treat the press as a click on a title bar, so the borderless form
                // (FormBorderStyle None) can be dragged; lParam 0 is passed instead of cursor
                // coordinates.
                SendMessage(base.Handle, 0xa1, 2, 0);
            }
        }

        /// <summary>
        /// Close on a non-modal form also disposes it; any child forms already shown by this menu
        /// are separate top-level windows and are not closed by this call.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Same drag behaviour as the title label, so dragging anywhere on the grey top bar not
        /// covered by a button moves the window.
        /// </summary>
        private void panelControl2_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(base.Handle, 0xa1, 2, 0);
            }
        }

        /// <summary>
        /// Template shared by most item handlers: a new instance is built on every click, the
        /// permission check can abort, and ValidaFormAbierto decides between showing the new
        /// instance centred and calling BringToFront on it.
        /// </summary>
        private void accClientes_Click(object sender, EventArgs e)
        {
            drarolorMaestroClientes clientes = new drarolorMaestroClientes();

            // When permission is refused the new instance is dropped without Show or Dispose; the
            // handlers further down that call Dispose here release it explicitly.
            if (!General.ValidarPermisosFormulario(clientes))
                return;

            // Receives the freshly created instance, so whatever it checks must work from that
            // object; when it returns false the instance is centred and shown non-modally.
            if (!General.ValidaFormAbierto(clientes))
            {
                // StartPosition must be set before Show; changing it afterwards has no effect on
                // the initial placement.
                clientes.StartPosition = FormStartPosition.CenterScreen;
                clientes.Show();
            }
            else
            {
                clientes.BringToFront();
            }
        }

        /// <summary>
        /// This item is disabled under contingency mode in the Load handler, so this handler is
        /// only reachable when "contingenciaactiva" is not "1".
        /// </summary>
        private void accBodegas_Click(object sender, EventArgs e)
        {
            drarolorMaestroBodegas bodega = new drarolorMaestroBodegas();

            if (!General.ValidarPermisosFormulario(bodega))
                return;

            if (!General.ValidaFormAbierto(bodega))
            {
                bodega.StartPosition = FormStartPosition.CenterScreen;
                bodega.Show();
            }
            else
            {
                bodega.BringToFront();
            }
        }

        /// <summary>
        /// Opens the groups master form through the standard permission and open-form checks.
        /// </summary>
        private void accGrupos_Click(object sender, EventArgs e)
        {
            drarolorMaestroGrupos grupos = new drarolorMaestroGrupos();

            if (!General.ValidarPermisosFormulario(grupos))
                return;

            if (!General.ValidaFormAbierto(grupos))
            {
                grupos.StartPosition = FormStartPosition.CenterScreen;
                grupos.Show();
            }
            else
            {
                grupos.BringToFront();
            }
        }

        /// <summary>
        /// The configuration key is read on every click, so changing it takes effect without
        /// reopening this menu.
        /// </summary>
        private void accReferencias_Click(object sender, EventArgs e)
        {
            // SeleccionarValor is called with the key "tipomaestroreferencias"; the result only
            // matters through the comparison below.
            String sTipoFichaReferencia = clsConfiguracion.SeleccionarValor("tipomaestroreferencias");

            // Only "2" selects the short product form; any other value, including null or empty,
            // falls to the full drarolorMaestroReferencias form.
            if (sTipoFichaReferencia == "2")
            {
                drarolorMaestroReferenciasCorta referenciasCorta = new drarolorMaestroReferenciasCorta();

                if (!General.ValidarPermisosFormulario(referenciasCorta))
                    return;

                if (!General.ValidaFormAbierto(referenciasCorta))
                {
                    referenciasCorta.StartPosition = FormStartPosition.CenterScreen;
                    referenciasCorta.Show();
                }
                else
                {
                    referenciasCorta.BringToFront();
                }
            }
            else
            {
                // Full product form path; it follows the same permission and open-form steps as
                // the short branch, with a separate instance type.
                drarolorMaestroReferencias referencias = new drarolorMaestroReferencias();

                if (!General.ValidarPermisosFormulario(referencias))
                    return;

                if (!General.ValidaFormAbierto(referencias))
                {
                    referencias.StartPosition = FormStartPosition.CenterScreen;
                    referencias.Show();
                }
                else
                {
                    referencias.BringToFront();
                }
            }

            
        }

        /// <summary>
        /// Disabled under contingency mode and relabelled "Propietarios" for the "INMO" terminal
        /// type; the form opened is the same in every case.
        /// </summary>
        private void accProveedores_Click(object sender, EventArgs e)
        {
            drarolorMaestroProveedores proveedores = new drarolorMaestroProveedores();

            if (!General.ValidarPermisosFormulario(proveedores))
                return;

            if (!General.ValidaFormAbierto(proveedores))
            {
                proveedores.StartPosition = FormStartPosition.CenterScreen;
                proveedores.Show();
            }
            else
            {
                proveedores.BringToFront();
            }
        }

        /// <summary>
        /// The item may read "Estilistas", "Vendedores" or the designer caption depending on
        /// terminal type, but always opens drarolorMaestroVendedores; it is disabled under
        /// contingency mode.
        /// </summary>
        private void accVendedores_Click(object sender, EventArgs e)
        {
            drarolorMaestroVendedores vendedores = new drarolorMaestroVendedores();

            if (!General.ValidarPermisosFormulario(vendedores))
                return;

            if (!General.ValidaFormAbierto(vendedores))
            {
                vendedores.StartPosition = FormStartPosition.CenterScreen;
                vendedores.Show();
            }
            else
            {
                vendedores.BringToFront();
            }
        }

        /// <summary>
        /// Disabled under contingency mode by the Load handler.
        /// </summary>
        private void accMediosPago_Click(object sender, EventArgs e)
        {
            drarolorMaestroMediosPago mediosPago = new drarolorMaestroMediosPago();

            if (!General.ValidarPermisosFormulario(mediosPago))
                return;

            if (!General.ValidaFormAbierto(mediosPago))
            {
                mediosPago.StartPosition = FormStartPosition.CenterScreen;
                mediosPago.Show();
            }
            else
            {
                mediosPago.BringToFront();
            }
        }

        /// <summary>
        /// Opens the subgroups master form through the standard checks.
        /// </summary>
        private void accSubGrupos_Click(object sender, EventArgs e)
        {
            drarolorMaestroSubgrupos subgrupos = new drarolorMaestroSubgrupos();

            if (!General.ValidarPermisosFormulario(subgrupos))
                return;

            if (!General.ValidaFormAbierto(subgrupos))
            {
                subgrupos.StartPosition = FormStartPosition.CenterScreen;
                subgrupos.Show();
            }
            else
            {
                subgrupos.BringToFront();
            }
        }

        /// <summary>
        /// Minimises only this menu; forms opened from it are separate windows and keep their
        /// state.
        /// </summary>
        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Passes this form, its radial menu and its bar manager to General.RadialMenu; the radial
        /// menu is bound to barManager1 in InitializeComponent.
        /// </summary>
        private void btnRegresar_Click(object sender, EventArgs e)
        {
            General.RadialMenu(this, this.radialMenu1, this.barManager1);
        }

        /// <summary>
        /// Disabled under contingency mode; from here on many handlers dispose the unused instance
        /// when permission is refused.
        /// </summary>
        private void accRegistroCajas_Click(object sender, EventArgs e)
        {
            drarolorMaestroCajas cajasSistema = new drarolorMaestroCajas();

            // Dispose runs before return so the refused instance and its controls are released
            // right away.
            if (!General.ValidarPermisosFormulario(cajasSistema))
            {
                cajasSistema.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(cajasSistema))
            {
                cajasSistema.StartPosition = FormStartPosition.CenterScreen;
                cajasSistema.Show();
            }
            else
            {
                cajasSistema.BringToFront();
            }
        }

        /// <summary>
        /// BringToFront is called on this instance on both branches: inside the block before Show
        /// and again after it.
        /// </summary>
        private void accLineas_Click(object sender, EventArgs e)
        {
            drarolorMaestroLineas formLineas = new drarolorMaestroLineas();

            if (!General.ValidarPermisosFormulario(formLineas))
            {
                formLineas.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(formLineas))
            {
                formLineas.BringToFront();
                formLineas.StartPosition = FormStartPosition.CenterScreen;
                formLineas.Show();
            }

            formLineas.BringToFront();
        }

        /// <summary>
        /// Visible under the "PELQ" caption "Puestos", hidden for "INMO", and disabled under
        /// contingency mode.
        /// </summary>
        private void accMesas_Click(object sender, EventArgs e)
        {
            drarolorMaestroMesas mesas = new drarolorMaestroMesas();

            if (!General.ValidarPermisosFormulario(mesas))
            {
                mesas.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(mesas))
            {
                mesas.BringToFront();
                mesas.StartPosition = FormStartPosition.CenterScreen;
                mesas.Show();

            }

            mesas.BringToFront();
        }

        /// <summary>
        /// The item reads "Grupos comentarios" while the form created is
        /// drarolorMaestroGruposCaracteristicas.
        /// </summary>
        private void accGruposComentarios_Click(object sender, EventArgs e)
        {
            drarolorMaestroGruposCaracteristicas grupo = new drarolorMaestroGruposCaracteristicas();

            if (!General.ValidarPermisosFormulario(grupo))
            {
                grupo.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(grupo))
            {
                grupo.BringToFront();
                grupo.StartPosition = FormStartPosition.CenterScreen;
                grupo.Show();
            }

            grupo.BringToFront();
        }

        /// <summary>
        /// Same flow as the table handler: refused permission disposes the instance, and
        /// BringToFront runs after the open-form check either way.
        /// </summary>
        private void accMotivosAnulacion_Click(object sender, EventArgs e)
        {
            drarolorMaestroMotivosAnulacion motivos = new drarolorMaestroMotivosAnulacion();
           
            if (!General.ValidarPermisosFormulario(motivos))
            {
                motivos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(motivos))
            {
                motivos.BringToFront();
                motivos.StartPosition = FormStartPosition.CenterScreen;
                motivos.Show();
            }

            motivos.BringToFront();
        }

        /// <summary>
        /// Opens the discounts form; BringToFront is called both before Show and on the else
        /// branch.
        /// </summary>
        private void accDescuentos_Click(object sender, EventArgs e)
        {
            drarolorMaestroDescuentos descuentos = new drarolorMaestroDescuentos();

            if (!General.ValidarPermisosFormulario(descuentos))
            {
                descuentos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(descuentos))
            {
                descuentos.BringToFront();
                descuentos.StartPosition = FormStartPosition.CenterScreen;
                descuentos.Show();
            }
            else
            {
                descuentos.BringToFront();
            }
        }

        /// <summary>
        /// The item captioned "Grupos permisos informes" opens drarolorGrupoReportes.
        /// </summary>
        private void accGruposReportes_Click(object sender, EventArgs e)
        {
            drarolorGrupoReportes grupos = new drarolorGrupoReportes();

            if (!General.ValidarPermisosFormulario(grupos))
            {
                grupos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(grupos))
            {
                grupos.BringToFront();
                grupos.StartPosition = FormStartPosition.CenterScreen;
                grupos.Show();
            }
            else
            {
                grupos.BringToFront();
            }
        }

        /// <summary>
        /// The item is hidden in InitializeComponent and never made visible in this class, so this
        /// handler cannot be reached by the user as the menu is built.
        /// </summary>
        private void accPermisosReportes_Click(object sender, EventArgs e)
        {
            drarolorGrupoPermisosReportes permisos = new drarolorGrupoPermisosReportes();

            if (!General.ValidarPermisosFormulario(permisos))
            {
                permisos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(permisos))
            {
                permisos.BringToFront();
                permisos.StartPosition = FormStartPosition.CenterScreen;
                permisos.Show();
            }
            else
            {
                permisos.BringToFront();
            }
        }

        /// <summary>
        /// Also attached to an item hidden in InitializeComponent; with no else branch, nothing
        /// happens when ValidaFormAbierto returns true.
        /// </summary>
        private void accGruposPermisos_Click(object sender, EventArgs e)
        {
            drarolorGrupoPermisos permisos = new drarolorGrupoPermisos();

            if (!General.ValidarPermisosFormulario(permisos))
            {
                permisos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(permisos))
            {
                permisos.StartPosition = FormStartPosition.CenterScreen;
                permisos.Show();
            }
        }

        /// <summary>
        /// When ValidaFormAbierto returns true this handler does nothing further, since it has no
        /// else branch.
        /// </summary>
        private void accGruposUsuarios_Click(object sender, EventArgs e)
        {
            drarolorGrupoUsuarios permisos = new drarolorGrupoUsuarios();

            if (!General.ValidarPermisosFormulario(permisos))
            {
                permisos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(permisos))
            {
                permisos.StartPosition = FormStartPosition.CenterScreen;
                permisos.Show();
            }
        }

        /// <summary>
        /// Disabled under contingency mode; like the two handlers above it has no else branch after
        /// the open-form check.
        /// </summary>
        private void accUsuarios_Click(object sender, EventArgs e)
        {
            drarolorUsuario usuarios = new drarolorUsuario();

            if (!General.ValidarPermisosFormulario(usuarios))
            {
                usuarios.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(usuarios))
            {
                usuarios.StartPosition = FormStartPosition.CenterScreen;
                usuarios.Show();
            }
        }

        /// <summary>
        /// Refused permission returns without disposing the instance here, unlike the table and
        /// lines handlers.
        /// </summary>
        private void accTextoFacturas_Click(object sender, EventArgs e)
        {
            drarolorMaestroTextoFacturas text = new drarolorMaestroTextoFacturas();

            if (!General.ValidarPermisosFormulario(text))
                return;

            if (!General.ValidaFormAbierto(text))
            {
                text.BringToFront();
                text.StartPosition = FormStartPosition.CenterScreen;
                text.Show();
            }
            else
            {
                text.BringToFront();
            }
        }

        /// <summary>
        /// Opens the printers form with the standard checks.
        /// </summary>
        private void accImpresoras_Click(object sender, EventArgs e)
        {
            drarolorMaestroImpresoras im = new drarolorMaestroImpresoras();

            if (!General.ValidarPermisosFormulario(im))
                return;

            if (!General.ValidaFormAbierto(im))
            {
                im.BringToFront();
                im.StartPosition = FormStartPosition.CenterScreen;
                im.Show();
            }
            else
            {
                im.BringToFront();
            }
        }

        /// <summary>
        /// Hidden for both "PELQ" and "INMO" terminal types by the Load handler.
        /// </summary>
        private void accDiseñoMesas_Click(object sender, EventArgs e)
        {
            drarolorDiseñoMapaMesas dis = new drarolorDiseñoMapaMesas();

            if (!General.ValidarPermisosFormulario(dis))
                return;

            if (!General.ValidaFormAbierto(dis))
            {
                dis.BringToFront();
                dis.StartPosition = FormStartPosition.CenterScreen;
                dis.Show();
            }
            else
            {
                dis.BringToFront();
            }
        }

        /// <summary>
        /// Hidden for both "PELQ" and "INMO" terminal types by the Load handler.
        /// </summary>
        private void accSalones_Click(object sender, EventArgs e)
        {
            drarolorMaestroSalones salones = new drarolorMaestroSalones();

            if (!General.ValidarPermisosFormulario(salones))
                return;

            if (!General.ValidaFormAbierto(salones))
            {
                salones.BringToFront();
                salones.StartPosition = FormStartPosition.CenterScreen;
                salones.Show();
            }
            else
            {
                salones.BringToFront();
            }
        }

        /// <summary>
        /// The labels item is hidden only for the "INMO" terminal type; it opens
        /// drarolorImprimirEtiquetas.
        /// </summary>
        private void accEtiquetas_Click(object sender, EventArgs e)
        {
            drarolorImprimirEtiquetas dis = new drarolorImprimirEtiquetas();

            if (!General.ValidarPermisosFormulario(dis))
                return;

            if (!General.ValidaFormAbierto(dis))
            {
                dis.BringToFront();
                dis.StartPosition = FormStartPosition.CenterScreen;
                dis.Show();
            }
            else
            {
                dis.BringToFront();
            }
        }

        /// <summary>
        /// Opens the cost-centre form with the standard checks.
        /// </summary>
        private void accCentroCostos_Click(object sender, EventArgs e)
        {
            drarolorMaestroCentroCostos dis = new drarolorMaestroCentroCostos();

            if (!General.ValidarPermisosFormulario(dis))
                return;


            if (!General.ValidaFormAbierto(dis))
            {
                dis.BringToFront();
                dis.StartPosition = FormStartPosition.CenterScreen;
                dis.Show();
            }
            else
            {
                dis.BringToFront();
            }
        }

        /// <summary>
        /// Opens the cities form with the standard checks.
        /// </summary>
        private void accCiudades_Click(object sender, EventArgs e)
        {
            drarolorMaestroCiudades dis = new drarolorMaestroCiudades();

            if (!General.ValidarPermisosFormulario(dis))
                return;


            if (!General.ValidaFormAbierto(dis))
            {
                dis.BringToFront();
                dis.StartPosition = FormStartPosition.CenterScreen;
                dis.Show();
            }
            else
            {
                dis.BringToFront();
            }
        }

        /// <summary>
        /// Opens the departments form with the standard checks.
        /// </summary>
        private void accDepartamentos_Click(object sender, EventArgs e)
        {
            drarolorMaestroDepartamentos dis = new drarolorMaestroDepartamentos();

            if (!General.ValidarPermisosFormulario(dis))
                return;


            if (!General.ValidaFormAbierto(dis))
            {
                dis.BringToFront();
                dis.StartPosition = FormStartPosition.CenterScreen;
                dis.Show();
            }
            else
            {
                dis.BringToFront();
            }
        }

        /// <summary>
        /// The item captioned "Impuestos retención" opens drarolorMaestroImpuestosRetefuente.
        /// </summary>
        private void accImpuestos_Click(object sender, EventArgs e)
        {
            drarolorMaestroImpuestosRetefuente impuestos = new drarolorMaestroImpuestosRetefuente();

            if (!General.ValidarPermisosFormulario(impuestos))
                return;

            if (!General.ValidaFormAbierto(impuestos))
            {
                impuestos.StartPosition = FormStartPosition.CenterScreen;
                impuestos.Show();
            }
            else
            {
                impuestos.BringToFront();
            }
        }

        /// <summary>
        /// Opens the supplier tax configuration form; a refused permission disposes the instance
        /// before returning.
        /// </summary>
        private void accImpuestosProveedor_Click(object sender, EventArgs e)
        {
            drarolorConfiguracionImpuestosProveedor impuestos = new drarolorConfiguracionImpuestosProveedor();

            if (!General.ValidarPermisosFormulario(impuestos))
            {
                impuestos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(impuestos))
            {
                impuestos.StartPosition = FormStartPosition.CenterScreen;
                impuestos.Show();
            }
            else
            {
                impuestos.BringToFront();
            }
        }

        /// <summary>
        /// Opens the client tax configuration form; a refused permission disposes the instance
        /// before returning.
        /// </summary>
        private void accImpuestosClientes_Click(object sender, EventArgs e)
        {
            drarolorConfiguracionImpuestosClientes impuestos = new drarolorConfiguracionImpuestosClientes();

            if (!General.ValidarPermisosFormulario(impuestos))
            {
                impuestos.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(impuestos))
            {
                impuestos.StartPosition = FormStartPosition.CenterScreen;
                impuestos.Show();
            }
            else
            {
                impuestos.BringToFront();
            }

            base.WindowState = FormWindowState.Minimized;
            base.Dispose();
        }

        /// <summary>
        /// Opens the units-of-measure form; a refused permission disposes the instance before
        /// returning.
        /// </summary>
        private void accUnidadMedidas_Click(object sender, EventArgs e)
        {
            drarolorMaestroUnidades unidadMedidas = new drarolorMaestroUnidades();

            if (!General.ValidarPermisosFormulario(unidadMedidas))
            {
                unidadMedidas.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(unidadMedidas))
            {
                unidadMedidas.StartPosition = FormStartPosition.CenterScreen;
                unidadMedidas.Show();
            }
            else
            {
                unidadMedidas.BringToFront();
            }

            base.WindowState = FormWindowState.Minimized;
            base.Dispose();
        }

        /// <summary>
        /// Opens the countries form; a refused permission disposes the instance before returning.
        /// </summary>
        private void accPaises_Click(object sender, EventArgs e)
        {
            drarolorMaestroPaises dis = new drarolorMaestroPaises();

            if (!General.ValidarPermisosFormulario(dis))
            {
                dis.Dispose();
                return;
            }

            if (!General.ValidaFormAbierto(dis))
            {
                dis.StartPosition = FormStartPosition.CenterScreen;
                dis.Show();
            }
            else
            {
                dis.BringToFront();
            }

            base.WindowState = FormWindowState.Minimized;
            base.Dispose();
        }

        /// <summary>
        /// Shows the mail configuration form directly, with neither General check, so every click
        /// creates and shows another instance.
        /// </summary>
        private void accConfigurarCorreos_Click(object sender, EventArgs e)
        {
            drarolorCorreos correos = new drarolorCorreos();

            correos.BringToFront();
            correos.StartPosition = FormStartPosition.CenterScreen;
            correos.Show();
        }

        /// <summary>
        /// Opens the banks form with the standard checks.
        /// </summary>
        private void accBancos_Click(object sender, EventArgs e)
        {
            drarolorMaestroBancos bancos = new drarolorMaestroBancos();

            if (!General.ValidarPermisosFormulario(bancos))
                return;

            if (!General.ValidaFormAbierto(bancos))
            {
                bancos.StartPosition = FormStartPosition.CenterScreen;
                bancos.Show();
            }
            else
            {
                bancos.BringToFront();
            }
        }

        /// <summary>
        /// Opens the connectors form with the standard checks.
        /// </summary>
        private void accConectores_Click(object sender, EventArgs e)
        {
            drarolorMaestroConectores conectores = new drarolorMaestroConectores();

            if (!General.ValidarPermisosFormulario(conectores))
                return;

            if (!General.ValidaFormAbierto(conectores))
            {
                conectores.StartPosition = FormStartPosition.CenterScreen;
                conectores.Show();
            }
            else
            {
                conectores.BringToFront();
            }
        }

        /// <summary>
        /// The item captioned "Importar documentos" creates drarolorExportarDocumentos.
        /// </summary>
        private void accImportarDocumentos_Click(object sender, EventArgs e)
        {
            drarolorExportarDocumentos importarDocumentos = new drarolorExportarDocumentos();

            if (!General.ValidarPermisosFormulario(importarDocumentos))
                return;

            if (!General.ValidaFormAbierto(importarDocumentos))
            {
                importarDocumentos.StartPosition = FormStartPosition.CenterScreen;
                importarDocumentos.Show();
            }
            else
            {
                importarDocumentos.BringToFront();
            }
        }

        /// <summary>
        /// Hidden when the accounting flag is not "1", so this handler is only reachable with that
        /// flag set.
        /// </summary>
        private void accIvas_Click(object sender, EventArgs e)
        {
            drarolorMaestroIvas ivas = new drarolorMaestroIvas();

            if (!General.ValidarPermisosFormulario(ivas))
                return;

            if (!General.ValidaFormAbierto(ivas))
            {
                ivas.StartPosition = FormStartPosition.CenterScreen;
                ivas.Show();
            }
            else
            {
                ivas.BringToFront();
            }
        }

        /// <summary>
        /// Hidden together with Ivas and Concepto contables when the accounting flag is not "1".
        /// </summary>
        private void accParametrizacionContable_Click(object sender, EventArgs e)
        {
            drarolorParametrizacionContable contabilidad = new drarolorParametrizacionContable();

            if (!General.ValidarPermisosFormulario(contabilidad))
                return;

            if (!General.ValidaFormAbierto(contabilidad))
            {
                contabilidad.StartPosition = FormStartPosition.CenterScreen;
                contabilidad.Show();
            }
            else
            {
                contabilidad.BringToFront();
            }
        }

        /// <summary>
        /// Hidden when the accounting flag is not "1".
        /// </summary>
        private void accConceptosContables_Click(object sender, EventArgs e)
        {
            drarolorMaestroConceptosContables conceptostb = new drarolorMaestroConceptosContables();

            if (!General.ValidarPermisosFormulario(conceptostb))
                return;

            if (!General.ValidaFormAbierto(conceptostb))
            {
                conceptostb.StartPosition = FormStartPosition.CenterScreen;
                conceptostb.Show();
            }
            else
            {
                conceptostb.BringToFront();
            }
        }

        /// <summary>
        /// Opens drarolorBonos with the standard checks.
        /// </summary>
        private void accBonos_Click(object sender, EventArgs e)
        {
            drarolorBonos conceptostb = new drarolorBonos();

            if (!General.ValidarPermisosFormulario(conceptostb))
                return;

            if (!General.ValidaFormAbierto(conceptostb))
            {
                conceptostb.StartPosition = FormStartPosition.CenterScreen;
                conceptostb.Show();
            }
            else
            {
                conceptostb.BringToFront();
            }
        }

        /// <summary>
        /// Does not go through ValidarPermisosFormulario; access depends on
        /// clsUsuario.PuedeDesbloquearMesas, first for the logged-in user and otherwise for a user
        /// entered in a second login dialog.
        /// </summary>
        private void accDesbloquearMesas_Click(object sender, EventArgs e)
        {
            // The radial popup is closed first so it does not stay on top of the message box and
            // dialogs that may follow.
            this.radialMenu1.HidePopup();

            // The logged-in user's id from drarolorLogin is checked; when it passes, control skips
            // straight to the unlock form.
            if (!clsUsuario.PuedeDesbloquearMesas(drarolorLogin.IdUsuario))
            {
                MessageBox.Show("El administrador no le ha otorgado permisos para desbloquear mesas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Second login dialog used to let another user authorise the unlock when the
                // current one cannot.
                drarolorLogin2 login = new drarolorLogin2();
                login.BringToFront();

                login.StartPosition = FormStartPosition.CenterScreen;
                // ShowDialog blocks until the login dialog closes, so its IdUsuario and
                // ClaveUsuario are read only after the user is done.
                login.ShowDialog();

                // An empty id or an empty password (for example, a cancelled dialog) ends the
                // handler silently, with no second message.
                if (String.IsNullOrEmpty(login.IdUsuario))
                    return;

                if (String.IsNullOrEmpty(login.ClaveUsuario))
                    return;

                // The id entered in the dialog must also pass the same permission check; otherwise
                // a warning titled with this form's Text is shown and nothing opens.
                if (!clsUsuario.PuedeDesbloquearMesas(login.IdUsuario))
                {
                    MessageBox.Show("El Usuario ingresado no tiene permisos para desbloquear mesas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Reached either when the logged-in user has the permission or when the second login
            // supplied a user who has it.
            SELRAZO.Formularios.drarolorLiberarMesas liberarMesas = new Formularios.drarolorLiberarMesas();
            liberarMesas.StartPosition = FormStartPosition.CenterScreen;
            liberarMesas.BringToFront();

            // Shown modally, so this handler waits here until the unlock form closes.
            liberarMesas.ShowDialog();
            // A form shown with ShowDialog is only hidden on close, not disposed, so it is
            // released explicitly once ShowDialog returns.
            liberarMesas.Dispose();
        }

        /// <summary>
        /// Opens the subcategories form with the standard checks.
        /// </summary>
        private void accSubCategoria_Click(object sender, EventArgs e)
        {
            drarolorMaestroSubCategorias subCategorias = new drarolorMaestroSubCategorias();

            if (!General.ValidarPermisosFormulario(subCategorias))
                return;

            if (!General.ValidaFormAbierto(subCategorias))
            {
                subCategorias.StartPosition = FormStartPosition.CenterScreen;
                subCategorias.Show();
            }
            else
            {
                subCategorias.BringToFront();
            }
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, releasing radialMenu1 and
        /// barManager1; the controls are released by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false) managed components are not touched, and
            // components may still be null if construction failed early.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call must always run so the window handle and child controls are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: panelControl1 fills the 340 by 564 client area, panelControl2 is a
        /// 37-pixel grey top bar with the title and three buttons, and the accordion is docked at
        /// the bottom at y 38 with height 524, so 38 + 524 + the 2-pixel panel border = 564. It
        /// also sets FormBorderStyle None, which the drag handlers depend on, the Tag "100", and
        /// hooks up the Load and every Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(drarolorMenuMaestros));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnRegresar = new DevExpress.XtraEditors.SimpleButton();
            this.btnMinimizar = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accMaestros = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accClientes = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accProveedores = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accVendedores = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accGrupos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accReferencias = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accSubGrupos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accSubCategoria = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accLineas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accGruposComentarios = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accDescuentos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accUnidadMedidas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accConectores = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accPaises = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accDepartamentos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accCiudades = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accGruposReportes = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accPermisosReportes = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accGruposPermisos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accGruposUsuarios = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accUsuarios = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement5 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accBancos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accBodegas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accRegistroCajas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accCentroCostos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accConfigurarCorreos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accDiseñoMesas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accMediosPago = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accMesas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accMotivosAnulacion = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accTextoFacturas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accImpresoras = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accImportarDocumentos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accSalones = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accEtiquetas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accImpuestos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accImpuestosClientes = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accImpuestosProveedor = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accIvas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accParametrizacionContable = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accConceptosContables = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accBonos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accDesbloquearMesas = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            base.SuspendLayout();
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.accordionControl1);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(340, 564);
            this.panelControl1.TabIndex = 1;
            this.panelControl2.Appearance.BackColor = Color.DarkGray;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btnRegresar);
            this.panelControl2.Controls.Add(this.btnMinimizar);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.btnCerrar);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(0x150, 0x25);
            this.panelControl2.TabIndex = 0x20;
            this.panelControl2.MouseMove += new MouseEventHandler(this.panelControl2_MouseMove);
            this.btnRegresar.Appearance.BackColor = Color.DarkGray;
            this.btnRegresar.Appearance.Options.UseBackColor = true;
            this.btnRegresar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnRegresar.Image = (Image) resources.GetObject("btnRegresar.Image");
            this.btnRegresar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnRegresar.Location = new Point(0xc2, 1);
            this.btnRegresar.Name = "btnRegresar";
            this.btnRegresar.Size = new Size(0x2a, 0x23);
            this.btnRegresar.TabIndex = 3;
            this.btnRegresar.ToolTip = "Regresar";
            this.btnRegresar.Click += new EventHandler(this.btnRegresar_Click);
            this.btnMinimizar.Appearance.BackColor = Color.DarkGray;
            this.btnMinimizar.Appearance.Options.UseBackColor = true;
            this.btnMinimizar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnMinimizar.Image = (Image) resources.GetObject("btnMinimizar.Image");
            this.btnMinimizar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnMinimizar.Location = new Point(0xf2, 1);
            this.btnMinimizar.Name = "btnMinimizar";
            this.btnMinimizar.Size = new Size(0x2a, 0x23);
            this.btnMinimizar.TabIndex = 2;
            this.btnMinimizar.ToolTip = "Minimizar";
            this.btnMinimizar.Click += new EventHandler(this.btnMinimizar_Click);
            this.labelControl1.Appearance.Font = new Font("Tahoma", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelControl1.Appearance.ForeColor = Color.Black;
            this.labelControl1.Location = new Point(3, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x57, 0x17);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Maestros";
            this.labelControl1.MouseMove += new MouseEventHandler(this.labelControl1_MouseMove);
            this.btnCerrar.Appearance.BackColor = Color.DarkGray;
            this.btnCerrar.Appearance.Options.UseBackColor = true;
            this.btnCerrar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnCerrar.Image = (Image) resources.GetObject("btnCerrar.Image");
            this.btnCerrar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnCerrar.Location = new Point(0x124, 1);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(0x2a, 0x23);
            this.btnCerrar.TabIndex = 0;
            this.btnCerrar.ToolTip = "Cerrar";
            this.btnCerrar.Click += new EventHandler(this.btnCerrar_Click);
            this.accordionControl1.Appearance.Group.Normal.ForeColor = Color.Black;
            this.accordionControl1.Appearance.Group.Normal.Options.UseForeColor = true;
            this.accordionControl1.Dock = DockStyle.Bottom;
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { this.accMaestros, this.accordionControlElement1, this.accordionControlElement3, this.accordionControlElement2, this.accordionControlElement5, this.accordionControlElement4, this.accDesbloquearMesas });
            this.accordionControl1.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            this.accordionControl1.Location = new Point(2, 0x26);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.OptionsMinimizing.AllowMinimizing = true;
            this.accordionControl1.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            this.accordionControl1.ShowFilterControl = DevExpress.XtraBars.Navigation.ShowFilterControl.Popup;
            this.accordionControl1.Size = new Size(0x150, 0x20c);
            this.accordionControl1.TabIndex = 30;
            this.accordionControl1.Text = "accordionControl1";
            this.accMaestros.Appearance.Normal.ForeColor = Color.Black;
            this.accMaestros.Appearance.Normal.Options.UseForeColor = true;
            this.accMaestros.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { this.accClientes, this.accProveedores, this.accVendedores });
            this.accMaestros.Image = (Image) resources.GetObject("accMaestros.Image");
            this.accMaestros.Name = "accMaestros";
            this.accMaestros.Text = "Terceros";
            this.accClientes.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accClientes.Appearance.Normal.Options.UseFont = true;
            this.accClientes.Image = (Image) resources.GetObject("accClientes.Image");
            this.accClientes.Name = "accClientes";
            this.accClientes.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accClientes.Text = "Clientes";
            this.accClientes.Click += new EventHandler(this.accClientes_Click);
            this.accProveedores.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accProveedores.Appearance.Normal.Options.UseFont = true;
            this.accProveedores.Image = (Image) resources.GetObject("accProveedores.Image");
            this.accProveedores.Name = "accProveedores";
            this.accProveedores.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accProveedores.Text = "Proveedores";
            this.accProveedores.Click += new EventHandler(this.accProveedores_Click);
            this.accVendedores.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accVendedores.Appearance.Normal.Options.UseFont = true;
            this.accVendedores.Image = (Image) resources.GetObject("accVendedores.Image");
            this.accVendedores.Name = "accVendedores";
            this.accVendedores.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accVendedores.Text = "Vendedores - Meseros -Empleados";
            this.accVendedores.Click += new EventHandler(this.accVendedores_Click);
            this.accordionControlElement1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { this.accGrupos, this.accReferencias, this.accSubGrupos, this.accSubCategoria, this.accLineas, this.accGruposComentarios, this.accDescuentos, this.accUnidadMedidas, this.accConectores });
            this.accordionControlElement1.Image = (Image) resources.GetObject("accordionControlElement1.Image");
            this.accordionControlElement1.Name = "accordionControlElement1";
            this.accordionControlElement1.Text = "Referencias";
            this.accGrupos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accGrupos.Appearance.Normal.Options.UseFont = true;
            this.accGrupos.Image = (Image) resources.GetObject("accGrupos.Image");
            this.accGrupos.Name = "accGrupos";
            this.accGrupos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accGrupos.Text = "Grupos";
            this.accGrupos.Click += new EventHandler(this.accGrupos_Click);
            this.accReferencias.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accReferencias.Appearance.Normal.Options.UseFont = true;
            this.accReferencias.Image = (Image) resources.GetObject("accReferencias.Image");
            this.accReferencias.Name = "accReferencias";
            this.accReferencias.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accReferencias.Text = "Productos";
            this.accReferencias.Click += new EventHandler(this.accReferencias_Click);
            this.accSubGrupos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accSubGrupos.Appearance.Normal.Options.UseFont = true;
            this.accSubGrupos.Image = (Image) resources.GetObject("accSubGrupos.Image");
            this.accSubGrupos.Name = "accSubGrupos";
            this.accSubGrupos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accSubGrupos.Text = "SubGrupos";
            this.accSubGrupos.Click += new EventHandler(this.accSubGrupos_Click);
            this.accSubCategoria.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accSubCategoria.Appearance.Normal.Options.UseFont = true;
            this.accSubCategoria.Image = (Image) resources.GetObject("accSubCategoria.Image");
            this.accSubCategoria.Name = "accSubCategoria";
            this.accSubCategoria.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accSubCategoria.Text = "SubCategorías";
            this.accSubCategoria.Click += new EventHandler(this.accSubCategoria_Click);
            this.accLineas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accLineas.Appearance.Normal.Options.UseFont = true;
            this.accLineas.Image = (Image) resources.GetObject("accLineas.Image");
            this.accLineas.Name = "accLineas";
            this.accLineas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accLineas.Text = "Lineas";
            this.accLineas.Click += new EventHandler(this.accLineas_Click);
            this.accGruposComentarios.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accGruposComentarios.Appearance.Normal.Options.UseFont = true;
            this.accGruposComentarios.Image = (Image) resources.GetObject("accGruposComentarios.Image");
            this.accGruposComentarios.Name = "accGruposComentarios";
            this.accGruposComentarios.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accGruposComentarios.Text = "Grupos comentarios";
            this.accGruposComentarios.Click += new EventHandler(this.accGruposComentarios_Click);
            this.accDescuentos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accDescuentos.Appearance.Normal.Options.UseFont = true;
            this.accDescuentos.Image = (Image) resources.GetObject("accDescuentos.Image");
            this.accDescuentos.Name = "accDescuentos";
            this.accDescuentos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accDescuentos.Text = "Descuentos";
            this.accDescuentos.Click += new EventHandler(this.accDescuentos_Click);
            this.accUnidadMedidas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accUnidadMedidas.Appearance.Normal.Options.UseFont = true;
            this.accUnidadMedidas.Image = (Image) resources.GetObject("accUnidadMedidas.Image");
            this.accUnidadMedidas.Name = "accUnidadMedidas";
            this.accUnidadMedidas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accUnidadMedidas.Text = "Unidad de medidas";
            this.accUnidadMedidas.Click += new EventHandler(this.accUnidadMedidas_Click);
            this.accConectores.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accConectores.Appearance.Normal.Options.UseFont = true;
            this.accConectores.Image = (Image) resources.GetObject("accConectores.Image");
            this.accConectores.Name = "accConectores";
            this.accConectores.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accConectores.Text = "Conectores";
            this.accConectores.Click += new EventHandler(this.accConectores_Click);
            this.accordionControlElement3.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { this.accPaises, this.accDepartamentos, this.accCiudades });
            this.accordionControlElement3.Image = (Image) resources.GetObject("accordionControlElement3.Image");
            this.accordionControlElement3.Name = "accordionControlElement3";
            this.accordionControlElement3.Text = "Ubicación";
            this.accPaises.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accPaises.Appearance.Normal.Options.UseFont = true;
            this.accPaises.Image = (Image) resources.GetObject("accPaises.Image");
            this.accPaises.Name = "accPaises";
            this.accPaises.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accPaises.Text = "Paises";
            this.accPaises.Click += new EventHandler(this.accPaises_Click);
            this.accDepartamentos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accDepartamentos.Appearance.Normal.Options.UseFont = true;
            this.accDepartamentos.Image = (Image) resources.GetObject("accDepartamentos.Image");
            this.accDepartamentos.Name = "accDepartamentos";
            this.accDepartamentos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accDepartamentos.Text = "Departamentos";
            this.accDepartamentos.Click += new EventHandler(this.accDepartamentos_Click);
            this.accCiudades.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accCiudades.Appearance.Normal.Options.UseFont = true;
            this.accCiudades.Image = (Image) resources.GetObject("accCiudades.Image");
            this.accCiudades.Name = "accCiudades";
            this.accCiudades.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accCiudades.Text = "Ciudades";
            this.accCiudades.Click += new EventHandler(this.accCiudades_Click);
            this.accordionControlElement2.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { this.accGruposReportes, this.accPermisosReportes, this.accGruposPermisos, this.accGruposUsuarios, this.accUsuarios });
            this.accordionControlElement2.Image = (Image) resources.GetObject("accordionControlElement2.Image");
            this.accordionControlElement2.Name = "accordionControlElement2";
            this.accordionControlElement2.Text = "Permisos";
            this.accGruposReportes.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accGruposReportes.Appearance.Normal.Options.UseFont = true;
            this.accGruposReportes.Image = (Image) resources.GetObject("accGruposReportes.Image");
            this.accGruposReportes.Name = "accGruposReportes";
            this.accGruposReportes.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accGruposReportes.Text = "Grupos permisos informes";
            this.accGruposReportes.Click += new EventHandler(this.accGruposReportes_Click);
            this.accPermisosReportes.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accPermisosReportes.Appearance.Normal.Options.UseFont = true;
            this.accPermisosReportes.Image = (Image) resources.GetObject("accPermisosReportes.Image");
            this.accPermisosReportes.Name = "accPermisosReportes";
            this.accPermisosReportes.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accPermisosReportes.Text = "Permisos informes";
            this.accPermisosReportes.Visible = false;
            this.accPermisosReportes.Click += new EventHandler(this.accPermisosReportes_Click);
            this.accGruposPermisos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accGruposPermisos.Appearance.Normal.Options.UseFont = true;
            this.accGruposPermisos.Image = (Image) resources.GetObject("accGruposPermisos.Image");
            this.accGruposPermisos.Name = "accGruposPermisos";
            this.accGruposPermisos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accGruposPermisos.Text = "Usuarios permisos";
            this.accGruposPermisos.Visible = false;
            this.accGruposPermisos.Click += new EventHandler(this.accGruposPermisos_Click);
            this.accGruposUsuarios.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accGruposUsuarios.Appearance.Normal.Options.UseFont = true;
            this.accGruposUsuarios.Image = (Image) resources.GetObject("accGruposUsuarios.Image");
            this.accGruposUsuarios.Name = "accGruposUsuarios";
            this.accGruposUsuarios.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accGruposUsuarios.Text = "Grupos permisos usuarios";
            this.accGruposUsuarios.Click += new EventHandler(this.accGruposUsuarios_Click);
            this.accUsuarios.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accUsuarios.Appearance.Normal.Options.UseFont = true;
            this.accUsuarios.Image = (Image) resources.GetObject("accUsuarios.Image");
            this.accUsuarios.Name = "accUsuarios";
            this.accUsuarios.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accUsuarios.Text = "Usuarios/Cajeros";
            this.accUsuarios.Click += new EventHandler(this.accUsuarios_Click);
            this.accordionControlElement5.Appearance.Normal.ForeColor = Color.Black;
            this.accordionControlElement5.Appearance.Normal.Options.UseForeColor = true;
            this.accordionControlElement5.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { this.accImpuestos, this.accImpuestosProveedor, this.accImpuestosClientes, this.accIvas, this.accConceptosContables, this.accParametrizacionContable });
            this.accordionControlElement5.Image = (Image) resources.GetObject("accordionControlElement5.Image");
            this.accordionControlElement5.Name = "accordionControlElement5";
            this.accordionControlElement5.Text = "Contabilidad";
            this.accordionControlElement4.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { this.accBancos, this.accBodegas, this.accRegistroCajas, this.accCentroCostos, this.accConfigurarCorreos, this.accDiseñoMesas, this.accMediosPago, this.accMesas, this.accMotivosAnulacion, this.accTextoFacturas, this.accImpresoras, this.accImportarDocumentos, this.accSalones, this.accEtiquetas, this.accBonos });
            this.accordionControlElement4.Image = (Image) resources.GetObject("accordionControlElement4.Image");
            this.accordionControlElement4.Name = "accordionControlElement4";
            this.accordionControlElement4.Text = "Otros";
            this.accBancos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accBancos.Appearance.Normal.Options.UseFont = true;
            this.accBancos.Image = (Image) resources.GetObject("accBancos.Image");
            this.accBancos.Name = "accBancos";
            this.accBancos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accBancos.Text = "Bancos";
            this.accBancos.Click += new EventHandler(this.accBancos_Click);
            this.accBodegas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accBodegas.Appearance.Normal.Options.UseFont = true;
            this.accBodegas.Image = (Image) resources.GetObject("accBodegas.Image");
            this.accBodegas.Name = "accBodegas";
            this.accBodegas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accBodegas.Text = "Bodegas";
            this.accBodegas.Click += new EventHandler(this.accBodegas_Click);
            this.accRegistroCajas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accRegistroCajas.Appearance.Normal.Options.UseFont = true;
            this.accRegistroCajas.Image = (Image) resources.GetObject("accRegistroCajas.Image");
            this.accRegistroCajas.Name = "accRegistroCajas";
            this.accRegistroCajas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accRegistroCajas.Text = "Cajas";
            this.accRegistroCajas.Click += new EventHandler(this.accRegistroCajas_Click);
            this.accCentroCostos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accCentroCostos.Appearance.Normal.Options.UseFont = true;
            this.accCentroCostos.Image = (Image) resources.GetObject("accCentroCostos.Image");
            this.accCentroCostos.Name = "accCentroCostos";
            this.accCentroCostos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accCentroCostos.Text = "Centro de costos";
            this.accCentroCostos.Click += new EventHandler(this.accCentroCostos_Click);
            this.accConfigurarCorreos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accConfigurarCorreos.Appearance.Normal.Options.UseFont = true;
            this.accConfigurarCorreos.Image = (Image) resources.GetObject("accConfigurarCorreos.Image");
            this.accConfigurarCorreos.Name = "accConfigurarCorreos";
            this.accConfigurarCorreos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accConfigurarCorreos.Text = "Configurar correos";
            this.accConfigurarCorreos.Click += new EventHandler(this.accConfigurarCorreos_Click);
            this.accDiseñoMesas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accDiseñoMesas.Appearance.Normal.Options.UseFont = true;
            this.accDiseñoMesas.Image = (Image) resources.GetObject("accDiseñoMesas.Image");
            this.accDiseñoMesas.Name = "accDiseñoMesas";
            this.accDiseñoMesas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accDiseñoMesas.Text = "Diseño de mesas";
            this.accDiseñoMesas.Click += new EventHandler(this.accDiseñoMesas_Click);
            this.accMediosPago.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accMediosPago.Appearance.Normal.Options.UseFont = true;
            this.accMediosPago.Image = (Image) resources.GetObject("accMediosPago.Image");
            this.accMediosPago.Name = "accMediosPago";
            this.accMediosPago.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accMediosPago.Text = "Medios de pagos";
            this.accMediosPago.Click += new EventHandler(this.accMediosPago_Click);
            this.accMesas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accMesas.Appearance.Normal.Options.UseFont = true;
            this.accMesas.Image = (Image) resources.GetObject("accMesas.Image");
            this.accMesas.Name = "accMesas";
            this.accMesas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accMesas.Text = "Mesas";
            this.accMesas.Click += new EventHandler(this.accMesas_Click);
            this.accMotivosAnulacion.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accMotivosAnulacion.Appearance.Normal.Options.UseFont = true;
            this.accMotivosAnulacion.Image = (Image) resources.GetObject("accMotivosAnulacion.Image");
            this.accMotivosAnulacion.Name = "accMotivosAnulacion";
            this.accMotivosAnulacion.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accMotivosAnulacion.Text = "Motivos anulacion";
            this.accMotivosAnulacion.Click += new EventHandler(this.accMotivosAnulacion_Click);
            this.accTextoFacturas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accTextoFacturas.Appearance.Normal.Options.UseFont = true;
            this.accTextoFacturas.Image = (Image) resources.GetObject("accTextoFacturas.Image");
            this.accTextoFacturas.Name = "accTextoFacturas";
            this.accTextoFacturas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accTextoFacturas.Text = "Texto en factura";
            this.accTextoFacturas.Click += new EventHandler(this.accTextoFacturas_Click);
            this.accImpresoras.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accImpresoras.Appearance.Normal.Options.UseFont = true;
            this.accImpresoras.Image = (Image) resources.GetObject("accImpresoras.Image");
            this.accImpresoras.Name = "accImpresoras";
            this.accImpresoras.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accImpresoras.Text = "Impresoras";
            this.accImpresoras.Click += new EventHandler(this.accImpresoras_Click);
            this.accImportarDocumentos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accImportarDocumentos.Appearance.Normal.Options.UseFont = true;
            this.accImportarDocumentos.Image = (Image) resources.GetObject("accImportarDocumentos.Image");
            this.accImportarDocumentos.Name = "accImportarDocumentos";
            this.accImportarDocumentos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accImportarDocumentos.Text = "Importar documentos";
            this.accImportarDocumentos.Click += new EventHandler(this.accImportarDocumentos_Click);
            this.accSalones.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accSalones.Appearance.Normal.ForeColor = Color.Black;
            this.accSalones.Appearance.Normal.Options.UseFont = true;
            this.accSalones.Appearance.Normal.Options.UseForeColor = true;
            this.accSalones.Image = (Image) resources.GetObject("accSalones.Image");
            this.accSalones.Name = "accSalones";
            this.accSalones.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accSalones.Text = "Salónes";
            this.accSalones.Click += new EventHandler(this.accSalones_Click);
            this.accEtiquetas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accEtiquetas.Appearance.Normal.ForeColor = Color.Black;
            this.accEtiquetas.Appearance.Normal.Options.UseFont = true;
            this.accEtiquetas.Appearance.Normal.Options.UseForeColor = true;
            this.accEtiquetas.Image = (Image) resources.GetObject("accEtiquetas.Image");
            this.accEtiquetas.Name = "accEtiquetas";
            this.accEtiquetas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accEtiquetas.Text = "Imprimir etiquetas";
            this.accEtiquetas.Click += new EventHandler(this.accEtiquetas_Click);
            this.accImpuestos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accImpuestos.Appearance.Normal.Options.UseFont = true;
            this.accImpuestos.Image = (Image) resources.GetObject("accImpuestos.Image");
            this.accImpuestos.Name = "accImpuestos";
            this.accImpuestos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accImpuestos.Text = "Impuestos retención";
            this.accImpuestos.Click += new EventHandler(this.accImpuestos_Click);
            this.accImpuestosClientes.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accImpuestosClientes.Appearance.Normal.Options.UseFont = true;
            this.accImpuestosClientes.Image = (Image) resources.GetObject("accImpuestosClientes.Image");
            this.accImpuestosClientes.Name = "accImpuestosClientes";
            this.accImpuestosClientes.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accImpuestosClientes.Text = "Impuestos clientes";
            this.accImpuestosClientes.Click += new EventHandler(this.accImpuestosClientes_Click);
            this.accImpuestosProveedor.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accImpuestosProveedor.Appearance.Normal.Options.UseFont = true;
            this.accImpuestosProveedor.Image = (Image) resources.GetObject("accImpuestosProveedor.Image");
            this.accImpuestosProveedor.Name = "accImpuestosProveedor";
            this.accImpuestosProveedor.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accImpuestosProveedor.Text = "Impuestos proveedor";
            this.accImpuestosProveedor.Click += new EventHandler(this.accImpuestosProveedor_Click);
            this.accIvas.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accIvas.Appearance.Normal.Options.UseFont = true;
            this.accIvas.Image = (Image) resources.GetObject("accIvas.Image");
            this.accIvas.Name = "accIvas";
            this.accIvas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accIvas.Text = "Ivas";
            this.accIvas.Click += new EventHandler(this.accIvas_Click);
            this.accParametrizacionContable.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accParametrizacionContable.Appearance.Normal.Options.UseFont = true;
            this.accParametrizacionContable.Image = (Image) resources.GetObject("accParametrizacionContable.Image");
            this.accParametrizacionContable.Name = "accParametrizacionContable";
            this.accParametrizacionContable.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accParametrizacionContable.Text = "Parametrización contable";
            this.accParametrizacionContable.Click += new EventHandler(this.accParametrizacionContable_Click);
            this.accConceptosContables.Image = (Image) resources.GetObject("accConceptosContables.Image");
            this.accConceptosContables.Name = "accConceptosContables";
            this.accConceptosContables.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accConceptosContables.Text = "Concepto contables";
            this.accConceptosContables.Click += new EventHandler(this.accConceptosContables_Click);
            this.accBonos.Appearance.Normal.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accBonos.Appearance.Normal.Options.UseFont = true;
            this.accBonos.Image = (Image) resources.GetObject("accBonos.Image");
            this.accBonos.Name = "accBonos";
            this.accBonos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accBonos.Text = "Bonos";
            this.accBonos.Click += new EventHandler(this.accBonos_Click);
            this.accDesbloquearMesas.Appearance.Normal.ForeColor = Color.Black;
            this.accDesbloquearMesas.Appearance.Normal.Options.UseForeColor = true;
            this.accDesbloquearMesas.Image = (Image) resources.GetObject("accDesbloquearMesas.Image");
            this.accDesbloquearMesas.Name = "accDesbloquearMesas";
            this.accDesbloquearMesas.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accDesbloquearMesas.Text = "Desbloquear mesas";
            this.accDesbloquearMesas.Click += new EventHandler(this.accDesbloquearMesas_Click);
            this.radialMenu1.Manager = this.barManager1;
            this.radialMenu1.Name = "radialMenu1";
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(340, 0);
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 0x234);
            this.barDockControlBottom.Size = new Size(340, 0);
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 0x234);
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(340, 0);
            this.barDockControlRight.Size = new Size(0, 0x234);
            base.Appearance.BorderColor = Color.Green;
            base.Appearance.Options.UseBorderColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(340, 0x234);
            base.Controls.Add(this.panelControl1);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            this.Cursor = Cursors.Hand;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "drarolorMenuMaestros";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Tag = "100";
            this.Text = "Maestros";
            base.Load += new EventHandler(this.drarolorMenuMaestros_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
