/*
 * Imports product data from an Excel sheet into SQL Server: recipe composition rows, article
 * component rows and links between barcodes and products. Each method reads the sheet into a
 * DataTable with General.leerExcelDataReader and opens a connection from the "globalConexion"
 * connection string. It then runs one parameterized command per row, all inside a single
 * transaction. An empty sheet returns false with nothing committed. Any exception rolls back every
 * row of that import and is rethrown, and a full run commits and returns true.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using SELRAZO.AccesoDatos;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {
        /// <summary>
        /// Inserts each sheet row with a non-blank IdCompuesto into ReferenciasCompuestos, reading
        /// columns ID, IdCompuesto, IdReferencia and Cantidad. It then flags the composite products
        /// in Referencias. A missing column makes the row indexer throw, which rolls the whole file
        /// back.
        /// </summary>
        public static bool ImportarRecetas(string RutaArchivoExcel)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqlAdp = new SqlDataAdapter();
            SqlTransaction tran = null;

            DataTable dt = new DataTable();
            DataTable dtDatosGrilla = new DataTable();
            DataTable dtDatosArchivo = new DataTable();

            try
            {
                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();
                // The transaction starts before the file is read, so a failure while reading also
                // goes through the rollback in the catch.
                tran = sqlCon.BeginTransaction();

                dtDatosArchivo = General.leerExcelDataReader(RutaArchivoExcel);

                // Returning here commits nothing, and the finally block still closes the
                // connection.
                if (dtDatosArchivo.Rows.Count == 0)
                    return false;

                // A single command bound to the transaction is reused for every statement. Its
                // parameters are cleared after each execution so the next row does not add the
                // same names a second time.
                sqlAdp.SelectCommand = new SqlCommand("", sqlCon, tran);

                string sqlinsert = "";
                string idCompuesto = "";
                for (int i = 0; i < dtDatosArchivo.Rows.Count; i++)
                {
                    idCompuesto = dtDatosArchivo.Rows[i]["IdCompuesto"].ToString();

                    // Blank ids are skipped, for example empty rows at the end of the sheet.
                    if (idCompuesto.Trim() == "")
                    { continue; }

                    // Trim treats a non-breaking space as whitespace, so the blank check above
                    // does not catch it. An id that contains one anywhere aborts the whole import.
                    if (idCompuesto.IndexOf('\u00A0') >= 0)
                    {
                        throw new Exception(string.Format("El producto {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", idCompuesto));
                    }

                    sqlinsert = string.Format(" insert into ReferenciasCompuestos(ID, IdCompuesto, IdReferencia, Cantidad)\r\n\t                                                                     select @id, @idcompuesto, @IdReferencia, @cantidad "
                                            );
                    sqlAdp.SelectCommand.CommandText = sqlinsert;
                    sqlAdp.SelectCommand.Parameters.AddWithValue("id", dtDatosArchivo.Rows[i]["ID"].ToString());
                    sqlAdp.SelectCommand.Parameters.AddWithValue("idcompuesto", idCompuesto);
                    sqlAdp.SelectCommand.Parameters.AddWithValue("IdReferencia", dtDatosArchivo.Rows[i]["IdReferencia"].ToString());
                    // decimal.Parse follows the current culture and throws on blank or non-numeric
                    // text. Rounding to 4 places uses banker's rounding, so 2.00005 becomes 2.0000
                    // and 1.23455 becomes 1.2346.
                    sqlAdp.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDatosArchivo.Rows[i]["Cantidad"].ToString()), 4));
                    sqlAdp.SelectCommand.ExecuteNonQuery();
                    sqlAdp.SelectCommand.Parameters.Clear();
                }

                // Runs inside the same transaction, so it sees the rows just inserted. It also
                // flags products whose rows came from earlier imports.
                sqlinsert = string.Format(@"UPDATE Referencias
                                                SET compuesto='True'
                                                WHERE IdReferencia in (Select idCompuesto From referenciascompuestos)"
                                            );

                sqlAdp.SelectCommand.CommandText = sqlinsert;
                sqlAdp.SelectCommand.ExecuteNonQuery();
                sqlAdp.SelectCommand.Parameters.Clear();

                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Uncommitted inserts are discarded. The new exception carries only the original
                // message and inner exception.
                if (tran != null) tran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Also runs on the early return false.
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();

                sqlCon.Dispose();
                sqlAdp.Dispose();
                dtDatosArchivo.Dispose();
                objAccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Inserts every sheet row into referenciascomponentes. Unlike the other two imports, it
        /// does not skip blank rows, so an empty row fails when its cantidad or flag cells are
        /// parsed and rolls back the file. Columns read: IdReferencia, idcomponente, componente,
        /// cantidad, obligatorio, estado.
        /// </summary>
        public static bool ImportarArticulos(string RutaArchivoExcel)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqlAdp = new SqlDataAdapter();
            SqlTransaction tran = null;

            DataTable dt = new DataTable();
            DataTable dtDatosGrilla = new DataTable();
            DataTable dtDatosArchivo = new DataTable();

            try
            {
                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();
                tran = sqlCon.BeginTransaction();

                dtDatosArchivo = General.leerExcelDataReader(RutaArchivoExcel);

                if (dtDatosArchivo.Rows.Count == 0)
                    return false;

                sqlAdp.SelectCommand = new SqlCommand("", sqlCon, tran);

                string sqlinsert = "";
                for (int i = 0; i < dtDatosArchivo.Rows.Count; i++)
                {
                    sqlinsert = string.Format(" insert into referenciascomponentes(IdReferencia, idcomponente, componente, cantidad, obligatorio, estado)\r\n\t                                                                     select @IdReferencia, @idcomponente, @componente, @cantidad, @obligatorio, @estado "
                                            );
                    sqlAdp.SelectCommand.CommandText = sqlinsert;
                    sqlAdp.SelectCommand.Parameters.AddWithValue("IdReferencia", dtDatosArchivo.Rows[i]["IdReferencia"].ToString());
                    sqlAdp.SelectCommand.Parameters.AddWithValue("idcomponente", dtDatosArchivo.Rows[i]["idcomponente"].ToString());
                    // The raw cell object is passed rather than its string, so an empty cell
                    // holding DBNull is sent as NULL.
                    sqlAdp.SelectCommand.Parameters.AddWithValue("componente", dtDatosArchivo.Rows[i]["componente"]);
                    // Stored as parsed, without the 4-place rounding used for recipes.
                    sqlAdp.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDatosArchivo.Rows[i]["cantidad"].ToString()));
                    // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                    // whitespace. A cell with "1" or "Sí" throws and rolls back every row.
                    sqlAdp.SelectCommand.Parameters.AddWithValue("obligatorio", bool.Parse(dtDatosArchivo.Rows[i]["obligatorio"].ToString()));
                    sqlAdp.SelectCommand.Parameters.AddWithValue("estado", bool.Parse(dtDatosArchivo.Rows[i]["estado"].ToString()));
                    sqlAdp.SelectCommand.ExecuteNonQuery();
                    sqlAdp.SelectCommand.Parameters.Clear();
                }
                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (tran != null) tran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();

                sqlCon.Dispose();
                sqlAdp.Dispose();
                dtDatosArchivo.Dispose();
                objAccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Links each non-blank IdReferencia to its Barcode in CodigoBarras, adding a pair only if
        /// it is not already stored. Failures are reported with the product and barcode of the row
        /// being processed.
        /// </summary>
        public static bool ImportarCodigoBarras(string RutaArchivoExcel)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqlAdp = new SqlDataAdapter();
            SqlTransaction tran = null;

            DataTable dt = new DataTable();
            DataTable dtDatosGrilla = new DataTable();
            DataTable dtDatosArchivo = new DataTable();

            string idReferencia = "";
            string error = "";
            try
            {
                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();
                tran = sqlCon.BeginTransaction();

                dtDatosArchivo = General.leerExcelDataReader(RutaArchivoExcel);

                if (dtDatosArchivo.Rows.Count == 0)
                    return false;

                sqlAdp.SelectCommand = new SqlCommand("", sqlCon, tran);

                string sqlinsert = "";

                // Lets sheets whose header reads "Id Referencia" work like ones headed
                // "IdReferencia".
                if (dtDatosArchivo.Columns.Contains("Id Referencia"))
                    dtDatosArchivo.Columns["Id Referencia"].ColumnName = "IdReferencia";

                for (int i = 0; i < dtDatosArchivo.Rows.Count; i++)
                {
                    idReferencia = dtDatosArchivo.Rows[i]["IdReferencia"].ToString();

                    if (idReferencia.Trim() == "")
                    { continue; }

                    if (idReferencia.IndexOf('\u00A0') >= 0)
                    {
                        throw new Exception(string.Format("El producto {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", idReferencia));
                    }

                    // Set before the statement runs, so the catch can name the failing row. If the
                    // failure happens before the first row, this is still empty and the message
                    // begins with " - ".
                    error = "Error::: Producto: " + idReferencia + "; Barcode: " + dtDatosArchivo.Rows[i]["Barcode"];

                    // The NOT EXISTS guard makes re-importing a pair insert nothing. Within one
                    // file, a repeated pair is inserted once, because the second row sees the
                    // first row's insert in the same transaction. The same barcode with a
                    // different product is still inserted.
                    sqlinsert = string.Format(@"update CodigoBarras
	                                                set IdReferencia=IdReferencia 
	                                                where Barcode=@barcode and IdReferencia=@IdReferencia ;

                                                    insert into CodigoBarras(Barcode, IdReferencia)
	                                                select @barcode, @IdReferencia
                                                    where NOT EXISTS(select IdReferencia from CodigoBarras where Barcode=@barcode and IdReferencia=@IdReferencia  );", new object[0]
                                            );
                    sqlAdp.SelectCommand.CommandText = sqlinsert;
                    sqlAdp.SelectCommand.Parameters.AddWithValue("barcode", dtDatosArchivo.Rows[i]["Barcode"]);
                    sqlAdp.SelectCommand.Parameters.AddWithValue("IdReferencia", idReferencia);
                    sqlAdp.SelectCommand.ExecuteNonQuery();
                    sqlAdp.SelectCommand.Parameters.Clear();
                }
                tran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (tran != null) tran.Rollback();
                // Prefixes the row context to the original message so the caller can find the row
                // in the sheet.
                throw new Exception(error + " - " + ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();

                sqlCon.Dispose();
                sqlAdp.Dispose();
                dtDatosArchivo.Dispose();
                objAccesoDatos.Dispose();
            }
        }           
    }
}
