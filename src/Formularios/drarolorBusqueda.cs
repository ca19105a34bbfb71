/*
 * Runs a reusable lookup dialog. The string passed to a constructor picks which data-layer query
 * fills the grid, how the columns are sized, captioned and formatted, and which master form F9 or
 * the Hoja de vida button opens for the focused row. Loading the form runs a first search. After
 * that, Enter in the search box, the Buscar button, the Servicio check and the Todas/Con Saldo
 * radio group each rerun EjecutarQuery, which clears the grid before binding new results.
 * Accepting a row fills the two public selection properties and closes the form, so a caller reads
 * them after the dialog returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Configuration;

using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

namespace SELRAZO.Formularios
{
    public partial class drarolorBusqueda : Form
    {
        #region Variable

        /// <summary>
        /// The grid's own DataRow that was focused when a row was accepted. It is null until
        /// AceptarRegistro finds a focused row, and also when AceptarRegistro runs with no focused
        /// row. Callers must check for null after the dialog closes, because closing by Salir or
        /// Escape never sets it.
        /// </summary>
        public DataRow drRegistroSeleccionado { get; private set; }
        /// <summary>
        /// A one-row table with the same columns as the grid's table, holding a copy of the
        /// accepted row's values. It stays null until AceptarRegistro first runs. It is an empty
        /// table with no columns when AceptarRegistro finds no focused row.
        /// </summary>
        public DataTable drRegistrosSeleccionados { get; private set; }

        /// <summary>
        /// Selects the query branch in EjecutarQuery, the caption override on load and the F9
        /// target form. Every comparison lowercases it first, so "Clientes" and "clientes" behave
        /// the same. A value that matches no case leaves the grid empty, and no error is raised.
        /// </summary>
        string Formulario = "";
        /// <summary>
        /// Extra key passed to the queries for referenciacompuestos, devolucionfacturasclientes,
        /// cambiosfacturasclientes, cotizacionclientesenfacturas, ordencompraproveedor and
        /// devolucioncompras. It stays empty when the two-argument constructor is used.
        /// </summary>
        string IdCodigo = "";
        /// <summary>
        /// Set only by the four-argument constructor and read only by the referenciafacturacion
        /// and referenciafacturacionbodega query.
        /// </summary>
        string gIdBodega = "";
        string conftipocosto = "U";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for lookups that need only the kind of search and a window caption.
        /// InitializeComponent must run first, because the visibility changes below act on controls
        /// that it creates.
        /// </summary>
        public drarolorBusqueda(string strFormulario, string CaptionFormulario)
        {
            InitializeComponent();
            Formulario = strFormulario;
            this.Text = CaptionFormulario;

            // Only inventarioinsumos, entradasinventario and referenciafacturacionbodega keep the
            // Servicio check and the filter radio group visible. For other values the hidden
            // controls keep their start state: Servicio unchecked and the filter at its initial
            // value 0. EjecutarQuery still reads both, so referenciafacturacion opened through
            // this constructor runs the unchecked branch with filter "0" and an empty bodega.
            if (Formulario.ToLower() != "inventarioinsumos" && Formulario.ToLower() != "entradasinventario" && 
                Formulario.ToLower() != "referenciafacturacionbodega")
            {
                rdgFiltro.Visible = false;
                chkServicio.Visible = false;
            }
        }

        /// <summary>
        /// Same as the two-argument form, but also stores a key for queries that are scoped to one
        /// client, supplier or record.
        /// </summary>
        public drarolorBusqueda(string strFormulario, string CaptionFormulario, string strCodigo)
        {
            InitializeComponent();
            Formulario = strFormulario;
            this.Text = CaptionFormulario;
            IdCodigo = strCodigo;

            // This overload keeps the filter controls only for inventarioinsumos and
            // referenciafacturacionbodega, so entradasinventario loses them here even though the
            // two-argument constructor shows them.
            if (Formulario.ToLower() != "inventarioinsumos" && Formulario.ToLower() != "referenciafacturacionbodega")
            {
                rdgFiltro.Visible = false;
                chkServicio.Visible = false;
            }
        }

        /// <summary>
        /// Adds the bodega that the referenciafacturacion queries receive as their last argument,
        /// on top of the key kept by the three-argument form.
        /// </summary>
        public drarolorBusqueda(string strFormulario, string CaptionFormulario, string strCodigo, string strBodega)
        {
            InitializeComponent();
            Formulario = strFormulario;
            this.Text = CaptionFormulario;
            IdCodigo = strCodigo;
            gIdBodega = strBodega;

            // Here referenciafacturacion also keeps the Servicio check and the filter radio group.
            // The other two overloads hide them for that value.
            if (Formulario.ToLower() != "referenciafacturacion" && Formulario.ToLower() != "referenciafacturacionbodega" && Formulario.ToLower() != "inventarioinsumos")
            {
                rdgFiltro.Visible = false;
                chkServicio.Visible = false;
            }
        }

        #endregion

        #region Funciones

        /// <summary>
        /// Load handler. It adjusts the caption for a few kinds of search, stops the mouse wheel
        /// from changing the filter, and runs the first search so the grid is already filled when
        /// the user sees the form.
        /// </summary>
        private void drarolorBusquedaP_Load(object sender, EventArgs e)
        {
            try
            {
                // Only clientes and proveedores can change the caption here. Every other kind
                // keeps the caption passed to the constructor.
                switch (Formulario.ToLower())
                {
                    case "clientes":
                        // Only when drarolorLogin.Tipo_TPV is exactly "INMO" does the caption
                        // change. Any other value, including a different case, leaves the
                        // constructor's caption untouched.
                        switch (drarolorLogin.Tipo_TPV)
                        {
                            case "INMO":
                                this.Text = "Buscar inquilino";
                                break;
                        }
                        break;
                    case "proveedores":
                        switch (drarolorLogin.Tipo_TPV)
                        {
                            case "INMO":
                                this.Text = "Buscar propietario";
                                break;
                        }
                        break;
                }

                // Without this hook, scrolling over the radio group could switch between Todas and
                // Con Saldo, and each switch reruns the full query through
                // rdgFiltro_SelectedIndexChanged.
                rdgFiltro.MouseWheel += new MouseEventHandler(rdgFiltro_MouseWheel);
                // Goes through btnBuscar_Click, so the initial load focuses the search box and
                // runs EjecutarQuery with the empty search text and the default filter value.
                btnBuscar.PerformClick();
            }
            catch (Exception ex)
            {
                // The error form opens modally with this form as owner and is disposed once the
                // user closes it. The lookup form itself stays open.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Marks the wheel event as handled, so the radio group does not act on it. This relies on
        /// the event arguments being a HandledMouseEventArgs, otherwise the cast throws.
        /// </summary>
        private void rdgFiltro_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Rebinds the grid for the current Formulario, search text, Servicio check and filter
        /// value. Each case calls one data-layer method and then adjusts columns by name, so every
        /// name used must exist in the returned table; otherwise the column access fails and the
        /// catch block reports the error. The search box gets the focus back at the end.
        /// </summary>
        private void EjecutarQuery()
        {
            try
            {
                string empresa = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                string ibbodega = System.Configuration.ConfigurationManager.AppSettings["idbodega"];

                // Dropping the old data source and columns first lets the grid build a fresh
                // column set from the new result. Otherwise columns from a previous query shape,
                // such as Saldo or lote, could linger next to the new ones.
                grdResultado.DataSource = null; vwResultado.Columns.Clear();

                // One case per kind of lookup. Kinds with no case here leave the grid empty after
                // the clear above.
                switch (Formulario.ToLower())
                {
                    // Inventory lookup with three layouts: service items when Servicio is checked,
                    // and otherwise one layout for each filter value.
                    case "inventarioinsumos":
                        // With Servicio checked, the layout ignores the filter value, though the
                        // value is still passed to the query. No Saldo column is configured in
                        // this layout.
                        if (chkServicio.Checked)
                        {
                            // PrecioVenta1 to PrecioVenta4 are shown with the "c2" format, that
                            // is, as currency with two decimals: 1500 shows as 1,500.00 with the
                            // current culture's currency symbol and separators.
                            grdResultado.DataSource = clsReferencias.ConsultaInventarioInsumos(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtBusqueda.Text);
                            vwResultado.Columns["Modelo"].Visible = false;
                            vwResultado.Columns["IdReferencia"].Width = 100;
                            vwResultado.Columns["Referencia"].Width = 200;
                            vwResultado.Columns["Modelo"].Width = 200;
                            vwResultado.Columns["Homologacion"].Width = 90;
                            vwResultado.Columns["PrecioVenta1"].Width = 80;
                            vwResultado.Columns["PrecioVenta2"].Width = 80;
                            vwResultado.Columns["PrecioVenta3"].Width = 80;
                            vwResultado.Columns["PrecioVenta4"].Width = 80;
                            vwResultado.Columns["Ubicacion"].Width = 60;
                            vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                            vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                            vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                            vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                        }
                        else
                        {
                            // The filter value comes from the radio group, whose items hold 1 for
                            // Todas and 0 for Con Saldo. ToString turns the boxed value into "1"
                            // or "0", so any other value matches no case and leaves the grid bound
                            // without column adjustments.
                            switch (rdgFiltro.EditValue.ToString())
                            {
                                case "0":
                                grdResultado.DataSource = clsReferencias.ConsultaInventarioInsumos(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtBusqueda.Text);
                                // Con Saldo layout. PopulateColumns rebuilds the column set from
                                // the bound data before the settings below. Only PrecioVenta1
                                // stays visible, next to Bodega and Saldo.
                                this.vwResultado.PopulateColumns(); vwResultado.Columns["Modelo"].Visible = false;
                                vwResultado.Columns["Grupo"].Visible = false;
                                vwResultado.Columns["PrecioVenta2"].Visible = false; vwResultado.Columns["PrecioVenta3"].Visible = false; vwResultado.Columns["PrecioVenta4"].Visible = false;
                                vwResultado.Columns["IdReferencia"].Width = 100; vwResultado.Columns["Referencia"].Width = 180; vwResultado.Columns["Modelo"].Width = 150;
                                vwResultado.Columns["PrecioVenta1"].Width = 80; vwResultado.Columns["Ubicacion"].Width = 80; vwResultado.Columns["Bodega"].Width = 80; vwResultado.Columns["Saldo"].Width = 70;
                                vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                                // Saldo gets a numeric mask whose decimals follow
                                // drarolorLogin.NumDecimalInventario. With 3 the mask is "c3", so 12.5
                                // shows as a currency amount with three decimals.
                                // UseMaskAsDisplayFormat makes the mask drive display, which
                                // matters because the view is not editable.
                                RepositoryItemTextEdit txtedit = new RepositoryItemTextEdit();
                                txtedit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                                txtedit.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                                txtedit.Mask.UseMaskAsDisplayFormat = true;
                                vwResultado.Columns["Saldo"].ColumnEdit = txtedit;
                                // Hides stock balances from users for whom
                                // clsUsuario.ocultarsaldoinventario returns true for their id. The
                                // column is still bound, so AceptarRegistro still copies Saldo
                                // into the selected row.
                                if(clsUsuario.ocultarsaldoinventario(drarolorLogin.IdUsuario)) vwResultado.Columns["Saldo"].Visible = false;
                                break;
                                case "1":
                                // Todas layout. It shows all four sale prices and does not
                                // configure Saldo or Bodega.
                                grdResultado.DataSource = clsReferencias.ConsultaInventarioInsumos(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtBusqueda.Text);
                                vwResultado.Columns["Modelo"].Visible = false;
                                vwResultado.Columns["IdReferencia"].Width = 100; vwResultado.Columns["Referencia"].Width = 180; vwResultado.Columns["Modelo"].Width = 210;
                                vwResultado.Columns["PrecioVenta1"].Width = 80; vwResultado.Columns["PrecioVenta2"].Width = 80; vwResultado.Columns["PrecioVenta3"].Width = 80; vwResultado.Columns["PrecioVenta4"].Width = 80;
                                vwResultado.Columns["Ubicacion"].Width = 80;
                                vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                                break;
                            }
                        }
                        break;
                    // Both invoice-reference kinds share one layout. They differ only in which
                    // constructors keep their filter controls visible. gIdBodega is passed on as
                    // given, so it is empty unless the four-argument constructor was used.
                    case "referenciafacturacion":
                    case "referenciafacturacionbodega":
                        if (chkServicio.Checked)
                        {
                            // Same service-item layout as in the inventarioinsumos case, but the
                            // data comes from ConsultaInventario with the bodega.
                            grdResultado.DataSource = clsReferencias.ConsultaInventario(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtBusqueda.Text, gIdBodega);
                            vwResultado.Columns["Modelo"].Visible = false;
                            vwResultado.Columns["IdReferencia"].Width = 100;
                            vwResultado.Columns["Referencia"].Width = 200;
                            vwResultado.Columns["Modelo"].Width = 200;
                            vwResultado.Columns["Homologacion"].Width = 90;
                            vwResultado.Columns["PrecioVenta1"].Width = 80;
                            vwResultado.Columns["PrecioVenta2"].Width = 80;
                            vwResultado.Columns["PrecioVenta3"].Width = 80;
                            vwResultado.Columns["PrecioVenta4"].Width = 80;
                            vwResultado.Columns["Ubicacion"].Width = 60;
                            vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                            vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                            vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                            vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                        }
                        else
                        {
                            switch (rdgFiltro.EditValue.ToString())
                            {
                                case "0":
                                // Con Saldo layout for invoice references. Unlike the
                                // inventarioinsumos version, it leaves Grupo visible, and it can
                                // also hide the lote column.
                                grdResultado.DataSource = clsReferencias.ConsultaInventario(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtBusqueda.Text, gIdBodega);
                                this.vwResultado.PopulateColumns(); vwResultado.Columns["Modelo"].Visible = false;
                                vwResultado.Columns["PrecioVenta2"].Visible = false; vwResultado.Columns["PrecioVenta3"].Visible = false; vwResultado.Columns["PrecioVenta4"].Visible = false;
                                vwResultado.Columns["IdReferencia"].Width = 100; vwResultado.Columns["Referencia"].Width = 180; vwResultado.Columns["Modelo"].Width = 150;
                                vwResultado.Columns["PrecioVenta1"].Width = 80; vwResultado.Columns["Ubicacion"].Width = 80; vwResultado.Columns["Bodega"].Width = 80; vwResultado.Columns["Saldo"].Width = 70;
                                vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                                RepositoryItemTextEdit txtedit = new RepositoryItemTextEdit();
                                txtedit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                                txtedit.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                                txtedit.Mask.UseMaskAsDisplayFormat = true;
                                vwResultado.Columns["Saldo"].ColumnEdit = txtedit;
                                // Same per-user rule as in the inventory case: the Saldo column is
                                // hidden, but its values still travel with the accepted row.
                                if (clsUsuario.ocultarsaldoinventario(drarolorLogin.IdUsuario)) vwResultado.Columns["Saldo"].Visible = false;
                                // When lots are not managed, that is, when
                                // drarolorLogin.ManejaLotes is exactly "NO", the lote column is
                                // hidden and cannot be edited. Any other value leaves it visible.
                                if (drarolorLogin.ManejaLotes == "NO")
                                { vwResultado.Columns["lote"].Visible = false; vwResultado.Columns["lote"].OptionsColumn.AllowEdit = false; }
                                break;
                                case "1":
                                // Todas layout for invoice references. It shows all four prices
                                // and has no Saldo mask or lote handling.
                                grdResultado.DataSource = clsReferencias.ConsultaInventario(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtBusqueda.Text, gIdBodega);
                                vwResultado.Columns["Modelo"].Visible = false;
                                vwResultado.Columns["IdReferencia"].Width = 100; vwResultado.Columns["Referencia"].Width = 180; vwResultado.Columns["Modelo"].Width = 210;
                                vwResultado.Columns["PrecioVenta1"].Width = 80; vwResultado.Columns["PrecioVenta2"].Width = 80; vwResultado.Columns["PrecioVenta3"].Width = 80; vwResultado.Columns["PrecioVenta4"].Width = 80;
                                vwResultado.Columns["Ubicacion"].Width = 80;
                                vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                                vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                                break;
                            }
                        }
                        break;
                    // Point-of-sale lookup. It uses only the search text, so the Servicio check
                    // and the filter have no effect here.
                    case "referenciafacturaciontpv":
                        grdResultado.DataSource = clsReferencias.ConsultaInventarioTPV(txtBusqueda.Text);
                        vwResultado.Columns["Modelo"].Visible = false;
                        vwResultado.Columns["IdReferencia"].Width = 100; vwResultado.Columns["Referencia"].Width = 180; vwResultado.Columns["Modelo"].Width = 210;
                        vwResultado.Columns["PrecioVenta1"].Width = 80; vwResultado.Columns["PrecioVenta2"].Width = 80; vwResultado.Columns["PrecioVenta3"].Width = 80; vwResultado.Columns["PrecioVenta4"].Width = 80;
                        vwResultado.Columns["Ubicacion"].Width = 80;
                        vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                        vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                        vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                        vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                        vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                        break;
                    // Clients search by text. The numerointerno column gets a readable caption,
                    // while the other columns keep the names the query returns.
                    case "clientes":
                        grdResultado.DataSource = clsClientes.ConsultarCliente(txtBusqueda.Text);

                        vwResultado.Columns["IdCliente"].Width = 100; vwResultado.Columns["Nombres"].Width = 200; vwResultado.Columns["Telefono"].Width = 70; vwResultado.Columns["Celular"].Width = 70;
                        vwResultado.Columns["Direccion"].Width = 150; vwResultado.Columns["Estado"].Width = 50;
                        // The caption replaces only the header text. Code that reads the accepted
                        // row must still use the column name numerointerno.
                        vwResultado.Columns["numerointerno"].Width = 60; vwResultado.Columns["numerointerno"].Caption = "Num Interno";
                        break;
                    case "proveedores":
                        grdResultado.DataSource = clsProveedores.ConsultarProveedor(txtBusqueda.Text);

                        vwResultado.Columns["Nit"].Width = 100; vwResultado.Columns["RazonSocial"].Width = 200; vwResultado.Columns["Direccion"].Width = 150;
                        vwResultado.Columns["Telefono1"].Width = 100; vwResultado.Columns["Estado"].Width = 50;
                        break;
                    // Vehicle lookup. Columns arrive with lowercase names, so each gets a header
                    // caption. The accepted row keeps the lowercase names such as placa and
                    // idcliente.
                    case "vehiculos":
                        grdResultado.DataSource = clsVehiculos.ConsultarVehiculo(txtBusqueda.Text);
                        vwResultado.Columns["placa"].Width = 90; vwResultado.Columns["placa"].Caption = "Placa";
                        vwResultado.Columns["idcliente"].Width = 100; vwResultado.Columns["idcliente"].Caption = "Doc. Cliente";
                        vwResultado.Columns["modelo"].Width = 150; vwResultado.Columns["modelo"].Caption = "Tipo Vehículo";
                        vwResultado.Columns["conductor"].Width = 200; vwResultado.Columns["conductor"].Caption = "Conductor";
                        vwResultado.Columns["chasis"].Width = 80; vwResultado.Columns["chasis"].Caption = "Chasis";
                        vwResultado.Columns["motor"].Width = 80; vwResultado.Columns["motor"].Caption = "Motor";
                        break;
                    // Component lookup scoped by IdCodigo. The Referencia column is shown under
                    // the header Descripcion, but the accepted row keeps Referencia as its name.
                    case "referenciacompuestos":
                        grdResultado.DataSource = clsReferencias.ConsultarReferenciaCompuestoInsumo(txtBusqueda.Text, IdCodigo);

                        vwResultado.Columns["IdReferencia"].Width = 110; vwResultado.Columns["Referencia"].Width = 200; vwResultado.Columns["Referencia"].Caption = "Descripcion"; vwResultado.Columns["Grupo"].Width = 100; vwResultado.Columns["IdUnidad"].Width = 100; vwResultado.Columns["Costo"].Width = 80; vwResultado.Columns["PrecioVenta1"].Width = 100; vwResultado.Columns["ReferenciaProveedor"].Width = 150;
                        break;
                    case "referenciasarticulos":
                        grdResultado.DataSource = clsReferencias.ConsultarReferenciasArticulos(txtBusqueda.Text);

                        vwResultado.Columns["IdReferencia"].Width = 200; vwResultado.Columns["Referencia"].Width = 400; vwResultado.Columns["Referencia"].Caption = "Descripcion"; vwResultado.Columns["Estado"].Width = 70;
                        break;
                    case "referenciasprocesos":
                        grdResultado.DataSource = clsReferencias.SeleccionarReferenciasProcesos(txtBusqueda.Text);

                        vwResultado.Columns["IdReferencia"].Width = 200; vwResultado.Columns["Referencia"].Width = 400; vwResultado.Columns["Referencia"].Caption = "Descripcion"; vwResultado.Columns["Estado"].Width = 70;
                        break;
                    case "referenciaproduccioncompuesto":
                        grdResultado.DataSource = clsReferencias.ConsultarReferenciaProduccionCompuesto(txtBusqueda.Text);

                        vwResultado.Columns["IdCompuesto"].Width = 110; vwResultado.Columns["Referencia"].Width = 200; vwResultado.Columns["Referencia"].Caption = "Descripcion"; vwResultado.Columns["IdGrupo"].Width = 100; vwResultado.Columns["IdUnidad"].Width = 100; vwResultado.Columns["Costo"].Width = 80; vwResultado.Columns["PrecioVenta1"].Width = 100; vwResultado.Columns["ReferenciaProveedor"].Width = 150; vwResultado.Columns["Estado"].Width = 60;
                        break;
                    // Invoices open for return, filtered by search text and by IdCodigo.
                    case "devolucionfacturasclientes":
                        grdResultado.DataSource = clsDevolucion.ConsultarFacturas(txtBusqueda.Text, IdCodigo);

                        vwResultado.Columns["Numero"].Width = 140; vwResultado.Columns["Nit"].Width = 110; vwResultado.Columns["Nombres"].Width = 300; vwResultado.Columns["IdBodega"].Width = 120; vwResultado.Columns["Fecha"].Width = 100;
                        break;
                    case "devolucionesfacturas":
                        grdResultado.DataSource = clsDevolucion.ConsultarDevoluciones(txtBusqueda.Text);

                        vwResultado.Columns["Numero"].Width = 140; vwResultado.Columns["Factura"].Width = 120; vwResultado.Columns["Nit"].Width = 110; vwResultado.Columns["Nombres"].Width = 300; vwResultado.Columns["Fecha"].Width = 100;
                        break;
                    case "cambiosfacturas":
                        grdResultado.DataSource = clsCambiosFacturas.ConsultarCambios(txtBusqueda.Text);

                        vwResultado.Columns["Numero"].Width = 140; vwResultado.Columns["Factura"].Width = 120; vwResultado.Columns["Nit"].Width = 110; vwResultado.Columns["Nombres"].Width = 300; vwResultado.Columns["Fecha"].Width = 100;
                        break;
                    case "cambiosfacturasclientes":
                        grdResultado.DataSource = clsCambiosFacturas.ConsultarFacturas(txtBusqueda.Text, IdCodigo);

                        vwResultado.Columns["Numero"].Width = 140; vwResultado.Columns["Nombres"].Width = 250; vwResultado.Columns["IdBodega"].Width = 80; vwResultado.Columns["Fecha"].Width = 90; vwResultado.Columns["Nit"].Width = 110;
                        break;
                    case "cotizacionclientesenfacturas":
                        grdResultado.DataSource = clsCotizaciones.ConsultarCotizaciones(txtBusqueda.Text, IdCodigo);

                        vwResultado.Columns["Numero"].Width = 140; vwResultado.Columns["Mes"].Width = 60; vwResultado.Columns["Nombres"].Width = 230; vwResultado.Columns["Fecha"].Width = 90; vwResultado.Columns["Nit"].Width = 110; vwResultado.Columns["Vendedor"].Width = 110; vwResultado.Columns["Observaciones"].Width = 200; vwResultado.Columns["IdCentroCosto"].Width = 110;
                        vwResultado.Columns["ValorTotal"].Width = 110; vwResultado.Columns["ValorTotal"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; vwResultado.Columns["ValorTotal"].DisplayFormat.FormatString = "c2";
                        break;
                    // Purchase orders are fetched by IdCodigo alone. The search text is not
                    // passed, so typing and pressing Enter returns the same rows.
                    case "ordencompraproveedor":
                        grdResultado.DataSource = clsOrdenesCompra.ConsultarOrdenCompras(IdCodigo);

                        vwResultado.Columns["Numero"].Width = 90; vwResultado.Columns["Mes"].Width = 60; vwResultado.Columns["FechaCreacion"].Width = 90; 
                        vwResultado.Columns["Nit"].Width = 90; vwResultado.Columns["Proveedor"].Width = 180; vwResultado.Columns["Observaciones"].Width = 200; 
                        vwResultado.Columns["OrdenCompletada"].Width = 110; vwResultado.Columns["Bodega"].Width = 120;
                        break;
                    case "devolucioncompras":
                        grdResultado.DataSource = clsDevolucionCompras.ConsultarCompras(txtBusqueda.Text, IdCodigo);

                        vwResultado.Columns["Numero"].Width = 90; vwResultado.Columns["Factura"].Width = 90; vwResultado.Columns["Mes"].Width = 60; 
                        vwResultado.Columns["Fecha"].Width = 90; vwResultado.Columns["Nit"].Width = 90; vwResultado.Columns["Proveedor"].Width = 180; 
                        vwResultado.Columns["Observaciones"].Width = 200; vwResultado.Columns["Bodega"].Width = 120; 
                        break;
                    case "clienteproveedor":
                        grdResultado.DataSource = clsClientes.ConsultarClienteProveedor(txtBusqueda.Text);

                        vwResultado.Columns["Nit"].Width = 100; vwResultado.Columns["RazonSocial"].Width = 200; vwResultado.Columns["Telefono"].Width = 70; vwResultado.Columns["celular"].Width = 70; vwResultado.Columns["Direccion"].Width = 150; 
                        break;
                    case "grupos":
                        grdResultado.DataSource = clsGrupos.ConsultarGrupos(txtBusqueda.Text);
                        vwResultado.Columns["IdGrupo"].Width = 100; vwResultado.Columns["Grupo"].Width = 200; 
                        break;
                }
                // Also runs when no case matched, so the search box keeps the focus even though
                // the grid is empty.
                txtBusqueda.Focus();
            }
            catch (Exception ex)
            {
                // Query failures, including a column name missing from the result, end up here.
                // The grid may then be left partly configured or empty.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Keys in the search box. Here Enter searches instead of accepting, and F10 accepts the
        /// focused grid row. The F9 list in this handler includes facturacionpos but not
        /// inventarioinsumos or referenciafacturaciontpv, unlike the other two key handlers. This
        /// handler has no try block, so its exceptions are not routed to frmErrores.
        /// </summary>
        private void txtBusqueda_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F2: txtBusqueda.Focus(); break;
                // Reruns the query with the current text. The grid's focused row may change, so
                // the row F10 accepts is whatever the grid focuses after the rebind.
                case Keys.Enter: EjecutarQuery(); break;
                // Accepts without leaving the search box. If the grid has no focused row, nothing
                // is selected and the form stays open.
                case Keys.F10: AceptarRegistro(); break;
                case Keys.Escape: this.Close(); break;
                // Copies the text of the focused grid cell. The key is marked handled only when
                // that text is non-empty, so with an empty cell the text box still receives its
                // own Ctrl+C.
                case Keys.Control | Keys.C:
                    if (vwResultado.GetFocusedDisplayText() != "")
                    { Clipboard.SetText(vwResultado.GetFocusedDisplayText()); e.Handled = true; }
                    break;
                // Arrow keys move the focus into the grid only when it has rows. With an empty
                // result the focus stays in the search box.
                case Keys.Up:
                case Keys.Down:
                    if (vwResultado.RowCount > 0) vwResultado.Focus();
                    else txtBusqueda.Focus(); break;
                // Opens the master form for the focused row and then refreshes the results. Kinds
                // not listed here ignore F9.
                case Keys.F9:
                    switch (Formulario.ToLower())
                    {
                        case "referenciafacturacion":
                        case "facturacionpos":
                        case "referenciafacturacionbodega":
                            // FocusedRowHandle can point at no data row, for example when the
                            // result is empty, and then GetDataRow yields null and nothing opens.
                            DataRow drRegistroModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                            // The break leaves only the inner switch. Nothing else runs after it,
                            // so the effect is the same as doing nothing.
                            if (drRegistroModificar == null) break;
                            drarolorMaestroReferencias frmReferencias = new drarolorMaestroReferencias(drRegistroModificar["IdReferencia"].ToString());
                            // If the permission check fails, the form is disposed without being
                            // shown and the query does not rerun.
                            if (!General.ValidarPermisosFormulario(frmReferencias)) { frmReferencias.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                            // The dialog opens only when General.ValidaFormAbierto returns false.
                            // When it returns true, the new instance is not shown, but it is still
                            // disposed and the grid is still refreshed.
                            if (!General.ValidaFormAbierto(frmReferencias))
                            {
                                frmReferencias.StartPosition = FormStartPosition.CenterScreen;
                                frmReferencias.ShowDialog();
                            }
                            // Disposal happens after ShowDialog returns, so the master form is
                            // fully closed first.
                            frmReferencias.Dispose();
                            // The refresh shows edits made in the master form, and the grid is
                            // rebuilt with the current search text and filters.
                            EjecutarQuery();
                            break;
                        case "clientes":
                            DataRow drClienteModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                            if (drClienteModificar == null) break;
                            drarolorMaestroClientes frmClientes = new drarolorMaestroClientes(drClienteModificar["idCliente"].ToString());
                            if (!General.ValidarPermisosFormulario(frmClientes)) { frmClientes.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                            if (!General.ValidaFormAbierto(frmClientes))
                            {
                                frmClientes.StartPosition = FormStartPosition.CenterScreen;
                                frmClientes.ShowDialog();
                            }
                            frmClientes.Dispose();
                            EjecutarQuery();
                            break;
                        case "proveedores":
                            DataRow drProveedorModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                            if (drProveedorModificar == null) break;
                            drarolorMaestroProveedores frmProveedores = new drarolorMaestroProveedores(drProveedorModificar["nit"].ToString());
                            if (!General.ValidarPermisosFormulario(frmProveedores)) { frmProveedores.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                            if (!General.ValidaFormAbierto(frmProveedores))
                            {
                                frmProveedores.StartPosition = FormStartPosition.CenterScreen;
                                frmProveedores.ShowDialog();
                            }
                            frmProveedores.Dispose();
                            EjecutarQuery();
                            break;
                    }
                    break;
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e) { this.Close(); }

        /// <summary>
        /// Same path as F10 and double click: the focused row is copied out and the form closes.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            AceptarRegistro();
        }

        /// <summary>
        /// Captures the focused grid row for the caller and closes the form. The order matters:
        /// drRegistrosSeleccionados is reset first, so a failed accept never leaves the table from
        /// an earlier accept. When there is no focused row, both properties show nothing selected
        /// and the form stays open.
        /// </summary>
        private void AceptarRegistro()
        {
            // The reset gives callers a non-null, column-less table when no row is focused.
            drRegistrosSeleccionados = new DataTable();

            // drRegistroSeleccionado still belongs to the grid's table. Callers holding it see
            // later changes to that table, and the row also gets rebound if the form is shown
            // again.
            drRegistroSeleccionado = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
            // A null row means no data row is focused, for example on an empty result. Returning
            // here keeps the form open.
            if (drRegistroSeleccionado == null) return;
            // Clone copies only the columns, with no rows, so the new table has the same schema as
            // the query result, hidden columns like Saldo or lote included.
            drRegistrosSeleccionados = drRegistroSeleccionado.Table.Clone();
            // ItemArray copies the values, so the row in drRegistrosSeleccionados is detached from
            // the grid's data. For a row with values ("A1", "Tornillo", 1500), the new table holds
            // one row with exactly those three values.
            drRegistrosSeleccionados.Rows.Add(drRegistroSeleccionado.ItemArray);
            // Closing ends a modal ShowDialog, and the caller then reads the two properties.
            this.Close();
        }

        /// <summary>
        /// Form-level keys. Unlike in the search box, Enter accepts the focused row here. F9 covers
        /// the reference kinds, inventarioinsumos included, plus clients and suppliers.
        /// </summary>
        private void drarolorBusquedaP_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    // Enter and F10 both go to AceptarRegistro, so with no focused row nothing
                    // happens and the form stays open.
                    case Keys.Enter:
                    case Keys.F10:
                        AceptarRegistro();
                        break;
                    case Keys.F2:
                        txtBusqueda.Focus();
                        break;
                    case Keys.Escape:
                        this.Close();
                        break;
                    // Copies the focused cell text when there is any. The key is marked handled in
                    // both cases, so no other handler acts on Ctrl+C.
                    case Keys.Control | Keys.C:
                        if (!string.IsNullOrEmpty(vwResultado.GetFocusedDisplayText()))
                        {
                            Clipboard.SetText(vwResultado.GetFocusedDisplayText());
                            Clipboard.SetText(vwResultado.GetFocusedDisplayText());
                        }
                        e.Handled = true;
                        break;
                    case Keys.Up:
                    case Keys.Down:
                        if (vwResultado.RowCount > 0) vwResultado.Focus();
                        else txtBusqueda.Focus(); break;
                    // Same open-then-refresh sequence as in the search box handler, but with a
                    // different list of kinds.
                    case Keys.F9:
                        switch (Formulario.ToLower())
                        {
                            // All four reference kinds open drarolorMaestroReferencias with the
                            // row's IdReferencia, so each of their result sets must contain that
                            // column.
                            case "referenciafacturacion":
                            case "inventarioinsumos":
                            case "referenciafacturaciontpv":
                            case "referenciafacturacionbodega":
                                DataRow drRegistroModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                                if (drRegistroModificar == null) break;
                                drarolorMaestroReferencias frmReferencias = new drarolorMaestroReferencias(drRegistroModificar["IdReferencia"].ToString());
                                if (!General.ValidarPermisosFormulario(frmReferencias)) { frmReferencias.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                                if (!General.ValidaFormAbierto(frmReferencias))
                                {
                                    frmReferencias.StartPosition = FormStartPosition.CenterScreen;
                                    frmReferencias.ShowDialog();
                                }
                                frmReferencias.Dispose();
                                EjecutarQuery();
                                break;
                            case "clientes":
                                DataRow drClienteModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                                if (drClienteModificar == null) break;
                                drarolorMaestroClientes frmClientes = new drarolorMaestroClientes(drClienteModificar["idCliente"].ToString());
                                if (!General.ValidarPermisosFormulario(frmClientes)) { frmClientes.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                                if (!General.ValidaFormAbierto(frmClientes))
                                {
                                    frmClientes.StartPosition = FormStartPosition.CenterScreen;
                                    frmClientes.ShowDialog();
                                }
                                frmClientes.Dispose();
                                EjecutarQuery();
                                break;
                            case "proveedores":
                                DataRow drProveedorModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                                if (drProveedorModificar == null) break;
                                drarolorMaestroProveedores frmProveedores = new drarolorMaestroProveedores(drProveedorModificar["nit"].ToString());
                                if (!General.ValidarPermisosFormulario(frmProveedores)) { frmProveedores.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                                if (!General.ValidaFormAbierto(frmProveedores))
                                {
                                    frmProveedores.StartPosition = FormStartPosition.CenterScreen;
                                    frmProveedores.ShowDialog();
                                }
                                frmProveedores.Dispose();
                                EjecutarQuery();
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Keys while the grid has focus. Escape here returns to the search box instead of closing,
        /// and Shift+Escape closes the form.
        /// </summary>
        private void grdResultado_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Enter:
                    case Keys.F10:
                        AceptarRegistro();
                        break;
                    // Escape only moves the focus, so the user can refine the search without
                    // losing the current results.
                    case Keys.Escape:
                        txtBusqueda.Focus();
                        break;
                    // KeyData includes modifiers, so Shift+Escape never matches the plain Escape
                    // case above and instead closes the form.
                    case Keys.Shift | Keys.Escape:
                        this.Close();
                        break;
                    // Same copy rule as the form-level handler: the key is always marked handled,
                    // even when nothing is copied.
                    case Keys.Control | Keys.C:
                        if (!string.IsNullOrEmpty(vwResultado.GetFocusedDisplayText()))
                        {
                            Clipboard.SetText(vwResultado.GetFocusedDisplayText());
                            Clipboard.SetText(vwResultado.GetFocusedDisplayText());
                        }
                        e.Handled = true;
                        break;
                    case Keys.Up:
                    case Keys.Down:
                        if (vwResultado.RowCount > 0) vwResultado.Focus();
                        else txtBusqueda.Focus(); break;
                    case Keys.F2:
                        txtBusqueda.Focus();
                        break;
                    // Same kinds and behavior as the form-level F9, so each result set must expose
                    // IdReferencia, idCliente or nit to match its kind.
                    case Keys.F9:
                        switch (Formulario.ToLower())
                        {
                            case "referenciafacturacion":
                            case "inventarioinsumos":
                            case "referenciafacturaciontpv":
                            case "referenciafacturacionbodega":
                                DataRow drRegistroModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                                if (drRegistroModificar == null) break;
                                drarolorMaestroReferencias frmReferencias = new drarolorMaestroReferencias(drRegistroModificar["IdReferencia"].ToString());
                                if (!General.ValidarPermisosFormulario(frmReferencias)) { frmReferencias.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                                if (!General.ValidaFormAbierto(frmReferencias))
                                {
                                    frmReferencias.StartPosition = FormStartPosition.CenterScreen;
                                    frmReferencias.ShowDialog();
                                }
                                frmReferencias.Dispose();
                                EjecutarQuery();
                                break;
                            case "clientes":
                                DataRow drClienteModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                                if (drClienteModificar == null) break;
                                drarolorMaestroClientes frmClientes = new drarolorMaestroClientes(drClienteModificar["idCliente"].ToString());
                                if (!General.ValidarPermisosFormulario(frmClientes)) { frmClientes.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                                if (!General.ValidaFormAbierto(frmClientes))
                                {
                                    frmClientes.StartPosition = FormStartPosition.CenterScreen;
                                    frmClientes.ShowDialog();
                                }
                                frmClientes.Dispose();
                                EjecutarQuery();
                                break;
                            case "proveedores":
                                DataRow drProveedorModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                                if (drProveedorModificar == null) break;
                                drarolorMaestroProveedores frmProveedores = new drarolorMaestroProveedores(drProveedorModificar["nit"].ToString());
                                if (!General.ValidarPermisosFormulario(frmProveedores)) { frmProveedores.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                                if (!General.ValidaFormAbierto(frmProveedores))
                                {
                                    frmProveedores.StartPosition = FormStartPosition.CenterScreen;
                                    frmProveedores.ShowDialog();
                                }
                                frmProveedores.Dispose();
                                EjecutarQuery();
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// A double click anywhere on the grid control accepts the currently focused row, which may
        /// not be the row under the pointer if the click hit a header or empty area.
        /// </summary>
        private void grdResultado_DoubleClick(object sender, EventArgs e)
        {
            AceptarRegistro();
        }

        /// <summary>
        /// Each toggle reruns the query at once, so the grid switches between the service layout
        /// and the filtered stock layouts without pressing Buscar.
        /// </summary>
        private void chkServicio_CheckedChanged(object sender, EventArgs e)
        {
            EjecutarQuery();
        }

        /// <summary>
        /// Switching between Todas and Con Saldo rebinds the grid, and the column layout changes
        /// with it.
        /// </summary>
        private void rdgFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            EjecutarQuery();
        }

        /// <summary>
        /// The focus moves to the search box before the query, and EjecutarQuery also ends by
        /// focusing it, so the user can type right away.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            txtBusqueda.Focus();
            EjecutarQuery();
        }

        /// <summary>
        /// Button version of F9. It covers the same four reference kinds plus clients and suppliers
        /// as the grid and form key handlers, and it catches its errors the same way.
        /// </summary>
        private void btnHojadevida_Click(object sender, EventArgs e)
        {
            // Declared outside the switch so that all three cases reuse one variable, since C#
            // switch sections share one scope.
            DataRow drRegistroModificar = null;
            try
            {
                switch (Formulario.ToLower())
                {
                    case "referenciafacturacion":
                    case "inventarioinsumos":
                    case "referenciafacturaciontpv":
                    case "referenciafacturacionbodega":
                        // With no focused row the switch is left, and no form opens and no refresh
                        // happens.
                        drRegistroModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                        if (drRegistroModificar == null) break;
                        drarolorMaestroReferencias frmReferencias = new drarolorMaestroReferencias(drRegistroModificar["IdReferencia"].ToString());
                        if (!General.ValidarPermisosFormulario(frmReferencias)) { frmReferencias.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                        if (!General.ValidaFormAbierto(frmReferencias))
                        {
                            frmReferencias.StartPosition = FormStartPosition.CenterScreen;
                            frmReferencias.ShowDialog();
                        }
                        frmReferencias.Dispose();
                        EjecutarQuery();
                        break;
                    case "clientes":
                        drRegistroModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                        if (drRegistroModificar == null) break;
                        drarolorMaestroClientes frmClientes = new drarolorMaestroClientes(drRegistroModificar["idCliente"].ToString());
                        if (!General.ValidarPermisosFormulario(frmClientes)) { frmClientes.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                        if (!General.ValidaFormAbierto(frmClientes))
                        {
                            frmClientes.StartPosition = FormStartPosition.CenterScreen;
                            frmClientes.ShowDialog();
                        }
                        frmClientes.Dispose();
                        EjecutarQuery();
                        break;
                    case "proveedores":
                        drRegistroModificar = vwResultado.GetDataRow(vwResultado.FocusedRowHandle);
                        if (drRegistroModificar == null) break;
                        drarolorMaestroProveedores frmProveedores = new drarolorMaestroProveedores(drRegistroModificar["nit"].ToString());
                        if (!General.ValidarPermisosFormulario(frmProveedores)) { frmProveedores.Dispose(); break; } // Valida si el usuario tiene permiso para ver el formulario
                        if (!General.ValidaFormAbierto(frmProveedores))
                        {
                            frmProveedores.StartPosition = FormStartPosition.CenterScreen;
                            frmProveedores.ShowDialog();
                        }
                        frmProveedores.Dispose();
                        EjecutarQuery();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }
        #endregion
    }
}
