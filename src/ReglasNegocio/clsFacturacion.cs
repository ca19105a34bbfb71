/*
 * Runs read-only checks and exports over the invoicing tables. The checks answer yes/no questions
 * about an invoice, a voucher, an electronic-invoice record or a ticket. The rest return a short
 * invoice list for one IdConsecutivo, or full dumps of five tables. Each method builds its own
 * clsAccesoDatos (one overload builds its own SqlConnection instead), runs one or two queries, and
 * then either reduces the row count or first row to a bool or returns the DataTable. The methods
 * share no fields, so they can be called in any order, and each releases its objects in its own
 * finally block. Failures reach callers as a new plain Exception built from the caught one.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {

        /// <summary>
        /// Reports whether the cash-register session an invoice was charged to has been closed. It
        /// does this in two lookups: first the invoice's numerocajaapertura from Facturas1, then
        /// that session's FechaCierre in CajasAperturas. A missing row or empty value at either
        /// step gives false. Example: invoice "500" has numerocajaapertura 12 and session 12 has a
        /// FechaCierre, so the result is true; if session 12 still has a NULL FechaCierre, the
        /// result is false.
        /// </summary>
        public static bool FacturaCajaCerrada(string IdFactura) 
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtC = new DataTable();
            try
            {
                // ISNULL(espera,0)=0 keeps invoices whose espera is 0 or NULL. An invoice with any
                // other espera value returns no row here and is reported as false.
                dtC = DB.EjecutarQry(string.Format(@"SELECT numerocajaapertura 
                                                             FROM Facturas1 
                                                             WHERE Numero=@numero  and ISNULL(espera,0)=0 "), new SqlParameter("numero", IdFactura)
                                                                                                             );
                // No row means the number does not exist or the invoice was filtered out by
                // espera.
                if (dtC.Rows.Count > 0)
                {
                    // A DBNull value turns into an empty string through ToString, so an invoice
                    // never tied to a session stops here with false.
                    if (!string.IsNullOrEmpty(dtC.Rows[0]["numerocajaapertura"].ToString()))
                    {
                        // The parameter value is read from the first query's table before dtC is
                        // reassigned, because arguments are evaluated before the assignment. The
                        // session number is passed as a string.
                        dtC = DB.EjecutarQry(string.Format(@"select FechaCierre 
                                                             from CajasAperturas 
                                                             where Numero=@numero "), new SqlParameter("numero", dtC.Rows[0]["numerocajaapertura"].ToString())
                                                                                                             );
                        // A session number with no CajasAperturas row also ends in false.
                        if (dtC.Rows.Count > 0)
                        {
                            // Only the presence of a closing date counts; its value is not
                            // compared with anything.
                            if (!string.IsNullOrEmpty(dtC.Rows[0]["FechaCierre"].ToString()))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // The new exception keeps the caught message but uses the caught exception's own
                // inner exception as its inner. Callers therefore see a plain Exception, not the
                // original exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // This runs on both return paths and on the rethrow, so the access object is
                // released however the method exits.
                DB.Dispose();
                dtC.Dispose();
            }
        
        
        }

        /// <summary>
        /// Reports whether voucher code pvale is already used by another document. Facturas1 is
        /// searched first, and Ticket1 only if that search finds nothing. Rows whose Numero equals
        /// pnumero are excluded in both tables, so re-saving the document that owns the voucher is
        /// not a conflict. Example: with pnumero "100" and pvale "V7", a Facturas1 row 100/V7 is
        /// ignored, but a Ticket1 row 55/V7 gives true. A ticket also numbered 100 is skipped too.
        /// </summary>
        public static bool ValeRegistrado(string pnumero,string pvale)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtC = new DataTable();
            try
            {
                dtC = DB.EjecutarQry(string.Format(@"SELECT vale 
                                                             FROM Facturas1 
                                                             WHERE Numero <> @numero AND vale=@vale "), new SqlParameter("numero", pnumero)
                                                                                                     , new SqlParameter("vale", pvale)
                                                                                                             );
                // A match among invoices returns at once, before the ticket table is queried.
                if (dtC.Rows.Count > 0)
                {
                  
                    return true;
                }
                dtC = DB.EjecutarQry(string.Format(@"SELECT vale 
                                                             FROM Ticket1 
                                                             WHERE Numero <> @numero AND vale=@vale "), new SqlParameter("numero", pnumero)
                                                                                                     , new SqlParameter("vale", pvale)
                                                                                                             );
                if (dtC.Rows.Count > 0)
                {
                    
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                dtC.Dispose();
            }


        }

        /// <summary>
        /// True when fe_documentos has any row for this document number with transmitido=1,
        /// whatever its tipo. FacturaElectronicaTransmitidad is the variant that also requires
        /// Tipo='F'.
        /// </summary>
        public static bool documentotransmitido(string paranumero)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtC = new DataTable();
            try
            {
                dtC = DB.EjecutarQry(string.Format(@"SELECT transmitido 
                                                             FROM fe_documentos 
                                                             WHERE  documento=@numero AND transmitido=1"), new SqlParameter("numero", paranumero)
                                                                                                             );
                // Zero rows covers both a document that was never recorded and one recorded
                // without transmitido=1.
                if (dtC.Rows.Count == 0)
                {
                    return false;
                }
                if (dtC.Rows.Count > 0)
                {

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                dtC.Dispose();
            }


        }




        /// <summary>
        /// True when the invoice joins a Consecutivos row flagged transmitefe=1 and the invoice
        /// itself is not marked espera=1.
        /// </summary>
        public static bool FacturaElectronica(string IdFactura) 
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtC = new DataTable();
            try
            {
                // The inner join drops invoices that have no matching Consecutivos row. In SQL, a
                // NULL espera makes espera <> 1 unknown, so such invoices also give false. This
                // differs from the ISNULL test in FacturaCajaCerrada.
                dtC = DB.EjecutarQry(string.Format(@"SELECT f1.Numero 
                                                             FROM Facturas1 f1
                                                             INNER JOIN Consecutivos c on f1.idconsecutivo=c.idconsecutivo
                                                             WHERE f1.Numero=@numero AND c.transmitefe=1 AND f1.espera <> 1 "), new SqlParameter("numero", IdFactura)
                                                                                                             );
                if (dtC.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                dtC.Dispose();
            }

        }

        /// <summary>
        /// Same check as the one-argument overload, but it opens its own connection. A non-empty
        /// bd_Admin takes the globalConexion entry of the configuration file at that path; otherwise
        /// the globalConexion entry from the application's configuration file is used.
        /// </summary>
        public static bool FacturaElectronica(string IdFactura,string bd_Admin)
        {
            
            DataTable dtD = new DataTable();
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
         

            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    
                    // If the mapped file has no globalConexion entry, the indexer yields null and
                    // reading ConnectionString throws; the catch below then rewraps that
                    // exception.
                    conn.ConnectionString = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, System.Configuration.ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

                // The connection is opened explicitly. SqlDataAdapter.Fill leaves an already open
                // connection open, so closing it is left to the finally block.
                conn.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                da.SelectCommand.CommandText = string.Format(@"SELECT f1.Numero 
                                                             FROM Facturas1 f1
                                                             INNER JOIN Consecutivos c on f1.idconsecutivo=c.idconsecutivo
                                                             WHERE f1.Numero=@numero AND c.transmitefe=1 AND f1.espera <> 1 ");
                // The invoice number is sent with its type inferred from the .NET string. The name
                // must match @numero in the command text.
                da.SelectCommand.Parameters.AddWithValue("numero", IdFactura);
                da.Fill(dtD);
                da.SelectCommand.Parameters.Clear();

                if (dtD.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
               
                // The adapter, connection and table are released in this order on every exit,
                // including when Open or the configuration lookup fails.
                da.Dispose();
                conn.Close();
                conn.Dispose();
                dtD.Dispose();
            }

        }

        /// <summary>
        /// Runs the same lookup as documentotransmitido but keeps only rows with Tipo='F'. A
        /// transmitted record of another tipo under the same number therefore yields false.
        /// </summary>
        public static bool FacturaElectronicaTransmitidad(string IdFactura)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtC = new DataTable();
            try
            {
                dtC = DB.EjecutarQry(string.Format(@"SELECT documento
                                                             FROM fe_documentos f 
                                                             WHERE documento=@numero AND transmitido=1 AND Tipo='F' "), new SqlParameter("numero", IdFactura)
                                                                                                             );
                if (dtC.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                dtC.Dispose();
            }

        }



        /// <summary>
        /// True while at least one Ticket1 row with placa equal to idmesa is neither billed nor
        /// voided.
        /// </summary>
        public static bool MesaConPedido(string idmesa) 
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtC = new DataTable();
            try
            {
                // A NULL facturado counts as unbilled through ISNULL, but anulado=0 excludes rows
                // whose anulado is NULL. Example: one ticket with facturado NULL and anulado 0
                // gives true. Once that ticket is billed or voided, and no other open ticket
                // exists, the result is false.
                dtC = DB.EjecutarQry(string.Format(@"select placa 
                                                             from Ticket1 
                                                             where placa=@placa  and ISNULL(facturado,0)=0 and anulado=0" 
                                                             ), 
                                                             new SqlParameter("placa", idmesa)
                                                             );

                if (dtC.Rows.Count > 0) return true;
                else return false;
                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                dtC.Dispose();
            }
        }


        /// <summary>
        /// Lists at most 100 invoices for one IdConsecutivo, newest Fecha first. Each row includes
        /// the client's Nombres as Cliente, nombrecomercial, and a Sucursales description as Sede.
        /// </summary>
        public static DataTable SeleccionarFiltrado(int IdConsecutivo) 
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtRes = new DataTable();
            try
            {
                // The integer is formatted into the query text, so 7 becomes "IdConsecutivo = 7".
                // The LEFT JOIN keeps invoices whose Nit has no Clientes row; for those, Cliente
                // and nombrecomercial come back NULL. The TOP 1 subquery has no ORDER BY, so when
                // several Sucursales rows share idcliente and Codigo, it returns any one of them;
                // it returns NULL when none match.
                dtRes = DB.EjecutarQry(string.Format(@"SELECT TOP 100
                                                                    f1.Numero, 
                                                                    f1.Mes, 
                                                                    f1.Fecha, 
                                                                    f1.Nit, 
                                                                    C.Nombres AS Cliente, 
                                                                    C.nombrecomercial, 
                                                                    (SELECT TOP 1 s.Descripcion 
                                                                     FROM Sucursales s 
                                                                     WHERE s.idcliente = f1.Nit AND s.Codigo = f1.idsede) AS Sede, 
                                                                    f1.Vendedor, 
                                                                    IdBodega
                                                                FROM 
                                                                    Facturas1 f1
                                                                    LEFT JOIN Clientes C ON f1.Nit = C.IdCliente      
                                                                WHERE  
                                                                    IdConsecutivo = {0}  
                                                                ORDER BY 
                                                                    f1.Fecha DESC", IdConsecutivo));

                return dtRes;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                dtRes.Dispose();
            }
        }







        // Metodos para exportar datos facturación
        public static DataTable ExportarFacturas1()
        {
            // Returns every Facturas1 row, unfiltered, with the listed columns. Date columns pass
            // through CONVERT style 120 (yyyy-mm-dd hh:mi:ss), so those fields arrive as strings,
            // not DateTime values.
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {

                string strConsulta = @"
        SELECT 
            Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento,
            CONVERT(VARCHAR, FechaCreacion, 120) as FechaCreacion,
            Observaciones, IdUsuario,
            CONVERT(VARCHAR, FechaVencimiento, 120) as FechaVencimiento,
            CONVERT(VARCHAR, Fecha, 120) as Fecha,
            IdCaja, Transmitido, placa, kilometraje, espera, ordenservicio, IdCentroCosto,
            Cortesia, Cotizacion, IdConsecutivo, Flete, IdLinea, idsede, IdContrato,
            propina, idimpuesto, porcretefuente, retefuente, numerocajaapertura, totalItems,
            subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo,
            tipoempresa, tipocliente, calculareteiva, reteiva, reteica, calculareteica,
            numerofe, xmloriginal, xmlfirmado, cufe, transmitidodian, numeroticket,
            cantidadclientes, valorpropina, prefijo, desde, hasta, resolucion,
            CONVERT(VARCHAR, fecharesolucion, 120) as fecharesolucion,
            CONVERT(VARCHAR, fechafinresolucion, 120) as fechafinresolucion,
            contingencia, tipopedido, vale,
            CONVERT(VARCHAR, fechadespacho, 120) as fechadespacho,
            recogerdinero, rsprefijo, rsdesde, rshasta,
            CONVERT(VARCHAR, rsfechainicio, 120) as rsfechainicio,
            CONVERT(VARCHAR, rsfechafin, 120) as rsfechafin,
            marca, totalipc, total_ibua, total_icui, idestudiante, transmitidocontabilidad
        FROM Facturas1";

                dtDatos = DB.EjecutarQry(strConsulta);
                return dtDatos;
            }
            catch (Exception ex)
            {
                // Unlike the check methods, this wraps the caught exception itself as the inner
                // exception and prefixes the message with a Spanish phrase naming the export.
                throw new Exception($"Error al exportar facturas: {ex.Message}", ex);
            }
            finally
            {
                dtDatos?.Dispose();
                DB?.Dispose();
            }
        }

        public static DataTable ExportarFacturas2()
        {
            // Returns every Facturas2 row with the listed columns. fechaenviocomanda is the only
            // date converted to style-120 text.
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {

                // The aliases IdReferencia and IVA repeat the source names, which fixes the
                // returned column names to exactly that spelling and case.
                string strConsulta = @"
        SELECT 
            ID,
            Numero,
            IdReferencia as IdReferencia,  -- Asegura que no haya espacio
            Descripcion,
            Cantidad,
            Valor,
            Descuento,
            IVA as IVA,  -- Mantiene mayúsculas
            Anulado,
            remision,
            pedido,
            idfuente,
            numordenservicio,
            oculto,
            impoconsumo,
            imprimir,
            estado,
            faltaseriales,
            tipo,
            idregistro,
            CONVERT(VARCHAR, fechaenviocomanda, 120) as fechaenviocomanda,
            comandaenviada,
            descripunidad,
            idvendedor,
            costo,
            idbodega,
            lote,
            ipc,
            imp_ibua,
            imp_icui
        FROM Facturas2";

                dtDatos = DB.EjecutarQry(strConsulta);
                return dtDatos;
            }
            catch (Exception ex)
            {
                // Same wrapping as the other exports: the caught exception becomes the inner
                // exception under a message naming this table.
                throw new Exception($"Error al exportar detalles de facturas: {ex.Message}", ex);
            }
            finally
            {
                dtDatos?.Dispose();
                DB?.Dispose();
            }
        }

        public static DataTable ExportarFormasPago()
        {
            // Returns every FormasPago row. Fecha and FechaCobro are not converted here, so they
            // keep their database type instead of becoming style-120 text as in the other exports.
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {

                string strConsulta = @"
            SELECT 
                ID,
                Numero,
                Tipo,
                Mes,
                Fecha,
                MedioPago,
                Cheque,
                Entidad,
                FechaCobro,
                Valor,
                Devuelta,
                Anulado,
                IdBodega,
                IdCaja,
                IdUsuario,
                numerocajaapertura,
                voucher,
                rrn,
                franquicia,
                numeroDeCuotas,
                ultimosDigitosTarjeta,
                codigoDeTerminal,
                codigoDeAprobacion,
                numeroDeRecibo
            FROM FormasPago";

                dtDatos = DB.EjecutarQry(strConsulta);
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error al exportar formas de pago: {ex.Message}", ex);
            }
            finally
            {
                dtDatos?.Dispose();
                DB?.Dispose();
            }
        }

        public static DataTable ExportarCajasAperturas()
        {
            // Returns every CajasAperturas row. FechaApertura and FechaCierre become style-120
            // text, while horacierre is left as stored. The cash and denomination columns are cast
            // to decimal(18,2), which rounds to two places: a stored 1500.456 comes back as
            // 1500.46.
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {

                string strConsulta = @"
        SELECT 
            ID,
            IdBodega,
            Caja,
            FacturaInicial,
            FacturaFinal,
            CONVERT(VARCHAR, FechaApertura, 120) as FechaApertura,
            CONVERT(VARCHAR, FechaCierre, 120) as FechaCierre,
            Base,
            IdUsuario,
            CAST(valorEfectivo as decimal(18,2)) as valorEfectivo,
            CAST(valorArqueo as decimal(18,2)) as valorArqueo,
            CAST(Billete50 as decimal(18,2)) as Billete50,
            CAST(Billete20 as decimal(18,2)) as Billete20,
            CAST(Billete10 as decimal(18,2)) as Billete10,
            CAST(Billete5 as decimal(18,2)) as Billete5,
            CAST(Billete2 as decimal(18,2)) as Billete2,
            CAST(Billete1 as decimal(18,2)) as Billete1,
            CAST(Moneda1000 as decimal(18,2)) as Moneda1000,
            CAST(Moneda500 as decimal(18,2)) as Moneda500,
            CAST(Moneda200 as decimal(18,2)) as Moneda200,
            CAST(Moneda100 as decimal(18,2)) as Moneda100,
            CAST(Moneda50 as decimal(18,2)) as Moneda50,
            CAST(Moneda20 as decimal(18,2)) as Moneda20,
            CAST(SaldoInicial as decimal(18,2)) as SaldoInicial,
            Consecutivo,
            Transmitido,
            turno,
            horacierre,
            numero,
            CAST(Billete100 as decimal(18,2)) as Billete100,
            contingencia,
            CAST(vrcajero as decimal(18,2)) as vrcajero,
            CAST(vrsoftware as decimal(18,2)) as vrsoftware,
            CAST(vrdiferencia as decimal(18,2)) as vrdiferencia,
            responsable,
            numcierre
        FROM CajasAperturas";

                dtDatos = DB.EjecutarQry(strConsulta);
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error al exportar aperturas de caja: {ex.Message}", ex);
            }
            finally
            {
                dtDatos?.Dispose();
                DB?.Dispose();
            }
        }
        public static DataTable ExportarFeDocumentos()
        {
            // Returns every fe_documentos row. The date columns become style-120 text, except
            // fechaenvioemail, which is left as stored. subtotal, iva, impoconsumo and valor are
            // cast to decimal(18,2).
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {

                string strConsulta = @"
        SELECT 
            documento,
            tipo,
            nit,
            nombres,
            CONVERT(VARCHAR, fechacreacion, 120) as fechacreacion,
            CONVERT(VARCHAR, fechadocumento, 120) as fechadocumento,
            CONVERT(VARCHAR, fechavencimiento, 120) as fechavencimiento,
            CONVERT(VARCHAR, fechatransmitido, 120) as fechatransmitido,
            transmitido,
            respuestadian,
            respuestadianxml,
            recibido,
            CONVERT(VARCHAR, fecharecibido, 120) as fecharecibido,
            aceptacion,
            CONVERT(VARCHAR, fechaaceptacion, 120) as fechaaceptacion,
            rechazo,
            CONVERT(VARCHAR, fecharechazo, 120) as fecharechazo,
            cufe,
            numerofe,
            xmloriginal,
            xmlfirmado,
            CAST(subtotal as decimal(18,2)) as subtotal,
            CAST(iva as decimal(18,2)) as iva,
            CAST(impoconsumo as decimal(18,2)) as impoconsumo,
            CAST(valor as decimal(18,2)) as valor,
            emaildestino,
            emailenviado,
            fechaenvioemail,
            DocumentId,
            NumeroControl
        FROM fe_documentos";

                dtDatos = DB.EjecutarQry(strConsulta);
                return dtDatos;
            }
            catch (Exception ex)
            {
                // The message names this export, and the caught exception is kept whole as the
                // inner exception.
                throw new Exception($"Error al exportar documentos electrónicos: {ex.Message}", ex);
            }
            finally
            {
                dtDatos?.Dispose();
                DB?.Dispose();
            }
        }


    }
}
