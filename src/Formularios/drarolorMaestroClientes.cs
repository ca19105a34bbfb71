/*
 * A DevExpress ribbon form for viewing and entering one client record. It covers identity,
 * location, tax toggles, credit, seller, price list, branches (sucursales) and freezers
 * (congeladores). Each constructor registers the form's permission tag, then sets which of two
 * modes it opens in: the parameterless one and an existing client use BloquearControles(true) with
 * BloqueaMenu(false), while an unknown IdCliente gets the opposite pair. The Load handler then
 * fills every lookup and grid from the business classes in a fixed order and calls CargarCliente.
 * Any exception during loading is shown in frmErrores instead of closing the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using SELRAZO.ReglasNegocio;
using System.Collections.Generic;
using RawPrint;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DIANCore;
using System.Net.Http;
using Newtonsoft.Json;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace SELRAZO.Formularios
{
   public partial class drarolorMaestroClientes : DevExpress.XtraBars.Ribbon.RibbonForm
   {
      private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
      private DevExpress.XtraBars.BarButtonItem bbPrimero;
      private DevExpress.XtraBars.BarButtonItem bbAnterior;
      private DevExpress.XtraBars.BarButtonItem bbNuevo;
      private DevExpress.XtraBars.BarButtonItem bbGuardar;
      private DevExpress.XtraBars.BarButtonItem bbCancelar;
      private DevExpress.XtraBars.BarButtonItem bbEditar;
      private DevExpress.XtraBars.BarButtonItem bbSiguiente;
      private DevExpress.XtraBars.BarButtonItem bbUltimo;
      private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem1;
      private DevExpress.XtraBars.BarButtonItem bbImprimir;
      private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
      private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem3;
      private DevExpress.XtraBars.BarStaticItem barStaticItem2;
      private DevExpress.XtraBars.BarButtonItem barButtonItem1;
      private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem4;
      private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
      private DevExpress.XtraBars.BarButtonItem barButtonItem2;
      private DevExpress.XtraBars.BarButtonItem barButtonItem3;
      private DevExpress.XtraBars.BarButtonItem barButtonItem4;
      private DevExpress.XtraBars.BarButtonItem barButtonItem5;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
      private DevExpress.XtraBars.BarButtonItem barButtonItem6;
      private DevExpress.XtraBars.BarButtonItem barButtonItem7;
      private DevExpress.XtraBars.BarButtonItem barButtonItem8;
      private DevExpress.XtraBars.BarButtonItem barButtonItem10;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
      private DevExpress.XtraBars.BarButtonItem barButtonItem11;
      private DevExpress.XtraLayout.LayoutControl layoutControl1;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
      private DevExpress.XtraBars.BarButtonItem bbHistorial;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgHistorial;
      private DevExpress.XtraBars.BarButtonItem bbAgregarVehiculo;
      private DevExpress.XtraBars.BarButtonItem bbCerrar;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
      private DevExpress.XtraBars.BarButtonItem bbAyuda;
      private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
      private DevExpress.XtraTab.XtraTabPage xtpSucursales;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
      private DevExpress.XtraGrid.GridControl grdSucursales;
      private DevExpress.XtraGrid.Views.Grid.GridView vwSucursales;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
      private DevExpress.XtraTab.XtraTabPage xtpWeb;
      private DevExpress.XtraEditors.GroupControl grpaccesoweb;
      private DevExpress.XtraEditors.TextEdit txtpasswordsitio;
      private DevExpress.XtraEditors.LabelControl labelControl27;
      private DevExpress.XtraEditors.TextEdit txtusuariositio;
      private DevExpress.XtraEditors.LabelControl labelControl28;
      private DevExpress.XtraEditors.GroupControl grplistadocontratos;
      private DevExpress.XtraEditors.ListBoxControl lstcontratos;
      private DevExpress.XtraBars.BarButtonItem bbMenuPrincipal;
      private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
      private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
      private DevExpress.XtraBars.BarManager barManager1;
      private DevExpress.XtraBars.BarDockControl barDockControlTop;
      private DevExpress.XtraBars.BarDockControl barDockControlBottom;
      private DevExpress.XtraBars.BarDockControl barDockControlLeft;
      private DevExpress.XtraBars.BarDockControl barDockControlRight;
      private DevExpress.XtraBars.Bar bar2;
      private DevExpress.XtraBars.BarButtonItem bbexportarcontabilidad;
      private DevExpress.XtraBars.BarButtonItem bbImportar;
      private DevExpress.XtraBars.BarButtonItem bbBuscar;
      private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
      private DevExpress.XtraGrid.GridControl grdCongeladores;
      private DevExpress.XtraGrid.Views.Grid.GridView vwCongeladores;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
      private DevExpress.XtraBars.PopupControlContainer popupexportarmega;
      private DevExpress.XtraEditors.DateEdit dtmfechafin;
      private DevExpress.XtraEditors.LabelControl labelControl37;
      private DevExpress.XtraEditors.DateEdit dtmfechainicio;
      private DevExpress.XtraEditors.SimpleButton btnaceptarexportarmega;
      private DevExpress.XtraEditors.LabelControl labelControl38;
      private DevExpress.XtraTab.XtraTabPage xtpDatosGenerales;
      private DevExpress.XtraEditors.SimpleButton btnRegistrarHuellas;
      private DevExpress.XtraEditors.LabelControl labelControl41;
      private DevExpress.XtraEditors.TextEdit txtNombreComercial;
      private DevExpress.XtraEditors.GridLookUpEdit cmbIdPais;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
      private DevExpress.XtraEditors.LabelControl labelControl39;
      private DevExpress.XtraEditors.LabelControl labelControl40;
      /// <summary>
      /// Public, unlike most controls here, so code outside the form can read or set the linked
      /// supplier's name and id directly.
      /// </summary>
      public DevExpress.XtraEditors.TextEdit txtNombreProveedor;
      public DevExpress.XtraEditors.TextEdit txtIdProveedor;
      private DevExpress.XtraEditors.SimpleButton btnActualizarProveedor;
      private DevExpress.XtraEditors.LabelControl lblPropietario;
      private DevExpress.XtraEditors.LabelControl labelControl31;
      private DevExpress.XtraEditors.TextEdit txtnumerointerno;
      private DevExpress.XtraEditors.MemoEdit txtDireccion;
      private DevExpress.XtraEditors.LabelControl labelControl30;
      private DevExpress.XtraEditors.TextEdit txtCodigoLectura;
      private DevExpress.XtraEditors.LabelControl labelControl29;
      private DevExpress.XtraEditors.TextEdit txtGrupoEstudiando;
      private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
      private DevExpress.XtraEditors.LabelControl labelControl36;
      private DevExpress.XtraEditors.GridLookUpEdit cmbIdCiudad;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
      private DevExpress.XtraEditors.GridLookUpEdit cmbDepartamento;
      private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
      private DevExpress.XtraEditors.GridLookUpEdit cmbIdActivdadEconomica;
      private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
      private DevExpress.XtraEditors.ToggleSwitch tgTratamientoDatos;
      private DevExpress.XtraEditors.LabelControl labelControl35;
      private DevExpress.XtraEditors.LabelControl labelControl34;
      private DevExpress.XtraEditors.ToggleSwitch tgRetefuente;
      private DevExpress.XtraEditors.LabelControl labelControl33;
      private DevExpress.XtraEditors.ToggleSwitch tgautoretenedor;
      private DevExpress.XtraEditors.LabelControl labelControl32;
      private DevExpress.XtraEditors.ToggleSwitch tgEstado;
      private DevExpress.XtraEditors.TextEdit txtDiasCredito;
      private DevExpress.XtraEditors.LabelControl labelControl26;
      private DevExpress.XtraEditors.LabelControl labelControl24;
      private DevExpress.XtraEditors.TextEdit txtCupo;
      private DevExpress.XtraEditors.LabelControl labelControl25;
      /// <summary>
      /// A plain WinForms ComboBox bound in Load to active sellers, storing "Documento" and showing
      /// "Nombres"; it is public so outside code can reach it.
      /// </summary>
      public System.Windows.Forms.ComboBox cmbIdVendedor;
      private DevExpress.XtraEditors.LabelControl labelControl23;
      private DevExpress.XtraEditors.SimpleButton btnCalcularDV;
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private DevExpress.XtraEditors.TextEdit txtDV;
      private DevExpress.XtraEditors.TextEdit txtIdCliente;
      private DevExpress.XtraEditors.LabelControl labelControl22;
      private DevExpress.XtraEditors.LabelControl labelControl2;
      private DevExpress.XtraEditors.TextEdit txtApellido2;
      private DevExpress.XtraEditors.TextEdit txtRazonSocial;
      private DevExpress.XtraEditors.LabelControl labelControl16;
      private DevExpress.XtraEditors.LabelControl labelControl3;
      private DevExpress.XtraEditors.TextEdit txtApellido1;
      private DevExpress.XtraEditors.LabelControl labelControl19;
      private DevExpress.XtraEditors.LabelControl labelControl4;
      private DevExpress.XtraEditors.TextEdit txtNombre2;
      private DevExpress.XtraEditors.LabelControl labelControl20;
      private DevExpress.XtraEditors.LabelControl labelControl6;
      private DevExpress.XtraEditors.TextEdit txtNombre1;
      private DevExpress.XtraEditors.LabelControl labelControl5;
      private DevExpress.XtraEditors.LabelControl labelControl21;
      private DevExpress.XtraEditors.TextEdit txtEmail;
      private DevExpress.XtraEditors.GroupControl groupControl2;
      /// <summary>
      /// Filled in Load with four items whose values are the ints 1 to 4, so EditValue holds one of
      /// those ints.
      /// </summary>
      private DevExpress.XtraEditors.RadioGroup rdgListaPrecio;
      private DevExpress.XtraEditors.TextEdit txtTelefono;
      private DevExpress.XtraEditors.TextEdit txtContacto;
      private DevExpress.XtraEditors.TextEdit txtCelular;
      private DevExpress.XtraEditors.LabelControl labelControl18;
      private DevExpress.XtraEditors.DateEdit dtmFechaNacimiento;
      private DevExpress.XtraEditors.TextEdit txtCxC;
      private DevExpress.XtraEditors.LabelControl labelControl7;
      private DevExpress.XtraEditors.LabelControl labelControl17;
      private DevExpress.XtraEditors.LabelControl labelControl8;
      private DevExpress.XtraEditors.LabelControl labelControl15;
      private DevExpress.XtraEditors.LabelControl labelControl9;
      /// <summary>
      /// A plain WinForms ComboBox; Load binds it to document types and clears its selection with
      /// SelectedIndex = -1.
      /// </summary>
      private System.Windows.Forms.ComboBox cmbIdTipoDocumento;
      private DevExpress.XtraEditors.LabelControl labelControl10;
      private DevExpress.XtraEditors.LabelControl labelControl14;
      private DevExpress.XtraEditors.LabelControl labelControl11;
      private DevExpress.XtraEditors.LabelControl labelControl13;
      private DevExpress.XtraEditors.LabelControl labelControl12;
      private DevExpress.XtraEditors.LabelControl labelControl42;
      private DevExpress.XtraEditors.LabelControl labelControl43;
      private System.Windows.Forms.ComboBox cmbIdTipoPersona;
      private DevExpress.XtraEditors.LabelControl labelControl44;
      /// <summary>
      /// Hidden unless the configuration key "nuevafacturacionmig" equals "1" when the form loads.
      /// </summary>
      private DevExpress.XtraEditors.TextEdit txtPrecioTransmision;
      private DevExpress.XtraEditors.LabelControl labelControl45;
      /// <summary>
      /// Public flag, false by default, that outside code can set after construction.
      /// </summary>
      public bool gcrear_desde_documento = false;
      /// <summary>
      /// Public string that outside code can set; it starts as an empty string.
      /// </summary>
      public string gdocumento = "";
      /// <summary>
      /// Designer-managed container for components created in InitializeComponent.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      public drarolorMaestroClientes ()
      {
         InitializeComponent ();
         // Runs before the next line so it still sees the designer-set Tag; Tag.ToString() needs
         // that Tag to be non-null at this point.
         General.ActualizarTagGrupoPermisos (this.Text, this.Tag.ToString (), this.Name);
         // From here on Tag holds the form's Name rather than its designer value.
         this.Tag = this.Name;
         // The parameterless constructor always opens in the same state as an existing client:
         // BloquearControles(true) with BloqueaMenu(false).
         BloquearControles (true);
         BloqueaMenu (false);
      }
      /// <summary>
      /// Opens the form for a given client id and chooses the initial lock state by whether
      /// clsClientes.ExisteCliente finds that id.
      /// </summary>
      public drarolorMaestroClientes (string IdCliente)
      {
         InitializeComponent ();
         // Only this constructor calls AsignarEventosValidacion; the parameterless one does not.
         AsignarEventosValidacion ();
         General.ActualizarTagGrupoPermisos (this.Text, this.Tag.ToString (), this.Name);
         this.Tag = this.Name;
         // The id is written before the existence check, so the text box holds it in both
         // branches.
         txtIdCliente.Text = IdCliente;
         if (clsClientes.ExisteCliente (IdCliente))
         {
            txtIdCliente.Text = IdCliente;
            BloqueaMenu (false);
            BloquearControles (true);
         }
         else
         {
            // Unknown id: the reverse pair of calls to the existing-client branch, so the form
            // starts ready to enter a new record under the id already in txtIdCliente.
            BloqueaMenu (true);
            BloquearControles (false);
            // A new client starts with its status switch on.
            tgEstado.EditValue = true;
            txtRazonSocial.Focus ();
         }
      }

      /// <summary>
      /// Load runs after the constructor, so the lock state is already set when lookups are bound
      /// and CargarCliente runs. The steps depend on each other, and any exception skips the rest,
      /// including CargarCliente.
      /// </summary>
      private void drarolorMaestroClientes_Load (object sender, EventArgs e)
      {
         try
         {
            // "INMO" only changes the caption; every other value, including null, hides the
            // owner/supplier label, both supplier text boxes and the refresh button.
            switch (drarolorLogin.Tipo_TPV)
            {
               case "INMO":
                  this.Text = "Maestro de inquilinos";

                  break;
               default:
                  lblPropietario.Visible = false;
                  txtIdProveedor.Visible = false;
                  txtNombreProveedor.Visible = false;
                  btnActualizarProveedor.Visible = false;
                  break;
            }

            // Only the exact string "1" shows these two controls; any other value leaves the
            // visibility they had from the designer.
            if (clsConfiguracion.SeleccionarValor("nuevafacturacionmig") == "1")
            {
               txtPrecioTransmision.Visible = true;
               labelControl45.Visible = true;
            }
            //Paises
            cmbIdPais.Properties.DataSource = clsPaises.Seleccionar();
            cmbIdPais.Properties.ValueMember = "IdPais";
            cmbIdPais.Properties.DisplayMember = "Pais";
            // PopulateViewColumns builds the popup grid columns from the data source; the
            // Columns["..."] lookups further down depend on it having run first.
            cmbIdPais.Properties.PopulateViewColumns();
            // Fixed default country code. It must be set before the next step, because the
            // department query reads cmbIdPais.EditValue.
            cmbIdPais.EditValue = "169";
            //Departamentos
            cmbDepartamento.Properties.DataSource = clsDepartamentos.SeleccionarIdPais(cmbIdPais.EditValue.ToString());
            cmbDepartamento.Properties.ValueMember = "IdDepartamento";
            cmbDepartamento.Properties.DisplayMember = "Departamento";
            cmbDepartamento.Properties.PopulateViewColumns();
            // Column access by name assumes the returned table has an "Estado" column; a missing
            // one raises an exception that ends Load in the catch block.
            cmbDepartamento.Properties.View.Columns["Estado"].Visible = false;
            // Fixed default department code; the city query on the next block reads it.
            cmbDepartamento.EditValue = "05";
            //Ciudades
            cmbIdCiudad.Properties.DataSource = clsCiudades.SeleccionarIdDepartamento(cmbDepartamento.EditValue.ToString());
            cmbIdCiudad.Properties.ValueMember = "IdCiudad";
            cmbIdCiudad.Properties.DisplayMember = "Ciudad";
            cmbIdCiudad.Properties.PopulateViewColumns();
            cmbIdCiudad.Properties.View.Columns["Estado"].Visible = false;
            // Fixed default city code within the department set just before.
            cmbIdCiudad.EditValue = "001";
            //Tipo documento
            cmbIdTipoDocumento.DataSource = clsTipoDocumento.Seleccionar();
            cmbIdTipoDocumento.ValueMember = "IdTipoTercero";
            cmbIdTipoDocumento.DisplayMember = "Descripcion";
            // SelectedIndex = -1 leaves the document type blank after binding instead of
            // preselecting the first row.
            cmbIdTipoDocumento.SelectedIndex = -1;
            //Tipo persona
            cmbIdTipoPersona.DataSource = clsTipoPersonas.Seleccionar();
            cmbIdTipoPersona.ValueMember = "Codigo";
            cmbIdTipoPersona.DisplayMember = "Significado";
            cmbIdTipoPersona.SelectedIndex = -1;
            //Actividades económicas
            cmbIdActivdadEconomica.Properties.DataSource = clsActividadEconomicas.Seleccionar();
            cmbIdActivdadEconomica.Properties.ValueMember = "IdActividadEconomica";
            cmbIdActivdadEconomica.Properties.DisplayMember = "Descripcion";
            cmbIdActivdadEconomica.Properties.PopulateViewColumns();
            // Captions and widths refer to the columns created by PopulateViewColumns, so these
            // names must match the column names returned by clsActividadEconomicas.Seleccionar.
            cmbIdActivdadEconomica.Properties.View.Columns["IdActividadEconomica"].Caption = "Id";
            cmbIdActivdadEconomica.Properties.View.Columns["IdActividadEconomica"].Width = 35;
            cmbIdActivdadEconomica.Properties.View.Columns["Descripcion"].Width = 130;
            cmbIdActivdadEconomica.Properties.View.Columns["TarifaPorcentual"].Width = 40;
            // Starts with no economic activity chosen.
            cmbIdActivdadEconomica.EditValue = null;
            //Vendedores
            cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
            cmbIdVendedor.ValueMember = "Documento";
            cmbIdVendedor.DisplayMember = "Nombres";
            cmbIdVendedor.SelectedIndex = -1;
            //Contratos
            lstcontratos.DataSource = clsContratos.SeleccionarXNit("**NINGUNO**");
            lstcontratos.ValueMember = "Numero";
            lstcontratos.DisplayMember = "Descripcion";
            //Cargar sucursales
            grdSucursales.DataSource = clsSucursales.SeleccionarTodos("");
            vwSucursales.Columns["IdCliente"].Visible = false; if (vwSucursales.Columns.Contains(vwSucursales.Columns["ID"])) vwSucursales.Columns["ID"].Visible = false;
            vwSucursales.Columns["Codigo"].Width = 50;
            vwSucursales.Columns["Estado"].Width = 50;
            List<string> camposDptos = new List<string>();
            // Built from clsDepartamentos.Seleccionar() rather than the country-filtered call
            // above, so branch rows are not tied to the header's department choice; the field list
            // passed in is empty.
            AccRepositoryItemLookUpEdit repItemBusqDptos = new AccRepositoryItemLookUpEdit(clsDepartamentos.Seleccionar(), "IdDepartamento", camposDptos);
            repItemBusqDptos.ValueMember = "IdDepartamento";
            repItemBusqDptos.DisplayMember = "Departamento";
            // The cell stores IdDepartamento and shows the department name through this editor.
            vwSucursales.Columns["IdDepartamento"].ColumnEdit = repItemBusqDptos;
            List<string> camposCiudades = new List<string>();
            // Same pattern for cities: the full clsCiudades.Seleccionar() result, keyed by
            // IdCiudad, shown as the city name.
            AccRepositoryItemLookUpEdit repItemBusqCiudades = new AccRepositoryItemLookUpEdit(clsCiudades.Seleccionar(), "IdCiudad", camposCiudades);
            repItemBusqCiudades.ValueMember = "IdCiudad";
            repItemBusqCiudades.DisplayMember = "Ciudad";
            vwSucursales.Columns["IdCiudad"].ColumnEdit = repItemBusqCiudades;
            //Cargar Congeladores
            grdCongeladores.DataSource = clsClientes.SeleccionarCongeladores("");
            vwCongeladores.Columns["nit"].Visible = false;
            vwCongeladores.Columns["nit"].OptionsColumn.AllowEdit = false;
            vwCongeladores.Columns["tamaño"].DisplayFormat.FormatType = FormatType.Numeric;
            // "c0" shows the size as currency with no decimals in the current culture, so a value
            // of 1500.4 shows as 1,500 with the culture's currency symbol.
            vwCongeladores.Columns["tamaño"].DisplayFormat.FormatString = "c0";
            RepositoryItemGridLookUpEdit repItemCboTipoCongelador = new RepositoryItemGridLookUpEdit();
            // In-memory list of freezer types: "tipo" is the value stored in the grid and
            // "descripcion" is the text shown. The third row stores "CUPULA" but displays
            // "CÚPULA".
            System.Data.DataTable dtTipoCongeladores = new System.Data.DataTable();
            dtTipoCongeladores.Columns.Add("tipo", typeof(System.String));
            dtTipoCongeladores.Columns.Add("descripcion", typeof(System.String));
            dtTipoCongeladores.Rows.Add("HORIZONTAL", "HORIZONTAL");
            dtTipoCongeladores.Rows.Add("VERTICAL", "VERTICAL");
            dtTipoCongeladores.Rows.Add("CUPULA", "CÚPULA");
            repItemCboTipoCongelador.DataSource = dtTipoCongeladores;
            repItemCboTipoCongelador.ValueMember = "tipo";
            repItemCboTipoCongelador.DisplayMember = "descripcion";
            // StartsWith filtering, together with TextEditStyles.Standard (typing allowed) and
            // ImmediatePopup, opens the list as soon as the user types and narrows it by prefix;
            // typing "V" leaves only VERTICAL.
            repItemCboTipoCongelador.PopupFilterMode = PopupFilterMode.StartsWith;
            repItemCboTipoCongelador.TextEditStyle = TextEditStyles.Standard;
            repItemCboTipoCongelador.ImmediatePopup = true;

            vwCongeladores.Columns["tipo"].ColumnEdit = repItemCboTipoCongelador;


            //Precios
            object[] vals = { 1, 2, 3,4 };
            string[] texts = { "Lista de Precio 1", "Lista de Precio 2", "Lista de Precio 3", "Lista de Precio 4"
            };
            for (int i = 0; i < vals.Length; i++)
            {
               rdgListaPrecio.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(vals[i], texts[i]));
            }
            // The boxed int 1 matches the first item's value, so "Lista de Precio 1" is selected
            // by default.
            rdgListaPrecio.EditValue = 1;
            // Both dates default to now; they keep that value unless later code replaces it.
            dtmFechaNacimiento.DateTime = DateTime.Now;
            dtmFechaCreacion.DateTime = DateTime.Now;
            //Cargar del cliente
            CargarCliente ();
            // The web-access tab is hidden after CargarCliente, whatever that call did.
            xtpWeb.PageVisible = false;

            // Default range for the export popup: both ends set to now.
            dtmfechafin.DateTime = DateTime.Now;
            dtmfechainicio.DateTime = DateTime.Now;
         }
         catch (Exception ex)
         {
            // Shows the exception in a modal frmErrores owned by this form and disposes it once
            // closed; the form itself stays open with whatever steps had finished before the
            // failure.
            frmErrores Frm = new frmErrores (ex);
            Frm.BringToFront ();
            Frm.ShowDialog (this);
            Frm.Dispose ();
         }

      }

   }
}
