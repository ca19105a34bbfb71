/*
 * Keeps product sales prices and catalogue rows in the SQL Server database up to date, using the
 * "globalConexion" connection string. It recalculates prices for one reference or for every
 * eligible reference, deletes a barcode, and imports references from a spreadsheet. Every method
 * opens its own connection, starts a transaction, sends its SQL through the adapter's
 * SelectCommand, and commits only after all statements succeed. Any exception triggers a rollback
 * and is rethrown as a plain Exception carrying the original message. Prices come from cost / (1 -
 * pct/100), so the percentage is the share of the sale price left above cost: a cost of 800 at 20
 * gives 800 / 0.8 = 1000.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;



namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {


        /// <summary>
        /// Rewrites the sale prices of a single reference from a cost and percentage supplied by
        /// the caller. The SET list is built at run time, so a price slot whose percentage is zero
        /// or negative keeps both its stored price and its stored percentage. tipocosto is written
        /// in every case. For example, with only paraPorcPrecioV1 = 25 and paraCosto = 750, only
        /// PrecioVenta1 (750 / 0.75 = 1000), porcpreciov1 and tipocosto change. A percentage of
        /// exactly 100 makes the SQL divide by zero, and the resulting error is rolled back like
        /// any other.
        /// </summary>
        public static void ActualizarPreciosdeVentas(string paraIdReferencia,string paraTipoCosto,double paraCosto,double paraPorcPrecioV1,double paraPorcPrecioV2,
            double paraPorcPrecioV3,double paraPorcPrecioV4)
        {

            SqlConnection SqlCon = new SqlConnection();
            SqlTransaction myTransaction = null;
            SqlDataAdapter elAdaptador = new SqlDataAdapter();




            try
            {

                // If the configured entry is missing, this throws before any transaction exists,
                // so the catch has nothing to roll back.
                SqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlCon.Open();
                myTransaction = SqlCon.BeginTransaction();
                elAdaptador.SelectCommand = new SqlCommand();
                elAdaptador.SelectCommand.Connection = SqlCon;
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command is enlisted in that transaction, so this assignment has to
                // stay.
                elAdaptador.SelectCommand.Transaction = myTransaction;


                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                string textoSql = "";
                string camposActualizar="";

                // Each fragment ends with a comma so fragments can be appended in any combination;
                // the SQL template below supplies the final, comma-free item.
                if (paraPorcPrecioV1 > 0) camposActualizar+=" PrecioVenta1=@costo / (1- (@porcv1 /100)),  porcpreciov1=@porcv1, ";
                if (paraPorcPrecioV2 > 0) camposActualizar+=" PrecioVenta2=@costo / (1- (@porcv2 /100)), porcpreciov2=@porcv2, ";
                if (paraPorcPrecioV3 > 0) camposActualizar+=" PrecioVenta3=@costo / (1- (@porcv3 /100)), porcpreciov3=@porcv3, ";
                if (paraPorcPrecioV4 > 0) camposActualizar+=" PrecioVenta4=@costo / (1- (@porcv4 /100)), porcpreciov4=@porcv4, ";

                camposActualizar += " tipocosto=@tipocosto, ";

                // The closing self-assignment IdReferencia=@IdReferencia gives the SET list a last
                // item without a trailing comma, so the SQL is valid even when no percentage is
                // positive. If no row has that id, the update affects nothing and no error is
                // raised.
                textoSql = string.Format(@"Update Referencias
                                            set {1}
                                                IdReferencia=@IdReferencia
                                               
	                                        where IdReferencia=@IdReferencia", bdAdmitivo, camposActualizar);

                elAdaptador.SelectCommand.CommandText = textoSql;

                elAdaptador.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia);
                elAdaptador.SelectCommand.Parameters.AddWithValue("tipocosto", paraTipoCosto);

                // The cost is sent as a double, so SQL Server does the division in floating point
                // and stores the result without the rounding that the bulk method applies to its
                // cost.
                elAdaptador.SelectCommand.Parameters.AddWithValue("costo", paraCosto);
               
                // All four percentages are always sent, even those whose fragment was left out of
                // the SET list.
                elAdaptador.SelectCommand.Parameters.AddWithValue("porcv1", paraPorcPrecioV1);
                elAdaptador.SelectCommand.Parameters.AddWithValue("porcv2", paraPorcPrecioV2);
                elAdaptador.SelectCommand.Parameters.AddWithValue("porcv3", paraPorcPrecioV3);
                elAdaptador.SelectCommand.Parameters.AddWithValue("porcv4", paraPorcPrecioV4);


                elAdaptador.SelectCommand.ExecuteNonQuery();
                elAdaptador.SelectCommand.Parameters.Clear();

                myTransaction.Commit();

            }
            catch (Exception ex)
            {
                if (myTransaction != null) myTransaction.Rollback();
                // The new exception takes the original's InnerException rather than the original
                // itself, so callers get the message text but not the original exception type or
                // stack trace.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on both success and failure; the connection is closed and disposed before
                // the transaction object is disposed.
                if (SqlCon.State == ConnectionState.Open) SqlCon.Close();
                SqlCon.Dispose();
                elAdaptador.Dispose();
                if (myTransaction != null) myTransaction.Dispose();

            }
        }


         /// <summary>
         /// Recalculates prices for every reference that the query below selects, all inside one
         /// transaction. paraTipoCosto picks the cost column: "0" uses costoestandar, "1" uses
         /// costoponderado and "2" uses ultimocosto. A row whose chosen cost is zero or less is
         /// skipped entirely, including its tipocosto. Any other paraTipoCosto value matches no
         /// case, so every selected row gets only tipocosto written and its prices stay as they
         /// are.
         /// </summary>
         public static void ActualizarTodoslosPreciosdeVentas(string paraIdBodega,string paraTipoCosto,double paraPorcPrecioV1,double paraPorcPrecioV2,
            double paraPorcPrecioV3,double paraPorcPrecioV4)
        {

            SqlConnection SqlCon = new SqlConnection();
            SqlTransaction myTransaction = null;
            SqlDataAdapter elAdaptador = new SqlDataAdapter();
            DataTable laTabla=new DataTable();




            try
            {

                SqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlCon.Open();
                myTransaction = SqlCon.BeginTransaction();
                elAdaptador.SelectCommand = new SqlCommand();
                elAdaptador.SelectCommand.Connection = SqlCon;
                elAdaptador.SelectCommand.Transaction = myTransaction;


                
                string textoSql = "";
                string camposActualizar="";

                // Selects references with Estado = 1, Tipo = 0 and calcularprecioventa = 1.
                // costoponderado is the SaldosBodega value for this warehouse multiplied by (1 +
                // iva/100), so 1000 with iva 19 becomes 1190; it is 0 when no balance row exists.
                // ultimocosto is the Valor of the newest non-voided (Anulado = 0) line in either
                // EntradasMercancia or Compras for this warehouse, ordered by FechaCreacion, and 0
                // when there is none. A reference with more than one SaldosBodega row for the
                // warehouse makes the scalar subquery fail, which aborts the whole run.
                elAdaptador.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                        r.IdReferencia,
                                                                        r.Costo AS costoestandar,
                                                                        ISNULL((SELECT costoponderado * (1 + (r.iva / 100)) 
                                                                                FROM SaldosBodega sb 
                                                                                WHERE sb.IdReferencia = r.IdReferencia 
                                                                                  AND sb.IdBodega = @idbodega), 0) AS costoponderado,
                                                                        ISNULL((SELECT TOP 1 ISNULL(ultimocosto, 0)
                                                                                FROM (
                                                                                    SELECT e2.numero, e1.FechaCreacion, ISNULL(e2.Valor, 0) AS ultimocosto
                                                                                    FROM EntradasMercancia1 e1
                                                                                    INNER JOIN EntradasMercancia2 e2 ON e1.Numero = e2.Numero
                                                                                    WHERE e1.IdBodega = @idbodega
                                                                                      AND e1.Anulado = 0
                                                                                      AND e2.IdReferencia = r.IdReferencia
                                                                                    UNION ALL
                                                                                    SELECT c2.numero, c1.FechaCreacion, ISNULL(c2.Valor, 0) AS ultimocosto
                                                                                    FROM Compras1 c1
                                                                                    INNER JOIN Compras2 c2 ON c1.Numero = c2.Numero
                                                                                    WHERE c1.IdBodega = @idbodega
                                                                                      AND c1.Anulado = 0
                                                                                      AND c2.IdReferencia = r.IdReferencia
                                                                                ) AS t
                                                                                ORDER BY FechaCreacion DESC), 0) AS ultimocosto
                                                                    FROM Referencias r 
                                                                    WHERE r.Estado = 1 
                                                                      AND r.Tipo = 0 
                                                                      AND r.calcularprecioventa = 1");
                elAdaptador.SelectCommand.Parameters.AddWithValue("idbodega",paraIdBodega);
                // Loads every candidate row into memory before any update runs, so the updates
                // below do not change which rows are processed.
                elAdaptador.Fill(laTabla);
                elAdaptador.SelectCommand.ExecuteNonQuery();
                // Clearing here lets each row in the loop rebuild its own parameter set from
                // empty.
                elAdaptador.SelectCommand.Parameters.Clear();


                // One UPDATE is sent per row. All of them share the single transaction, so a
                // failure on any row undoes the rows already processed.
                for (int i=0;i<laTabla.Rows.Count;i++)
                {
                    // Reset for each row so fragments from the previous reference are not carried
                    // over.
                    camposActualizar="";

                    // The chosen cost is rounded to a whole number and inserted into the SQL as
                    // literal text, while the percentages stay parameters. Math.Round uses
                    // round-half-to-even, so 1189.5 becomes 1190; at 20 the price is then 1190 /
                    // 0.8 = 1487.5.
                    switch (paraTipoCosto)
                    {
                        case "0" :
                            if (double.Parse(laTabla.Rows[i]["costoestandar"].ToString())>0)
                            {
                                if (paraPorcPrecioV1 > 0) camposActualizar+=string.Format(" r.PrecioVenta1= {0} / (1- (@porcv1 /100)),  porcpreciov1=@porcv1, ",Math.Round(double.Parse(laTabla.Rows[i]["costoestandar"].ToString()),0));
                                if (paraPorcPrecioV2 > 0) camposActualizar+=string.Format(" r.PrecioVenta2= {0} / (1- (@porcv2 /100)), porcpreciov2=@porcv2, ",Math.Round(double.Parse(laTabla.Rows[i]["costoestandar"].ToString()),0));
                                if (paraPorcPrecioV3 > 0) camposActualizar+=string.Format(" r.PrecioVenta3= {0} / (1- (@porcv3 /100)), porcpreciov3=@porcv3, ",Math.Round(double.Parse(laTabla.Rows[i]["costoestandar"].ToString()),0));
                                if (paraPorcPrecioV4 > 0) camposActualizar+=string.Format(" r.PrecioVenta4= {0} / (1- (@porcv4 /100)), porcpreciov4=@porcv4, ",Math.Round(double.Parse(laTabla.Rows[i]["costoestandar"].ToString()),0));
                            }
                            else continue;
                            break;

                        case "1":
                           if(double.Parse(laTabla.Rows[i]["costoponderado"].ToString())>0)
                           {
                                if (paraPorcPrecioV1 > 0) camposActualizar+=string.Format(" r.PrecioVenta1= {0}  / (1- (@porcv1 /100)),  porcpreciov1=@porcv1,",Math.Round(double.Parse(laTabla.Rows[i]["costoponderado"].ToString()),0));
                                if (paraPorcPrecioV2 > 0) camposActualizar+=string.Format(" r.PrecioVenta2= {0} / (1- (@porcv2 /100)), porcpreciov2=@porcv2, ",Math.Round(double.Parse(laTabla.Rows[i]["costoponderado"].ToString()),0));
                                if (paraPorcPrecioV3 > 0) camposActualizar+=string.Format(" r.PrecioVenta3= {0} / (1- (@porcv3 /100)), porcpreciov3=@porcv3, ",Math.Round(double.Parse(laTabla.Rows[i]["costoponderado"].ToString()),0));
                                if (paraPorcPrecioV4 > 0) camposActualizar+=string.Format(" r.PrecioVenta4= {0} / (1- (@porcv4 /100)), porcpreciov4=@porcv4, ",Math.Round(double.Parse(laTabla.Rows[i]["costoponderado"].ToString()),0));
                            }
                           else continue;
                            break;

                        case "2":
                            if(double.Parse(laTabla.Rows[i]["ultimocosto"].ToString())>0)
                            {
                                if (paraPorcPrecioV1 > 0) camposActualizar+=string.Format(" r.PrecioVenta1= {0} / (1- (@porcv1 /100)),  porcpreciov1=@porcv1, ",Math.Round(double.Parse(laTabla.Rows[i]["ultimocosto"].ToString()),0));
                                if (paraPorcPrecioV2 > 0) camposActualizar+=string.Format(" r.PrecioVenta2= {0} / (1- (@porcv2 /100)), porcpreciov2=@porcv2, ",Math.Round(double.Parse(laTabla.Rows[i]["ultimocosto"].ToString()),0));
                                if (paraPorcPrecioV3 > 0) camposActualizar+=string.Format(" r.PrecioVenta3= {0} / (1- (@porcv3 /100)), porcpreciov3=@porcv3, ",Math.Round(double.Parse(laTabla.Rows[i]["ultimocosto"].ToString()),0));
                                if (paraPorcPrecioV4 > 0) camposActualizar+=string.Format(" r.PrecioVenta4= {0} / (1- (@porcv4 /100)), porcpreciov4=@porcv4, ",Math.Round(double.Parse(laTabla.Rows[i]["ultimocosto"].ToString()),0));
                            }
                            else continue;
                            break;
                    }


                    // Reached for every row that was not skipped, including when paraTipoCosto
                    // matched no case.
                    camposActualizar += " tipocosto=@tipocosto, ";

                    // r.Ubicacion=Ubicacion is a no-op assignment that closes the comma-terminated
                    // SET list. The calcularprecioventa = 1 test is repeated here so the update
                    // matches only rows that still carry that flag.
                    textoSql = string.Format(@"Update r
                                            set {0}
                                                r.Ubicacion=Ubicacion
                                              from Referencias r 
	                                        where r.IdReferencia=@IdReferencia and r.calcularprecioventa=1", camposActualizar);

                     elAdaptador.SelectCommand.CommandText = textoSql;

                    // The id comes from the row loaded above, converted to text.
                    elAdaptador.SelectCommand.Parameters.AddWithValue("IdReferencia", laTabla.Rows[i]["IdReferencia"].ToString());
                    elAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", paraIdBodega);
                    elAdaptador.SelectCommand.Parameters.AddWithValue("tipocosto", paraTipoCosto);
                    elAdaptador.SelectCommand.Parameters.AddWithValue("porcv1", paraPorcPrecioV1);
                    elAdaptador.SelectCommand.Parameters.AddWithValue("porcv2", paraPorcPrecioV2);
                    elAdaptador.SelectCommand.Parameters.AddWithValue("porcv3", paraPorcPrecioV3);
                    elAdaptador.SelectCommand.Parameters.AddWithValue("porcv4", paraPorcPrecioV4);


                    elAdaptador.SelectCommand.ExecuteNonQuery();
                    // Parameters are added again on every pass, so they must be cleared after each
                    // execution or the next row's parameters would pile onto these.
                    elAdaptador.SelectCommand.Parameters.Clear();

                    

                }
                // Commits only after every row has been updated; if no rows were selected, this
                // commits an empty transaction.
                myTransaction.Commit();


            }
            catch (Exception ex)
            {
                if (myTransaction != null) myTransaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (SqlCon.State == ConnectionState.Open) SqlCon.Close();
                SqlCon.Dispose();
                elAdaptador.Dispose();
                if (myTransaction != null) myTransaction.Dispose();

            }
        }

         /// <summary>
         /// Deletes the barcode row that matches both the barcode and the reference. It returns
         /// "OK" whenever the statement runs, even if no row matched, because the affected-row
         /// count is not checked. Failures are thrown, not returned as text.
         /// </summary>
         public static string EliminarBarcodePresentacion(string paraIdReferencia,string paraCodigoBarra) 
         {

            SqlConnection SqlCon = new SqlConnection();
            SqlTransaction myTransaction = null;
            SqlDataAdapter elAdaptador = new SqlDataAdapter();



          



            try
            {

                SqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlCon.Open();
                myTransaction = SqlCon.BeginTransaction();
                elAdaptador.SelectCommand = new SqlCommand();
                elAdaptador.SelectCommand.Connection = SqlCon;
                elAdaptador.SelectCommand.Transaction = myTransaction;

                // Both values are sent as parameters, so a barcode belonging to another reference
                // is never deleted by this call.
                elAdaptador.SelectCommand.CommandText = string.Format(@"delete from CodigoBarras
                                                                    where barcode=@barcode and IdReferencia=@IdReferencia");
                                                                


                elAdaptador.SelectCommand.Parameters.AddWithValue("barcode", paraCodigoBarra);
                elAdaptador.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia);


                elAdaptador.SelectCommand.ExecuteNonQuery();
                elAdaptador.SelectCommand.Parameters.Clear();

                myTransaction.Commit();
                // The return happens after the commit, and the finally block still runs to close
                // and dispose the connection.
                return "OK";

            }
            catch (Exception ex)
            {
                if (myTransaction != null) myTransaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (SqlCon.State == ConnectionState.Open) SqlCon.Close();
                SqlCon.Dispose();
                elAdaptador.Dispose();
                if (myTransaction != null) myTransaction.Dispose();

            }

        }

        /// <summary>
        /// Loads references from a spreadsheet and upserts each row into Referencias, all in one
        /// transaction. It returns false when the sheet has no rows and true once every row has
        /// been committed. Any bad row throws, which rolls back every row already written. The
        /// sheet must contain each column read below; a missing column makes the DataRow indexer
        /// throw.
        /// </summary>
        public static bool ImportarReferencias(string RutaArchivoExcel)
        {

            clsAccesoDatos cls = new clsAccesoDatos();

            SqlConnection SqlCon = new SqlConnection();
            SqlDataAdapter elAdaptador = new SqlDataAdapter();
            SqlTransaction myTransaction=null;


            DataTable dbHojas = new DataTable();
            DataTable TablaTraslado = new DataTable();
            DataTable laplantilla = new DataTable();

            try
            {

                // The spreadsheet is read before the connection is opened, so a read failure
                // reaches the catch with no transaction to roll back.
                laplantilla = General.leerExcelDataReader(RutaArchivoExcel);


                SqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlCon.Open();
                myTransaction = SqlCon.BeginTransaction();

                // An empty sheet returns before any statement runs. The transaction is never
                // committed, and the finally block closes the connection.
                if (laplantilla.Rows.Count==0) return false;

                // This constructor sets the connection and the transaction together, which enlists
                // the command as the other methods do explicitly.
                elAdaptador.SelectCommand = new SqlCommand("",SqlCon,myTransaction);

                string textoSql = "";

                string xidreferencia = "";
                
                for (int fila=0;fila<laplantilla.Rows.Count; fila++)
                {
                    xidreferencia=laplantilla.Rows[fila]["IdReferencia"].ToString();
                    // Rows with a blank or whitespace-only IdReferencia are skipped silently
                    // rather than treated as errors.
                    if (xidreferencia.Trim() == "") continue;
                    // A non-breaking space (U+00A0) anywhere in the id stops the whole import with
                    // a message naming the reference, and earlier rows are rolled back too.
                    if (xidreferencia.IndexOf('\u00A0') >= 0)
                    {
                        throw new Exception(string.Format("La referencia {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", xidreferencia));
                    }
                     // Both statements run in one batch. For an existing id, the UPDATE changes
                     // the listed columns and the INSERT is filtered out by NOT EXISTS. For a new
                     // id, the UPDATE matches nothing and the INSERT adds the row, with
                     // StockMinimo, StockMaximo and every Desde/Hasta set to 0. Tipo and
                     // FechaCreacion are set only on insert, so re-importing an existing reference
                     // leaves them as they were.
                     textoSql = string.Format(@"update Referencias
	                                                set Referencia=@referencia,
	                                                    IdGrupo=@idgrupo,
                                                        IdUnidad=@idunidad,                                                        
                                                        Ubicacion=@ubicacion,                                                                                                                   
                                                        Estado=@estado,                                                      
                                                        IVA=@iva,
                                                        impoconsumo=@impoconsumo,
                                                        Descuento=@descuento,
                                                        Costo=@costo,
                                                        PrecioVenta1=@precio1,
                                                        PrecioVenta2=@precio2,
                                                        PrecioVenta3=@precio3,
                                                        PrecioVenta4=@precio4,                                                     
                                                        idsubgrupo=@idsubgrupo,
                                                        nombreimpresora=@nombreimpresora,
                                                        Compuesto=@compuesto,
                                                        ordengrupo=@ordengrupo,
                                                        colorboton=@colorboton,
                                                        colorletra=@colorletra, 
                                                        manejainventario=@manejainventario,
                                                        fechavencimiento=@fechavencimiento,
                                                        referenciaproveedor=@referenciaproveedor, idlinea=@idlinea
                                                      
	                                                where IdReferencia=@IdReferencia ;
                                                   
	                                                insert into Referencias(IdReferencia, Referencia, IdGrupo, IdUnidad, StockMinimo, StockMaximo, PrecioVenta1, Ubicacion, Estado, Tipo, IVA, Descuento, FechaCreacion, Costo, PrecioVenta2, PrecioVenta3, PrecioVenta4, Desde1, Hasta1, Desde2, Hasta2, Desde3, Hasta3, Desde4, Hasta4, ManejaInventario, idsubgrupo, impoconsumo, nombreimpresora, compuesto, ordengrupo, colorboton, colorletra, fechavencimiento, idlinea, referenciaproveedor)
	                                                select @IdReferencia, @referencia, @idgrupo, @idunidad, 0, 0, @precio1, @ubicacion, @estado, @tipo, @iva, @descuento, @fecha, @costo, @precio2, @precio3, @precio4, 0, 0, 0, 0, 0, 0, 0, 0, @manejainventario, @idsubgrupo, @impoconsumo, @nombreimpresora, @compuesto, @ordengrupo, @colorboton, @colorletra, @fechavencimiento, @idlinea, @referenciaproveedor
                                                    where NOT EXISTS(select IdReferencia from Referencias where IdReferencia=@IdReferencia  );");


                     elAdaptador.SelectCommand.CommandText = textoSql;

                     elAdaptador.SelectCommand.Parameters.AddWithValue("IdReferencia", xidreferencia);
                     elAdaptador.SelectCommand.Parameters.AddWithValue("referencia", laplantilla.Rows[fila]["Referencia"].ToString());
                     elAdaptador.SelectCommand.Parameters.AddWithValue("idgrupo", laplantilla.Rows[fila]["IdGrupo"].ToString());
                     elAdaptador.SelectCommand.Parameters.AddWithValue("idunidad", laplantilla.Rows[fila]["IdUnidad"].ToString());
                    // decimal.Parse follows the current culture's separators, and an empty cell
                    // throws FormatException, which aborts the whole import.
                    elAdaptador.SelectCommand.Parameters.AddWithValue("precio1", decimal.Parse(laplantilla.Rows[fila]["PrecioVenta1"].ToString()));
                    elAdaptador.SelectCommand.Parameters.AddWithValue("precio2", decimal.Parse(laplantilla.Rows[fila]["PrecioVenta2"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("precio3", decimal.Parse(laplantilla.Rows[fila]["PrecioVenta3"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("precio4", decimal.Parse(laplantilla.Rows[fila]["PrecioVenta4"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(laplantilla.Rows[fila]["IVA"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("impoconsumo", decimal.Parse(laplantilla.Rows[fila]["impoconsumo"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(laplantilla.Rows[fila]["Descuento"].ToString()));
                    elAdaptador.SelectCommand.Parameters.AddWithValue("costo", decimal.Parse(laplantilla.Rows[fila]["Costo"].ToString()));
                    elAdaptador.SelectCommand.Parameters.AddWithValue("ubicacion", laplantilla.Rows[fila]["Ubicacion"].ToString());
                    // manejainventario is filled from the SinProduccion column. bool.Parse accepts
                    // only the text True or False (case-insensitive), so values such as 1 or Si
                    // abort the import.
                    elAdaptador.SelectCommand.Parameters.AddWithValue("manejainventario", bool.Parse(laplantilla.Rows[fila]["SinProduccion"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("estado", bool.Parse(laplantilla.Rows[fila]["Estado"].ToString()));
                     // tipo and fecha are used only by the INSERT part of the batch.
                     elAdaptador.SelectCommand.Parameters.AddWithValue("tipo", false);
                     elAdaptador.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                     elAdaptador.SelectCommand.Parameters.AddWithValue("compuesto", bool.Parse(laplantilla.Rows[fila]["Compuesto"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("idsubgrupo", laplantilla.Rows[fila]["IdSubGrupo"].ToString());
                     elAdaptador.SelectCommand.Parameters.AddWithValue("nombreimpresora", laplantilla.Rows[fila]["nombreimpresora"].ToString());
                     // An empty ordengrupo cell defaults to "1"; the value is sent as a string
                     // either way.
                     elAdaptador.SelectCommand.Parameters.AddWithValue("ordengrupo",(laplantilla.Rows[fila]["ordengrupo"].ToString()==""?"1": laplantilla.Rows[fila]["ordengrupo"].ToString()));
                     elAdaptador.SelectCommand.Parameters.AddWithValue("colorboton", laplantilla.Rows[fila]["colorboton"].ToString());
                     elAdaptador.SelectCommand.Parameters.AddWithValue("colorletra", laplantilla.Rows[fila]["colorletra"].ToString());
                    // The fechavencimiento column is optional. When it is missing or the cell is
                    // blank, the date is now plus ten years, and the UPDATE also writes this
                    // default onto existing references. Other values go through DateTime.Parse
                    // with the current culture.
                    if (laplantilla.Columns.Contains("fechavencimiento"))
                    {
                        if (laplantilla.Rows[fila]["fechavencimiento"].ToString()=="") elAdaptador.SelectCommand.Parameters.AddWithValue("fechavencimiento", DateTime.Now.AddYears(10));
                        else elAdaptador.SelectCommand.Parameters.AddWithValue("fechavencimiento", DateTime.Parse(laplantilla.Rows[fila]["fechavencimiento"].ToString()));
                    }

                    else elAdaptador.SelectCommand.Parameters.AddWithValue("fechavencimiento", DateTime.Now.AddYears(10));


                    elAdaptador.SelectCommand.Parameters.AddWithValue("idlinea", laplantilla.Rows[fila]["idlinea"].ToString());
                    elAdaptador.SelectCommand.Parameters.AddWithValue("referenciaproveedor", laplantilla.Rows[fila]["referenciaproveedor"].ToString());

                     // Each sheet row costs one round trip, and all of them stay uncommitted until
                     // the loop ends.
                     elAdaptador.SelectCommand.ExecuteNonQuery();
                    
                     elAdaptador.SelectCommand.Parameters.Clear();
                                          

                }
              
              
                // Nothing is visible to other connections until this point; if any row fails,
                // every row is undone.
                myTransaction.Commit();
                return true;

            }
            catch (Exception ex)
            {
                if (myTransaction != null) myTransaction.Rollback();
                // Callers see a plain Exception whose message comes from the failing step, such as
                // the bad-character message or a parse error.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (SqlCon.State == ConnectionState.Open) SqlCon.Close();
                SqlCon.Dispose();
                elAdaptador.Dispose();
                // The spreadsheet table is disposed here whether the import succeeded, returned
                // false or failed.
                laplantilla.Dispose();
                cls.Dispose();

            }

        }

    }
}
