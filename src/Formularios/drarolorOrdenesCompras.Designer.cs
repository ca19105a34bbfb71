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
				string text = dataTable.Rows[0]["modificadocmesanteriores"].ToString();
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
	}
}
