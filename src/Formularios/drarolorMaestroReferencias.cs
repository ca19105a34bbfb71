/*
 * Compares one stored reference row with what the edit form now shows, and writes audit entries
 * for the fields that differ. RegistrarCambiosAuditoria pairs each audited column's old value with
 * the matching control's current value. It uses small converters that give both sides the same
 * type, keeps only the pairs that differ, and passes them to clsAuditoriaReferencias. It also
 * writes extra entries for critical fields, limited-access users and composite components.
 * Exceptions raised after the empty-table check do not reach the caller; they are swallowed and
 * replaced by a single error entry.
 */
using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Reads the first row of datosAnteriores as the stored state and the form controls as the
        /// new state. idReferencia is passed unchanged to every audit call as the key of the
        /// entries written.
        /// </summary>
        private void RegistrarCambiosAuditoria(System.Data.DataTable datosAnteriores, string idReferencia)
        {
            // An empty table returns without writing any entry, not even the fallback one. A null
            // table throws here, before the try block, so that exception reaches the caller.
            if (datosAnteriores.Rows.Count == 0) return;

            // Every conversion and every audit write below runs inside this try, so any failure
            // jumps to the catch that writes the fallback entry.
            try
            {
                // Only the first row is compared; any further rows in the table are ignored.
                System.Data.DataRow filaAnterior = datosAnteriores.Rows[0];
                // Keys are the audit field names. Add throws on a repeated key, which would send
                // the whole audit to the fallback entry, so each name added below must stay
                // unique.
                var cambiosARegistrar = new System.Collections.Generic.Dictionary<string, SELRAZO.ReglasNegocio.CambioAuditoria>();

                // Integer pairs go through decimal first, so a stored 19.00 and an editor value of
                // "19" both end as the int 19 and compare equal.
                System.Func<object, object, SELRAZO.ReglasNegocio.CambioAuditoria> convInt = (anterior, nuevo) =>
                {
                    // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to
                    // even, so 2.5 becomes 2 and 3.5 becomes 4. A DBNull or null stored value
                    // counts as 0.
                    int valAnterior = Convert.ToInt32(Convert.ToDecimal(anterior is DBNull ? 0 : anterior ?? 0));
                    // Only null maps to 0 on the new side. A DBNull or non-numeric editor value
                    // makes Convert throw, which ends in the fallback entry.
                    int valNuevo = Convert.ToInt32(Convert.ToDecimal(nuevo ?? 0));
                    return new SELRAZO.ReglasNegocio.CambioAuditoria(valAnterior, valNuevo);
                };

                // Decimal pairs follow the same null and DBNull rules as the integer converter,
                // but keep fractions.
                System.Func<object, object, SELRAZO.ReglasNegocio.CambioAuditoria> convDecimal = (anterior, nuevo) =>
                {
                    decimal valAnterior = Convert.ToDecimal(anterior is DBNull ? 0 : anterior ?? 0);
                    decimal valNuevo = Convert.ToDecimal(nuevo ?? 0);
                    // Both sides are rounded to two decimals with ties to even, so differences
                    // below a cent are not logged. For example, a stored 10.004 and a typed 10.001
                    // both become 10.00 and count as unchanged.
                    return new SELRAZO.ReglasNegocio.CambioAuditoria(Math.Round(valAnterior, 2), Math.Round(valNuevo, 2));
                };

                System.Func<object, object, SELRAZO.ReglasNegocio.CambioAuditoria> convString = (anterior, nuevo) =>
                {
                    // DBNull.ToString() yields an empty string, so an empty stored column and an
                    // empty control compare equal. Trimming makes " ABC " and "ABC" count as
                    // unchanged too.
                    string valAnterior = (anterior ?? "").ToString().Trim();
                    string valNuevo = (nuevo ?? "").ToString().Trim();
                    return new SELRAZO.ReglasNegocio.CambioAuditoria(valAnterior, valNuevo);
                };

                // A DBNull flag reads as the value CargarReferencia shows for an empty column.
                System.Func<object, bool, bool> convBool = (valor, vacio) => valor is DBNull ? vacio : Convert.ToBoolean(valor);

                // Información básica
                cambiosARegistrar.Add("Descripcion", convString(filaAnterior["Referencia"], txtDescripcion.Text));
                // With no selection the combo gives an empty string. The stored id is compared as
                // text, so a stored 5 matches a selected "5".
                cambiosARegistrar.Add("Grupo", convString(filaAnterior["IdGrupo"], cmbIdGrupo.SelectedValue?.ToString() ?? ""));
                cambiosARegistrar.Add("Unidad", convString(filaAnterior["IdUnidad"], cmbIdUnidad.SelectedValue?.ToString() ?? ""));
                // Convert.ToBoolean on a DBNull column throws, which aborts the detailed audit and
                // ends in the fallback record; the same applies to ManejaInventario, which
                // CargarReferencia also reads without a guard.
                cambiosARegistrar.Add("Estado", new SELRAZO.ReglasNegocio.CambioAuditoria(Convert.ToBoolean(filaAnterior["Estado"]), chkEstado.Checked));
                // Tipo is read with the same unguarded Convert.ToBoolean as Estado.
                cambiosARegistrar.Add("Tipo", new SELRAZO.ReglasNegocio.CambioAuditoria(Convert.ToBoolean(filaAnterior["Tipo"]), chkTipo.Checked));
                cambiosARegistrar.Add("Ubicacion", convString(filaAnterior["Ubicacion"], txtUbicacion.Text));

                // Control de inventario
                cambiosARegistrar.Add("StockMinimo", convInt(filaAnterior["StockMinimo"], txtStockMinimo.EditValue));
                // StockMinimo and StockMaximo are compared as whole numbers only, so a fractional
                // stock limit is rounded before the comparison.
                cambiosARegistrar.Add("StockMaximo", convInt(filaAnterior["StockMaximo"], txtStockMaximo.EditValue));

                // Precios y costos
                cambiosARegistrar.Add("Costo", convDecimal(filaAnterior["Costo"], txtCostoEstandar.EditValue));
                // The cost columns go through the two-decimal converter, so costs that differ only
                // beyond the cent are not logged.
                cambiosARegistrar.Add("CostoReal", convDecimal(filaAnterior["costoreal"], txtcostoreal.EditValue));
                cambiosARegistrar.Add("PrecioVenta1", convDecimal(filaAnterior["PrecioVenta1"], txtPrecioVenta1.EditValue));
                cambiosARegistrar.Add("PrecioVenta2", convDecimal(filaAnterior["PrecioVenta2"], txtPrecioVenta2.EditValue));
                cambiosARegistrar.Add("PrecioVenta3", convDecimal(filaAnterior["PrecioVenta3"], txtPrecioVenta3.EditValue));
                cambiosARegistrar.Add("PrecioVenta4", convDecimal(filaAnterior["PrecioVenta4"], txtPrecioVenta4.EditValue));
                
                // The initial price is audited only when the column exists and both old and new
                // values are above zero, so setting it from or to zero is never logged; a DBNull
                // stored value counts as zero.
                if (filaAnterior.Table.Columns.Contains("PrecioInicial") && 
                    Convert.ToDecimal(filaAnterior["PrecioInicial"] is DBNull ? 0 : filaAnterior["PrecioInicial"]) > 0 && 
                    Convert.ToDecimal(txtPrecioInicial.EditValue) > 0)
                {
                    // Rounding still applies inside the guard. A stored 1000 and a typed 1000.004
                    // both become 1000.00, so no entry is added.
                    cambiosARegistrar.Add("PrecioInicial", convDecimal(filaAnterior["PrecioInicial"], txtPrecioInicial.EditValue));
                }

                // Impuestos
                cambiosARegistrar.Add("IVA", convInt(filaAnterior["IVA"], txtIVA.EditValue));
                // Tax and discount rates go through convInt. A rate of 8.5 is compared as 8 after
                // rounding to even, so an edit from 8.4 to 8.5 is not logged.
                cambiosARegistrar.Add("Impoconsumo", convInt(filaAnterior["impoconsumo"], txtImpoconsumo.EditValue));
                cambiosARegistrar.Add("Descuento", convInt(filaAnterior["Descuento"], txtDescuento.EditValue));
                cambiosARegistrar.Add("ICUI", convInt(filaAnterior["imp_icui"], txtICUI.EditValue));
                // The radio group's EditValue must be numeric or convertible text; anything else
                // throws and ends in the fallback entry.
                cambiosARegistrar.Add("TarifaIBUA", convInt(filaAnterior["imp_ibua_tarifa"], rdgTarifaIBUA.EditValue));
                // Commission, IPC and the IBUA amounts keep two decimals, unlike the integer rates
                // above.
                cambiosARegistrar.Add("Comision", convDecimal(filaAnterior["Comision"], txtComisión.EditValue));
                cambiosARegistrar.Add("IPC", convDecimal(filaAnterior["ipc"], txtIPC.EditValue));
                cambiosARegistrar.Add("IBUA", convDecimal(filaAnterior["imp_ibua"], txtIBUA.EditValue));
                cambiosARegistrar.Add("CantidadML_IBUA", convDecimal(filaAnterior["imp_ibua_ml"], txtCantidadML_IBUA.EditValue));
                cambiosARegistrar.Add("Desperdicio", convDecimal(filaAnterior["desperdicio"], txtDesperdicio.EditValue));
                // A null EditValue on this radio group throws here and ends in the fallback entry.
                // The same holds for MetodoLote and TipoCosto below.
                cambiosARegistrar.Add("ClasificacionImpuesto", convString(filaAnterior["clasificacionimpuesto"], rdgClasificacionimpuesto.EditValue.ToString()));

                // Rangos de precios
                cambiosARegistrar.Add("Desde1", convInt(filaAnterior["Desde1"], txtDesde1.EditValue));
                // The price range bounds Desde1 to Hasta4 are compared as whole numbers after the
                // same rounding to even.
                cambiosARegistrar.Add("Hasta1", convInt(filaAnterior["Hasta1"], txtHasta1.EditValue));
                cambiosARegistrar.Add("Desde2", convInt(filaAnterior["Desde2"], txtDesde2.EditValue));
                cambiosARegistrar.Add("Hasta2", convInt(filaAnterior["Hasta2"], txtHasta2.EditValue));
                cambiosARegistrar.Add("Desde3", convInt(filaAnterior["Desde3"], txtDesde3.EditValue));
                cambiosARegistrar.Add("Hasta3", convInt(filaAnterior["Hasta3"], txtHasta3.EditValue));
                cambiosARegistrar.Add("Desde4", convInt(filaAnterior["Desde4"], txtDesde4.EditValue));
                cambiosARegistrar.Add("Hasta4", convInt(filaAnterior["Hasta4"], txtHasta4.EditValue));

                // Campos booleanos
                cambiosARegistrar.Add("Compuesto", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["Compuesto"], false), chkCompuesto.Checked));
                cambiosARegistrar.Add("Rappi", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["Rappi"], false), chkRappi.Checked));
                cambiosARegistrar.Add("ManejaInventario", new SELRAZO.ReglasNegocio.CambioAuditoria(Convert.ToBoolean(filaAnterior["ManejaInventario"]), !chkManejaInventario.Checked));
                cambiosARegistrar.Add("PrecioVentaDolar", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["PrecioVentaDolar"], false), chkPrecioVentaDorales.Checked));
                cambiosARegistrar.Add("ManejaSeriales", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["manejaseriales"], false), chkmanejaseriales.Checked));
                cambiosARegistrar.Add("MetalControlado", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["metalcontrolado"], false), chkmetalcontrolado.Checked));
                cambiosARegistrar.Add("ProductoAgotado", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["productoagotado"], false), chkAgotado.Checked));
                cambiosARegistrar.Add("ModificaPrecio", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["modificaprecio"], false), chkModificaPrecio.Checked));
                cambiosARegistrar.Add("SolicitaPeluquero", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["pidevendedor"], false), chkSolicitaPeluquero.Checked));
                cambiosARegistrar.Add("PrioridadImpresoraSalon", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["prioridadimpresorasalon"], false), chkprioridadimpresorasalon.Checked));

                // Campos de texto
                cambiosARegistrar.Add("ReferenciaProveedor", convString(filaAnterior["ReferenciaProveedor"], txtReferenciaProveedor.Text));
                cambiosARegistrar.Add("Homologacion", convString(filaAnterior["Homologacion"], txtHomologacion.Text));
                cambiosARegistrar.Add("Modelos", convString(filaAnterior["modelos"], txtModelos.Text));
                cambiosARegistrar.Add("RegistroInvima", convString(filaAnterior["registroinvima"], txtregistroinvima.Text));
                cambiosARegistrar.Add("Manifiesto", convString(filaAnterior["manifiesto"], txtManifiesto.Text));
                cambiosARegistrar.Add("FacturaCompra", convString(filaAnterior["facturacompra"], txtFacturaCompra.Text));

                // Relaciones
                cambiosARegistrar.Add("CentroCosto", convString(filaAnterior["IdCentroCosto"], cmbIdCentroCosto.SelectedValue?.ToString() ?? ""));
                cambiosARegistrar.Add("ConceptoContable", convString(filaAnterior["IdConceptoContable"], cmbConceptoContable.SelectedValue?.ToString() ?? ""));
                cambiosARegistrar.Add("Subgrupo", convString(filaAnterior["idsubgrupo"], cmbSubgrupos.SelectedValue?.ToString() ?? ""));
                cambiosARegistrar.Add("Subcategoria", convString(filaAnterior["idsubcategoria"], cmbSubcategorias.SelectedValue?.ToString() ?? ""));
                cambiosARegistrar.Add("Linea", convString(filaAnterior["idlinea"], cmbIdLinea.SelectedValue?.ToString() ?? ""));
                cambiosARegistrar.Add("UnidadProduccion", convString(filaAnterior["IdUnidadpcc"], cmbIdUnidadProduccion.SelectedValue?.ToString() ?? ""));
                cambiosARegistrar.Add("GrupoCaracteristicas", convString(filaAnterior["idgrupocaracteristica"], cmbIdGrupoCaracteristicas.EditValue?.ToString() ?? ""));
                cambiosARegistrar.Add("Bodega", convString(filaAnterior["idbodega"], cmbIdBodega.SelectedValue?.ToString() ?? ""));

                // Imagen y apariencia
                cambiosARegistrar.Add("RutaImagen", convString(filaAnterior["RutaImagen"], txtRutaImagen.Text));
                // Color.Name gives a known colour's name, or the hex ARGB text for other colours.
                // An unchanged colour only drops out if the stored text has the same form.
                cambiosARegistrar.Add("ColorBoton", convString(filaAnterior["colorboton"], colorEditBoton.Color.Name));
                cambiosARegistrar.Add("ColorLetra", convString(filaAnterior["colorletra"], colorEditLetra.Color.Name));

                // Impresoras
                cambiosARegistrar.Add("Impresora1", convString(filaAnterior["nombreimpresora"], txtImpresora1.Text));
                cambiosARegistrar.Add("Impresora2", convString(filaAnterior["nombreimpresora2"], txtImpresora2.Text));
                cambiosARegistrar.Add("Impresora3", convString(filaAnterior["nombreimpresora3"], txtImpresora3.Text));
                cambiosARegistrar.Add("Impresora4", convString(filaAnterior["nombreimpresora4"], txtImpresora4.Text));
                cambiosARegistrar.Add("Impresora5", convString(filaAnterior["nombreimpresora5"], txtImpresora5.Text));
                cambiosARegistrar.Add("Impresora6", convString(filaAnterior["nombreimpresora6"], txtImpresora6.Text));
                cambiosARegistrar.Add("Impresora7", convString(filaAnterior["nombreimpresora7"], txtImpresora7.Text));

                // Touch counts are compared as integers; a null editor value counts as 0.
                cambiosARegistrar.Add("NumeroMaximoToques", convInt(filaAnterior["numtoques"], txtNumeroMaximoToques.EditValue));
                cambiosARegistrar.Add("NumeroMinimoToques", convInt(filaAnterior["numtoquesminimo"], txtNumeroMinimoToques.EditValue));
                cambiosARegistrar.Add("ListaPrecioHoraFeliz", convInt(filaAnterior["listapreciohorafeliz"], rdgListaPrecioHoraFeliz.EditValue));

                // Campos de lotes y fechas
                cambiosARegistrar.Add("ManejaLotes", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["manejalotes"], drarolorLogin.ManejaLotes != "NO"), chkmanejalotes.Checked));
                // An empty stored lot or expiry flag counts as true unless the login setting
                // ManejaLotes is "NO", for example a DBNull column with ManejaLotes "SI" reads as
                // true.
                cambiosARegistrar.Add("ManejaVencimiento", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["manejavencimiento"], drarolorLogin.ManejaLotes != "NO"), chkmanejavencimiento.Checked));
                cambiosARegistrar.Add("MetodoLote", convString(filaAnterior["metodolote"], rdgmetodolote.EditValue.ToString()));
                // An empty stored expiry date is read as today's date. If the picker also shows
                // today, nothing is logged; otherwise the entry shows today as the old value. Only
                // the date parts are compared.
                cambiosARegistrar.Add("FechaVencimiento", new SELRAZO.ReglasNegocio.CambioAuditoria((filaAnterior["fechavencimiento"] is DBNull ? DateTime.Now : Convert.ToDateTime(filaAnterior["fechavencimiento"])).Date, dtmfechavencimiento.DateTime.Date));

                // Horarios
                cambiosARegistrar.Add("HoraInicio", new SELRAZO.ReglasNegocio.CambioAuditoria((filaAnterior["horainicio"] is DBNull ? TimeSpan.Zero : (TimeSpan)filaAnterior["horainicio"]).ToString(), dtminicio.Time.TimeOfDay.ToString()));
                // The cast requires the column to hold a TimeSpan; any other type throws and ends
                // in the fallback entry. An empty column reads as 00:00:00.
                cambiosARegistrar.Add("HoraFin", new SELRAZO.ReglasNegocio.CambioAuditoria((filaAnterior["horafin"] is DBNull ? TimeSpan.Zero : (TimeSpan)filaAnterior["horafin"]).ToString(), dtmfin.Time.TimeOfDay.ToString()));
                
                // Días de la semana
                cambiosARegistrar.Add("Lunes", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["lunes"], false), chkLunes.Checked));
                cambiosARegistrar.Add("Martes", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["martes"], false), chkMartes.Checked));
                cambiosARegistrar.Add("Miercoles", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["miercoles"], false), chkMiercoles.Checked));
                cambiosARegistrar.Add("Jueves", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["jueves"], false), chkJueves.Checked));
                cambiosARegistrar.Add("Viernes", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["viernes"], false), chkViernes.Checked));
                cambiosARegistrar.Add("Sabado", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["sabado"], false), chkSabado.Checked));
                cambiosARegistrar.Add("Domingo", new SELRAZO.ReglasNegocio.CambioAuditoria(convBool(filaAnterior["domingo"], false), chkDomingo.Checked));

                cambiosARegistrar.Add("TipoCosto", convString(filaAnterior["tipocosto"], rdgTipoCosto.EditValue.ToString()));

                // Filtrar solo cambios reales
                var cambiosReales = new System.Collections.Generic.Dictionary<string, SELRAZO.ReglasNegocio.CambioAuditoria>();
                // Builds a second dictionary so that only fields whose old and new values differ
                // reach the audit calls.
                foreach (var cambio in cambiosARegistrar)
                {
                    // Equals is called on the old value, so both sides of each pair above are
                    // built by the same converter; otherwise an unchanged field would show up as a
                    // change.
                    if (!cambio.Value.Anterior.Equals(cambio.Value.Nuevo))
                    {
                        // Keys and pairs are copied unchanged, so the audit receives the same
                        // field names used above.
                        cambiosReales.Add(cambio.Key, cambio.Value);
                    }
                }

                // Registrar en auditoría si hay cambios
                if (cambiosReales.Count > 0)
                {
                    // Both texts are always overwritten by the branch below; they differ only by
                    // the login's limited-access flag.
                    string observacion = "";
                    string descripcionUsuario = "";
                    
                    if (drarolorLogin.AccesoLimitadoMaestro)
                    {
                        descripcionUsuario = "Usuario con acceso limitado";
                        observacion = "Modificación realizada por usuario con permisos limitados";
                    }
                    else
                    {
                        descripcionUsuario = "Usuario administrador";
                        observacion = "Modificación realizada por usuario administrador";
                    }
                    
                    // Detectar campos críticos
                    var camposCriticos = new System.Collections.Generic.List<string>();
                    // Only seven keys count as critical and get readable labels; any other changed
                    // field is written only through the full list below.
                    foreach (var campo in cambiosReales.Keys)
                    {
                        if (campo == "PrecioVenta1") camposCriticos.Add("Precio de Venta 1");
                        if (campo == "PrecioVenta2") camposCriticos.Add("Precio de Venta 2");
                        if (campo == "PrecioVenta3") camposCriticos.Add("Precio de Venta 3");
                        if (campo == "PrecioVenta4") camposCriticos.Add("Precio de Venta 4");
                        if (campo == "Costo") camposCriticos.Add("Costo");
                        if (campo == "IVA") camposCriticos.Add("IVA");
                        if (campo == "Descuento") camposCriticos.Add("Descuento");
                    }
                    
                    if (camposCriticos.Count > 0)
                    {
                        // With the administrator text and changes to Costo and IVA, the
                        // observation becomes "Modificación realizada por usuario administrador -
                        // CAMBIOS CRÍTICOS: Costo, IVA".
                        observacion += " - CAMBIOS CRÍTICOS: " + string.Join(", ", camposCriticos.ToArray());
                    }
                    
                    // The critical entry is written before the full list. If the later call
                    // throws, the critical entry stays and the fallback entry is added as well.
                    if (camposCriticos.Count > 0)
                    {
                        SELRAZO.ReglasNegocio.clsAuditoriaReferencias.RegistrarCambio(idReferencia, "CAMBIOS_CRITICOS", 
                            string.Join(", ", camposCriticos.ToArray()), 
                            descripcionUsuario + " modificó campos críticos", 
                            "UPDATE_CRITICO", observacion);
                    }
                    
                    // Writes every real change, the critical ones included again, with the same
                    // observation text.
                    SELRAZO.ReglasNegocio.clsAuditoriaReferencias.RegistrarMultiplesCambios(idReferencia, cambiosReales, "UPDATE", observacion);
                    
                    if (drarolorLogin.AccesoLimitadoMaestro)
                    {
                        // The detail combines the login user id, the machine name, the reference
                        // id and the description currently in the form.
                        string detalle = string.Format("Usuario: {0}, Equipo: {1}, Referencia: {2}, Descripción: {3}", 
                            drarolorLogin.IdUsuario, 
                            Environment.MachineName, 
                            idReferencia, 
                            txtDescripcion.Text);
                            
                        SELRAZO.ReglasNegocio.clsAuditoriaReferencias.RegistrarCambio(idReferencia, 
                            "ACCESO_LIMITADO_DETALLE", 
                            "Usuario con permisos limitados", 
                            detalle, 
                            "UPDATE_LIMITADO", 
                            "Seguimiento especial para usuario con acceso limitado");
                    }

                    // Auditar cambios en componentes de productos compuestos
                    if (chkCompuesto.Checked)
                    {
                        // A failure in this block is only written to debug output. Entries already
                        // written stay, and the outer fallback entry is not written.
                        try
                        {
                            // The cast throws if the grid is bound to something other than a
                            // DataTable; the inner catch handles it.
                            System.Data.DataTable componentesActuales = (System.Data.DataTable)grdCompuestos.DataSource;
                            // Nothing is written when the grid is unbound or has no component
                            // rows.
                            if (componentesActuales != null && componentesActuales.Rows.Count > 0)
                            {
                                string componentesTexto = "";
                                foreach (System.Data.DataRow comp in componentesActuales.Rows)
                                {
                                    // Each row appends "id(quantity), ", for example "A12(2),
                                    // B7(1.5), ". A missing IdReferencia or Cantidad column throws
                                    // into the inner catch.
                                    componentesTexto += string.Format("{0}({1}), ", comp["IdReferencia"], comp["Cantidad"]);
                                }
                                
                                // TrimEnd strips every trailing comma and space, giving
                                // "Componentes: A12(2), B7(1.5)". The text describes the grid's
                                // current rows.
                                SELRAZO.ReglasNegocio.clsAuditoriaReferencias.RegistrarCambio(idReferencia, 
                                    "COMPONENTES_RECETA", 
                                    "Receta anterior", 
                                    "Componentes: " + componentesTexto.TrimEnd(new char[] { ',', ' ' }), 
                                    "UPDATE", 
                                    "Actualización de componentes de producto compuesto");
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.WriteLine("Error auditando componentes: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception exAuditoria)
            {
                // The message goes only to debug output, so the caller gets no sign of the
                // failure.
                System.Diagnostics.Debug.WriteLine("Error en RegistrarCambiosAuditoria: " + exAuditoria.Message);

                // Fallback: registro mínimo si falla el proceso detallado
                try
                {
                    // The fallback entry carries the exception message. It can be added alongside
                    // entries already written before the failure.
                    SELRAZO.ReglasNegocio.clsAuditoriaReferencias.RegistrarCambio(idReferencia, "ERROR_AUDITORIA", 
                        "Error al registrar cambios detallados", 
                        "Modificación realizada pero con error en auditoría: " + exAuditoria.Message, 
                        "UPDATE_ERROR", "Error en el sistema de auditoría");
                }
                catch
                {
                    // A failure of the fallback write is also swallowed, so the caller continues
                    // with no audit entry at all for this save.
                    System.Diagnostics.Debug.WriteLine("Error crítico en auditoría");
                }
            }
        }
    }
}
