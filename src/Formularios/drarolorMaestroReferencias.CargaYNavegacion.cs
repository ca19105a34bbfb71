/*
 * Shows one inventory reference at a time in the form's editors and lets the user move between
 * references, open one for editing, manage its suppliers and choose its image. The reference id
 * typed in txtIdReferencia is the shared cursor: the first, previous, next and last buttons and a
 * double-click in the search grid each write an id there, then call CargarReferencia, which reads
 * it back and fills every editor, combo and grid from the business-layer queries. CargarReferencia
 * and the edit button set the documentonuevo flag to false. Each handler catches its own
 * exceptions and shows them modally in frmErrores. Image selection either loads the file locally
 * or, when a configuration value enables it, uploads it and stores the returned public URL as the
 * image path.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Reads the reference whose id is in txtIdReferencia and copies the first returned row
        /// into the form's controls. When the query returns no rows, the method leaves every
        /// control as it was. Any parse or lookup failure stops the fill partway, so controls
        /// assigned before the failing line keep the new values and later ones keep the old, and
        /// the error is shown in frmErrores instead of being rethrown to the navigation handler
        /// that called it.
        /// </summary>
        private void CargarReferencia()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataTable dtb = new System.Data.DataTable();

            try
            {
                // Only row 0 is used; if the query returned several rows, the rest would be
                // ignored.
                dt = ReglasNegocio.clsReferencias.Seleccionar(txtIdReferencia.Text);

                if (dt.Rows.Count == 0)
                    return;

                // Calling ToString on a DBNull value gives an empty string, so plain text fields
                // show blank for null columns, and the == "" tests further down are how null
                // columns are detected.
                txtDescripcion.Text = dt.Rows[0]["Referencia"].ToString();
                txtStockMinimo.EditValue = dt.Rows[0]["StockMinimo"].ToString();
                txtStockMaximo.EditValue = dt.Rows[0]["StockMaximo"].ToString();
                // Null numeric columns are shown as the string "0" instead of blank, so the
                // numeric editors never start empty.
                txtPorRentabilidad.EditValue = (Convert.IsDBNull(dt.Rows[0]["porcrentabilidad"]) ? "0" : dt.Rows[0]["porcrentabilidad"].ToString());
                txtPrecioVenta1.EditValue = (Convert.IsDBNull(dt.Rows[0]["PrecioVenta1"]) ? "0" : dt.Rows[0]["PrecioVenta1"].ToString());
                txtPrecioVenta2.EditValue = (Convert.IsDBNull(dt.Rows[0]["PrecioVenta2"]) ? "0" : dt.Rows[0]["PrecioVenta2"].ToString());
                txtPrecioVenta3.EditValue = (Convert.IsDBNull(dt.Rows[0]["PrecioVenta3"]) ? "0" : dt.Rows[0]["PrecioVenta3"].ToString());
                txtPrecioVenta4.EditValue = (Convert.IsDBNull(dt.Rows[0]["PrecioVenta4"]) ? "0" : dt.Rows[0]["PrecioVenta4"].ToString());
                txtPrecioVentaRappi.EditValue = (Convert.IsDBNull(dt.Rows[0]["PrecioVentaRappi"]) ? "0" : dt.Rows[0]["PrecioVentaRappi"].ToString());
                txtComisión.EditValue = (Convert.IsDBNull(dt.Rows[0]["Comision"]) ? "0" : dt.Rows[0]["Comision"].ToString());
                txtImpoconsumo.EditValue = (Convert.IsDBNull(dt.Rows[0]["impoconsumo"]) ? "0" : dt.Rows[0]["impoconsumo"].ToString());

                // Waste is read as a decimal rather than a string so that it can be rounded. Null
                // becomes 0.
                decimal desperdicioDec = Convert.IsDBNull(dt.Rows[0]["desperdicio"]) ? 0m : Convert.ToDecimal(dt.Rows[0]["desperdicio"]);
                // Math.Round with no mode rounds half to even, so 2.5 becomes 2, 3.5 becomes 4 and
                // 12.4 becomes 12.
                txtDesperdicio.EditValue = Math.Round(desperdicioDec, 0);
                txtPorcPrecioV1.EditValue = (Convert.IsDBNull(dt.Rows[0]["porcpreciov1"]) ? "0" : dt.Rows[0]["porcpreciov1"].ToString());
                txtPorcPrecioV2.EditValue = (Convert.IsDBNull(dt.Rows[0]["porcpreciov2"]) ? "0" : dt.Rows[0]["porcpreciov2"].ToString());
                txtPorcPrecioV3.EditValue = (Convert.IsDBNull(dt.Rows[0]["porcpreciov3"]) ? "0" : dt.Rows[0]["porcpreciov3"].ToString());
                txtPorcPrecioV4.EditValue = (Convert.IsDBNull(dt.Rows[0]["porcpreciov4"]) ? "0" : dt.Rows[0]["porcpreciov4"].ToString());
                // decimal.Parse uses the current culture, so the stored text must match its
                // decimal separator; an empty or null column becomes 0 here and in the two lines
                // below.
                txtIPC.EditValue = decimal.Parse(dt.Rows[0]["ipc"].ToString() == "" ? "0" : dt.Rows[0]["ipc"].ToString());
                txtICUI.EditValue = decimal.Parse(dt.Rows[0]["imp_icui"].ToString() == "" ? "0" : dt.Rows[0]["imp_icui"].ToString());
                txtIBUA.EditValue = decimal.Parse(dt.Rows[0]["imp_ibua"].ToString() == "" ? "0" : dt.Rows[0]["imp_ibua"].ToString());
                // The tariff is accepted only when it is non-null, non-empty and parses as a
                // decimal; the cast to int then truncates, so a stored 18.75 selects 18.
                if (dt.Rows[0]["imp_ibua_tarifa"] != DBNull.Value && !string.IsNullOrEmpty(dt.Rows[0]["imp_ibua_tarifa"].ToString()) && decimal.TryParse(dt.Rows[0]["imp_ibua_tarifa"].ToString(), out decimal ibuaTarifa))
                {
                    rdgTarifaIBUA.EditValue = (int)ibuaTarifa;
                }
                else
                {
                    // Null, empty or unparseable tariffs all select 0.
                    rdgTarifaIBUA.EditValue = 0;
                }
                txtCantidadML_IBUA.EditValue = decimal.Parse(dt.Rows[0]["imp_ibua_ml"].ToString() == "" ? "0" : dt.Rows[0]["imp_ibua_ml"].ToString());
                txtPrecioInicial.EditValue = (Convert.IsDBNull(dt.Rows[0]["PrecioInicial"]) ? "0" : dt.Rows[0]["PrecioInicial"].ToString());
                txtUbicacion.Text = dt.Rows[0]["Ubicacion"].ToString();
                txtRutaImagen.Text = dt.Rows[0]["RutaImagen"].ToString();
                txtReferenciaProveedor.Text = dt.Rows[0]["ReferenciaProveedor"].ToString();
                txtModelos.Text = dt.Rows[0]["modelos"].ToString();
                txtHomologacion.Text = dt.Rows[0]["Homologacion"].ToString();
                txtImpresora1.Text = dt.Rows[0]["nombreimpresora"].ToString();
                txtImpresora2.Text = dt.Rows[0]["nombreimpresora2"].ToString();
                txtImpresora3.Text = dt.Rows[0]["nombreimpresora3"].ToString();
                txtImpresora4.Text = dt.Rows[0]["nombreimpresora4"].ToString();
                txtImpresora5.Text = dt.Rows[0]["nombreimpresora5"].ToString();
                txtImpresora6.Text = dt.Rows[0]["nombreimpresora6"].ToString();
                txtImpresora7.Text = dt.Rows[0]["nombreimpresora7"].ToString();
                txtManifiesto.Text = dt.Rows[0]["manifiesto"].ToString();
                txtFacturaCompra.Text = dt.Rows[0]["facturacompra"].ToString();
                txtIVA.EditValue = dt.Rows[0]["IVA"].ToString();
                txtDescuento.EditValue = dt.Rows[0]["Descuento"].ToString();
                txtDesde1.EditValue = dt.Rows[0]["Desde1"].ToString();
                txtDesde2.EditValue = dt.Rows[0]["Desde2"].ToString();
                txtDesde3.EditValue = dt.Rows[0]["Desde3"].ToString();
                txtDesde4.EditValue = dt.Rows[0]["Desde4"].ToString();
                txtHasta1.EditValue = dt.Rows[0]["Hasta1"].ToString();
                txtHasta2.EditValue = dt.Rows[0]["Hasta2"].ToString();
                txtHasta3.EditValue = dt.Rows[0]["Hasta3"].ToString();
                txtHasta4.EditValue = dt.Rows[0]["Hasta4"].ToString();
                cmbIdGrupo.SelectedValue = dt.Rows[0]["IdGrupo"].ToString();
                cmbIdUnidad.SelectedValue = dt.Rows[0]["IdUnidad"].ToString();
                cmbIdUnidadProduccion.SelectedValue = dt.Rows[0]["IdUnidadpcc"].ToString();
                cmbIdCentroCosto.SelectedValue = dt.Rows[0]["IdCentroCosto"].ToString();
                cmbConceptoContable.SelectedValue = dt.Rows[0]["IdConceptoContable"].ToString();
                cmbIdBodega.SelectedValue = dt.Rows[0]["idbodega"].ToString();
                cmbIdLinea.SelectedValue = dt.Rows[0]["idlinea"].ToString();
                cmbIdGrupoCaracteristicas.EditValue = dt.Rows[0]["idgrupocaracteristica"].ToString();
                // Estado and Tipo have no empty-string default, so they must hold text bool.Parse
                // accepts ("True" or "False" in any case); anything else throws and ends the fill.
                chkEstado.Checked = bool.Parse(dt.Rows[0]["Estado"].ToString());
                chkTipo.Checked = bool.Parse(dt.Rows[0]["Tipo"].ToString());
                // The inventory checkbox shows the opposite of the stored ManejaInventario value:
                // a stored True leaves it unchecked and a stored False checks it.
                bool nomanejainvetario = bool.Parse(dt.Rows[0]["ManejaInventario"].ToString());
                if (nomanejainvetario == false)
                    chkManejaInventario.Checked = true;
                else
                    chkManejaInventario.Checked = false;

                // The flags from here on treat an empty (null) column as false and otherwise
                // require a parseable boolean.
                chkCompuesto.Checked = dt.Rows[0]["Compuesto"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["Compuesto"].ToString());
                chkRappi.Checked = dt.Rows[0]["Rappi"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["Rappi"].ToString());
                chkPrecioVentaDorales.Checked = dt.Rows[0]["PrecioVentaDolar"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["PrecioVentaDolar"].ToString());
                chkmanejaseriales.Checked = dt.Rows[0]["manejaseriales"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["manejaseriales"].ToString());
                chkmetalcontrolado.Checked = dt.Rows[0]["metalcontrolado"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["metalcontrolado"].ToString());
                chkAgotado.Checked = dt.Rows[0]["productoagotado"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["productoagotado"].ToString());
                chkModificaPrecio.Checked = dt.Rows[0]["modificaprecio"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["modificaprecio"].ToString());
                chkSolicitaPeluquero.Checked = dt.Rows[0]["pidevendedor"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["pidevendedor"].ToString());
                chkprioridadimpresorasalon.Checked = dt.Rows[0]["prioridadimpresorasalon"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["prioridadimpresorasalon"].ToString());
                // The global ManejaLotes setting only decides the default for an empty column; a
                // stored True or False is always shown as stored.
                if(drarolorLogin.ManejaLotes == "NO")
                {
                    // With the setting "NO", empty lot and expiry columns show unchecked.
                    chkmanejalotes.Checked = dt.Rows[0]["manejalotes"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["manejalotes"].ToString());
                    chkmanejavencimiento.Checked = dt.Rows[0]["manejavencimiento"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["manejavencimiento"].ToString());
                }
                else
                {
                    // With any other setting value, empty lot and expiry columns show checked.
                    chkmanejalotes.Checked = dt.Rows[0]["manejalotes"].ToString() == "" ? true : bool.Parse(dt.Rows[0]["manejalotes"].ToString());
                    chkmanejavencimiento.Checked = dt.Rows[0]["manejavencimiento"].ToString() == "" ? true : bool.Parse(dt.Rows[0]["manejavencimiento"].ToString());
                }
                // Empty columns default to "N" for the lot method and to lower-case "n" for the
                // tax classification.
                rdgmetodolote.EditValue = dt.Rows[0]["metodolote"].ToString() == "" ? "N" : dt.Rows[0]["metodolote"].ToString();
                rdgClasificacionimpuesto.EditValue = dt.Rows[0]["clasificacionimpuesto"].ToString() == "" ? "n" : dt.Rows[0]["clasificacionimpuesto"].ToString();
                chkLunes.Checked = dt.Rows[0]["lunes"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["lunes"].ToString());
                chkMartes.Checked = dt.Rows[0]["martes"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["martes"].ToString());
                chkMiercoles.Checked = dt.Rows[0]["miercoles"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["miercoles"].ToString());
                chkJueves.Checked = dt.Rows[0]["jueves"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["jueves"].ToString());
                chkViernes.Checked = dt.Rows[0]["viernes"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["viernes"].ToString());
                chkSabado.Checked = dt.Rows[0]["sabado"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["sabado"].ToString());
                chkDomingo.Checked = dt.Rows[0]["domingo"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["domingo"].ToString());
                // An empty button colour becomes WhiteSmoke and an empty text colour becomes
                // Black. A custom colour, stored as the hex value of Color.Name, is read back too;
                // an unknown name gives an empty colour instead of throwing.
                colorEditBoton.Color = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[0]["colorboton"].ToString() == "" ? "WhiteSmoke" : dt.Rows[0]["colorboton"].ToString());
                colorEditLetra.Color = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[0]["colorletra"].ToString() == "" ? "Black" : dt.Rows[0]["colorletra"].ToString());
                // This default of "1" is provisional: the block below replaces it from
                // configuration whenever the column is empty.
                rdgTipoCosto.EditValue = dt.Rows[0]["tipocosto"].ToString() == "" ? "1" : dt.Rows[0]["tipocosto"].ToString();
                rdgListaPrecioHoraFeliz.EditValue = dt.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["listapreciohorafeliz"].ToString());
                // An empty expiry date becomes the current moment, round-tripped through ToString
                // and DateTime.Parse in the current culture, which drops fractions of a second.
                dtmfechavencimiento.EditValue = DateTime.Parse(dt.Rows[0]["fechavencimiento"].ToString() == "" ? DateTime.Now.ToString() : dt.Rows[0]["fechavencimiento"].ToString());
                // DateTime.Parse of a bare time such as "00:00" gives today's date at that time;
                // the editor uses only the Time part.
                dtminicio.Time = DateTime.Parse(dt.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dt.Rows[0]["horainicio"].ToString());
                dtmfin.Time = DateTime.Parse(dt.Rows[0]["horafin"].ToString() == "" ? "00:00" : dt.Rows[0]["horafin"].ToString());
                txtNumeroMaximoToques.EditValue = dt.Rows[0]["numtoques"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["numtoques"].ToString());
                txtNumeroMinimoToques.EditValue = dt.Rows[0]["numtoquesminimo"].ToString() == "" ? 0 : int.Parse(dt.Rows[0]["numtoquesminimo"].ToString());
                // Only when the reference has no cost type of its own is the system-wide
                // "tipocosto" setting consulted; it is trimmed and upper-cased, so " u " maps to
                // "2".
                if (dt.Rows[0]["tipocosto"].ToString() == "")
                {
                    // A setting of "P" or an empty string gives "1", "U" gives "2", and "E" gives
                    // "0".
                    var tipocosto = clsConfiguracion.SeleccionarValor("tipocosto");
                    switch (tipocosto.ToUpper().Trim())
                    {
                        case "P":
                        case "":
                            rdgTipoCosto.EditValue = "1";
                            break;

                        case "U":
                            rdgTipoCosto.EditValue = "2";
                            break;

                        case "E":
                            rdgTipoCosto.EditValue = "0";
                            break;

                        // Any other configured letter keeps the "1" assigned above.
                        default:
                            break;
                    }
                }
                // The subgroup list is rebound to the subgroups of the loaded group before the
                // stored subgroup is selected, so the selection is looked up among that group's
                // items only.
                cmbSubgrupos.DataSource = clsSubgrupos.SeleccionarIdGrupo(dt.Rows[0]["IdGrupo"].ToString());
                cmbSubgrupos.ValueMember = "IdSubgrupo";
                cmbSubgrupos.DisplayMember = "Subgrupo";
                // The selection is cleared after rebinding and before the stored id is applied, so
                // the combo starts from no selection rather than from whatever item the new data
                // source focuses.
                cmbSubgrupos.SelectedIndex = -1;
                cmbSubgrupos.SelectedValue = dt.Rows[0]["idsubgrupo"].ToString();

                // Subcategories depend on both the group and the subgroup, so they are bound after
                // the subgroup, from the same row values.
                cmbSubcategorias.DataSource = clsSubCategoria.SeleccionarIdGrupoSubgrupo(dt.Rows[0]["IdGrupo"].ToString(), dt.Rows[0]["idsubgrupo"].ToString());
                cmbSubcategorias.ValueMember = "idsubcategoria";
                cmbSubcategorias.DisplayMember = "categoria";
                cmbSubcategorias.SelectedIndex = -1;
                cmbSubcategorias.SelectedValue = dt.Rows[0]["idsubcategoria"].ToString();
                txtregistroinvima.Text = dt.Rows[0]["registroinvima"].ToString();
                // The compound grid is queried by the id text, not by a value from the loaded row.
                grdCompuestos.DataSource = clsReferencias.SeleccionarCompuesto(txtIdReferencia.Text);
                // The picture is loaded only when the path is non-blank and File.Exists finds it;
                // otherwise it is cleared so the previous reference's image does not stay on
                // screen. File.Exists returns false for a web URL, so a path replaced by an
                // uploaded image's URL also clears the picture.
                if (txtRutaImagen.Text.Trim() != "")
                {
                    if (File.Exists(txtRutaImagen.Text))
                        picReferencia.Load(txtRutaImagen.Text);
                    else
                        picReferencia.Image = null;
                }
                else
                    picReferencia.Image = null;

                // Barcodes are bound to their own grid and the IdReferencia column hidden, since
                // every row in it carries the id already shown in txtIdReferencia.
                grdBarCode.DataSource = ReglasNegocio.clsReferencias.ConsultarBarCode(txtIdReferencia.Text);
                vwBarCode.Columns["IdReferencia"].Visible = false;

                // The printer picker is reset on every load, both its value and its text, so no
                // choice carries over between references.
                cmbImpresoras.EditValue = null;
                cmbImpresoras.Text = "";

                grdComponentes.DataSource = ReglasNegocio.clsReferencias.ConsultarComponentes(txtIdReferencia.Text);
                // Standard cost shows "0" when null; real cost goes through decimal.Parse with the
                // same empty-means-zero rule as the taxes above.
                txtCostoEstandar.EditValue = (Convert.IsDBNull(dt.Rows[0]["Costo"]) ? "0" : dt.Rows[0]["Costo"].ToString());
                txtcostoreal.EditValue = decimal.Parse(dt.Rows[0]["costoreal"].ToString()=="" ? "0" : dt.Rows[0]["costoreal"].ToString());
                // Reached only after every control was filled without an exception.
                documentonuevo = false;
            }
            catch (System.Exception err)
            {
                // Every handler in this file reports errors the same way: the error form is shown
                // modally, owned by this form, and disposed when closed.
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // finally also runs on the early return above, so the table is disposed on every
                // path.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Moves to the first reference. If the query returns nothing, the current record stays on
        /// screen; otherwise the id is written to txtIdReferencia, which is the input
        /// CargarReferencia reads.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                
                    
                    // CargarReferencia catches its own errors, so this handler's catch only covers
                    // the query and the id copy.
                    dt = clsReferencias.SeleccionarPrimerRegistro();
                    if (dt.Rows.Count == 0)
                        return;
                    txtIdReferencia.Text = dt.Rows[0]["IdReferencia"].ToString();
                    CargarReferencia();
                

            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Moves to the reference before the one currently identified in txtIdReferencia; an empty
        /// result leaves the form unchanged.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                
                    
                    // The current id text is the starting point, so what is shown depends on what
                    // the user last typed or loaded there.
                    dt = clsReferencias.SeleccionarAnteriorRegistro(txtIdReferencia.Text);
                    if (dt.Rows.Count == 0)
                        return;
                    txtIdReferencia.Text = dt.Rows[0]["IdReferencia"].ToString();
                    CargarReferencia();
                

            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Moves to the reference after the one identified in txtIdReferencia; an empty result
        /// leaves the form unchanged.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                
                    
                    // Same pattern as the previous button: query relative to the current id, copy
                    // the returned id, then reload through CargarReferencia.
                    dt = clsReferencias.SeleccionarSiguienteRegistro(txtIdReferencia.Text);
                    if (dt.Rows.Count == 0)
                        return;
                    txtIdReferencia.Text = dt.Rows[0]["IdReferencia"].ToString();
                    CargarReferencia();
                

            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Moves to the last reference; same pattern as the first-record button, with no dependence
        /// on the current id.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                
                    
                    dt = clsReferencias.SeleccionarUltimoRegistro();
                    if (dt.Rows.Count == 0)
                        return;
                    txtIdReferencia.Text = dt.Rows[0]["IdReferencia"].ToString();
                    CargarReferencia();
                

            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        
        /// <summary>
        /// Switches the form into edit mode for the reference whose id is in txtIdReferencia, after
        /// confirming that the id exists.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The check uses the id text, not whether CargarReferencia succeeded, so an
                // existing id typed but never loaded also passes.
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    MessageBox.Show("No se ha cargado ninguna referencia para ser editada, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The editors are unlocked and the menu locked together, with the arguments in
                // opposite states.
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // The id box is disabled during editing because it is the key every load and query
                // in this form is driven by.
                txtIdReferencia.Enabled = false;
                txtDescripcion.Focus();
                // The compounds section is enabled only when the compound flag is already checked
                // when editing starts.
                if (chkCompuesto.Checked)
                    lyCompuestos.Enabled = true;
                else
                    lyCompuestos.Enabled = false;
                // The barcode grid is enabled on every edit, whatever the compound flag.
                grdBarCode.Enabled = true;
            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Loads the reference focused in the search popup grid and then closes the popup.
        /// </summary>
        private void grdReferencias_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // An empty grid has no focused data row, so the handler stops before GetDataRow.
                if (vwReferencias.RowCount <= 0)
                    return;
                // The focused row handle can differ from the clicked row if the click was not on a
                // data row; the focused one is what is loaded.
                DataRow row = vwReferencias.GetDataRow(vwReferencias.FocusedRowHandle);
                txtIdReferencia.Text = row["IdReferencia"].ToString();
                CargarReferencia();
                // CargarReferencia reports its own errors, so the popup closes even when the load
                // failed.
                popupGridBusqueda.HidePopup();
            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
            }
        }

        private void vwReferencias_ColumnFilterChanged(object sender, EventArgs e)
        {
            string sql="";
            try
            {     
            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Opens the supplier dialog for the current id text, only when that reference exists.
        /// </summary>
        private void bbProveedores_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog is built before the existence check, so it is created on every click and
            // released by the finally block even when the check fails.
            drarolorMaestroReferenciasProveedor frmPro = new drarolorMaestroReferenciasProveedor(txtIdReferencia.Text);
            try
            {
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    MessageBox.Show("Debe seleccionar una referencia que exista", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                frmPro.StartPosition = FormStartPosition.CenterScreen;
                frmPro.ShowDialog();
            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                frmPro.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick an image file for an existing reference, previews it, then either
        /// uploads it or processes it locally depending on configuration. As an async void event
        /// handler, it returns control to the UI at the await while the upload runs.
        /// </summary>
        private async void btnSeleccionImagen_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlgImagen = new System.Windows.Forms.OpenFileDialog();
            try
            {
                // This check calls ExisteReferenciaPOS, not the ExisteReferencia used by the edit
                // and supplier buttons.
                if (!clsReferencias.ExisteReferenciaPOS(txtIdReferencia.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Debe crear/seleccionar una referencia válida primero.", "Advertencia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // The filter lists one entry per extension plus an all-files entry; the first
                // entry, JPEG, is selected by default.
                dlgImagen.Filter = "JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg|GIF Files (*.gif)|*.gif|WebP Files (*.webp)|*.webp|Todos (*.*)|*.*";
                
                // Cancelling the dialog changes nothing, not even the preview.
                if (dlgImagen.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                // Mostrar imagen seleccionada en el PictureEdit
                picReferencia.Load(dlgImagen.FileName);

                // Verificar si Rappi está habilitado
                string rappiHabilitado = clsConfiguracion.SeleccionarValor("rappihabilitado");
                
                // Only the exact string "1" enables the upload; any other value, including blank,
                // takes the local path.
                if (rappiHabilitado == "1")
                {
                    // Cargar a servidor para Rappi
                    await ProcesarImagenParaRappi(dlgImagen.FileName);
                }
                else
                {
                    // Procesamiento local normal
                    ProcesarImagenLocal(dlgImagen.FileName);
                }
            }
            catch (System.Exception err)
            {
                frmErrores frmError = new frmErrores(err);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // Because this sits after the await, the dialog object is disposed only once the
                // upload path has finished.
                dlgImagen.Dispose();
            }
        }

        /// <summary>
        /// Uploads the chosen file and stores the returned public URL as the reference's image
        /// path, showing a wait dialog the whole time. Any failure, and a missing upload service,
        /// falls back to ProcesarImagenLocal with the same file, so the user always ends up with
        /// one of the two paths applied.
        /// </summary>
        private async Task ProcesarImagenParaRappi(string rutaArchivoSeleccionado)
        {
            // The using block closes the wait dialog on every exit, including the fallback paths,
            // which therefore run while it is still open.
            using (DevExpress.Utils.WaitDialogForm splash = new DevExpress.Utils.WaitDialogForm("Subiendo imagen...", "Por favor espere"))
            {
                try
                {
                    // With no upload service the local path is used after a warning, without
                    // attempting an upload.
                    if (_uploadService == null)
                    {
                        System.Windows.Forms.MessageBox.Show("Servicio de upload no inicializado. Usando modo local.", "Advertencia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        ProcesarImagenLocal(rutaArchivoSeleccionado);
                        return;
                    }

                    // Subir imagen al servidor
                    string urlPublica = await _uploadService.SubirImagenAsync(rutaArchivoSeleccionado, txtIdReferencia.Text);
                    
                    // Actualizar automáticamente el campo RutaImagen con la URL pública
                    txtRutaImagen.Text = urlPublica;

                    // Notificar éxito

                    System.Windows.Forms.MessageBox.Show($"Imagen subida exitosamente para Rappi\n\nURL: {urlPublica}\n\nEsta URL será enviada automáticamente a Rappi.", 
                        "Éxito Rappi", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    // Log para debug
                    Console.WriteLine($"[RAPPI] Imagen subida para {txtIdReferencia.Text}: {urlPublica}");
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown before the local fallback; the exception
                    // itself is not rethrown, so the calling click handler's error form is not
                    // shown for upload failures.
                    System.Windows.Forms.MessageBox.Show($"Error al subir imagen al servidor: {ex.Message}\n\nUsando modo local como respaldo.", 
                        "Error - Modo Local", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        
                    // Fallback a modo local
                    ProcesarImagenLocal(rutaArchivoSeleccionado);
                }
            }
        }
    }
}
