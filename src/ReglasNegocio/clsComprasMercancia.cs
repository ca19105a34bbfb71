/*
 * Business rules for merchandise purchases: lookups over the Compras1 headers, Compras2 lines, CxP
 * rows, and the Egresos, DevolucionCompras and document tables that point at a purchase, plus one
 * transactional save. Each lookup opens its own clsAccesoDatos, runs one parameterized query and
 * returns a DataTable, a flag or a number. Guardar does the whole save in one SqlTransaction on
 * one reused SqlCommand. It obtains or keeps the purchase number, reverses the balances fed by the
 * stored lines when editing, upserts the header and rewrites the lines. It then reapplies balances
 * and reference costs, rebuilds installments and the CxP row, and writes an audit entry before
 * committing. The navigation lookups order purchases of a consecutive by fechacreacion, which
 * Guardar sets only when the header is first inserted.
 */
using System;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Stateless holder of static methods with no fields, so nothing is shared between calls except
    /// the database itself.
    /// </summary>
    class clsComprasMercancia
    {
        /// <summary>
        /// Returns every Compras1 row with no filter and no ORDER BY, so row order is whatever the
        /// database returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            // The lookups below share this shape: a fresh clsAccesoDatos per call, one query
            // through EjecutarQry, and disposal of the accessor and the table in finally, whether
            // the query succeeds or throws.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // string.Format gets no arguments here, so the query text passes through
                // unchanged.
                dt = acceso.EjecutarQry(string.Format(@"select * 
                                                             from Compras1"));
                return dt;
            }
            catch (Exception ex)
            {
                // A failure is rethrown as a new Exception that carries the original message and
                // the original's InnerException, so callers catch plain Exception for every lookup
                // in this class.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reports whether cxp holds a row with this Nit and Numero. Guardar stores the supplier
        /// invoice number as CxP.Numero, so this tells whether that invoice is already registered
        /// for that supplier. Null arguments are bound as empty strings and match only rows whose
        /// values are empty.
        /// </summary>
        public static bool ExisteFacturaProveedor(string Nit, string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select *
                                                             from cxp
                                                             where Nit=@nit 
                                                               AND Numero=@numero  "), new SqlParameter[] { new SqlParameter("nit", Nit ?? ""), new SqlParameter("numero", Numero ?? "") });
                if (dt.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Finds one Egresos1 header, not annulled, that has an Egresos2 line naming this invoice
        /// number and nit. An empty table means no such header exists. TOP 1 keeps the result to a
        /// single header even when several lines match.
        /// </summary>
        public static DataTable ComprasEnEgresos(string paraNumeroFactura, string paraIdProveedor)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  e1.* 
                                                             from Egresos1 e1
                                                             INNER JOIN Egresos2 e2 on e1.Numero=e2.Numero
                                                             where e2.Factura=@numfactura AND e2.nit=@nit AND e1.Anulado=0"), new SqlParameter[] { new SqlParameter("numfactura", paraNumeroFactura), new SqlParameter("nit", paraIdProveedor) });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns true only when a CXP row whose documento is this purchase exists with debitos
        /// and creditos both zero. Guardar inserts that row with zero debits and credits, so a
        /// freshly saved purchase passes. It returns false when no CXP row exists. That happens for
        /// a purchase saved as annulled, or when Guardar skipped its insert because another row
        /// already had the same invoice number and Nit.
        /// </summary>
        public static bool CompraPuedeEditarse(string paraNumero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from CXP
                                                             where documento=@numero AND debitos=0 AND creditos=0"), new SqlParameter[] { new SqlParameter("numero", paraNumero) });
                if (dt.Rows.Count == 0) return false;
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Looks for one DevolucionCompras1 header, not annulled, whose NumCompra is this purchase
        /// number. A non-empty table means an active return already references the purchase. A null
        /// number is bound as an empty string.
        /// </summary>
        public static DataTable ComprasEnDevoluciones(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1   c1.* 
                                                             from DevolucionCompras1 c1                                                            
                                                             where c1.NumCompra=@numero and c1.Anulado=0"), new SqlParameter[] { new SqlParameter("numero", Numero ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the documentosimportacion rows of a purchase, filtered by numero and by the
        /// literal form tag 'CM', the same literal Guardar writes as tipodocumento in CxP.
        /// </summary>
        public static DataTable seleccionardocumentosimportacion(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select *
                                                             from documentosimportacion 
                                                             where numero=@numero
                                                                AND formulario='CM'"), new SqlParameter[] { new SqlParameter("numero", Numero) });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                acceso.Dispose();
            }
        }


        /// <summary>
        /// Same lookup against documentosadjuntos: the rows stored for purchase numero under form
        /// tag 'CM'.
        /// </summary>
        public static DataTable seleccionardocumentosadjuntos(string paranumero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select *
                                                             from documentosadjuntos 
                                                             where numero=@numero
                                                                AND formulario='CM'"), new SqlParameter[] { new SqlParameter("numero", paranumero) });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                acceso.Dispose();
            }
        }
        

        /// <summary>
        /// Returns the header of one purchase, or an empty table when none matches. Guardar calls
        /// this to detect a collision on a newly generated number. It also uses it to read the
        /// stored header, including its IdBodega, before reversing balances on an edit.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select * 
                                                             from Compras1 
                                                             where numero=@numero"), new SqlParameter[] { new SqlParameter("numero", Numero ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Loads the lines of one purchase under the column names Guardar reads back from
        /// dtDetalleCompra. imp_icui and imp_ibua come out as icui and ibua, and ley, peso, ipc,
        /// icui, ibua and desperdicio read as 0 when NULL.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Guardar parses ley, peso and desperdicio with decimal.Parse and no empty check.
                // A NULL read through ToString becomes an empty string, which would throw
                // FormatException. These ISNULL defaults let rows loaded here be saved back
                // unchanged.
                dt = acceso.EjecutarQry(string.Format(@"SELECT c.ID, 
                                           c.Numero, 
                                           c.IdReferencia, 
                                           c.Descripcion, 
                                           ISNULL(c.ley,0) AS ley, 
                                           ISNULL(c.peso,0) AS peso, 
                                           c.lote, 
                                           c.idunidad, 
                                           c.Cantidad,
                                           c.CantidadTotal,
                                           c.Valor, 
                                           c.IVA, 
                                           c.Descuento, 
                                           ISNULL(c.ipc,0) as ipc,
                                           ISNULL(c.imp_icui,0) as icui,
                                           ISNULL(c.imp_ibua,0) as ibua,
                                           c.descuentounitario, 
                                           c.NumOrdenCompra, 
                                           c.NumEntradaCia, 
                                           c.idfuente,
                                           c.IdCentroCosto, 
                                           c.precioventa1,
                                           c.margen, 
                                           c.tipo,
                                           ISNULL(c.desperdicio,0) as desperdicio  -- Traer el desperdicio de Compras2
                                    FROM Compras2 c
                                    WHERE c.numero = @numero"), new SqlParameter[] { new SqlParameter("numero", Numero ?? "") });
                
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }


        


        /// <summary>
        /// Fetches a single line by purchase number and line ID, the pair Guardar writes for each
        /// Compras2 row. Null arguments are bound as empty strings.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero, string ID)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format("select * from Compras2 where numero=@numero and ID=@id "), new SqlParameter[] { new SqlParameter("numero", Numero ?? ""), new SqlParameter("id", ID ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }
        

        /// <summary>
        /// First purchase of a consecutive in creation order. Because Guardar never changes
        /// fechacreacion on an edit, this order stays stable as records are modified.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(string idconsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Compras1 
                                                             where   idconsecutivo=@idconsecutivo
                                                             order by fechacreacion asc"), new SqlParameter[] { new SqlParameter("idconsecutivo", idconsecutivo ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Counterpart of the previous lookup: the most recently created purchase of the
        /// consecutive, or an empty table when the consecutive has none.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(string idconsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Compras1 
                                                             where  idconsecutivo=@idconsecutivo
                                                             order by fechacreacion desc"), new SqlParameter[] { new SqlParameter("idconsecutivo", idconsecutivo ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Numero of the most recently created purchase across all consecutives, with
        /// no idconsecutivo filter. It returns an empty string when Compras1 is empty.
        /// </summary>
        public static string UltimoRegistro()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1 Numero 
                                                             from Compras1  
                                                             order by fechacreacion desc"));
                // A NULL Numero converts to an empty string through ToString, so it looks the same
                // as an empty table to the caller.
                if (dt.Rows.Count > 0) return dt.Rows[0]["Numero"].ToString();
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Next record in creation order. The subquery reads the creation time of purchase Numero,
        /// and the outer query takes the earliest later one within the consecutive. If Numero does
        /// not exist, the subquery yields NULL, the comparison matches nothing and the table comes
        /// back empty. Purchases created at exactly the same instant as the current one are not
        /// returned as next.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, string idconsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Compras1 
                                                              where  fechacreacion > (select fechacreacion from Compras1 where numero=@numero)
                                                                and IdConsecutivo=@idconsecutivo
                                                             order by fechacreacion asc"), new SqlParameter[] { new SqlParameter("numero", Numero ?? ""), new SqlParameter("idconsecutivo", idconsecutivo ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, string idconsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Compras1 
                                                             where fechacreacion < @numero  AND idconsecutivo=@idconsecutivo
                                                             order by fechacreacion desc"), new SqlParameter[] { new SqlParameter("numero", Numero ?? ""), new SqlParameter("idconsecutivo", idconsecutivo ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Default list for a search grid: the 100 purchases of the consecutive with the latest
        /// Fecha, joined to Proveedores for razonsocial. The inner join leaves out any purchase
        /// whose Nit has no Proveedores row.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string idconsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 100  c1.Numero, c1.Nit, p.razonsocial as razonsocial, c1.Fecha,  c1.NumFactura, c1.IdBodega
                                                             from Compras1 c1
                                                                inner join Proveedores p on c1.Nit=p.Nit 
                                                             where   idconsecutivo=@idconsecutivo order by  c1.Fecha desc"), new SqlParameter[] { new SqlParameter("idconsecutivo", idconsecutivo ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Filtered list for the same grid. Filtro is a text condition that is rewritten to this
        /// query's aliases, placed into the WHERE clause and combined with the consecutive filter.
        /// Unlike the default list, it has no TOP limit. A null Filtro throws inside the try and
        /// surfaces as the rethrown Exception.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro, string idconsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // A blank or whitespace filter returns null, not an empty table, so callers must
                // check for null here; the other table lookups return a table even when nothing
                // matches.
                if (Filtro.Trim() == "") return null;
                // When 'Proyecto' is found past the first character, it becomes the qualified
                // c1.IdProyecto and square brackets are removed. For example, "[Proyecto] = 'P1'"
                // finds the word at index 1 and becomes "c1.IdProyecto = 'P1'".
                if (Filtro.IndexOf("Proyecto") > 0)
                    Filtro = Filtro.Replace("Proyecto", "c1.IdProyecto").Replace("[", "").Replace("]", "");
                // Literals between hash marks become quoted SQL strings. The pattern is 1 to 4
                // digits, a dash or slash, 1 to 2 digits, another separator and 1 to 4 digits,
                // with an optional h:mm or h:mm:ss time. For example, #1-2-3# becomes '1-2-3' and
                // #1-2-3 4:05# becomes '1-2-3 4:05'. Any square brackets left are then stripped.
                Filtro = System.Text.RegularExpressions.Regex.Replace(Filtro, @"#(\d{1,4}[-/]\d{1,2}[-/]\d{1,4}( \d{1,2}:\d{2}(:\d{2})?)?)#", "'$1'").Replace("[", "").Replace("]", "");
                // Grid column names that contain spaces are mapped to their Compras1 columns.
                // 'Numero' is replaced on the next line; none of the replacements made here
                // contain that word, so nothing gets the c1 prefix twice.
                Filtro = Filtro.Replace("Num Factura", "c1.NumFactura").Replace("Id Bodega", "c1.IdBodega");
                Filtro = Filtro.Replace("Numero", "c1.Numero");
                // The rewritten filter is spliced in through string.Format as {0}; only
                // idconsecutivo travels as a SQL parameter.
                dt = acceso.EjecutarQry(string.Format(@"select  c1.Numero, c1.Nit, p.razonsocial as razonsocial, c1.Fecha,  c1.NumFactura, c1.IdBodega
                                                             from Compras1 c1
                                                                inner join Proveedores p on c1.Nit=p.Nit 
                                                             where {0} AND c1.idconsecutivo=@idconsecutivo order by  c1.Fecha desc ", Filtro), new SqlParameter[] { new SqlParameter("idconsecutivo", idconsecutivo ?? "") });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Saves a purchase in one transaction and returns its number, prefixed when newly
        /// generated. A blank Numero makes a new purchase and consumes the next value of the
        /// consecutive; any other value edits that purchase. With Anulado true, the header and
        /// lines are still written, but balance, cost, installment and CxP postings are left out.
        /// Annulling an existing purchase therefore only removes its earlier effect. On any failure
        /// the whole transaction is rolled back and the error rethrown.
        /// </summary>
        public static string Guardar(
                               System.String Numero,
                               System.Boolean Anulado,
                               System.DateTime Fecha,
                               System.String IdBodega,
                               System.String NumFactura,
                               System.String Observaciones,
                               System.String IdProveedor,
                               System.DateTime Vencimiento,
                               DataTable dtDetalleCompra,
                               System.String IdCentroCostos,
                               System.String idconsecutivo,
                               System.Data.DataTable dtSeriales,
                               System.String IdImpuesto,
                               System.Decimal pDescuento,
                               System.Decimal parareteiva,
                               System.Decimal parareteica,
                            System.Double paraporcretefuente,
                            System.Decimal pararetefuente,
                            System.Decimal paratotaliva,
                            System.Decimal paratotal,
                               System.Data.DataTable paradtSeriales,
                               System.String paradocumento1,
                               System.Data.DataTable paradtimportacion,
                               System.Decimal paratotalcantidadmetal,
                               System.Decimal paracantidadmetaldisponible,
                               DataTable paradtdocumentosadjuntos,
                               System.Decimal paratopemaximo,
                               System.Decimal paraacumulado,
                               System.Decimal paratotalcompras,
                               System.Decimal paraflete,
                               System.String paratipoempresa,
                               System.String paratipoproveedor,
                               System.Boolean paracalculareteiva,
                               System.Boolean paracalculareteica,
                               System.Boolean paraporcuotas,
                               System.Data.DataTable paradtcuotas,
                               System.Decimal parasubtotal,
                               System.Decimal paratotaldescuento,
                               System.Decimal paravalorindustriacomercio,
                                System.Decimal paratotalipc,
                                System.Decimal paratotal_icui,
                                System.Decimal paratotal_ibua)
        {
            // tiporegistro drives the branches below: 1 means the number was generated here (a new
            // purchase), 2 means the caller passed an existing number (an edit or an annulment).
            int tiporegistro = 0;
            // A dedicated SqlConnection rather than clsAccesoDatos, so that every statement of the
            // save can share one transaction.
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter adapter = new SqlDataAdapter();
            // Every statement of the save runs through this one SqlCommand. Each step sets
            // CommandText, adds parameters, executes and then clears the parameters. Without the
            // Clear, names such as numero would be added twice on the next statement.
            adapter.SelectCommand = new SqlCommand();
            DataTable dt = new DataTable();
            DataTable dtFacturaCompra = new DataTable();
            DataTable dtCompra = new DataTable();
            DataTable dtExistencias = new DataTable();
            DataTable dtnotaentrada = new DataTable();
            DataTable dtreferencias = new DataTable();
            try
            {
                // Reads the globalConexion connection string from the application configuration. A
                // missing entry makes the indexer return null, so the save fails before any
                // transaction exists.
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();
                transaccion = conexion.BeginTransaction();
                adapter.SelectCommand.Connection = conexion;
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command's Transaction is set, so both Connection and
                // Transaction are assigned once here for all steps.
                adapter.SelectCommand.Transaction = transaccion;
                string sql = "";
                string ID = "", idaux = "";
                // A blank Numero selects the new-purchase path. A null Numero throws on Trim, and
                // that exception is rethrown after the rollback.
                if (Numero.Trim() == "")
                {
                    // Generar el ID 
                    Numero = clsConsecutivos.SeleccionarConsecutivo(idconsecutivo, adapter);
                    // AumentarConsecutivo receives the bare value before the prefix is prepended.
                    // The final number is prefix plus value, so prefix 'A' with value '120' gives
                    // 'A120'. These consecutive calls are given the transaction's adapter.
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(idconsecutivo, adapter);
                    clsConsecutivos.AumentarConsecutivo(idconsecutivo, Numero, prefijo, adapter);
                    Numero = prefijo + Numero;
                    tiporegistro = 1;
                }
                else
                    tiporegistro = 2;
                // Guard for new purchases: if a header with the freshly generated number already
                // exists, the save stops with an error instead of writing over that purchase. The
                // exception leads to the rollback in the catch block.
                if (tiporegistro != 2)
                {
                    // Verificar que no exista el Documento(Generado x el Sistema) para otra compra,
                    // se hace porque se puede estar editando el Documento y se genere de nuevo el mismo Documento, lo que estaria grabando sobre otra compra
                    dtFacturaCompra = Seleccionar(Numero);
                    if (dtFacturaCompra.Rows.Count > 0)
                    {
                        throw new Exception("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: " + Numero + ", por favor comuníquese con el administrador del sistema!");
                    }
                }
                sql = "";
                // Edit path, run before the header is overwritten. The stored header and lines are
                // read first so the old warehouse and old quantities can be taken off the
                // balances. The new quantities are added back later, so an edit nets out to the
                // difference. For example, 10 units stored in warehouse B1 edited to 12 units in
                // B2 gives B1 Compras -10 and B2 +12.
                if (tiporegistro == 2)
                {
                    // Si es un registro ya existente lo que se hara es eliminarlo
                    // y se vuelve a insertar, esto hace que se consideren los cambios
                    // en las cantidades s producto.
                    dtFacturaCompra = Seleccionar(Numero);
                    dtCompra = SeleccionarDetalle(Numero); // Referencias de la compra actual
                    for (int i = 0; i < dtCompra.Rows.Count; i++)
                    {
                        // Each stored line is reversed in the balance it fed. Lines without
                        // NumEntradaCia were posted to SaldosBodega, and also to saldoscompras
                        // when they carry an order number. Lines with NumEntradaCia were posted to
                        // saldosentradas instead and never to SaldosBodega.
                        if (string.IsNullOrEmpty(dtCompra.Rows[i]["NumEntradaCia"].ToString()))
                        {
                            // Upsert keyed by month, warehouse, reference and lot. The UPDATE
                            // subtracts the quantity; if no such row exists, the INSERT creates
                            // one with compras equal to minus the quantity, so the net effect is
                            // the same either way. UPPER makes the key match ignore case.
                            // ISNULL(lote,'') lets a NULL lot match the empty string that ToString
                            // gives for DBNull.
                            sql = @"UPDATE SaldosBodega
                                             SET Compras=Compras-@cantidad
                                             WHERE Mes=@mes
                                              AND UPPER(IdBodega)=UPPER(@idbodega)
                                              AND UPPER(IdReferencia)=UPPER(@idreferencia)
                                              AND ISNULL(lote,'')=@lote;
                                            
                                             INSERT INTO SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                              SELECT @idbodega, @mes, @idreferencia, 0, 0, -@cantidad, 0, 0, 0, @lote
                                                WHERE NOT EXISTS(SELECT idbodega FROM SaldosBodega WHERE Mes=@mes AND UPPER(IdBodega)=UPPER(@idbodega) AND UPPER(IdReferencia)=UPPER(@idreferencia) AND ISNULL(lote,'')=@lote);";
                            adapter.SelectCommand.CommandText = sql;
                            // The month key is the first six characters of drarolorLogin.Mes, so
                            // the reversal posts to the session month. A Mes shorter than six
                            // characters makes Substring throw.
                            adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtCompra.Rows[i]["IdReferencia"].ToString());
                            // CantidadTotal is parsed with NumberStyles.Float, which also accepts
                            // exponent notation. The balance updates in this method use
                            // CantidadTotal, never Cantidad.
                            adapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtCompra.Rows[i]["CantidadTotal"].ToString(), System.Globalization.NumberStyles.Float));
                            // The warehouse comes from the stored header, not from the IdBodega
                            // argument, so quantities leave the warehouse the purchase was last
                            // saved to.
                            adapter.SelectCommand.Parameters.AddWithValue("idbodega", dtFacturaCompra.Rows[0]["IdBodega"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("lote", dtCompra.Rows[i]["lote"].ToString());
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Lines linked to a purchase order also take their quantity off that
                            // order's entradas in saldoscompras. There is no insert fallback, so
                            // if no matching row exists nothing changes.
                            if (!string.IsNullOrEmpty(dtCompra.Rows[i]["NumOrdenCompra"].ToString()))
                            {
                                sql = @"UPDATE saldoscompras
                                                   SET entradas=entradas-@cantidad
                                                   WHERE mes=@mes
                                                    AND UPPER(numero)=UPPER(@numenordencompra)
                                                    AND UPPER(referencia)=UPPER(@referencia)";
                                adapter.SelectCommand.CommandText = sql;
                                adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                adapter.SelectCommand.Parameters.AddWithValue("numenordencompra", dtCompra.Rows[i]["NumOrdenCompra"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("referencia", dtCompra.Rows[i]["IdReferencia"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtCompra.Rows[i]["CantidadTotal"].ToString()));
                                adapter.SelectCommand.ExecuteNonQuery();
                                adapter.SelectCommand.Parameters.Clear();
                            }
                        }
                        else
                        {
                            // Lines that came from an entry reduce the entradas of that entry
                            // line, matched by entry number, its line ID (idfuente) and reference.
                            // Again, no row is created if none matches.
                            sql = @"UPDATE saldosentradas
                                                SET entradas=entradas-@cantidad
                                                WHERE mes=@mes
                                                AND UPPER(numero)=UPPER(@numentrada)
                                                AND ID=@idfuente
                                                AND UPPER(referencia)=UPPER(@idreferencia)";
                            adapter.SelectCommand.CommandText = sql;
                            adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            adapter.SelectCommand.Parameters.AddWithValue("numentrada", dtCompra.Rows[i]["NumEntradaCia"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("idfuente", dtCompra.Rows[i]["idfuente"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtCompra.Rows[i]["IdReferencia"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtCompra.Rows[i]["CantidadTotal"].ToString()));
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();
                        }
                    }
                    // The CxP row created by the previous save is removed by Documento. It is
                    // recreated further down only when the purchase is not annulled. New purchases
                    // skip this delete.
                    adapter.SelectCommand.CommandText = string.Format(@"DELETE FROM CxP WHERE Documento=@numero");
                    adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    adapter.SelectCommand.ExecuteNonQuery();
                    adapter.SelectCommand.Parameters.Clear();
                }
                // Header upsert: the UPDATE changes an existing purchase, and the INSERT runs only
                // when no row with this number exists. Mes, fechacreacion and idconsecutivo are
                // written only by the INSERT, so an edit keeps the original creation time, month
                // and consecutive, which the navigation lookups order and filter by.
                sql = @"UPDATE Compras1
                                        SET Anulado=@anulado,
                                            IdBodega=@idbodega,
                                            Observaciones=@observaciones,
                                            IdUsuario=@idusuario,
                                            fechamodificacion=@fechamodificacion,
                                            fecha=@fecha,
                                            nit=@nit,
                                            numfactura=@numfactura,
                                            vencimiento=@vencimiento,
                                            idcentrocosto=@idcentrocosto,
                                            idimpuesto=@idimpuesto,
                                            descuento=@descuento,
                                            reteiva=@reteiva,
                                            reteica=@reteica,
                                            porcretefuente=@porcretefuente,
                                            retefuente=@retefuente,
                                            totaliva=@totaliva,
                                            total=@total,
                                            documento1=@documento1,
                                            totalcantidadmetal=@totalcantidadmetal,
                                            cantidadmetaldisponible=@cantidadmetaldisponible,
                                            topemaximo=@topemaximo,
                                            acumulado=@acumulado,
                                            totalcompras=@totalcompras,
                                            flete=@flete,
                                            tipoempresa=@tipoempresa,
                                            tipoproveedor=@tipoproveedor,
                                            calculareteiva=@calculareteiva,
                                            calculareteica=@calculareteica,
                                            porcuotas=@porcuotas,
                                            subtotal=@subtotal,
                                            totaldescuento=@totaldescuento,
                                            valorindustriacomercio=@valorindustriacomercio,
                                            totalipc=@totalipc, total_ibua=@total_ibua, total_icui=@total_icui
                                        WHERE numero=@numero;
                                       
                                        INSERT INTO Compras1(Numero, Mes, Anulado, IdBodega, Observaciones, fechacreacion, IdUsuario, fechamodificacion, fecha, nit, numfactura, vencimiento, idcentrocosto, idconsecutivo, idimpuesto, descuento, reteiva, reteica, porcretefuente, retefuente, totaliva, total, documento1, totalcantidadmetal, cantidadmetaldisponible, topemaximo, acumulado, totalcompras, flete, tipoempresa, tipoproveedor, calculareteiva, calculareteica, porcuotas, subtotal, totaldescuento, valorindustriacomercio, totalipc, total_ibua, total_icui)
                                        SELECT @numero, @mes, @anulado, @idbodega, @observaciones, @fechacreacion, @idusuario, @fechamodificacion, @fecha, @nit, @numfactura, @vencimiento, @idcentrocosto, @idconsecutivo, @idimpuesto, @descuento, @reteiva, @reteica, @porcretefuente, @retefuente, @totaliva, @total, @documento1, @totalcantidadmetal, @cantidadmetaldisponible, @topemaximo, @acumulado, @totalcompras, @flete, @tipoempresa, @tipoproveedor, @calculareteiva, @calculareteica, @porcuotas, @subtotal, @totaldescuento, @valorindustriacomercio, @totalipc, @total_ibua, @total_icui
                                            WHERE NOT EXISTS(SELECT Numero FROM Compras1 WHERE numero=@numero);";
                adapter.SelectCommand.CommandText = sql;
                adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                // Anulado is stored as 0 or 1 through Convert.ToInt16.
                adapter.SelectCommand.Parameters.AddWithValue("anulado", Convert.ToInt16(Anulado));
                adapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                adapter.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                // The user and the month come from the drarolorLogin session values, not from the
                // arguments.
                adapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                adapter.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                adapter.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                // Both timestamps get DateTime.Now, but only the INSERT branch uses fechacreacion.
                adapter.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                adapter.SelectCommand.Parameters.AddWithValue("vencimiento", Vencimiento);
                adapter.SelectCommand.Parameters.AddWithValue("nit", IdProveedor);
                adapter.SelectCommand.Parameters.AddWithValue("numfactura", NumFactura);
                adapter.SelectCommand.Parameters.AddWithValue("idcentrocosto", IdCentroCostos);
                adapter.SelectCommand.Parameters.AddWithValue("idconsecutivo", idconsecutivo);
                adapter.SelectCommand.Parameters.AddWithValue("idimpuesto", IdImpuesto);
                adapter.SelectCommand.Parameters.AddWithValue("descuento", pDescuento);
                adapter.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                adapter.SelectCommand.Parameters.AddWithValue("reteica", parareteica);
                adapter.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                adapter.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                adapter.SelectCommand.Parameters.AddWithValue("totaliva", paratotaliva);
                adapter.SelectCommand.Parameters.AddWithValue("total", paratotal);
                adapter.SelectCommand.Parameters.AddWithValue("documento1", paradocumento1);
                adapter.SelectCommand.Parameters.AddWithValue("totalcantidadmetal", paratotalcantidadmetal);
                adapter.SelectCommand.Parameters.AddWithValue("cantidadmetaldisponible", paracantidadmetaldisponible);
                adapter.SelectCommand.Parameters.AddWithValue("topemaximo", paratopemaximo);
                adapter.SelectCommand.Parameters.AddWithValue("acumulado", paraacumulado);
                adapter.SelectCommand.Parameters.AddWithValue("totalcompras", paratotalcompras);
                adapter.SelectCommand.Parameters.AddWithValue("flete", paraflete);
                adapter.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                adapter.SelectCommand.Parameters.AddWithValue("tipoproveedor", paratipoproveedor);
                adapter.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                adapter.SelectCommand.Parameters.AddWithValue("calculareteica", paracalculareteica);
                adapter.SelectCommand.Parameters.AddWithValue("porcuotas", paraporcuotas);
                adapter.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                adapter.SelectCommand.Parameters.AddWithValue("totaldescuento", paratotaldescuento);
                adapter.SelectCommand.Parameters.AddWithValue("valorindustriacomercio", paravalorindustriacomercio);
                adapter.SelectCommand.Parameters.AddWithValue("totalipc", paratotalipc);
                adapter.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
                adapter.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);
                
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();
                // All stored lines are deleted and the incoming ones inserted, so dtDetalleCompra
                // must hold every line of the purchase; a line missing from the table is dropped
                // from the purchase.
                sql = string.Format("DELETE FROM Compras2 WHERE numero=@numero");
                adapter.SelectCommand.CommandText = sql;
                adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();
                ID = "";
                idaux = "";
                // ID handling per line: an empty ID gets a fresh one, an existing ID is kept, and
                // an ID starting with '_' is replaced by a fresh one. A fresh ID is written back
                // into the caller's dtDetalleCompra row.
                for (int i = 0; i < dtDetalleCompra.Rows.Count; i++)
                {
                    if (dtDetalleCompra.Rows[i]["ID"].ToString() == "")
                    {
                        ID = GenerarID(Numero, i);
                        dtDetalleCompra.Rows[i]["ID"] = ID;
                    }
                    else
                    {
                        ID = dtDetalleCompra.Rows[i]["ID"].ToString();
                        idaux = dtDetalleCompra.Rows[i]["ID"].ToString();
                    }
                    // This check runs after the empty check, so the ID is never empty here and
                    // Substring(0, 1) stays in range. A generated ID starts with Numero, so it is
                    // generated again only when Numero itself starts with '_'.
                    if (dtDetalleCompra.Rows[i]["ID"].ToString().Substring(0, 1) == "_")
                    {
                        idaux = dtDetalleCompra.Rows[i]["ID"].ToString();
                        ID = GenerarID(Numero, i);
                        dtDetalleCompra.Rows[i]["ID"] = ID;
                    }
                    // The 24 columns of the INSERT list and the 24 values match one to one. Every
                    // value comes from the parameters added below, and CommandText is assigned
                    // after them, which is fine as long as both happen before ExecuteNonQuery.
                    sql = string.Format(@"INSERT INTO Compras2(ID, Numero, IdReferencia, Descripcion, Cantidad, CantidadTotal, desperdicio, Valor, IVA, Descuento, descuentounitario, NumOrdenCompra, NumEntradaCia, idfuente, IdCentroCosto, precioventa1, ley, peso, tipo, lote, idunidad, ipc, imp_icui, imp_ibua)
                                            VALUES(@ID,@numero, @idreferencia, @descripcion, @cantidad, @cantidadtotal, @desperdicio, @valor, @iva, @descuento, @descuentounitario, @numordencompra, @numentradacia, @idfuente, @idcentrocosto, @precioventa1, @ley, @peso, @tipo, @lote, @idunidad, @ipc, @imp_icui, @imp_ibua)");
                    adapter.SelectCommand.Parameters.AddWithValue("ID", ID);
                    adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCompra.Rows[i]["IdReferencia"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleCompra.Rows[i]["Descripcion"].ToString());
                    // Quantities are rounded to drarolorLogin.NumDecimalInventario places.
                    // Math.Round on decimal uses banker's rounding by default, so at 2 places
                    // 1.125 becomes 1.12 and 1.135 becomes 1.14. A NumDecimalInventario that is
                    // not an integer makes int.Parse throw.
                    adapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleCompra.Rows[i]["Cantidad"].ToString()), int.Parse(drarolorLogin.NumDecimalInventario)));
                    adapter.SelectCommand.Parameters.AddWithValue("cantidadtotal", Math.Round(decimal.Parse(dtDetalleCompra.Rows[i]["CantidadTotal"].ToString()), int.Parse(drarolorLogin.NumDecimalInventario)));
                    adapter.SelectCommand.Parameters.AddWithValue("desperdicio", decimal.Parse(dtDetalleCompra.Rows[i]["desperdicio"].ToString()));
                    adapter.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleCompra.Rows[i]["Valor"].ToString()));
                    // IVA is stored with no decimals, so 12.5 becomes 12 and 13.5 becomes 14 under
                    // banker's rounding. Descuento, descuentounitario, ley and peso keep two
                    // decimals, while desperdicio, Valor and precioventa1 are stored as parsed.
                    adapter.SelectCommand.Parameters.AddWithValue("iva", Math.Round(decimal.Parse(dtDetalleCompra.Rows[i]["IVA"].ToString()), 0));
                    adapter.SelectCommand.Parameters.AddWithValue("descuento", Math.Round(decimal.Parse(dtDetalleCompra.Rows[i]["Descuento"].ToString()), 2));
                    adapter.SelectCommand.Parameters.AddWithValue("descuentounitario", Math.Round(decimal.Parse(dtDetalleCompra.Rows[i]["descuentounitario"].ToString()), 2));
                    adapter.SelectCommand.Parameters.AddWithValue("numordencompra", dtDetalleCompra.Rows[i]["NumOrdenCompra"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("numentradacia", dtDetalleCompra.Rows[i]["NumEntradaCia"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleCompra.Rows[i]["idfuente"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("idcentrocosto", dtDetalleCompra.Rows[i]["IdCentroCosto"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("precioventa1", decimal.Parse(dtDetalleCompra.Rows[i]["precioventa1"].ToString()));
                    adapter.SelectCommand.Parameters.AddWithValue("ley", Math.Round(decimal.Parse(dtDetalleCompra.Rows[i]["ley"].ToString()), 2));
                    adapter.SelectCommand.Parameters.AddWithValue("peso", Math.Round(decimal.Parse(dtDetalleCompra.Rows[i]["peso"].ToString()), 2));
                    adapter.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleCompra.Rows[i]["tipo"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("lote", dtDetalleCompra.Rows[i]["lote"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("idunidad", dtDetalleCompra.Rows[i]["idunidad"].ToString());
                    // ipc, icui and ibua treat an empty cell as 0. The other numeric cells have no
                    // such guard and throw FormatException when empty, which rolls back the whole
                    // save. The table columns icui and ibua feed Compras2's imp_icui and imp_ibua,
                    // mirroring the aliases in SeleccionarDetalle.
                    adapter.SelectCommand.Parameters.AddWithValue("ipc", decimal.Parse((dtDetalleCompra.Rows[i]["ipc"].ToString() == "" ? "0": dtDetalleCompra.Rows[i]["ipc"].ToString())));
                    adapter.SelectCommand.Parameters.AddWithValue("imp_icui", decimal.Parse((dtDetalleCompra.Rows[i]["icui"].ToString() == "" ? "0" : dtDetalleCompra.Rows[i]["icui"].ToString())));
                    adapter.SelectCommand.Parameters.AddWithValue("imp_ibua", decimal.Parse((dtDetalleCompra.Rows[i]["ibua"].ToString() == "" ? "0" : dtDetalleCompra.Rows[i]["ibua"].ToString())));
                    adapter.SelectCommand.CommandText = sql;
                    adapter.SelectCommand.ExecuteNonQuery();
                    adapter.SelectCommand.Parameters.Clear();

                    // Si es para guardar y no para anular o eliminar el Registro 
                    if (Anulado == false)
                    {
                        // Balances are posted for the new state using the IdBodega argument,
                        // mirroring the reversal with the signs flipped. SaldosBodega, plus
                        // saldoscompras for order lines, is updated when the line has no
                        // NumEntradaCia, and saldosentradas otherwise.
                        if (string.IsNullOrEmpty(dtDetalleCompra.Rows[i]["NumEntradaCia"].ToString()))
                        {
                            // Same upsert as in the reversal, with a positive quantity. The first
                            // purchase of a reference in the month creates its row with compras
                            // equal to the quantity and the other movement columns at 0.
                            sql = @"UPDATE SaldosBodega
                                                    SET Compras=Compras+@cantidad
                                                    WHERE Mes=@mes
                                                    AND UPPER(IdBodega)=UPPER(@idbodega)
                                                    AND UPPER(IdReferencia)=UPPER(@idreferencia)
                                                    AND ISNULL(lote,'')=@lote;
                                                                
                                                INSERT INTO SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                SELECT @idbodega, @mes, @idreferencia, 0, 0, @cantidad, 0, 0, 0, @lote
                                                WHERE NOT EXISTS(SELECT idbodega FROM SaldosBodega WHERE Mes=@mes AND UPPER(IdReferencia)=UPPER(@idreferencia) AND UPPER(IdBodega)=UPPER(@idbodega) AND ISNULL(lote,'')=@lote);";
                            adapter.SelectCommand.CommandText = sql;
                            adapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                            adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCompra.Rows[i]["IdReferencia"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleCompra.Rows[i]["CantidadTotal"].ToString()));
                            adapter.SelectCommand.Parameters.AddWithValue("lote", dtDetalleCompra.Rows[i]["lote"].ToString());
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            if (!string.IsNullOrEmpty(dtDetalleCompra.Rows[i]["NumOrdenCompra"].ToString()))
                            {
                                sql = @"UPDATE saldoscompras
                                                   SET entradas=entradas+@cantidad
                                                   WHERE mes=@mes
                                                    AND UPPER(numero)=UPPER(@numenordencompra)
                                                    AND UPPER(referencia)=UPPER(@referencia)";
                                adapter.SelectCommand.CommandText = sql;
                                adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                adapter.SelectCommand.Parameters.AddWithValue("numenordencompra", dtDetalleCompra.Rows[i]["NumOrdenCompra"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("referencia", dtDetalleCompra.Rows[i]["IdReferencia"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleCompra.Rows[i]["CantidadTotal"].ToString()));
                                adapter.SelectCommand.ExecuteNonQuery();
                                adapter.SelectCommand.Parameters.Clear();
                            }
                        }
                        else
                        {
                            sql = @"UPDATE saldosentradas
                                               SET entradas=entradas+@cantidad
                                               WHERE mes=@mes
                                                AND UPPER(numero)=UPPER(@numentrada)
                                                AND ID=@idfuente
                                                AND UPPER(referencia)=UPPER(@idreferencia)";
                            adapter.SelectCommand.CommandText = sql;
                            adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            adapter.SelectCommand.Parameters.AddWithValue("numentrada", dtDetalleCompra.Rows[i]["NumEntradaCia"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleCompra.Rows[i]["idfuente"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCompra.Rows[i]["IdReferencia"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleCompra.Rows[i]["CantidadTotal"].ToString()));
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();
                        }

                        

                        //Actualizar los costos
                        sql = string.Format(@"UPDATE Referencias
                                                SET costoreal=@costo, costo=@costo, ipc=@ipc, desperdicio=@desperdicio
                                                WHERE UPPER(IdReferencia)=UPPER(@idreferencia); ");
                        adapter.SelectCommand.CommandText = sql;
                        adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCompra.Rows[i]["IdReferencia"].ToString());
                        // Both costo and costoreal take the line's valorsiniva. Guardar requires
                        // that column in dtDetalleCompra, and SeleccionarDetalle does not return
                        // it. When several lines share a reference, the last one processed sets
                        // the cost.
                        adapter.SelectCommand.Parameters.AddWithValue("costo", decimal.Parse(dtDetalleCompra.Rows[i]["valorsiniva"].ToString()));
                        adapter.SelectCommand.Parameters.AddWithValue("desperdicio", decimal.Parse(dtDetalleCompra.Rows[i]["desperdicio"].ToString()));
                        adapter.SelectCommand.Parameters.AddWithValue("ipc", decimal.Parse((dtDetalleCompra.Rows[i]["ipc"].ToString() == "" ? "0" : dtDetalleCompra.Rows[i]["ipc"].ToString())));
                        adapter.SelectCommand.ExecuteNonQuery();
                        adapter.SelectCommand.Parameters.Clear();

                        // Buscar si es una referencia compuesta
                        dtExistencias.Rows.Clear();
                        // Finds every ReferenciasCompuestos row in which the purchased reference
                        // appears as IdReferencia, giving the compounds that use it. Fill appends
                        // to a table, which is why the rows of the previous line were cleared just
                        // before.
                        sql = string.Format(@"SELECT * FROM ReferenciasCompuestos 
                                                WHERE UPPER(IdReferencia)=UPPER(@idreferencia); ");
                        adapter.SelectCommand.CommandText = sql;
                        adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCompra.Rows[i]["IdReferencia"].ToString());
                        adapter.Fill(dtExistencias);
                        adapter.SelectCommand.Parameters.Clear();
                        decimal costo;
                        // Si es una referencia compuesta
                        for (int k = 0; k < dtExistencias.Rows.Count; k++)
                        {
                            // For each such compound, its whole component list is reloaded;
                            // clearing first keeps the components of the previous compound out of
                            // the sum.
                            dtreferencias.Rows.Clear();
                            // The join to Referencias supplies each component's costoreal, read as
                            // 0 when NULL. A component with no Referencias row drops out of the
                            // join and adds nothing.
                            sql = string.Format(@"SELECT rc.IdReferencia, rc.idcompuesto, ISNULL(r.costoreal,0) as costoreal, rc.cantidad FROM ReferenciasCompuestos rc 
                                                                INNER JOIN Referencias r ON UPPER(rc.IdReferencia)=UPPER(r.IdReferencia)
                                                                 WHERE UPPER(rc.idcompuesto)=UPPER(@idreferencia)");
                            adapter.SelectCommand.CommandText = sql;
                            adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtExistencias.Rows[k]["IdCompuesto"].ToString());
                            adapter.Fill(dtreferencias);
                            adapter.SelectCommand.Parameters.Clear();
                            costo = 0;
                            for (int j = 0; j < dtreferencias.Rows.Count; j++)
                            {
                                // The compound's cost is the sum of component real cost times
                                // quantity; components at 10 x 2 and 5 x 3 give 35. The purchased
                                // reference's costoreal was already updated earlier in this
                                // transaction, so the sum uses its new cost.
                                costo += (decimal.Parse(dtreferencias.Rows[j]["costoreal"].ToString()) * decimal.Parse(dtreferencias.Rows[j]["cantidad"].ToString()));
                            }
                            // Only costoreal and desperdicio of the compound change, not costo.
                            // desperdicio is copied from the purchased line, not computed from the
                            // components.
                            sql = string.Format(@"UPDATE Referencias
                                                        SET costoreal=@costo, desperdicio=@desperdicio
                                                        WHERE UPPER(IdReferencia)=UPPER(@idreferencia);");
                            adapter.SelectCommand.CommandText = sql;
                            adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtExistencias.Rows[k]["IdCompuesto"].ToString());
                            adapter.SelectCommand.Parameters.AddWithValue("costo", costo);
                            adapter.SelectCommand.Parameters.AddWithValue("desperdicio", decimal.Parse(dtDetalleCompra.Rows[i]["desperdicio"].ToString()));
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();
                        }


                    }
                }
                // Eliminar primero los registros de la tabla de detalle
                adapter.SelectCommand.CommandText = string.Format(@"DELETE FROM cuotascompras WHERE documento=@numero");
                // Installments are deleted whether or not the purchase is annulled. Annulling
                // therefore removes them, and a normal save rebuilds them from paradtcuotas.
                adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();

                if (Anulado == false)
                {
                    // A null paradtcuotas simply means the purchase has no installments.
                    if (paradtcuotas != null)
                    {
                        string idcuota = "";
                        for (int i = 0; i < paradtcuotas.Rows.Count; i++)
                        {
                            // Installment IDs use the supplier invoice number and a 1-based
                            // position. Invoice 'F7', first row, gives 'F7_00001_' plus four hex
                            // characters.
                            idcuota = GenerarIDCuota(NumFactura, i + 1);
                            sql = string.Format(@"INSERT INTO cuotascompras(numero, documento, factura, nit, fechacreacion, formapago, numerocuotas, fechapago, valor, abonado, idusuario)
                                                              VALUES(@numero, @documento, @factura, @nit, @fechacreacion, @formapago, @numerocuotas, @fechapago, @valor, @abonado, @idusuario)");
                            adapter.SelectCommand.CommandText = sql;
                            adapter.SelectCommand.Parameters.AddWithValue("numero", idcuota);
                            adapter.SelectCommand.Parameters.AddWithValue("documento", Numero);
                            adapter.SelectCommand.Parameters.AddWithValue("factura", NumFactura);
                            adapter.SelectCommand.Parameters.AddWithValue("nit", IdProveedor);
                            adapter.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                            // formapago, numerocuotas, fechapago and valor are passed as raw cell
                            // values without parsing, so their types come straight from
                            // paradtcuotas; abonado starts at 0.
                            adapter.SelectCommand.Parameters.AddWithValue("formapago", paradtcuotas.Rows[i]["formapago"]);
                            adapter.SelectCommand.Parameters.AddWithValue("numerocuotas", paradtcuotas.Rows[i]["numerocuotas"]);
                            adapter.SelectCommand.Parameters.AddWithValue("fechapago", paradtcuotas.Rows[i]["fechapago"]);
                            adapter.SelectCommand.Parameters.AddWithValue("valor", paradtcuotas.Rows[i]["valor"]);
                            adapter.SelectCommand.Parameters.AddWithValue("abonado", "0");
                            adapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();
                        }
                    }
                }
                // Si es para guardar
                if (Anulado == false)
                {
                    // The CxP row is keyed by supplier invoice number (Numero) and Nit, with the
                    // purchase number as Documento and tipodocumento 'CM'. If a row with the same
                    // invoice number and Nit already exists, no row is inserted.
                    // ExisteFacturaProveedor checks that same pair.
                    adapter.SelectCommand.CommandText = string.Format(@"INSERT INTO CxP(Numero, Documento, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos, tipodocumento)
                                                                    SELECT @numero, @documento, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @creditos, 'CM'
                                                                    WHERE NOT EXISTS(SELECT Numero FROM CxP WHERE Numero=@numero AND UPPER(Nit)=UPPER(@nit));");
                    adapter.SelectCommand.Parameters.AddWithValue("Numero", NumFactura);
                    adapter.SelectCommand.Parameters.AddWithValue("Documento", Numero);
                    adapter.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                    adapter.SelectCommand.Parameters.AddWithValue("Nit", IdProveedor);
                    adapter.SelectCommand.Parameters.AddWithValue("Anulado", Anulado);
                    adapter.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                    adapter.SelectCommand.Parameters.AddWithValue("Vencimiento", Vencimiento);
                    // The opening balance is the purchase total rounded to a whole number with
                    // banker's rounding, so 1000.5 becomes 1000 and 1001.5 becomes 1002. Debits
                    // and credits start at 0, the state CompraPuedeEditarse looks for.
                    adapter.SelectCommand.Parameters.AddWithValue("saldoinicial", Math.Round(paratotal));
                    adapter.SelectCommand.Parameters.AddWithValue("Debitos", 0);
                    adapter.SelectCommand.Parameters.AddWithValue("Creditos", 0);
                    adapter.SelectCommand.ExecuteNonQuery();
                    adapter.SelectCommand.Parameters.Clear();
                }

                // Guardar la auditoria
                string tipotransaccion = "";
                // Audit action: NUEVO for a generated number whatever Anulado is; otherwise ANULAR
                // or EDITAR depending on Anulado.
                if (tiporegistro == 1) tipotransaccion = "NUEVO";
                else
                {
                    if (Anulado)
                        tipotransaccion = "ANULAR";
                    else
                        tipotransaccion = "EDITAR";
                }
                // The audit entry is written with the same adapter and before Commit.
                clsAuditoria.GuardarAuditoria("COMPRAS MERCANCIAS", idconsecutivo, Numero, DateTime.Now,
                       tipotransaccion, drarolorLogin.IdUsuario, adapter);

                // The commit happens only after every step has run. The returned number carries
                // the prefix for new purchases, so callers should keep this value rather than the
                // Numero they passed.
                transaccion.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // transaccion is still null when reading the connection string or opening the
                // connection failed, and then there is nothing to roll back.
                if (transaccion != null)
                    transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup runs after success and failure alike. It also disposes dtDetalleCompra
                // and dtSeriales, which the caller passed in; dtDetalleCompra already holds any
                // IDs generated during the save.
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion.Dispose();
                adapter.Dispose();
                if (transaccion != null)
                    transaccion.Dispose();
                dtFacturaCompra.Dispose();
                dtDetalleCompra.Dispose();
                dt.Dispose();
                dtCompra.Dispose();
                dtSeriales.Dispose();
                dtExistencias.Dispose();
                dtreferencias.Dispose();
            }
        }

        /// <summary>
        /// Line ID format: the purchase number, an underscore, the row index zero-padded to five
        /// digits, another underscore, and the first four hex characters of a new GUID. Purchase
        /// 'A120', row 3, gives 'A120_00003_' plus four characters. Row indexes are 0-based here,
        /// padding only adds zeros, and the GUID part changes the ID on every call for the same
        /// number and row.
        /// </summary>
        private static string GenerarID(string Numero, int fila)
        {
            return Numero + "_" + fila.ToString().PadLeft(5, '0') + "_" + Guid.NewGuid().ToString("N").Substring(0, 4);
        }

        /// <summary>
        /// Same format as GenerarID, used for installments; Guardar passes the invoice number and a
        /// 1-based row.
        /// </summary>
        private static string GenerarIDCuota(string Numero, int fila)
        {
            string ID = Numero + "_" + fila.ToString().PadLeft(5, '0') + "_" + Guid.NewGuid().ToString("N").Substring(0, 4);

            return ID;
        }
    }
}
