/*
 * Event handlers of the drarolorEgresos form: lookup editors that open on focus and get their data
 * in cargarrepositorios, template creation and loading, bank and account lookups, spreading a
 * value over invoices, and e-mailing a voucher. Loading a template copies the header and detail of
 * a record picked in drarolorConsultarPlantillas into the form, with the current date and blank
 * invoice references, then reloads providers, lookups and totals. Sending mail checks the annulled
 * flag, the configured image folder and the provider, asks for an address, runs the Egresos report
 * into that folder and mails the PDF with the SMTP settings from the application configuration.
 * The main button actions pass any exception to frmErrores, and the enabled state of bbNuevo and
 * bbGuardar decides whether templates load, whether the consecutive selector unlocks and whether
 * closing asks for confirmation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.IO;
using System.Net.Mail;
using DevExpress.XtraPrinting;
using Microsoft.Reporting.WinForms;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace SELRAZO.Formularios
{
    public partial class drarolorEgresos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Opens the lookup list as soon as the editor gets focus, so the user can pick without
        /// clicking the drop-down button; the four handlers below do the same for their own
        /// editors.
        /// </summary>
        private void CmbFacturasCliente_Enter(object sender, System.EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }

        private void Cmbconceptocontable_Enter(object sender, System.EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }

        private void Cmbnaturaleza_Enter(object sender, System.EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }

        private void Cmbidcentrocostos_Enter(object sender, System.EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }

        private void Cmbnit_Enter(object sender, System.EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }

        private void cargarrepositorios()
        {
            // All four lookups get the same setup: a value and display column, StartsWith
            // filtering of the list, free typing in the text box, and a popup that opens on the
            // first keystroke.
            cmbidcentrocostos.DataSource = clsCentroCostos.SeleccionarCombobox();
            cmbidcentrocostos.ValueMember = "IdCentroCosto";
            cmbidcentrocostos.DisplayMember = "CentroCosto";
            cmbidcentrocostos.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            cmbidcentrocostos.TextEditStyle = TextEditStyles.Standard;
            cmbidcentrocostos.ImmediatePopup = true;

            cmbnit.DataSource = clsProveedores.SeleccionarCombo();
            cmbnit.ValueMember = "Nit";
            cmbnit.DisplayMember = "RazonSocial";
            cmbnit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            cmbnit.TextEditStyle = TextEditStyles.Standard;
            cmbnit.ImmediatePopup = true;

            cmbconceptocontable.DataSource = clsConceptosContables.SeleccionarActivosCombo();
            cmbconceptocontable.ValueMember = "IdConceptoContable";
            cmbconceptocontable.DisplayMember = "Descripcion";
            cmbconceptocontable.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            cmbconceptocontable.TextEditStyle = TextEditStyles.Standard;
            cmbconceptocontable.ImmediatePopup = true;

            // Unlike the other three lookups, this one is bound to the form's dtNaturaleza table
            // rather than to a fresh query result.
            cmbnaturaleza.DataSource = dtNaturaleza;
            cmbnaturaleza.ValueMember = "IdNaturaleza";
            cmbnaturaleza.DisplayMember = "Naturaleza";
            cmbnaturaleza.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            cmbnaturaleza.TextEditStyle = TextEditStyles.Standard;
            cmbnaturaleza.ImmediatePopup = true;
        }

        private void btnaceptarexportarmega_Click(object sender, System.EventArgs e)
        {
        }

        private void bbMenuPrincial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Showing the main menu is handed entirely to General.RadialMenu with this form and
            // its radial menu and bar manager.
            General.RadialMenu(this, radialMenu1, barManager1);
        }

        private void bbCrearPlantilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // A template is built from the record currently shown, so nothing happens until a
                // number is loaded.
                if (txtNumero.Text.Trim() == "")
                    return;

                // The "E" passed here is the same type code used when listing templates in
                // bbCargarPlantilla_ItemClick, which is how templates made here show up there.
                drarolorMaestroPlantillas frm = new drarolorMaestroPlantillas(txtNumero.Text, "E");
                // If the permission check fails, the form is disposed without being shown.
                if (!ReglasNegocio.General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }

                // The dialog opens only when General.ValidaFormAbierto returns false; in both
                // cases the form is disposed afterwards.
                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }

                frm.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void bbCargarPlantilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtRegistro = new DataTable();
            DataTable dtRegistroDetalle = new DataTable();

            try
            {
                // Templates load only while bbNuevo is disabled; in any other state the click does
                // nothing.
                if (bbNuevo.Enabled) return;

                drarolorConsultarPlantillas frm = new drarolorConsultarPlantillas("E", "Plantillas de Egresos");
                frm.ShowDialog();

                DataRow dr = frm.drRegistroSeleccionado;
                // A null selection means the dialog closed without a pick, and the form is left as
                // it was.
                if (dr == null) return;

                dtRegistro = clsEgresos.Seleccionar(dr["Codigo"].ToString());
                if (dtRegistro.Rows.Count == 0) return;

                dtRegistroDetalle = clsEgresos.SeleccionarDetalle(dr["Codigo"].ToString());

                // Each detail line keeps its other values but loses its invoice reference, so a
                // reused template starts with no invoices linked.
                for (int i = 0; i < dtRegistroDetalle.Rows.Count; i++)
                {
                    dtRegistroDetalle.Rows[i]["Factura"] = "";
                }
                // AcceptChanges makes the cleared rows count as unchanged, so the blanking is not
                // tracked as a pending edit of the table.
                dtRegistroDetalle.AcceptChanges();

                dtmfecha.DateTime = DateTime.Now;
                grdDetalle.DataSource = dtRegistroDetalle;

                txtIdProveedor.Text = dtRegistro.Rows[0]["Nit"].ToString();
                cmbIdBanco.EditValue = dtRegistro.Rows[0]["idBanco"].ToString();
                txtCuenta.Text = dtRegistro.Rows[0]["Cuenta"].ToString();
                // int.Parse throws if Sello is empty or not a number, which sends the load to the
                // catch block after the earlier fields are already set.
                rdgSello.EditValue = int.Parse(dtRegistro.Rows[0]["Sello"].ToString());

                // These run after the new detail is bound to the grid, so the totals are computed
                // from the template's lines.
                CargarProveedores();
                cargarrepositorios();
                Totalizar();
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
                dtRegistroDetalle.Dispose();
                dtRegistro.Dispose();
            }
        }

        private void vwDetalle_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
        }

        private void cargarcuentadestino(string paraidbancodestino)
        {
            // The destination account depends on both the provider in txtIdProveedor and the
            // chosen bank, so a provider must be set first.
            txtcuentadestino.Text = clsProveedores.SeleccionarCuentaBanco(txtIdProveedor.Text, paraidbancodestino);
        }

        private void cmbidbancodestino_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedValue is null when nothing is selected, and then the account field is left
            // untouched.
            if (cmbidbancodestino.SelectedValue == null) return;
            cargarcuentadestino(cmbidbancodestino.SelectedValue.ToString());
        }

        private void bbEnviarCorreo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtProveedor = new DataTable();
            DataTable dtEmpresa = new DataTable();

            try
            {
                if (txtNumero.Text == "") return;

                // bool.Parse reads the toggle as text ("True"/"False"); a null EditValue throws
                // and ends in the catch block.
                if (bool.Parse(tgAnulado.EditValue.ToString()))
                {
                    MessageBox.Show("No se puede enviar el documento porque se encuentr anulado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string correo = "";
                string razon_social = "";
                string html;

                ReportParameterCollection reportparameters = new ReportParameterCollection();
                reportparameters.Add(new ReportParameter("numero", txtNumero.Text));

                string ruta = System.Configuration.ConfigurationManager.AppSettings["RutaImagenes"];
                // Directory.Exists also returns false for a missing setting (null path), so an
                // absent RutaImagenes stops here too.
                if (!Directory.Exists(ruta))
                {
                    MessageBox.Show(string.Format("Ruta de archivo no válida, por favor verifique!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                dtProveedor = clsProveedores.Seleccionar(txtIdProveedor.Text);
                if (dtProveedor.Rows.Count <= 0)
                {
                    MessageBox.Show(string.Format("El proveedor {0} no existe!", txtIdProveedor.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The provider's stored email is offered as the default answer; the user may
                // change it, and Cancel returns an empty string, which stops at the check below.
                if (dtProveedor.Rows.Count > 0)
                    correo = Microsoft.VisualBasic.Interaction.InputBox(string.Format("Ingrese el correo del proveedor {0}", dtProveedor.Rows[0]["RazonSocial"].ToString().Trim()), this.Text, dtProveedor.Rows[0]["email"].ToString().Trim());
                else
                    correo = Microsoft.VisualBasic.Interaction.InputBox(string.Format("Ingrese el correo del proveedor {0}", dtProveedor.Rows[0]["RazonSocial"].ToString().Trim()), this.Text, "");

                if (correo.Trim() == "")
                    return;

                string strsubject = string.Format("Solicitud de aprobación de Egreso: {0}", txtNumero.Text);

                //cuerpo del mensaje
                html = string.Format(@"Se adjunta el comprobante de pago Nro. {0} enviada al proveedor {1} <br/>
                                                            Las referencias se encuentran detalladas en el archivo adjunto. <br/>", 
                                                            txtNumero.Text, txtNombreProveedor.Text.Trim());

                html += "Por favor, no responda este correo eléctronico. Esta dirección es automática, sin vigilancia y no puede ayudarle con sus preguntas o peticiones. <br/>";
                html += "Please do not reply to this message via e-mail. This address is automated, unattended, and cannot help with questions or requests. <br/>";

                // The company's RazonSocial becomes the sender's display name; with no company row
                // it stays empty.
                dtEmpresa = clsEmpresas.Seleccionar();
                if (dtEmpresa.Rows.Count > 0)
                    razon_social = dtEmpresa.Rows[0]["RazonSocial"].ToString();

                if (correo.Trim().Length > 0)
                {
                    drarolorReportes frm = new drarolorReportes("Egresos"
                        , reportparameters
                        , false , txtNumero.Text, ruta + "\\" );
                    // The report form is opened and closed right away, with "Egresos", the record
                    // number and the folder ruta + "\\" as arguments.
                    frm.Show();
                    frm.Close();

                    // The PDF the report form wrote goes to the address confirmed above, with the
                    // subject and body built here, through the mail server and account of the settings.
                    SmtpClient smtp = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["servidorsmtp"], int.Parse(System.Configuration.ConfigurationManager.AppSettings["puertosmtp"]));
                    // SSL is on only when sslsmtp is exactly "1"; any other value, or a missing
                    // key, sends without SSL. A missing or non-numeric puertosmtp makes int.Parse
                    // above throw.
                    smtp.EnableSsl = System.Configuration.ConfigurationManager.AppSettings["sslsmtp"] == "1";
                    smtp.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["correoegresos"], System.Configuration.ConfigurationManager.AppSettings["clavecorreoegresos"]);
                    // MailAddress throws a FormatException for a malformed address typed in the
                    // prompt, which is then shown through frmErrores.
                    MailMessage mail = new MailMessage(new MailAddress(System.Configuration.ConfigurationManager.AppSettings["correoegresos"], razon_social), new MailAddress(correo.Trim()));
                    mail.Subject = strsubject;
                    mail.Body = html;
                    mail.IsBodyHtml = true;
                    // The file name is folder + "\Egresos" + number + ".pdf", e.g. folder C:\docs
                    // and number 125 give C:\docs\Egresos125.pdf; if no such file exists the
                    // Attachment constructor throws.
                    mail.Attachments.Add(new Attachment(ruta + "\\Egresos" + txtNumero.Text + ".pdf"));
                    smtp.Send(mail);
                    // Disposing the message also releases the attachment's file stream; this is
                    // reached only when Send succeeds.
                    mail.Dispose();
                    smtp.Dispose();
                }
                else
                    MessageBox.Show("No ingresó un correo válido, deberá hacer el envío del correo manualmente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally{
                // Reset empties the tables' rows and columns whether or not the send went through.
                dtProveedor.Reset();
                dtEmpresa.Reset();
            }
        }

        private void cmbIdBanco_EditValueChanged(object sender, EventArgs e)
        {
            // Both a null and an empty value mean no bank is chosen, and the account and cheque
            // fields are left as they were.
            if (cmbIdBanco.EditValue == null) return;
            if (cmbIdBanco.EditValue.ToString() == "") return;

            cargarcuentabanco(cmbIdBanco.EditValue.ToString());
            // Each bank change replaces the cheque number with the one clsEgresos.generarcheque
            // returns for the new bank, overwriting anything typed.
            txtnrocheque.Text = clsEgresos.generarcheque(cmbIdBanco.EditValue.ToString());
        }

        private void btndesbloquearconsecutivos_Click(object sender, EventArgs e)
        {
            // The consecutive selector is unlocked and the form cleared only while bbGuardar is
            // disabled; with it enabled the click is ignored.
            if (!bbGuardar.Enabled)
            {
                cmbConsecutivo.Enabled = true;
                LimpiarControles();
            }
        }


        private void btnFacturasMasViejas_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtIdProveedor.Text.Trim()))
                    return;

                drarolorEgresosRepartirValorEnFacturas frm = new drarolorEgresosRepartirValorEnFacturas(txtIdProveedor.Text);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();

                // A null dtregistros means the dialog returned no distribution, and the current
                // detail stays in the grid.
                if (frm.dtregistros == null)
                    return;

                // The returned rows replace the whole detail grid rather than being merged with
                // it, and the totals are recomputed from them.
                grdDetalle.DataSource = frm.dtregistros;
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void vwbusqueda_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {

        }

        private void drarolorEgresos_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Confirmation is asked only while bbGuardar is enabled; answering No cancels the
            // close, otherwise the form closes with no prompt.
            if (bbGuardar.Enabled)
            {
                if (MessageBox.Show(string.Format("¿Esta seguro que desea salir ?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are released only on an explicit Dispose, not
            // from a finalizer call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
