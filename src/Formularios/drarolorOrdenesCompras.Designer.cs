namespace SELRAZO.Formularios
{
	public partial class drarolorOrdenesCompras : global::DevExpress.XtraBars.Ribbon.RibbonForm
	{
		private global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editorCantidad;

		private string IdConsecutivo = "";

		private global::DevExpress.XtraBars.Ribbon.RibbonControl ribbon;

		private global::DevExpress.XtraBars.BarButtonItem bbPrimero;

		private global::DevExpress.XtraBars.BarButtonItem bbAnterior;

		private global::DevExpress.XtraBars.BarButtonItem bbNuevo;

		private global::DevExpress.XtraBars.BarButtonItem bbGuardar;

		private global::DevExpress.XtraBars.BarButtonItem bbAnular;

		private global::DevExpress.XtraBars.BarButtonItem bbSiguiente;

		private global::DevExpress.XtraBars.BarButtonItem bbUltimo;

		private global::DevExpress.XtraBars.BarButtonItem bbEditar;

		private global::DevExpress.XtraBars.BarButtonItem bbCancelar;

		private global::System.ComponentModel.IContainer components = null;

		private global::DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;

		private global::DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;

		private global::DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;

		private global::DevExpress.XtraLayout.LayoutControl layoutControl1;

		private global::DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

		private global::DevExpress.XtraEditors.GroupControl groupControl1;

		private global::DevExpress.XtraEditors.CheckEdit chkAnulado;

		private global::DevExpress.XtraEditors.LabelControl labelControl5;

		private global::DevExpress.XtraEditors.DateEdit dtmFechaCreacion;

		private global::DevExpress.XtraEditors.LabelControl LabelControl4;

		public global::DevExpress.XtraEditors.TextEdit txtNumero;

		private global::DevExpress.XtraEditors.LabelControl labelControl1;

		private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

		private global::DevExpress.XtraLayout.SplitterItem splitterItem1;

		private global::DevExpress.XtraEditors.TextEdit txtMontaje;

		private global::DevExpress.XtraEditors.LabelControl labelControl7;

		private global::DevExpress.XtraGrid.GridControl grdMateriales;

		private global::DevExpress.XtraGrid.Views.Grid.GridView vwMateriales;

		private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

		private global::DevExpress.XtraEditors.CheckEdit chkOrdenCompletada;

		private global::DevExpress.XtraBars.BarButtonItem bbOrdenCompleta;

		private global::DevExpress.XtraBars.BarButtonItem bbImprimir;

		private global::DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;

		public global::System.Windows.Forms.ComboBox cmbIdBodega;

		private global::DevExpress.XtraEditors.LabelControl labelControl3;

		private global::DevExpress.XtraBars.BarButtonItem bbEntradasMercancia;

		private global::DevExpress.XtraBars.BarButtonItem bbMontajeSolicitudes;

		private global::System.Windows.Forms.ComboBox cmbmoneda;

		private global::DevExpress.XtraEditors.LabelControl labelControl13;

		private global::DevExpress.XtraEditors.TextEdit txtTasaCambio;

		private global::DevExpress.XtraEditors.LabelControl labelControl14;

		private global::DevExpress.XtraEditors.LabelControl labelControl6;

		private global::DevExpress.XtraEditors.MemoEdit txtObservaciones;

		private global::DevExpress.XtraEditors.GroupControl groupControl3;

		public global::DevExpress.XtraEditors.TextEdit txtTotalFactura;

		private global::DevExpress.XtraEditors.LabelControl labelControl11;

		public global::DevExpress.XtraEditors.TextEdit txtValorIVA;

		private global::DevExpress.XtraEditors.LabelControl labelControl10;

		public global::DevExpress.XtraEditors.TextEdit txtPorcDescuento;

		public global::DevExpress.XtraEditors.TextEdit txtValorDescuento;

		private global::DevExpress.XtraEditors.LabelControl labelControl8;

		public global::DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;

		private global::DevExpress.XtraEditors.LabelControl labelControl12;

		private global::DevExpress.XtraEditors.LabelControl labelControl9;

		private global::DevExpress.XtraEditors.LabelControl labelControl15;

		private global::DevExpress.XtraEditors.GroupControl groupControl5;

		public global::System.Windows.Forms.ComboBox cmbConsecutivo;

		private global::DevExpress.XtraBars.BarButtonItem bbAyuda;

		private global::DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;

		private global::DevExpress.XtraEditors.LabelControl labelControl18;

		private global::DevExpress.XtraEditors.LabelControl labelControl17;

		private global::DevExpress.XtraEditors.LabelControl labelControl16;

		private global::DevExpress.XtraBars.BarButtonItem bbCerrar;

		private global::DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;

		private global::DevExpress.XtraEditors.SimpleButton btnActualizarProveedor;

		public global::DevExpress.XtraEditors.TextEdit txtNombreProveedor;

		public global::DevExpress.XtraEditors.TextEdit txtIdProveedor;

		private global::DevExpress.XtraEditors.LabelControl labelControl20;

		public global::DevExpress.XtraEditors.TextEdit txtTotalDescuento;

		public global::System.Windows.Forms.ComboBox cmbCentroCostos;

		private global::DevExpress.XtraEditors.LabelControl labelControl19;

		private global::DevExpress.XtraEditors.SimpleButton btnCargarPlantilla;

		private global::DevExpress.XtraEditors.SimpleButton btnCrearPlantilla;

		private global::DevExpress.XtraEditors.LabelControl labelControl21;

		public global::DevExpress.XtraEditors.TextEdit txtTotalUnidad;

		private global::DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;

		private global::DevExpress.XtraBars.BarButtonItem bbBuscar;

		private global::DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;

		private global::DevExpress.XtraGrid.GridControl grdOrdenesCompra;

		private global::DevExpress.XtraGrid.Views.Grid.GridView vwOrdenesCompra;

		public global::DevExpress.XtraEditors.TextEdit txtSolicita;

		private global::DevExpress.XtraEditors.LabelControl labelControl22;

		public global::DevExpress.XtraEditors.TextEdit txtAprueba;

		private global::DevExpress.XtraEditors.LabelControl labelControl23;

		private global::DevExpress.XtraBars.BarButtonItem bbCorreo;

		private global::DevExpress.XtraBars.PopupControlContainer popupReponerInventario;

		private global::DevExpress.XtraEditors.GroupControl grcReponerInventario;

		private global::DevExpress.XtraEditors.LabelControl labelControl24;

		private global::DevExpress.XtraEditors.LabelControl labelControl2;

		private global::DevExpress.XtraEditors.DateEdit dtmFechaInicio;

		private global::DevExpress.XtraEditors.DateEdit dtmFechaFin;

		private global::DevExpress.XtraEditors.SimpleButton btnSalir;

		private global::DevExpress.XtraEditors.SimpleButton btnAceptar;

		public drarolorOrdenesCompras()
		{
			this.InitializeComponent();
			base.Tag = "50";
			this.BloquearControles(true);
			this.bbGuardar.Enabled = false;
			this.bbCancelar.Enabled = false;
			this.bbNuevo.Enabled = false;
			this.bbEditar.Enabled = false;
			this.bbAnular.Enabled = false;
			this.bbPrimero.Enabled = false;
			this.bbAnterior.Enabled = false;
			this.bbSiguiente.Enabled = false;
			this.bbUltimo.Enabled = false;
			this.bbOrdenCompleta.Enabled = false;
			this.bbImprimir.Enabled = false;
			this.bbCorreo.Enabled = false;
			this.bbBuscar.Enabled = false;
			this.bbEntradasMercancia.Enabled = false;
			this.bbMontajeSolicitudes.Enabled = false;
			this.bbCerrar.Enabled = true;
			this.bbAyuda.Enabled = true;
			this.btnCargarPlantilla.Enabled = false;
			this.btnCrearPlantilla.Enabled = false;
		}

		public drarolorOrdenesCompras(string paraNumero)
		{
			this.InitializeComponent();
			base.Tag = "50";
			this.txtNumero.Text = paraNumero;
			this.BloquearControles(true);
			this.BloqueaMenu(false);
		}

		private void drarolorOrdenesCompra_Load(object sender, global::System.EventArgs e)
		{
			this.cmbConsecutivo.DataSource = SELRAZO.ReglasNegocio.clsConsecutivos.SeleccionarConsecutivosFormulario("OC");
			this.cmbConsecutivo.ValueMember = "IdConsecutivo";
			this.cmbConsecutivo.DisplayMember = "Consecutivo";
			this.cmbConsecutivo.SelectedIndex = -1;
			this.grdOrdenesCompra.DataSource = SELRAZO.ReglasNegocio.clsOrdenesCompra.SeleccionarFiltradoConsecutivo("Numero='*NINGUNO*'", 0);
			this.cmbIdBodega.DataSource = SELRAZO.ReglasNegocio.clsBodegas.SeleccionarActivos();
			this.cmbIdBodega.ValueMember = "IdBodega";
			this.cmbIdBodega.DisplayMember = "Descripcion";
			this.cmbIdBodega.SelectedIndex = -1;
			this.cmbCentroCostos.DataSource = SELRAZO.ReglasNegocio.clsCentroCostos.SeleccionarCentroCostoActivos();
			this.cmbCentroCostos.ValueMember = "IdCentroCosto";
			this.cmbCentroCostos.DisplayMember = "CentroCosto";
			this.cmbCentroCostos.SelectedIndex = -1;
			this.cmbmoneda.DataSource = SELRAZO.ReglasNegocio.clsMonedas.Seleccionar();
			this.cmbmoneda.ValueMember = "codigo";
			this.cmbmoneda.DisplayMember = "descripcion";
			this.cmbmoneda.SelectedIndex = 0;
			this.chkAnulado.Enabled = false;
			this.chkOrdenCompletada.Enabled = false;
			this.txtMontaje.Enabled = false;
			this.grdOrdenesCompra.Enabled = false;
			this.editorCantidad = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.editorCantidad.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.editorCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
			this.editorCantidad.Mask.UseMaskAsDisplayFormat = true;
			this.MascaraDetalle();
			global::DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			repositoryItemGridLookUpEdit.DataSource = SELRAZO.ReglasNegocio.clsUnidades.SeleccionarCombobox();
			repositoryItemGridLookUpEdit.ValueMember = "Código";
			repositoryItemGridLookUpEdit.DisplayMember = "Descripción";
			repositoryItemGridLookUpEdit.PopupFilterMode = global::DevExpress.XtraEditors.PopupFilterMode.StartsWith;
			repositoryItemGridLookUpEdit.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			repositoryItemGridLookUpEdit.ImmediatePopup = true;
			this.vwMateriales.Columns["idunidad"].ColumnEdit = repositoryItemGridLookUpEdit;
			this.CargarOrdenCompra(this.txtNumero.Text);
		}

		public void MascaraDetalle()
		{
			global::System.Data.DataTable dataTable = new global::System.Data.DataTable();
			try
			{
				dataTable = SELRAZO.ReglasNegocio.clsOrdenesCompra.SeleccionarDetalle("**NINGUNO**");
				if (!dataTable.Columns.Contains("SubTotal"))
				{
					dataTable.Columns.Add("SubTotal", typeof(float));
				}
				if (!dataTable.Columns.Contains("ValorSinIVA"))
				{
					dataTable.Columns.Add("ValorSinIVA", typeof(float));
				}
				dataTable.Columns["ValorSinIVA"].SetOrdinal(6);
				this.grdMateriales.DataSource = dataTable;
				this.vwMateriales.Columns["ID"].Visible = false;
				this.vwMateriales.Columns["Numero"].Visible = false;
				this.vwMateriales.Columns["IdCentroCosto"].Visible = false;
				this.vwMateriales.Columns["Valor"].Caption = "Valor Con Iva";
				this.vwMateriales.Columns["idunidad"].Caption = "Unidad";
				this.vwMateriales.Columns["IdReferencia"].Width = 110;
				this.vwMateriales.Columns["Descripcion"].Width = 240;
				this.vwMateriales.Columns["Iva"].Width = 40;
				this.vwMateriales.Columns["Descuento"].Width = 60;
				this.vwMateriales.Columns["Valor"].Width = 100;
				this.vwMateriales.Columns["ValorSinIVA"].Width = 100;
				this.vwMateriales.Columns["SubTotal"].Width = 110;
				this.vwMateriales.Columns["CantidadPedida"].Width = 90;
				this.vwMateriales.Columns["IdCentroCosto"].Width = 100;
				this.vwMateriales.Columns["SubTotal"].OptionsColumn.ReadOnly = true;
				this.vwMateriales.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
				this.vwMateriales.Columns["IdCentroCosto"].OptionsColumn.AllowEdit = false;
				this.vwMateriales.Columns["idunidad"].OptionsColumn.AllowEdit = false;
				this.vwMateriales.Columns["CantidadPedida"].ColumnEdit = this.editorCantidad;
				this.vwMateriales.Columns["Valor"].DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
				this.vwMateriales.Columns["Valor"].DisplayFormat.FormatString = "c2";
				this.vwMateriales.Columns["ValorSinIVA"].DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
				this.vwMateriales.Columns["ValorSinIVA"].DisplayFormat.FormatString = "c2";
				this.vwMateriales.Columns["SubTotal"].DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
				this.vwMateriales.Columns["SubTotal"].DisplayFormat.FormatString = "c2";
			}
			catch (global::System.Exception ex)
			{
				frmErrores frmErrores = new frmErrores(ex);
				frmErrores.ShowDialog(this);
				frmErrores.Dispose();
			}
			finally
			{
				dataTable.Dispose();
			}
		}

		private void LimpiarControles()
		{
			try
			{
				this.txtNumero.Text = "";
				this.txtObservaciones.Text = "";
				this.txtSolicita.Text = "";
				this.txtAprueba.Text = "";
				this.txtMontaje.Text = "";
				this.txtPorcDescuento.Text = "";
				this.cmbIdBodega.SelectedIndex = -1;
				this.cmbCentroCostos.SelectedIndex = -1;
				this.txtIdProveedor.Text = "";
				this.txtNombreProveedor.Text = "";
				this.dtmFechaCreacion.Text = global::System.DateTime.Now.ToShortDateString();
				this.dtmFechaFin.Text = global::System.DateTime.Now.ToShortDateString();
				this.dtmFechaInicio.Text = global::System.DateTime.Now.ToShortDateString();
				this.txtTotalAntesDescuento.Text = "0";
				this.txtValorDescuento.Text = "0";
				this.txtPorcDescuento.Text = "0";
				this.txtValorIVA.Text = "0";
				this.txtTotalFactura.Text = "0";
				this.txtTotalDescuento.Text = "0";
				this.chkAnulado.Checked = false;
				this.chkOrdenCompletada.Checked = false;
				this.txtNombreProveedor.Enabled = true;
				global::System.Data.DataTable dataTable = SELRAZO.ReglasNegocio.clsOrdenesCompra.SeleccionarDetalle("**NINGUNO**");
				dataTable.Columns.Add("SubTotal", typeof(float));
				dataTable.Columns.Add("ValorSinIVA", typeof(float));
				this.grdMateriales.DataSource = dataTable;
			}
			catch (global::System.Exception ex)
			{
				frmErrores frmErrores = new frmErrores(ex);
				frmErrores.ShowDialog(this);
				frmErrores.Dispose();
			}
		}

		private void LimpiarControlesSubtotales()
		{
			this.txtValorDescuento.Text = "0";
			this.txtPorcDescuento.Text = "0";
			this.txtTotalAntesDescuento.Text = "0";
			this.txtTotalFactura.Text = "0";
			this.txtValorIVA.Text = "0";
		}

		public void BloquearControles(bool bloquea)
		{
			try
			{
				if (bloquea)
				{
					this.cmbIdBodega.Enabled = false;
					this.cmbCentroCostos.Enabled = false;
					this.txtIdProveedor.Properties.ReadOnly = true;
					this.txtMontaje.Enabled = false;
					this.cmbmoneda.Enabled = false;
					this.txtObservaciones.Properties.ReadOnly = true;
					this.txtSolicita.Enabled = false;
					this.txtAprueba.Enabled = false;
					this.chkOrdenCompletada.Enabled = false;
					this.vwMateriales.OptionsBehavior.ReadOnly = true;
				}
				else
				{
					this.cmbIdBodega.Enabled = true;
					this.cmbCentroCostos.Enabled = true;
					this.txtIdProveedor.Properties.ReadOnly = false;
					this.txtMontaje.Enabled = true;
					this.cmbmoneda.Enabled = true;
					this.txtObservaciones.Properties.ReadOnly = false;
					this.txtSolicita.Enabled = true;
					this.txtAprueba.Enabled = true;
					this.chkOrdenCompletada.Enabled = true;
					this.vwMateriales.OptionsBehavior.ReadOnly = false;
				}
			}
			catch (global::System.Exception ex)
			{
				frmErrores frmErrores = new frmErrores(ex);
				frmErrores.ShowDialog(this);
				frmErrores.Dispose();
			}
		}

		public void BloqueaMenu(bool bloquea)
		{
			try
			{
				if (bloquea)
				{
					this.bbGuardar.Enabled = true;
					this.bbCancelar.Enabled = true;
					this.bbNuevo.Enabled = false;
					this.bbEditar.Enabled = false;
					this.bbAnular.Enabled = false;
					this.bbPrimero.Enabled = false;
					this.bbAnterior.Enabled = false;
					this.bbSiguiente.Enabled = false;
					this.bbUltimo.Enabled = false;
					this.bbImprimir.Enabled = false;
					this.bbCorreo.Enabled = false;
					this.bbBuscar.Enabled = false;
					this.bbEntradasMercancia.Enabled = true;
					this.bbMontajeSolicitudes.Enabled = true;
					this.bbOrdenCompleta.Enabled = true;
					this.btnCrearPlantilla.Enabled = false;
					this.btnCargarPlantilla.Enabled = true;
					this.bbCerrar.Enabled = true;
					this.bbAyuda.Enabled = true;
				}
				else
				{
					this.bbGuardar.Enabled = false;
					this.bbCancelar.Enabled = false;
					this.bbNuevo.Enabled = true;
					this.bbEditar.Enabled = true;
					this.bbAnular.Enabled = true;
					this.bbPrimero.Enabled = true;
					this.bbAnterior.Enabled = true;
					this.bbSiguiente.Enabled = true;
					this.bbUltimo.Enabled = true;
					this.bbImprimir.Enabled = true;
					this.bbCorreo.Enabled = true;
					this.bbBuscar.Enabled = true;
					this.bbEntradasMercancia.Enabled = true;
					this.bbMontajeSolicitudes.Enabled = true;
					this.bbOrdenCompleta.Enabled = true;
					this.bbCerrar.Enabled = true;
					this.bbAyuda.Enabled = true;
					this.btnCrearPlantilla.Enabled = true;
					this.btnCargarPlantilla.Enabled = false;
				}
			}
			catch (global::System.Exception ex)
			{
				frmErrores frmErrores = new frmErrores(ex);
				frmErrores.ShowDialog(this);
				frmErrores.Dispose();
			}
		}

		private void ValidarPermisos(global::System.DateTime fechadocumento)
		{
			global::System.Data.DataTable dataTable;
			if (fechadocumento.Year == global::System.DateTime.Now.Year && fechadocumento.Month == global::System.DateTime.Now.Month)
			{
				this.bbEditar.Enabled = true;
				this.bbAnular.Enabled = true;
			}
			else
			{
				dataTable = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(base.Tag.ToString(), drarolorLogin.IdUsuario);
				string text = (dataTable.Rows.Count == 0) ? "False" : dataTable.Rows[0]["modificadocmesanteriores"].ToString();
				if (text == "False")
				{
					this.bbEditar.Enabled = false;
					this.bbAnular.Enabled = false;
				}
			}
		}

		private void bbNuevo_ItemClick(object sender, global::DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				global::System.Data.DataTable dataTable = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(base.Tag.ToString(), drarolorLogin.IdUsuario);
				if (dataTable.Rows.Count == 0)
				{
					global::System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				if (!(dataTable.Rows[0]["IdGrupo"].ToString() == "1") && (dataTable.Rows[0]["Editar"].ToString() == "False" || dataTable.Rows[0]["Editar"].ToString() == ""))
				{
					global::System.Windows.Forms.MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Exclamation);
					drarolorLogin2 loginAdministrador = new drarolorLogin2();
					loginAdministrador.ShowDialog();
					if (loginAdministrador.IdUsuario.Trim() == "")
					{
						return;
					}
					if (loginAdministrador.ClaveUsuario.Trim() == "")
					{
						return;
					}
					global::System.Data.DataTable dataTable2 = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(loginAdministrador.IdUsuario, loginAdministrador.ClaveUsuario);
					if (dataTable2.Rows.Count == 0)
					{
						global::System.Windows.Forms.MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
					if (dataTable2.Rows[0]["Grupo"].ToString() != "1")
					{
						global::System.Windows.Forms.MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				}
				this.BloquearControles(false);
				this.BloqueaMenu(true);
				this.groupControl1.Enabled = true;
				this.LimpiarControles();
				this.cmbIdBodega.Focus();
			}
			catch (global::System.Exception ex)
			{
				frmErrores frmErrores = new frmErrores(ex);
				frmErrores.BringToFront();
				frmErrores.ShowDialog(this);
				frmErrores.Dispose();
			}
		}

		private void bbGuardar_ItemClick(object sender, global::DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.vwMateriales.PostEditor();
			this.vwMateriales.UpdateCurrentRow();
			this.Totalizar();
			this.GuardarOrden();
		}

		/// <summary>
		/// Creates the screen's controls, lays them out and joins their events to the handlers.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
			bbPrimero = new DevExpress.XtraBars.BarButtonItem();
			bbAnterior = new DevExpress.XtraBars.BarButtonItem();
			bbNuevo = new DevExpress.XtraBars.BarButtonItem();
			bbGuardar = new DevExpress.XtraBars.BarButtonItem();
			bbAnular = new DevExpress.XtraBars.BarButtonItem();
			bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
			bbUltimo = new DevExpress.XtraBars.BarButtonItem();
			bbEditar = new DevExpress.XtraBars.BarButtonItem();
			bbCancelar = new DevExpress.XtraBars.BarButtonItem();
			ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			groupControl1 = new DevExpress.XtraEditors.GroupControl();
			chkAnulado = new DevExpress.XtraEditors.CheckEdit();
			labelControl5 = new DevExpress.XtraEditors.LabelControl();
			dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
			LabelControl4 = new DevExpress.XtraEditors.LabelControl();
			txtNumero = new DevExpress.XtraEditors.TextEdit();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
			txtMontaje = new DevExpress.XtraEditors.TextEdit();
			labelControl7 = new DevExpress.XtraEditors.LabelControl();
			grdMateriales = new DevExpress.XtraGrid.GridControl();
			vwMateriales = new DevExpress.XtraGrid.Views.Grid.GridView();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			chkOrdenCompletada = new DevExpress.XtraEditors.CheckEdit();
			bbOrdenCompleta = new DevExpress.XtraBars.BarButtonItem();
			bbImprimir = new DevExpress.XtraBars.BarButtonItem();
			ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			cmbIdBodega = new System.Windows.Forms.ComboBox();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			bbEntradasMercancia = new DevExpress.XtraBars.BarButtonItem();
			bbMontajeSolicitudes = new DevExpress.XtraBars.BarButtonItem();
			cmbmoneda = new System.Windows.Forms.ComboBox();
			labelControl13 = new DevExpress.XtraEditors.LabelControl();
			txtTasaCambio = new DevExpress.XtraEditors.TextEdit();
			labelControl14 = new DevExpress.XtraEditors.LabelControl();
			labelControl6 = new DevExpress.XtraEditors.LabelControl();
			txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
			groupControl3 = new DevExpress.XtraEditors.GroupControl();
			txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
			labelControl11 = new DevExpress.XtraEditors.LabelControl();
			txtValorIVA = new DevExpress.XtraEditors.TextEdit();
			labelControl10 = new DevExpress.XtraEditors.LabelControl();
			txtPorcDescuento = new DevExpress.XtraEditors.TextEdit();
			txtValorDescuento = new DevExpress.XtraEditors.TextEdit();
			labelControl8 = new DevExpress.XtraEditors.LabelControl();
			txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
			labelControl12 = new DevExpress.XtraEditors.LabelControl();
			labelControl9 = new DevExpress.XtraEditors.LabelControl();
			labelControl15 = new DevExpress.XtraEditors.LabelControl();
			groupControl5 = new DevExpress.XtraEditors.GroupControl();
			cmbConsecutivo = new System.Windows.Forms.ComboBox();
			bbAyuda = new DevExpress.XtraBars.BarButtonItem();
			rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			labelControl18 = new DevExpress.XtraEditors.LabelControl();
			labelControl17 = new DevExpress.XtraEditors.LabelControl();
			labelControl16 = new DevExpress.XtraEditors.LabelControl();
			bbCerrar = new DevExpress.XtraBars.BarButtonItem();
			rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			btnActualizarProveedor = new DevExpress.XtraEditors.SimpleButton();
			txtNombreProveedor = new DevExpress.XtraEditors.TextEdit();
			txtIdProveedor = new DevExpress.XtraEditors.TextEdit();
			labelControl20 = new DevExpress.XtraEditors.LabelControl();
			txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
			cmbCentroCostos = new System.Windows.Forms.ComboBox();
			labelControl19 = new DevExpress.XtraEditors.LabelControl();
			btnCargarPlantilla = new DevExpress.XtraEditors.SimpleButton();
			btnCrearPlantilla = new DevExpress.XtraEditors.SimpleButton();
			labelControl21 = new DevExpress.XtraEditors.LabelControl();
			txtTotalUnidad = new DevExpress.XtraEditors.TextEdit();
			rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			bbBuscar = new DevExpress.XtraBars.BarButtonItem();
			popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(components);
			grdOrdenesCompra = new DevExpress.XtraGrid.GridControl();
			vwOrdenesCompra = new DevExpress.XtraGrid.Views.Grid.GridView();
			txtSolicita = new DevExpress.XtraEditors.TextEdit();
			labelControl22 = new DevExpress.XtraEditors.LabelControl();
			txtAprueba = new DevExpress.XtraEditors.TextEdit();
			labelControl23 = new DevExpress.XtraEditors.LabelControl();
			bbCorreo = new DevExpress.XtraBars.BarButtonItem();
			popupReponerInventario = new DevExpress.XtraBars.PopupControlContainer(components);
			grcReponerInventario = new DevExpress.XtraEditors.GroupControl();
			labelControl24 = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
			dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
			btnSalir = new DevExpress.XtraEditors.SimpleButton();
			btnAceptar = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grdMateriales)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(vwMateriales)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grdOrdenesCompra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(vwOrdenesCompra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(popupReponerInventario)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grcReponerInventario)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtMontaje.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(chkOrdenCompletada.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtTasaCambio.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalFactura.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPorcDescuento.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtValorDescuento.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalDescuento.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalUnidad.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtSolicita.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtAprueba.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dtmFechaInicio.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dtmFechaFin.Properties)).BeginInit();
			SuspendLayout();
			// ribbon
			ribbon.ExpandCollapseItem.Id = 0;
			ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, bbPrimero, bbAnterior, bbNuevo, bbGuardar, bbAnular, bbSiguiente, bbUltimo, bbEditar, bbCancelar, bbOrdenCompleta, bbImprimir, bbEntradasMercancia, bbMontajeSolicitudes, bbAyuda, bbCerrar, bbBuscar, bbCorreo });
			ribbon.Location = new System.Drawing.Point(0, 0);
			ribbon.MaxItemId = 18;
			ribbon.Name = "ribbon";
			ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage2 });
			ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
			ribbon.Size = new System.Drawing.Size(1100, 102);
			ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
			// bbPrimero
			bbPrimero.Caption = "Primer Registro";
			bbPrimero.Id = 1;
			bbPrimero.Name = "bbPrimero";
			bbPrimero.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbPrimero_ItemClick);
			// bbAnterior
			bbAnterior.Caption = "Registro Anterior";
			bbAnterior.Id = 2;
			bbAnterior.Name = "bbAnterior";
			bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAnterior_ItemClick);
			// bbNuevo
			bbNuevo.Caption = "Nuevo";
			bbNuevo.Id = 3;
			bbNuevo.Name = "bbNuevo";
			bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbNuevo_ItemClick);
			// bbGuardar
			bbGuardar.Caption = "Guardar";
			bbGuardar.Id = 4;
			bbGuardar.Name = "bbGuardar";
			bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbGuardar_ItemClick);
			// bbAnular
			bbAnular.Caption = "Anular";
			bbAnular.Id = 5;
			bbAnular.Name = "bbAnular";
			bbAnular.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbAnular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAnular_ItemClick);
			// bbSiguiente
			bbSiguiente.Caption = "Registro Siguiente";
			bbSiguiente.Id = 6;
			bbSiguiente.Name = "bbSiguiente";
			bbSiguiente.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbSiguiente_ItemClick);
			// bbUltimo
			bbUltimo.Caption = "Último Registro";
			bbUltimo.Id = 7;
			bbUltimo.Name = "bbUltimo";
			bbUltimo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbUltimo_ItemClick);
			// bbEditar
			bbEditar.Caption = "Editar";
			bbEditar.Id = 8;
			bbEditar.Name = "bbEditar";
			bbEditar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbEditar_ItemClick);
			// bbCancelar
			bbCancelar.Caption = "Cancelar";
			bbCancelar.Id = 9;
			bbCancelar.Name = "bbCancelar";
			bbCancelar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCancelar_ItemClick);
			// bbOrdenCompleta
			bbOrdenCompleta.Caption = "Orden Completa";
			bbOrdenCompleta.Id = 10;
			bbOrdenCompleta.Name = "bbOrdenCompleta";
			bbOrdenCompleta.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbOrdenCompleta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbOrdenCompleta_ItemClick);
			// bbImprimir
			bbImprimir.Caption = "Imprimir";
			bbImprimir.Id = 11;
			bbImprimir.Name = "bbImprimir";
			bbImprimir.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimir_ItemClick);
			// bbEntradasMercancia
			bbEntradasMercancia.Caption = "Entradas Mercancía";
			bbEntradasMercancia.Id = 12;
			bbEntradasMercancia.Name = "bbEntradasMercancia";
			bbEntradasMercancia.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbEntradasMercancia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbEntradasMercancia_ItemClick);
			// bbMontajeSolicitudes
			bbMontajeSolicitudes.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			bbMontajeSolicitudes.DropDownControl = popupReponerInventario;
			bbMontajeSolicitudes.Caption = "Reponer Inventario";
			bbMontajeSolicitudes.Id = 13;
			bbMontajeSolicitudes.Name = "bbMontajeSolicitudes";
			bbMontajeSolicitudes.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			// bbAyuda
			bbAyuda.Caption = "Ayuda";
			bbAyuda.Id = 14;
			bbAyuda.Name = "bbAyuda";
			bbAyuda.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAyuda_ItemClick);
			// bbCerrar
			bbCerrar.Caption = "Cerrar";
			bbCerrar.Id = 15;
			bbCerrar.Name = "bbCerrar";
			bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCerrar_ItemClick);
			// bbBuscar
			bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			bbBuscar.DropDownControl = popupGridBusqueda;
			bbBuscar.Caption = "Buscar";
			bbBuscar.Id = 16;
			bbBuscar.Name = "bbBuscar";
			bbBuscar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			// bbCorreo
			bbCorreo.Caption = "Enviar Correo";
			bbCorreo.Id = 17;
			bbCorreo.Name = "bbCorreo";
			bbCorreo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			bbCorreo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCorreo_ItemClick);
			// ribbonPage2
			ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { rbpgEdicion, rbpgNavegacion, rbpgBusqueda, ribbonPageGroup1, rbpgAyuda, rbpgCerrar });
			ribbonPage2.Name = "ribbonPage2";
			ribbonPage2.Text = "Menú";
			// rbpgEdicion
			rbpgEdicion.ItemLinks.Add(bbNuevo);
			rbpgEdicion.ItemLinks.Add(bbGuardar);
			rbpgEdicion.ItemLinks.Add(bbEditar);
			rbpgEdicion.ItemLinks.Add(bbCancelar);
			rbpgEdicion.ItemLinks.Add(bbAnular);
			rbpgEdicion.Name = "rbpgEdicion";
			rbpgEdicion.ShowCaptionButton = false;
			rbpgEdicion.Text = "Edición";
			// rbpgNavegacion
			rbpgNavegacion.ItemLinks.Add(bbPrimero);
			rbpgNavegacion.ItemLinks.Add(bbAnterior);
			rbpgNavegacion.ItemLinks.Add(bbSiguiente);
			rbpgNavegacion.ItemLinks.Add(bbUltimo);
			rbpgNavegacion.Name = "rbpgNavegacion";
			rbpgNavegacion.ShowCaptionButton = false;
			rbpgNavegacion.Text = "Navegación";
			// rbpgBusqueda
			rbpgBusqueda.ItemLinks.Add(bbBuscar);
			rbpgBusqueda.Name = "rbpgBusqueda";
			rbpgBusqueda.ShowCaptionButton = false;
			rbpgBusqueda.Text = "Búsqueda";
			// ribbonPageGroup1
			ribbonPageGroup1.ItemLinks.Add(bbOrdenCompleta);
			ribbonPageGroup1.ItemLinks.Add(bbImprimir);
			ribbonPageGroup1.ItemLinks.Add(bbCorreo);
			ribbonPageGroup1.ItemLinks.Add(bbEntradasMercancia);
			ribbonPageGroup1.ItemLinks.Add(bbMontajeSolicitudes);
			ribbonPageGroup1.Name = "ribbonPageGroup1";
			ribbonPageGroup1.ShowCaptionButton = false;
			ribbonPageGroup1.Text = "Orden";
			// rbpgAyuda
			rbpgAyuda.ItemLinks.Add(bbAyuda);
			rbpgAyuda.Name = "rbpgAyuda";
			rbpgAyuda.ShowCaptionButton = false;
			rbpgAyuda.Text = "Ayuda";
			// rbpgCerrar
			rbpgCerrar.ItemLinks.Add(bbCerrar);
			rbpgCerrar.Name = "rbpgCerrar";
			rbpgCerrar.ShowCaptionButton = false;
			rbpgCerrar.Text = "Cerrar";
			// popupGridBusqueda
			popupGridBusqueda.Controls.Add(grdOrdenesCompra);
			popupGridBusqueda.Name = "popupGridBusqueda";
			popupGridBusqueda.Ribbon = ribbon;
			popupGridBusqueda.Size = new System.Drawing.Size(640, 320);
			popupGridBusqueda.Visible = false;
			// grdOrdenesCompra
			grdOrdenesCompra.Dock = System.Windows.Forms.DockStyle.Fill;
			grdOrdenesCompra.MainView = vwOrdenesCompra;
			grdOrdenesCompra.MenuManager = ribbon;
			grdOrdenesCompra.Name = "grdOrdenesCompra";
			grdOrdenesCompra.Size = new System.Drawing.Size(640, 320);
			grdOrdenesCompra.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwOrdenesCompra });
			grdOrdenesCompra.DoubleClick += new System.EventHandler(grdOrdenesCompra_DoubleClick);
			// vwOrdenesCompra
			vwOrdenesCompra.GridControl = grdOrdenesCompra;
			vwOrdenesCompra.Name = "vwOrdenesCompra";
			vwOrdenesCompra.OptionsBehavior.Editable = false;
			vwOrdenesCompra.OptionsBehavior.ReadOnly = true;
			vwOrdenesCompra.OptionsView.ShowAutoFilterRow = true;
			vwOrdenesCompra.OptionsView.ShowGroupPanel = false;
			vwOrdenesCompra.ColumnFilterChanged += new System.EventHandler(vwOrdenesCompra_ColumnFilterChanged);
			// labelControl24
			labelControl24.Location = new System.Drawing.Point(10, 33);
			labelControl24.Name = "labelControl24";
			labelControl24.Text = "Fecha inicial";
			// dtmFechaInicio
			dtmFechaInicio.Location = new System.Drawing.Point(105, 30);
			dtmFechaInicio.Name = "dtmFechaInicio";
			dtmFechaInicio.EditValue = null;
			dtmFechaInicio.Size = new System.Drawing.Size(120, 20);
			// labelControl2
			labelControl2.Location = new System.Drawing.Point(10, 59);
			labelControl2.Name = "labelControl2";
			labelControl2.Text = "Fecha final";
			// dtmFechaFin
			dtmFechaFin.Location = new System.Drawing.Point(105, 56);
			dtmFechaFin.Name = "dtmFechaFin";
			dtmFechaFin.EditValue = null;
			dtmFechaFin.Size = new System.Drawing.Size(120, 20);
			// btnAceptar
			btnAceptar.Location = new System.Drawing.Point(10, 82);
			btnAceptar.Name = "btnAceptar";
			btnAceptar.Text = "Aceptar";
			btnAceptar.Size = new System.Drawing.Size(100, 23);
			btnAceptar.Click += new System.EventHandler(btnAceptar_Click);
			// btnSalir
			btnSalir.Location = new System.Drawing.Point(122, 82);
			btnSalir.Name = "btnSalir";
			btnSalir.Text = "Salir";
			btnSalir.Size = new System.Drawing.Size(100, 23);
			btnSalir.Click += new System.EventHandler(btnSalir_Click);
			// grcReponerInventario
			grcReponerInventario.Controls.Add(labelControl24);
			grcReponerInventario.Controls.Add(dtmFechaInicio);
			grcReponerInventario.Controls.Add(labelControl2);
			grcReponerInventario.Controls.Add(dtmFechaFin);
			grcReponerInventario.Controls.Add(btnAceptar);
			grcReponerInventario.Controls.Add(btnSalir);
			grcReponerInventario.Dock = System.Windows.Forms.DockStyle.Fill;
			grcReponerInventario.Name = "grcReponerInventario";
			grcReponerInventario.Text = "Reponer inventario vendido";
			// popupReponerInventario
			popupReponerInventario.Controls.Add(grcReponerInventario);
			popupReponerInventario.Name = "popupReponerInventario";
			popupReponerInventario.Ribbon = ribbon;
			popupReponerInventario.Size = new System.Drawing.Size(260, 120);
			popupReponerInventario.Visible = false;
			// cmbConsecutivo
			cmbConsecutivo.Location = new System.Drawing.Point(8, 26);
			cmbConsecutivo.Name = "cmbConsecutivo";
			cmbConsecutivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbConsecutivo.FormattingEnabled = true;
			cmbConsecutivo.Size = new System.Drawing.Size(200, 21);
			cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(cmbConsecutivo_SelectionChangeCommitted);
			// groupControl5
			groupControl5.Controls.Add(cmbConsecutivo);
			groupControl5.Location = new System.Drawing.Point(760, 8);
			groupControl5.Name = "groupControl5";
			groupControl5.Size = new System.Drawing.Size(220, 60);
			groupControl5.Text = "Consecutivo";
			// labelControl1
			labelControl1.Location = new System.Drawing.Point(10, 13);
			labelControl1.Name = "labelControl1";
			labelControl1.Text = "Número";
			// txtNumero
			txtNumero.Properties.ReadOnly = true;
			txtNumero.Location = new System.Drawing.Point(105, 10);
			txtNumero.Name = "txtNumero";
			txtNumero.Size = new System.Drawing.Size(130, 20);
			// labelControl5
			labelControl5.Location = new System.Drawing.Point(247, 13);
			labelControl5.Name = "labelControl5";
			labelControl5.Text = "Creación";
			// dtmFechaCreacion
			dtmFechaCreacion.Properties.ReadOnly = true;
			dtmFechaCreacion.Location = new System.Drawing.Point(342, 10);
			dtmFechaCreacion.Name = "dtmFechaCreacion";
			dtmFechaCreacion.EditValue = null;
			dtmFechaCreacion.Size = new System.Drawing.Size(130, 20);
			// chkAnulado
			chkAnulado.Location = new System.Drawing.Point(484, 10);
			chkAnulado.Name = "chkAnulado";
			chkAnulado.Properties.Caption = "Anulado";
			chkAnulado.Size = new System.Drawing.Size(90, 20);
			// chkOrdenCompletada
			chkOrdenCompletada.Location = new System.Drawing.Point(586, 10);
			chkOrdenCompletada.Name = "chkOrdenCompletada";
			chkOrdenCompletada.Properties.Caption = "Completada";
			chkOrdenCompletada.Size = new System.Drawing.Size(100, 20);
			// labelControl20
			labelControl20.Location = new System.Drawing.Point(10, 39);
			labelControl20.Name = "labelControl20";
			labelControl20.Text = "Proveedor";
			// txtIdProveedor
			txtIdProveedor.Location = new System.Drawing.Point(105, 36);
			txtIdProveedor.Name = "txtIdProveedor";
			txtIdProveedor.Size = new System.Drawing.Size(130, 20);
			txtIdProveedor.KeyDown += new System.Windows.Forms.KeyEventHandler(txtIdProveedor_KeyDown);
			txtIdProveedor.Leave += new System.EventHandler(txtIdProveedor_Leave);
			// txtNombreProveedor
			txtNombreProveedor.Properties.ReadOnly = true;
			txtNombreProveedor.Location = new System.Drawing.Point(247, 36);
			txtNombreProveedor.Name = "txtNombreProveedor";
			txtNombreProveedor.Size = new System.Drawing.Size(300, 20);
			// btnActualizarProveedor
			btnActualizarProveedor.Location = new System.Drawing.Point(559, 36);
			btnActualizarProveedor.Name = "btnActualizarProveedor";
			btnActualizarProveedor.Text = "Actualizar";
			btnActualizarProveedor.Size = new System.Drawing.Size(90, 23);
			btnActualizarProveedor.Click += new System.EventHandler(btnActualizarProveedor_Click);
			// LabelControl4
			LabelControl4.Location = new System.Drawing.Point(10, 65);
			LabelControl4.Name = "LabelControl4";
			LabelControl4.Text = "Bodega";
			// cmbIdBodega
			cmbIdBodega.Location = new System.Drawing.Point(105, 62);
			cmbIdBodega.Name = "cmbIdBodega";
			cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbIdBodega.FormattingEnabled = true;
			cmbIdBodega.Size = new System.Drawing.Size(200, 21);
			// labelControl19
			labelControl19.Location = new System.Drawing.Point(317, 65);
			labelControl19.Name = "labelControl19";
			labelControl19.Text = "Centro costo";
			// cmbCentroCostos
			cmbCentroCostos.Location = new System.Drawing.Point(412, 62);
			cmbCentroCostos.Name = "cmbCentroCostos";
			cmbCentroCostos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbCentroCostos.FormattingEnabled = true;
			cmbCentroCostos.Size = new System.Drawing.Size(200, 21);
			// labelControl13
			labelControl13.Location = new System.Drawing.Point(10, 91);
			labelControl13.Name = "labelControl13";
			labelControl13.Text = "Moneda";
			// cmbmoneda
			cmbmoneda.Location = new System.Drawing.Point(105, 88);
			cmbmoneda.Name = "cmbmoneda";
			cmbmoneda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbmoneda.FormattingEnabled = true;
			cmbmoneda.Size = new System.Drawing.Size(130, 21);
			cmbmoneda.SelectionChangeCommitted += new System.EventHandler(cmbmoneda_SelectionChangeCommitted);
			// labelControl14
			labelControl14.Location = new System.Drawing.Point(247, 91);
			labelControl14.Name = "labelControl14";
			labelControl14.Text = "Tasa cambio";
			// txtTasaCambio
			txtTasaCambio.EditValue = "0";
			txtTasaCambio.Properties.Mask.EditMask = "n2";
			txtTasaCambio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtTasaCambio.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtTasaCambio.Location = new System.Drawing.Point(342, 88);
			txtTasaCambio.Name = "txtTasaCambio";
			txtTasaCambio.Size = new System.Drawing.Size(100, 20);
			// labelControl7
			labelControl7.Location = new System.Drawing.Point(454, 91);
			labelControl7.Name = "labelControl7";
			labelControl7.Text = "Montaje";
			// txtMontaje
			txtMontaje.Location = new System.Drawing.Point(549, 88);
			txtMontaje.Name = "txtMontaje";
			txtMontaje.Size = new System.Drawing.Size(100, 20);
			// labelControl22
			labelControl22.Location = new System.Drawing.Point(10, 117);
			labelControl22.Name = "labelControl22";
			labelControl22.Text = "Solicita";
			// txtSolicita
			txtSolicita.Location = new System.Drawing.Point(105, 114);
			txtSolicita.Name = "txtSolicita";
			txtSolicita.Size = new System.Drawing.Size(200, 20);
			// labelControl23
			labelControl23.Location = new System.Drawing.Point(317, 117);
			labelControl23.Name = "labelControl23";
			labelControl23.Text = "Aprueba";
			// txtAprueba
			txtAprueba.Location = new System.Drawing.Point(412, 114);
			txtAprueba.Name = "txtAprueba";
			txtAprueba.Size = new System.Drawing.Size(200, 20);
			// labelControl6
			labelControl6.Location = new System.Drawing.Point(10, 143);
			labelControl6.Name = "labelControl6";
			labelControl6.Text = "Observaciones";
			// txtObservaciones
			txtObservaciones.Location = new System.Drawing.Point(105, 140);
			txtObservaciones.Name = "txtObservaciones";
			txtObservaciones.Size = new System.Drawing.Size(500, 44);
			// btnCargarPlantilla
			btnCargarPlantilla.Location = new System.Drawing.Point(617, 140);
			btnCargarPlantilla.Name = "btnCargarPlantilla";
			btnCargarPlantilla.Text = "Cargar Plantilla";
			btnCargarPlantilla.Size = new System.Drawing.Size(110, 23);
			btnCargarPlantilla.Click += new System.EventHandler(btnCargarPlantilla_Click);
			// btnCrearPlantilla
			btnCrearPlantilla.Location = new System.Drawing.Point(739, 140);
			btnCrearPlantilla.Name = "btnCrearPlantilla";
			btnCrearPlantilla.Text = "Crear Plantilla";
			btnCrearPlantilla.Size = new System.Drawing.Size(110, 23);
			btnCrearPlantilla.Click += new System.EventHandler(btnCrearPlantilla_Click);
			// groupControl1
			groupControl1.Controls.Add(labelControl1);
			groupControl1.Controls.Add(txtNumero);
			groupControl1.Controls.Add(labelControl5);
			groupControl1.Controls.Add(dtmFechaCreacion);
			groupControl1.Controls.Add(chkAnulado);
			groupControl1.Controls.Add(chkOrdenCompletada);
			groupControl1.Controls.Add(labelControl20);
			groupControl1.Controls.Add(txtIdProveedor);
			groupControl1.Controls.Add(txtNombreProveedor);
			groupControl1.Controls.Add(btnActualizarProveedor);
			groupControl1.Controls.Add(LabelControl4);
			groupControl1.Controls.Add(cmbIdBodega);
			groupControl1.Controls.Add(labelControl19);
			groupControl1.Controls.Add(cmbCentroCostos);
			groupControl1.Controls.Add(labelControl13);
			groupControl1.Controls.Add(cmbmoneda);
			groupControl1.Controls.Add(labelControl14);
			groupControl1.Controls.Add(txtTasaCambio);
			groupControl1.Controls.Add(labelControl7);
			groupControl1.Controls.Add(txtMontaje);
			groupControl1.Controls.Add(labelControl22);
			groupControl1.Controls.Add(txtSolicita);
			groupControl1.Controls.Add(labelControl23);
			groupControl1.Controls.Add(txtAprueba);
			groupControl1.Controls.Add(labelControl6);
			groupControl1.Controls.Add(txtObservaciones);
			groupControl1.Controls.Add(btnCargarPlantilla);
			groupControl1.Controls.Add(btnCrearPlantilla);
			groupControl1.Controls.Add(groupControl5);
			groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
			groupControl1.Name = "groupControl1";
			groupControl1.ShowCaption = false;
			groupControl1.Text = "Orden de compra";
			groupControl1.Size = new System.Drawing.Size(1100, 200);
			// grdMateriales
			grdMateriales.Dock = System.Windows.Forms.DockStyle.Fill;
			grdMateriales.MainView = vwMateriales;
			grdMateriales.MenuManager = ribbon;
			grdMateriales.Name = "grdMateriales";
			grdMateriales.Size = new System.Drawing.Size(1100, 250);
			grdMateriales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwMateriales });
			grdMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(grdMateriales_KeyDown);
			// vwMateriales
			vwMateriales.GridControl = grdMateriales;
			vwMateriales.Name = "vwMateriales";
			vwMateriales.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			vwMateriales.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			vwMateriales.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			vwMateriales.OptionsView.ShowGroupPanel = false;
			vwMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(vwMateriales_KeyDown);
			vwMateriales.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwMateriales_CellValueChanged);
			vwMateriales.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(vwMateriales_FocusedRowChanged);
			vwMateriales.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(vwMateriales_InitNewRow);
			vwMateriales.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(vwMateriales_ValidateRow);
			vwMateriales.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwMateriales_CellValueChanging);
			// labelControl21
			labelControl21.Location = new System.Drawing.Point(10, 29);
			labelControl21.Name = "labelControl21";
			labelControl21.Text = "Unidades";
			// txtTotalUnidad
			txtTotalUnidad.EditValue = "0";
			txtTotalUnidad.Properties.Mask.EditMask = "c2";
			txtTotalUnidad.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtTotalUnidad.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtTotalUnidad.Properties.ReadOnly = true;
			txtTotalUnidad.Location = new System.Drawing.Point(105, 26);
			txtTotalUnidad.Name = "txtTotalUnidad";
			txtTotalUnidad.Size = new System.Drawing.Size(110, 20);
			// labelControl12
			labelControl12.Location = new System.Drawing.Point(227, 29);
			labelControl12.Name = "labelControl12";
			labelControl12.Text = "Subtotal";
			// txtTotalAntesDescuento
			txtTotalAntesDescuento.EditValue = "0";
			txtTotalAntesDescuento.Properties.Mask.EditMask = "c2";
			txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtTotalAntesDescuento.Properties.ReadOnly = true;
			txtTotalAntesDescuento.Location = new System.Drawing.Point(322, 26);
			txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
			txtTotalAntesDescuento.Size = new System.Drawing.Size(120, 20);
			// labelControl8
			labelControl8.Location = new System.Drawing.Point(454, 29);
			labelControl8.Name = "labelControl8";
			labelControl8.Text = "Descuento %";
			// txtPorcDescuento
			txtPorcDescuento.EditValue = "0";
			txtPorcDescuento.Properties.Mask.EditMask = "n2";
			txtPorcDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtPorcDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtPorcDescuento.Location = new System.Drawing.Point(549, 26);
			txtPorcDescuento.Name = "txtPorcDescuento";
			txtPorcDescuento.Size = new System.Drawing.Size(80, 20);
			txtPorcDescuento.Leave += new System.EventHandler(txtPorcDescuento_Leave);
			// labelControl9
			labelControl9.Location = new System.Drawing.Point(641, 29);
			labelControl9.Name = "labelControl9";
			labelControl9.Text = "Descuento $";
			// txtValorDescuento
			txtValorDescuento.EditValue = "0";
			txtValorDescuento.Properties.Mask.EditMask = "n2";
			txtValorDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtValorDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtValorDescuento.Location = new System.Drawing.Point(736, 26);
			txtValorDescuento.Name = "txtValorDescuento";
			txtValorDescuento.Size = new System.Drawing.Size(110, 20);
			txtValorDescuento.EditValueChanged += new System.EventHandler(txtValorDescuento_EditValueChanged);
			// labelControl15
			labelControl15.Location = new System.Drawing.Point(10, 55);
			labelControl15.Name = "labelControl15";
			labelControl15.Text = "Total desc.";
			// txtTotalDescuento
			txtTotalDescuento.EditValue = "0";
			txtTotalDescuento.Properties.Mask.EditMask = "c2";
			txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtTotalDescuento.Properties.ReadOnly = true;
			txtTotalDescuento.Location = new System.Drawing.Point(105, 52);
			txtTotalDescuento.Name = "txtTotalDescuento";
			txtTotalDescuento.Size = new System.Drawing.Size(110, 20);
			// labelControl10
			labelControl10.Location = new System.Drawing.Point(227, 55);
			labelControl10.Name = "labelControl10";
			labelControl10.Text = "IVA";
			// txtValorIVA
			txtValorIVA.EditValue = "0";
			txtValorIVA.Properties.Mask.EditMask = "c2";
			txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtValorIVA.Properties.ReadOnly = true;
			txtValorIVA.Location = new System.Drawing.Point(322, 52);
			txtValorIVA.Name = "txtValorIVA";
			txtValorIVA.Size = new System.Drawing.Size(120, 20);
			// labelControl11
			labelControl11.Location = new System.Drawing.Point(454, 55);
			labelControl11.Name = "labelControl11";
			labelControl11.Text = "Total";
			// txtTotalFactura
			txtTotalFactura.EditValue = "0";
			txtTotalFactura.Properties.Mask.EditMask = "c2";
			txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
			txtTotalFactura.Properties.ReadOnly = true;
			txtTotalFactura.Location = new System.Drawing.Point(549, 52);
			txtTotalFactura.Name = "txtTotalFactura";
			txtTotalFactura.Size = new System.Drawing.Size(140, 20);
			// groupControl3
			groupControl3.Controls.Add(labelControl21);
			groupControl3.Controls.Add(txtTotalUnidad);
			groupControl3.Controls.Add(labelControl12);
			groupControl3.Controls.Add(txtTotalAntesDescuento);
			groupControl3.Controls.Add(labelControl8);
			groupControl3.Controls.Add(txtPorcDescuento);
			groupControl3.Controls.Add(labelControl9);
			groupControl3.Controls.Add(txtValorDescuento);
			groupControl3.Controls.Add(labelControl15);
			groupControl3.Controls.Add(txtTotalDescuento);
			groupControl3.Controls.Add(labelControl10);
			groupControl3.Controls.Add(txtValorIVA);
			groupControl3.Controls.Add(labelControl11);
			groupControl3.Controls.Add(txtTotalFactura);
			groupControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
			groupControl3.Name = "groupControl3";
			groupControl3.Text = "Totales";
			groupControl3.Size = new System.Drawing.Size(1100, 90);
			// layoutControl1
			layoutControl1.Controls.Add(grdMateriales);
			layoutControl1.Controls.Add(groupControl3);
			layoutControl1.Controls.Add(groupControl1);
			layoutControl1.Controls.Add(popupGridBusqueda);
			layoutControl1.Controls.Add(popupReponerInventario);
			layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			layoutControl1.Location = new System.Drawing.Point(0, 102);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new System.Drawing.Size(1100, 598);
			layoutControl1.Text = "layoutControl1";
			// layoutControlGroup1
			layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem3, layoutControlItem1 });
			layoutControlGroup1.Name = "Root";
			layoutControlGroup1.TextVisible = false;
			// layoutControlItem3
			layoutControlItem3.Control = grdMateriales;
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// layoutControlItem1
			layoutControlItem1.Control = groupControl1;
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// splitterItem1
			splitterItem1.Name = "splitterItem1";
			// labelControl3
			labelControl3.Name = "labelControl3";
			labelControl3.Visible = false;
			// labelControl18
			labelControl18.Name = "labelControl18";
			labelControl18.Visible = false;
			// labelControl17
			labelControl17.Name = "labelControl17";
			labelControl17.Visible = false;
			// labelControl16
			labelControl16.Name = "labelControl16";
			labelControl16.Visible = false;
			// drarolorOrdenesCompras
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(1100, 680);
			Controls.Add(layoutControl1);
			Controls.Add(ribbon);
			Name = "drarolorOrdenesCompras";
			Ribbon = ribbon;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Órdenes de Compra";
			Load += new System.EventHandler(drarolorOrdenesCompra_Load);
			((System.ComponentModel.ISupportInitialize)(dtmFechaFin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dtmFechaInicio.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtAprueba.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtSolicita.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalUnidad.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalDescuento.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtValorDescuento.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtPorcDescuento.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtTotalFactura.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtTasaCambio.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkOrdenCompletada.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtMontaje.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grcReponerInventario)).EndInit();
			((System.ComponentModel.ISupportInitialize)(popupReponerInventario)).EndInit();
			((System.ComponentModel.ISupportInitialize)(vwOrdenesCompra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grdOrdenesCompra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).EndInit();
			((System.ComponentModel.ISupportInitialize)(groupControl5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(groupControl3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(vwMateriales)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grdMateriales)).EndInit();
			((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ribbon)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
