/*
 * Fills the form's editors from one stored product reference, lets three ribbon buttons move to
 * the first, previous or next reference, and compares a stored row with the current editor values
 * to write audit records. The current reference id lives in txtIdReferencia.Text: the navigation
 * handlers write it and CargarReferencia reads it, so it must be set before each load.
 * RegistrarCambiosAuditoria reads the same editors that CargarReferencia fills and treats blanks
 * and nulls the same way, including the inverted ManejaInventario checkbox, so an unchanged form
 * logs no differences. A successful load sets documentonuevo to false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Builds one old/new pair per audited field, keeps only the pairs that differ, and passes
        /// them to clsAuditoriaReferencias. Old values come from the first row of datosAnteriores
        /// and new values from the form's editors, so the result depends on which row the caller
        /// passes in. Any exception in the comparison or in the audit calls is caught, and an
        /// ERROR_AUDITORIA record is attempted instead.
        /// </summary>
        private void RegistrarCambiosAuditoria(DataTable datosAnteriores, string idReferencia)
        {
            // An empty table returns at once, before the try block, so nothing is written, not
            // even the error record.
            if (datosAnteriores.Rows.Count == 0) return;

            try
            {
                var datosAnt = datosAnteriores.Rows[0];
                // Each field name may be added only once. A duplicate key makes Add throw
                // ArgumentException, which lands in the catch and logs ERROR_AUDITORIA instead of
                // the real changes.
                var cambios = new Dictionary<string, ReglasNegocio.CambioAuditoria>();

                // Comparar cada campo importante
                Func<object, object, ReglasNegocio.CambioAuditoria> compararInt = (anterior, nuevo) =>
                {
                    // The stored value goes through decimal before int, so DBNull or null becomes
                    // 0 and the editor's string (CargarReferencia puts strings such as "19" into
                    // these editors) is parsed with the current culture. Convert.ToInt32 rounds
                    // half to even: 2.5 gives 2 and 3.5 gives 4.
                    int valorAnterior = Convert.ToInt32(Convert.ToDecimal(anterior is DBNull ? 0 : anterior ?? 0));
                    int valorNuevo = Convert.ToInt32(Convert.ToDecimal(nuevo ?? 0));
                    return new ReglasNegocio.CambioAuditoria(valorAnterior, valorNuevo);
                };

                Func<object, object, ReglasNegocio.CambioAuditoria> compararDecimal = (anterior, nuevo) =>
                {
                    // Both sides are rounded to two decimals before comparing, so 1500.004 against
                    // 1500 is not logged as a change. A null on either side counts as 0, and so
                    // does a DBNull column value.
                    decimal valorAnterior = Convert.ToDecimal(anterior is DBNull ? 0 : anterior ?? 0);
                    decimal valorNuevo = Convert.ToDecimal(nuevo ?? 0);
                    // Math.Round uses banker's rounding on the midpoint, so 2.345 becomes 2.34 and
                    // 2.355 becomes 2.36.
                    return new ReglasNegocio.CambioAuditoria(
                        Math.Round(valorAnterior, 2),
                        Math.Round(valorNuevo, 2));
                };

                Func<object, object, ReglasNegocio.CambioAuditoria> compararString = (anterior, nuevo) =>
                {
                    // DBNull.ToString() is empty, so a null column compares equal to a blank
                    // editor. Trimming makes a stored 5 and a selected "5 " both read "5".
                    string valorAnterior = (anterior ?? "").ToString().Trim();
                    string valorNuevo = (nuevo ?? "").ToString().Trim();
                    return new ReglasNegocio.CambioAuditoria(valorAnterior, valorNuevo);
                };

                // Only the nullable flag columns go through this helper. Estado, Tipo and
                // ManejaInventario call Convert.ToBoolean directly, which throws on DBNull and
                // sends the method to its catch.
                Func<object, bool> leerBool = valor => valor is DBNull ? false : Convert.ToBoolean(valor);

                // Campos básicos
                cambios.Add("Descripcion", compararString(datosAnt["Referencia"], txtDescripcion.Text));
                // A combo with nothing selected yields null here, which compararString turns into
                // "".
                cambios.Add("Grupo", compararString(datosAnt["IdGrupo"], cmbIdGrupo.SelectedValue?.ToString()));
                cambios.Add("Unidad", compararString(datosAnt["IdUnidad"], cmbIdUnidad.SelectedValue?.ToString()));
                cambios.Add("Estado", new ReglasNegocio.CambioAuditoria(Convert.ToBoolean(datosAnt["Estado"]), chkEstado.Checked));
                cambios.Add("Tipo", new ReglasNegocio.CambioAuditoria(Convert.ToBoolean(datosAnt["Tipo"]), chkTipo.Checked));

                // Campos de precios e impuestos (los más importantes para auditoría)
                cambios.Add("Ubicacion", compararString(datosAnt["Ubicacion"], txtUbicacion.Text));
                // EditValue may hold a string (as set by CargarReferencia) or a number after
                // editing. Either form reaches the same int after the decimal conversion.
                cambios.Add("StockMinimo", compararInt(datosAnt["StockMinimo"], txtStockMinimo.EditValue));
                cambios.Add("StockMaximo", compararInt(datosAnt["StockMaximo"], txtStockMaximo.EditValue));
                cambios.Add("Costo", compararDecimal(datosAnt["Costo"], txtCostoEstandar.EditValue));
                cambios.Add("CostoReal", compararDecimal(datosAnt["costoreal"], txtcostoreal.EditValue));
                cambios.Add("PrecioVenta1", compararDecimal(datosAnt["PrecioVenta1"], txtPrecioVenta1.EditValue));
                cambios.Add("PrecioVenta2", compararDecimal(datosAnt["PrecioVenta2"], txtPrecioVenta2.EditValue));
                cambios.Add("PrecioVenta3", compararDecimal(datosAnt["PrecioVenta3"], txtPrecioVenta3.EditValue));
                cambios.Add("PrecioVenta4", compararDecimal(datosAnt["PrecioVenta4"], txtPrecioVenta4.EditValue));
                cambios.Add("IVA", compararInt(datosAnt["IVA"], txtIVA.EditValue));
                cambios.Add("Impoconsumo", compararInt(datosAnt["impoconsumo"], txtImpoconsumo.EditValue));
                cambios.Add("Descuento", compararInt(datosAnt["Descuento"], txtDescuento.EditValue));
                cambios.Add("ICUI", compararInt(datosAnt["imp_icui"], txtICUI.EditValue));
                // CargarReferencia stores the tariff as an int, or 0 when blank or non-numeric. A
                // stored non-numeric text therefore makes Convert.ToDecimal throw here, and the
                // method goes to its catch.
                cambios.Add("TarifaIBUA", compararInt(datosAnt["imp_ibua_tarifa"], rdgTarifaIBUA.EditValue));
                cambios.Add("Desperdicio", compararDecimal(datosAnt["desperdicio"], txtDesperdicio.EditValue));
                cambios.Add("Comision", compararDecimal(datosAnt["Comision"], txtComisión.EditValue));
                cambios.Add("IPC", compararDecimal(datosAnt["ipc"], txtIPC.EditValue));
                cambios.Add("IBUA", compararDecimal(datosAnt["imp_ibua"], txtIBUA.EditValue));
                cambios.Add("CantidadML_IBUA", compararDecimal(datosAnt["imp_ibua_ml"], txtCantidadML_IBUA.EditValue));
                // CargarReferencia shows "n" for a blank stored classification. A row whose column
                // is DBNull therefore compares "" with "n" and is reported as changed.
                cambios.Add("ClasificacionImpuesto", compararString(datosAnt["clasificacionimpuesto"], rdgClasificacionimpuesto.EditValue?.ToString()));

                // Campos booleanos importantes
                cambios.Add("Compuesto", new ReglasNegocio.CambioAuditoria(leerBool(datosAnt["Compuesto"]), chkCompuesto.Checked));
                // CargarReferencia checks chkManejaInventario when the stored value is false, so
                // the checkbox is negated here to compare in the stored sense. For example, stored
                // true and unchecked gives true against true, which is no change.
                cambios.Add("ManejaInventario", new ReglasNegocio.CambioAuditoria(Convert.ToBoolean(datosAnt["ManejaInventario"]), !chkManejaInventario.Checked)); // Nota: lógica invertida
                cambios.Add("PrecioVentaDolar", new ReglasNegocio.CambioAuditoria(leerBool(datosAnt["PrecioVentaDolar"]), chkPrecioVentaDorales.Checked));
                cambios.Add("ManejaSeriales", new ReglasNegocio.CambioAuditoria(leerBool(datosAnt["manejaseriales"]), chkmanejaseriales.Checked));
                cambios.Add("MetalControlado", new ReglasNegocio.CambioAuditoria(leerBool(datosAnt["metalcontrolado"]), chkmetalcontrolado.Checked));
                cambios.Add("ProductoAgotado", new ReglasNegocio.CambioAuditoria(leerBool(datosAnt["productoagotado"]), chkAgotado.Checked));
                cambios.Add("ModificaPrecio", new ReglasNegocio.CambioAuditoria(leerBool(datosAnt["modificaprecio"]), chkModificaPrecio.Checked));

                // Filtrar solo campos que realmente cambiaron
                var camposCambiados = new Dictionary<string, ReglasNegocio.CambioAuditoria>();

                foreach (var cambio in cambios)
                {
                    // Equality is decided by Anterior.Equals(Nuevo) on the values held by
                    // CambioAuditoria. The helpers pass a rounded decimal, an int, a trimmed
                    // string or a bool on both sides, so like is compared with like.
                    if (!cambio.Value.Anterior.Equals(cambio.Value.Nuevo))
                    {
                        camposCambiados.Add(cambio.Key, cambio.Value);
                    }
                }

                // Si hubo cambios, registrar en auditoría
                if (camposCambiados.Count > 0)
                {
                    // Para el UPDATE principal
                    string detalleGeneral = $"Modificación realizada en formulario corto";

                    // Si hay cambios importantes en precios, indicarlo
                    var camposPreciosCambiados = new List<string>();
                    // Only these six keys count as critical: the four sale prices, Costo and IVA.
                    // CostoReal and the other taxes are logged only in the full record below.
                    foreach (var campo in camposCambiados)
                    {
                        if (campo.Key == "PrecioVenta1") camposPreciosCambiados.Add("Precio de Venta 1");
                        if (campo.Key == "PrecioVenta2") camposPreciosCambiados.Add("Precio de Venta 2");
                        if (campo.Key == "PrecioVenta3") camposPreciosCambiados.Add("Precio de Venta 3");
                        if (campo.Key == "PrecioVenta4") camposPreciosCambiados.Add("Precio de Venta 4");
                        if (campo.Key == "Costo") camposPreciosCambiados.Add("Costo");
                        if (campo.Key == "IVA") camposPreciosCambiados.Add("IVA");
                    }

                    // With critical changes, two records are written: a CAMBIOS_CRITICOS event
                    // listing the labels, then the full UPDATE. Both carry the extended detail,
                    // for example "... - CAMBIOS CRÍTICOS: Precio de Venta 1, IVA". If the second
                    // call throws after the first succeeded, an error record is added on top.
                    if (camposPreciosCambiados.Count > 0)
                    {
                        detalleGeneral += $" - CAMBIOS CRÍTICOS: {string.Join(", ", camposPreciosCambiados)}";

                        // Registrar un evento crítico separado
                        ReglasNegocio.clsAuditoriaReferencias.RegistrarCambio(
                            idReferencia,
                            "CAMBIOS_CRITICOS",
                            string.Join(", ", camposPreciosCambiados),
                            "Usuario modificó campos críticos",
                            "UPDATE_CRITICO",
                            detalleGeneral
                        );
                    }

                    // Registrar todos los cambios
                    ReglasNegocio.clsAuditoriaReferencias.RegistrarMultiplesCambios(
                        idReferencia,
                        camposCambiados,
                        "UPDATE",
                        detalleGeneral
                    );
                }
            }
            catch (Exception ex)
            {
                // Registrar cambio genérico si hay error en la comparación
                Debug.WriteLine($"Error en RegistrarCambiosAuditoria: {ex.Message}");

                // Registrar aunque sea que hubo modificación
                try
                {
                    // This fallback records only that a modification happened, along with the
                    // exception message. If this call fails too, the inner catch writes to the
                    // debug output and nothing is raised to the caller.
                    ReglasNegocio.clsAuditoriaReferencias.RegistrarCambio(
                        idReferencia,
                        "ERROR_AUDITORIA",
                        "Error al registrar cambios detallados",
                        $"Modificación realizada pero con error en auditoría: {ex.Message}",
                        "UPDATE_ERROR",
                        $"Error en el sistema de auditoría"
                    );
                }
                catch
                {
                    // Último recurso
                    Debug.WriteLine("Error crítico en auditoría");
                }
            }
        }

        /// <summary>
        /// Queries the reference whose id is in txtIdReferencia.Text and copies every column of the
        /// first row into its editor, then loads the subgroup, subcategory, composite, barcode and
        /// component lists. Any exception stops the load partway, leaving earlier editors filled
        /// and later ones with their previous values, and shows frmErrores.
        /// </summary>
        private void CargarReferencia()
        {
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = clsReferencias.Seleccionar(txtIdReferencia.Text);
                // No matching row returns without clearing the editors, so the form keeps showing
                // the previous reference and documentonuevo is unchanged.
                if (dtConsulta.Rows.Count == 0)
                {
                    return;
                }
                txtDescripcion.Text = dtConsulta.Rows[0]["Referencia"].ToString();
                txtStockMinimo.EditValue = dtConsulta.Rows[0]["StockMinimo"].ToString();
                txtStockMaximo.EditValue = dtConsulta.Rows[0]["StockMaximo"].ToString();
                // Numeric editors receive strings. A DBNull column becomes "0", which
                // RegistrarCambiosAuditoria reads back as 0, so the two methods agree on blank
                // values.
                txtPorRentabilidad.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["porcrentabilidad"]) ? "0" : dtConsulta.Rows[0]["porcrentabilidad"].ToString();
                txtPrecioVenta1.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["PrecioVenta1"]) ? "0" : dtConsulta.Rows[0]["PrecioVenta1"].ToString();
                txtPrecioVenta2.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["PrecioVenta2"]) ? "0" : dtConsulta.Rows[0]["PrecioVenta2"].ToString();
                txtPrecioVenta3.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["PrecioVenta3"]) ? "0" : dtConsulta.Rows[0]["PrecioVenta3"].ToString();
                txtPrecioVenta4.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["PrecioVenta4"]) ? "0" : dtConsulta.Rows[0]["PrecioVenta4"].ToString();
                txtComisión.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["Comision"]) ? "0" : dtConsulta.Rows[0]["Comision"].ToString();
                txtImpoconsumo.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["impoconsumo"]) ? "0" : dtConsulta.Rows[0]["impoconsumo"].ToString();
                txtPorcPrecioV1.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["porcpreciov1"]) ? "0" : dtConsulta.Rows[0]["porcpreciov1"].ToString();
                txtPorcPrecioV2.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["porcpreciov2"]) ? "0" : dtConsulta.Rows[0]["porcpreciov2"].ToString();
                txtPorcPrecioV3.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["porcpreciov3"]) ? "0" : dtConsulta.Rows[0]["porcpreciov3"].ToString();
                txtPorcPrecioV4.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["porcpreciov4"]) ? "0" : dtConsulta.Rows[0]["porcpreciov4"].ToString();
                // The "" test also covers DBNull, whose ToString() is empty. decimal.Parse follows
                // the current culture, so the stored text must use that culture's decimal
                // separator.
                txtIPC.EditValue = decimal.Parse(dtConsulta.Rows[0]["ipc"].ToString() == "" ? "0" : dtConsulta.Rows[0]["ipc"].ToString());
                txtICUI.EditValue = decimal.Parse(dtConsulta.Rows[0]["imp_icui"].ToString() == "" ? "0" : dtConsulta.Rows[0]["imp_icui"].ToString());
                txtIBUA.EditValue = decimal.Parse(dtConsulta.Rows[0]["imp_ibua"].ToString() == "" ? "0" : dtConsulta.Rows[0]["imp_ibua"].ToString());

                string tarifaIBUA = dtConsulta.Rows[0]["imp_ibua_tarifa"].ToString().Trim();

                // Blank or non-numeric tariff text becomes 0. For example, " 5 " is trimmed to "5"
                // and stored as the int 5, while "A" becomes 0.
                if (string.IsNullOrEmpty(tarifaIBUA))
                {
                    rdgTarifaIBUA.EditValue = 0;
                }
                else
                {
                    // Intentar convertir a número entero
                    if (int.TryParse(tarifaIBUA, out int valorNumerico))
                    {
                        rdgTarifaIBUA.EditValue = valorNumerico;
                    }
                    else
                    {
                        // Si no es un número, asignar 0
                        rdgTarifaIBUA.EditValue = 0;
                    }
                }

                txtCantidadML_IBUA.EditValue = decimal.Parse(dtConsulta.Rows[0]["imp_ibua_ml"].ToString() == "" ? "0" : dtConsulta.Rows[0]["imp_ibua_ml"].ToString());
                txtPrecioInicial.EditValue = Convert.IsDBNull(dtConsulta.Rows[0]["PrecioInicial"]) ? "0" : dtConsulta.Rows[0]["PrecioInicial"].ToString();
                txtUbicacion.Text = dtConsulta.Rows[0]["Ubicacion"].ToString();
                txtRutaImagen.Text = dtConsulta.Rows[0]["RutaImagen"].ToString();
                txtReferenciaProveedor.Text = dtConsulta.Rows[0]["ReferenciaProveedor"].ToString();
                txtModelos.Text = dtConsulta.Rows[0]["modelos"].ToString();
                txtHomologacion.Text = dtConsulta.Rows[0]["Homologacion"].ToString();
                txtImpresora1.Text = dtConsulta.Rows[0]["nombreimpresora"].ToString();
                txtImpresora2.Text = dtConsulta.Rows[0]["nombreimpresora2"].ToString();
                txtImpresora3.Text = dtConsulta.Rows[0]["nombreimpresora3"].ToString();
                txtImpresora4.Text = dtConsulta.Rows[0]["nombreimpresora4"].ToString();
                txtImpresora5.Text = dtConsulta.Rows[0]["nombreimpresora5"].ToString();
                txtImpresora6.Text = dtConsulta.Rows[0]["nombreimpresora6"].ToString();
                txtImpresora7.Text = dtConsulta.Rows[0]["nombreimpresora7"].ToString();
                txtManifiesto.Text = dtConsulta.Rows[0]["manifiesto"].ToString();
                txtFacturaCompra.Text = dtConsulta.Rows[0]["facturacompra"].ToString();
                txtIVA.EditValue = dtConsulta.Rows[0]["IVA"].ToString();
                txtDescuento.EditValue = dtConsulta.Rows[0]["Descuento"].ToString();
                txtDesde1.EditValue = dtConsulta.Rows[0]["Desde1"].ToString();
                txtDesde2.EditValue = dtConsulta.Rows[0]["Desde2"].ToString();
                txtDesde3.EditValue = dtConsulta.Rows[0]["Desde3"].ToString();
                txtDesde4.EditValue = dtConsulta.Rows[0]["Desde4"].ToString();
                txtHasta1.EditValue = dtConsulta.Rows[0]["Hasta1"].ToString();
                txtHasta2.EditValue = dtConsulta.Rows[0]["Hasta2"].ToString();
                txtHasta3.EditValue = dtConsulta.Rows[0]["Hasta3"].ToString();
                txtHasta4.EditValue = dtConsulta.Rows[0]["Hasta4"].ToString();
                cmbIdGrupo.SelectedValue = dtConsulta.Rows[0]["IdGrupo"].ToString();
                cmbIdUnidad.SelectedValue = dtConsulta.Rows[0]["IdUnidad"].ToString();
                cmbIdUnidadCompuestos.SelectedValue = dtConsulta.Rows[0]["IdUnidadCompuestos"].ToString();
                cmbIdUnidadProduccion.SelectedValue = dtConsulta.Rows[0]["IdUnidadpcc"].ToString();
                cmbIdCentroCosto.SelectedValue = dtConsulta.Rows[0]["IdCentroCosto"].ToString();
                cmbConceptoContable.SelectedValue = dtConsulta.Rows[0]["IdConceptoContable"].ToString();
                cmbIdBodega.SelectedValue = dtConsulta.Rows[0]["idbodega"].ToString();
                cmbIdLinea.SelectedValue = dtConsulta.Rows[0]["idlinea"].ToString();
                cmbIdGrupoCaracteristicas.EditValue = dtConsulta.Rows[0]["idgrupocaracteristica"].ToString();
                // Estado, Tipo and ManejaInventario have no blank check. A DBNull value reaches
                // bool.Parse("") and throws FormatException, which aborts the rest of the load.
                chkEstado.Checked = bool.Parse(dtConsulta.Rows[0]["Estado"].ToString());
                chkTipo.Checked = bool.Parse(dtConsulta.Rows[0]["Tipo"].ToString());
                bool manejainventario = bool.Parse(dtConsulta.Rows[0]["ManejaInventario"].ToString());
                // The checkbox shows the opposite of the stored flag. A stored false is shown
                // checked.
                if (manejainventario == false)
                    chkManejaInventario.Checked = true;
                else
                    chkManejaInventario.Checked = false;
                // Each nullable flag shows unchecked when blank. Otherwise the stored text must
                // parse as "True" or "False".
                chkCompuesto.Checked = (dtConsulta.Rows[0]["Compuesto"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["Compuesto"].ToString()));
                chkPrecioVentaDorales.Checked = (dtConsulta.Rows[0]["PrecioVentaDolar"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["PrecioVentaDolar"].ToString()));
                chkmanejaseriales.Checked = (dtConsulta.Rows[0]["manejaseriales"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["manejaseriales"].ToString()));
                chkmetalcontrolado.Checked = (dtConsulta.Rows[0]["metalcontrolado"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["metalcontrolado"].ToString()));
                chkAgotado.Checked = (dtConsulta.Rows[0]["productoagotado"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["productoagotado"].ToString()));
                chkModificaPrecio.Checked = (dtConsulta.Rows[0]["modificaprecio"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["modificaprecio"].ToString()));
                chkSolicitaPeluquero.Checked = (dtConsulta.Rows[0]["pidevendedor"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["pidevendedor"].ToString()));
                chkprioridadimpresorasalon.Checked = (dtConsulta.Rows[0]["prioridadimpresorasalon"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["prioridadimpresorasalon"].ToString()));
                // The blank default for lots and expiry follows the login setting. With
                // ManejaLotes "NO", a blank column shows unchecked; with any other value, it shows
                // checked. A non-blank stored value always wins.
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    chkmanejalotes.Checked = (dtConsulta.Rows[0]["manejalotes"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["manejalotes"].ToString()));
                    chkmanejavencimiento.Checked = (dtConsulta.Rows[0]["manejavencimiento"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["manejavencimiento"].ToString()));
                }
                else
                {
                    chkmanejalotes.Checked = (dtConsulta.Rows[0]["manejalotes"].ToString() == "" ? true : bool.Parse(dtConsulta.Rows[0]["manejalotes"].ToString()));
                    chkmanejavencimiento.Checked = (dtConsulta.Rows[0]["manejavencimiento"].ToString() == "" ? true : bool.Parse(dtConsulta.Rows[0]["manejavencimiento"].ToString()));
                }
                // Blank lot method shows "N" and blank tax classification shows lowercase "n".
                rdgmetodolote.EditValue = (dtConsulta.Rows[0]["metodolote"].ToString() == "" ? "N" : dtConsulta.Rows[0]["metodolote"].ToString());
                rdgClasificacionimpuesto.EditValue = (dtConsulta.Rows[0]["clasificacionimpuesto"].ToString() == "" ? "n" : dtConsulta.Rows[0]["clasificacionimpuesto"].ToString());
                chkLunes.Checked = (dtConsulta.Rows[0]["lunes"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["lunes"].ToString()));
                chkMartes.Checked = (dtConsulta.Rows[0]["martes"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["martes"].ToString()));
                chkMiercoles.Checked = (dtConsulta.Rows[0]["miercoles"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["miercoles"].ToString()));
                chkJueves.Checked = (dtConsulta.Rows[0]["jueves"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["jueves"].ToString()));
                chkViernes.Checked = (dtConsulta.Rows[0]["viernes"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["viernes"].ToString()));
                chkSabado.Checked = (dtConsulta.Rows[0]["sabado"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["sabado"].ToString()));
                chkDomingo.Checked = (dtConsulta.Rows[0]["domingo"].ToString() == "" ? false : bool.Parse(dtConsulta.Rows[0]["domingo"].ToString()));
                // A known color name or the hex value Color.Name stores for a custom colour. An
                // empty value falls back to WhiteSmoke for the button and Black for the text.
                colorEditBoton.Color = drarolorMaestroSubgrupos.ColorDesdeNombre(dtConsulta.Rows[0]["colorboton"].ToString() == "" ? "WhiteSmoke" : dtConsulta.Rows[0]["colorboton"].ToString());
                colorEditLetra.Color = drarolorMaestroSubgrupos.ColorDesdeNombre(dtConsulta.Rows[0]["colorletra"].ToString() == "" ? "Black" : dtConsulta.Rows[0]["colorletra"].ToString());
                // A blank tipocosto is given "1" here and may be replaced from configuration
                // further down.
                rdgTipoCosto.EditValue = (dtConsulta.Rows[0]["tipocosto"].ToString() == "" ? "1" : dtConsulta.Rows[0]["tipocosto"].ToString());
                // A blank value becomes 0. Non-numeric text makes int.Parse throw and ends the
                // load.
                rdgListaPrecioHoraFeliz.EditValue = (dtConsulta.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(dtConsulta.Rows[0]["listapreciohorafeliz"].ToString()));
                // A blank expiry date becomes the current time. It is turned into text with the
                // current culture and parsed straight back, so it loses its fractional seconds.
                dtmfechavencimiento.EditValue = DateTime.Parse(dtConsulta.Rows[0]["fechavencimiento"].ToString() == "" ? DateTime.Now.ToString() : dtConsulta.Rows[0]["fechavencimiento"].ToString());
                // Only Time is assigned. A blank value parses "00:00" as midnight of today.
                dtminicio.Time = DateTime.Parse(dtConsulta.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dtConsulta.Rows[0]["horainicio"].ToString());
                dtmfin.Time = DateTime.Parse(dtConsulta.Rows[0]["horafin"].ToString() == "" ? "00:00" : dtConsulta.Rows[0]["horafin"].ToString());
                txtNumeroMaximoToques.EditValue = (dtConsulta.Rows[0]["numtoques"].ToString() == "" ? 0 : int.Parse(dtConsulta.Rows[0]["numtoques"].ToString()));
                txtNumeroMinimoToques.EditValue = (dtConsulta.Rows[0]["numtoquesminimo"].ToString() == "" ? 0 : int.Parse(dtConsulta.Rows[0]["numtoquesminimo"].ToString()));
                // Only for a blank stored tipocosto, the configuration value picks the default:
                // "P" or blank gives "1", "U" gives "2", "E" gives "0". Any other value leaves the
                // "1" set above.
                if (dtConsulta.Rows[0]["tipocosto"].ToString() == "")
                {
                    string configTipoCosto = clsConfiguracion.SeleccionarValor("tipocosto");
                    switch (configTipoCosto.ToUpper().Trim())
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
                    }
                }
                // The subgroup list is filtered by the group stored in the row, not by the combo's
                // current selection. ValueMember and DisplayMember are set after the DataSource.
                cmbSubgrupos.DataSource = clsSubgrupos.SeleccionarIdGrupo(dtConsulta.Rows[0]["IdGrupo"].ToString());
                cmbSubgrupos.ValueMember = "IdSubgrupo";
                cmbSubgrupos.DisplayMember = "Subgrupo";
                cmbSubgrupos.SelectedIndex = -1;
                // SelectedIndex is cleared first so that the list's first item does not stay
                // selected before the stored subgroup id is applied. The subcategory list below is
                // filtered by both the stored group and the stored subgroup and is handled the
                // same way.
                cmbSubgrupos.SelectedValue = dtConsulta.Rows[0]["idsubgrupo"].ToString();


                //subcategorias
                cmbSubcategorias.DataSource = clsSubCategoria.SeleccionarIdGrupoSubgrupo(dtConsulta.Rows[0]["IdGrupo"].ToString(), dtConsulta.Rows[0]["idsubgrupo"].ToString());
                cmbSubcategorias.ValueMember = "idsubcategoria";
                cmbSubcategorias.DisplayMember = "categoria";
                cmbSubcategorias.SelectedIndex = -1;
                cmbSubcategorias.SelectedValue = dtConsulta.Rows[0]["idsubcategoria"].ToString();


                txtregistroinvima.Text = dtConsulta.Rows[0]["registroinvima"].ToString();

                // Cargar det. compuestos
                grdCompuestos.DataSource = clsReferencias.SeleccionarCompuesto(txtIdReferencia.Text);

                // The picture loads only for a non-blank path that exists on disk. A blank or
                // missing path clears the image instead of failing.
                if (txtRutaImagen.Text.Trim() != "")
                {
                    if (File.Exists(txtRutaImagen.Text))
                        picReferencia.Load(txtRutaImagen.Text);
                    else
                        picReferencia.Image = null;
                }
                else
                    picReferencia.Image = null;

                // Cargar componentes
                grdBarCode.DataSource = clsReferencias.ConsultarBarCode(txtIdReferencia.Text);
                // The barcode grid's IdReferencia column is hidden because every row belongs to
                // the reference on screen.
                vwBarCode.Columns["IdReferencia"].Visible = false;
                // The printer choice is cleared on each load so that no selection carries over
                // from the previous reference.
                cmbImpresoras.EditValue = null;
                cmbImpresoras.Text = "";
                grdComponentes.DataSource = clsReferencias.ConsultarComponentes(txtIdReferencia.Text);
                // The costs are read last. A failure in any earlier step leaves txtCostoEstandar
                // and txtcostoreal holding the previous reference's values.
                txtCostoEstandar.EditValue = (Convert.IsDBNull(dtConsulta.Rows[0]["Costo"]) ? "0" : dtConsulta.Rows[0]["Costo"].ToString());
                txtcostoreal.EditValue = decimal.Parse(dtConsulta.Rows[0]["costoreal"].ToString() == "" ? "0" : dtConsulta.Rows[0]["costoreal"].ToString());
                // This is reached only when every step above succeeded, so a failed load leaves
                // documentonuevo as it was.
                documentonuevo = false;
            }
            catch (Exception ex)
            {
                // The error dialog is modal to this form and is disposed after it closes. The
                // editors keep whatever was filled before the exception.
                frmErrores log = new frmErrores(ex); log.BringToFront(); log.ShowDialog(this); log.Dispose();
            }
            finally
            {
                // The query result is disposed whether the load returns early, completes or fails.
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Moves to the first reference. Only its id is taken from this query, and CargarReferencia
        /// queries the full row again by that id.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtConsulta = new DataTable();
            try
            {
                dtConsulta = clsReferencias.SeleccionarPrimerRegistro();
                if (dtConsulta.Rows.Count == 0)
                {
                    return;
                }
                // The id must be written before CargarReferencia runs, because that method reads
                // it from this text box.
                txtIdReferencia.Text = dtConsulta.Rows[0]["IdReferencia"].ToString();
                CargarReferencia();
            }
            catch (Exception ex)
            {
                frmErrores log = new frmErrores(ex); log.BringToFront(); log.ShowDialog(this); log.Dispose();
            }
            finally
            {
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Asks for the reference before the current id. At the first record the query returns no
        /// rows, and the form stays where it is.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = clsReferencias.SeleccionarAnteriorRegistro(txtIdReferencia.Text);
                if (dtConsulta.Rows.Count == 0)
                {
                    return;
                }
                txtIdReferencia.Text = dtConsulta.Rows[0]["IdReferencia"].ToString();
                // Errors inside CargarReferencia are handled by its own catch, so this handler's
                // catch covers only the navigation query and the id assignment.
                CargarReferencia();
            }
            catch (Exception ex)
            {
                frmErrores log = new frmErrores(ex); log.BringToFront(); log.ShowDialog(this); log.Dispose();
            }
            finally
            {
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Asks for the reference after the current id. At the last record nothing changes.
        /// Otherwise it follows the same set-id-then-load order as the other navigation buttons.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtConsulta = new DataTable();
            try
            {
                dtConsulta = clsReferencias.SeleccionarSiguienteRegistro(txtIdReferencia.Text);
                if (dtConsulta.Rows.Count == 0)
                {
                    return;
                }
                txtIdReferencia.Text = dtConsulta.Rows[0]["IdReferencia"].ToString();
                CargarReferencia();
            }
            catch (Exception ex)
            {
                frmErrores log = new frmErrores(ex); log.BringToFront(); log.ShowDialog(this); log.Dispose();
            }
            finally
            {
                // The navigation result is disposed here. CargarReferencia has already disposed
                // its own query result by this point.
                dtConsulta.Dispose();
            }
        }

    }
}
