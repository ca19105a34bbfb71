using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Ciudades (clsCiudades): lista las ciudades con su departamento y crea, cambia o desactiva
    /// una.
    /// </summary>
    public partial class drarolorMaestroCiudades : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroCiudades()
        {
            InitializeComponent();
        }

        private void drarolorMaestroCiudades_Load(object sender, EventArgs e)
        {
            try
            {
                cmbIdPais.DataSource = clsPaises.Seleccionar();
                cmbIdPais.ValueMember = "IdPais";
                cmbIdPais.DisplayMember = "Pais";
                cmbIdDepartamento.DataSource = clsDepartamentos.Seleccionar();
                cmbIdDepartamento.ValueMember = "IdDepartamento";
                cmbIdDepartamento.DisplayMember = "Departamento";
                grdDatos.DataSource = clsCiudades.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            groupControl1.Enabled = !bloquea;
        }

        /// <summary>
        /// true deja el menú en edición (solo Guardar y Cancelar); false lo deja en consulta.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            bbGuardar.Enabled = bloquea;
            bbCancelar.Enabled = bloquea;
            bbNuevo.Enabled = !bloquea;
            bbEditar.Enabled = !bloquea;
            bbEliminar.Enabled = !bloquea;
        }

        private void LimpiarControles()
        {
            txtIdCiudad.Text = "";
            txtCiudad.Text = "";
            cmbIdPais.SelectedValue = "169";
            cmbIdDepartamento.SelectedIndex = -1;
            txtPorcReteica.EditValue = 0;
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdCiudad; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsCiudades.Seleccionar(txtIdCiudad.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtCiudad.Text = dt.Rows[0]["Ciudad"].ToString();
                cmbIdDepartamento.SelectedValue = dt.Rows[0]["IdDepartamento"].ToString();
                txtPorcReteica.EditValue = dt.Rows[0]["porcreteica"].ToString() == "" ? "0" : dt.Rows[0]["porcreteica"].ToString();
                chkEstado.Checked = dt.Rows[0]["Estado"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["Estado"]);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        //--------------> Fin de rutinas para uso comun

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                documentonuevo = true;
                txtIdCiudad.Enabled = true;
                txtIdCiudad.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!clsCiudades.ExisteCiudad(txtIdCiudad.Text.Trim()))
                {
                    MessageBox.Show("La ciudad seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdCiudad.Enabled = false;
                txtCiudad.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                if (txtIdCiudad.Text.Trim() == "" || !clsCiudades.ExisteCiudad(txtIdCiudad.Text.Trim()))
                {
                    LimpiarControles();
                    return;
                }
                CargarRegistro();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }

        private void Guardar()
        {
            try
            {
                if (txtIdCiudad.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCiudad.Focus();
                    return;
                }
                if (txtCiudad.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCiudad.Focus();
                    return;
                }
                if (cmbIdDepartamento.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar un departamento", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdCiudad.Text.Trim() != "" && clsCiudades.ExisteCiudad(txtIdCiudad.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdCiudad.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                string idpais = cmbIdPais.SelectedValue == null ? "" : cmbIdPais.SelectedValue.ToString();
                clsCiudades.Guardar(txtIdCiudad.Text.Trim(), txtCiudad.Text, cmbIdDepartamento.SelectedValue.ToString(), chkEstado.Checked, decimal.Parse(txtPorcReteica.EditValue.ToString()), idpais);
                documentonuevo = false;
                grdDatos.DataSource = clsCiudades.Seleccionar();
                CargarRegistro();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtIdCiudad.Text.Trim() == "" || !clsCiudades.ExisteCiudad(txtIdCiudad.Text.Trim())) return;
                // la ciudad no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar la ciudad {0} para que no siga siendo utilizado ?", txtIdCiudad.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
                grdDatos.DataSource = clsCiudades.Seleccionar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void grdDatos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                if (fila == null) return;
                txtIdCiudad.Text = fila["IdCiudad"].ToString();
                CargarRegistro();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
    }
}
