/*
 * Reads and maintains product references in SQL Server. It covers existence checks for references
 * and barcodes, flag, price and tax lookups, a deletion check and the delete itself, next-code
 * generation, and table exports for references, barcodes, label data and compound components.
 * Nearly every method creates its own clsAccesoDatos, runs one parameterized query through
 * EjecutarQry, and disposes its objects in finally, so the static methods share no state. The
 * adapter overloads of EsProducto, esCompuesto and manejaInventario instead run on a caller's
 * SqlDataAdapter and clear its parameters afterwards, and one ExisteReferencia overload opens its
 * own SqlConnection from a chosen configuration file. Lookups mostly turn a missing reference into
 * a default such as false or 0, but ManejaLotes and MetodoLote throw instead.
 */
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {
        /// <summary>
        /// Reports whether a reference id exists in Referencias. The left join to CodigoBarras can
        /// repeat a reference once per barcode, but the answer only depends on whether at least one
        /// row comes back, so a reference with no barcode still counts as existing.
        /// </summary>
        public static bool ExisteReferencia(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable IdReferenciacodigobarras = new DataTable();
            try
            {
                // Apostrophes are removed from the id before it is bound, so O'12 is looked up as
                // O12. A null id throws here and surfaces through the catch below.
                IdReferenciacodigobarras = objclsConexion.EjecutarQry(string.Format(@"select Referencias.IdReferencia 
                                                             from Referencias
                                                             left join CodigoBarras on Referencias.IdReferencia=Codigobarras.IdReferencia 
                                                             where Referencias.IdReferencia=@IdReferencia  "),
                                                            new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                if (IdReferenciacodigobarras.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                // The new exception carries the caught message and the caught exception's inner
                // exception, not the caught exception itself; every method in this class rethrows
                // this way.
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The table and the data-access object are disposed on every path, including after
                // a return from inside try.
                IdReferenciacodigobarras.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Same check as the one-argument overload, but against a chosen database. bd_Empresa is
        /// the path of a .config file whose globalConexion connection string is used; a null or
        /// empty value falls back to the application's own globalConexion entry.
        /// </summary>
        public static bool ExisteReferencia(string IdReferencia, string bd_Empresa)
        {
            SqlConnection objComm = new SqlConnection();
            SqlDataAdapter objAdapt = new SqlDataAdapter();
            DataTable objDatTable = new DataTable();
            try
            {
                if (!string.IsNullOrEmpty(bd_Empresa))
                {
                    // OpenMappedExeConfiguration reads the named file as if it were an
                    // executable's configuration file, so the file must hold a connectionStrings
                    // section.
                    System.Configuration.ExeConfigurationFileMap fileMap = new System.Configuration.ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Empresa;
                    System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(fileMap, System.Configuration.ConfigurationUserLevel.None);
                    // If the file has no globalConexion entry, the indexer returns null and
                    // reading ConnectionString throws, which the catch below rewraps.
                    string strconexion = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    objComm.ConnectionString = strconexion;
                }
                else
                {
                    objComm.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                // The connection is opened explicitly here and is closed and disposed in finally.
                objComm.Open();
                objAdapt.SelectCommand = new SqlCommand();
                objAdapt.SelectCommand.Connection = objComm;
                string strSQL = string.Format(@"select Referencias.IdReferencia 
                                                             from Referencias
                                                             left join CodigoBarras on Referencias.IdReferencia=Codigobarras.IdReferencia 
                                                             where Referencias.IdReferencia=@IdReferencia  ");
                objAdapt.SelectCommand.CommandText = strSQL;
                // AddWithValue infers the parameter type from the .NET string value.
                objAdapt.SelectCommand.Parameters.AddWithValue("IdReferencia", IdReferencia.Replace("'", ""));
                // Fill adds any matching rows to objDatTable; repeats caused by the barcode join
                // don't change the true or false result.
                objAdapt.Fill(objDatTable);
                if (objDatTable.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Close is guarded by State, so a failure before Open, such as a bad config path,
                // goes straight to Dispose.
                if (objComm.State == ConnectionState.Open)
                    objComm.Close();
                objComm.Dispose();
                objAdapt.Dispose();
                objDatTable.Dispose();
            }
        }

        /// <summary>
        /// Existence check against Referencias alone, without the barcode join used by
        /// ExisteReferencia, so barcodes play no part in the query.
        /// </summary>
        public static bool ExisteReferenciaPOS(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable IdReferenciacodigobarras = new DataTable();
            try
            {
                IdReferenciacodigobarras = objclsConexion.EjecutarQry(string.Format(@"select IdReferencia 
                                                             from Referencias                                                            
                                                             where IdReferencia=@IdReferencia  "),
                                                            new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                if (IdReferenciacodigobarras.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                IdReferenciacodigobarras.Dispose();
                objclsConexion.Dispose();
            }
        }
        /// <summary>
        /// Reports whether a barcode is already registered in CodigoBarras by comparing the
        /// apostrophe-stripped value with Barcode. A null barcode throws and is rethrown through
        /// the catch.
        /// </summary>
        public static bool ExisteCodigoBarra(string paracodigobarra)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable IdReferenciacodigobarras = new DataTable();
            try
            {
                IdReferenciacodigobarras = objclsConexion.EjecutarQry(string.Format(@"select Barcode 
                                                             from CodigoBarras
                                                             where Barcode=@codigobarra"),
                                                            new SqlParameter("codigobarra", paracodigobarra.Replace("'", "")));
                if (IdReferenciacodigobarras.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                IdReferenciacodigobarras.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Decides whether a reference may be deleted by running three lookups in order and
        /// returning false at the first one that finds a row: balances in SaldosBodega, use as a
        /// compound in ReferenciasCompuestos, then use as a component of another compound. It
        /// returns true only when all three come back empty. A null id is bound as an empty string
        /// rather than throwing.
        /// </summary>
        public static bool ReferenciaEliminable(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable IdReferenciacodigobarras = new DataTable();
            try
            {
                // TOP 1 is enough because only the presence of a row matters.
                IdReferenciacodigobarras = objclsConexion.EjecutarQry(string.Format(@"SELECT TOP 1 IdReferencia
                                                             FROM SaldosBodega where IdReferencia=@IdReferencia"),
                                                            new SqlParameter("IdReferencia", IdReferencia ?? ""));
                if (IdReferenciacodigobarras.Rows.Count > 0)
                    return false;

                // Reset clears the previous result's rows and columns before the variable takes
                // the next query's table.
                IdReferenciacodigobarras.Reset();
                // Here the reference is looked for as the compound itself (IdCompuesto), meaning
                // it has component rows like those SeleccionarCompuesto lists.
                IdReferenciacodigobarras = objclsConexion.EjecutarQry(string.Format(@"SELECT TOP 1 IdCompuesto
                                                             FROM ReferenciasCompuestos where IdCompuesto=@IdReferencia"),
                                                            new SqlParameter("IdReferencia", IdReferencia ?? ""));
                if (IdReferenciacodigobarras.Rows.Count > 0)
                    return false;

                IdReferenciacodigobarras.Reset();
                // Here it is looked for as a component (IdReferencia) inside some other compound.
                IdReferenciacodigobarras = objclsConexion.EjecutarQry(string.Format(@"SELECT TOP 1 IdReferencia
                                                             FROM ReferenciasCompuestos where IdReferencia=@IdReferencia"),
                                                            new SqlParameter("IdReferencia", IdReferencia ?? ""));
                if (IdReferenciacodigobarras.Rows.Count > 0)
                    return false;

                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                IdReferenciacodigobarras.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Deletes the Referencias row for the id and runs none of the ReferenciaEliminable checks
        /// on its own. A null id is bound as an empty string, so it only matches a row whose id is
        /// empty.
        /// </summary>
        public static void Eliminar(string IdReferencia)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            try
            {
                // The delete goes through EjecutarQry, the same call used for selects, and the
                // returned table is not used.
                objclsConexion.EjecutarQry(string.Format(@"delete  FROM Referencias where IdReferencia=@IdReferencia "),
                    new SqlParameter("IdReferencia", IdReferencia ?? ""));
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Proposes the next numeric code for a group and subgroup pair. For every reference in
        /// that pair, it removes the subgroup id, then the group id, then hyphens from
        /// IdReferencia, converts what remains to int, and returns the maximum plus one.
        /// </summary>
        public static int CodigoAutomatico(string paraIdGrupo, string paraIdSubGrupo)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable IdDocumento = new DataTable();
            try
            {
                // Example: group 01, subgroup 02 and IdReferencia 01-02-0007 become 01--0007, then
                // --0007, then 0007, so MAX is 7 and the method returns 8. REPLACE removes every
                // occurrence, not only a prefix, and a remainder that isn't an integer makes
                // CONVERT fail for the whole query.
                IdDocumento = objclsConexion.EjecutarQry(string.Format(@"select max(convert(int,replace(replace(replace(IdReferencia, idsubgrupo, ''), IdGrupo, ''), '-',''))) IdReferencia
                                                             from Referencias  
                                                             where IdGrupo=@idgrupo and idsubgrupo=@idsubgrupo "
                    ), new SqlParameter("idgrupo", paraIdGrupo), new SqlParameter("idsubgrupo", paraIdSubGrupo));
                // MAX without GROUP BY still returns one row when nothing matches, holding NULL.
                // Its text is empty, which is read as 0, so the first code in a new group and
                // subgroup is 1.
                if (IdDocumento.Rows.Count == 0)
                    return 1;
                else
                    return int.Parse((IdDocumento.Rows[0]["IdReferencia"].ToString() == "" ? "0" : IdDocumento.Rows[0]["IdReferencia"].ToString())) + 1;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                IdDocumento.Dispose();
                objclsConexion.Dispose();
            }
        }
        /// <summary>
        /// Reads the manejalotes flag of a reference. An id that is not in Referencias raises an
        /// exception whose message names it, and a NULL flag is treated as True.
        /// </summary>
        public static bool ManejaLotes(string paraIdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select manejalotes 
                                                             from referencias
                                                             where IdReferencia=@IdReferencia "
                    ), new SqlParameter("IdReferencia", paraIdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count == 0)
                    throw new System.Exception(string.Format("La referencia {0} no se encuentra registrada en el maestro!", paraIdReferencia));
                else
                    return bool.Parse((objDatTable.Rows[0]["manejalotes"].ToString() == "" ? "True" : objDatTable.Rows[0]["manejalotes"].ToString()));
            }
            catch (System.Exception ex)
            {
                // The not-registered exception thrown above is also caught here and rethrown with
                // the same message.
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                objDatTable.Dispose();
            }
        }

        /// <summary>
        /// Returns the metodolote code of a reference. A missing reference raises the same
        /// not-registered exception as ManejaLotes.
        /// </summary>
        public static string MetodoLote(string paraIdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                // ISNULL turns a NULL method into 'N' inside SQL, so the caller never receives
                // empty text for a found reference.
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select ISNULL(metodolote,'N') AS metodolote
                                                             from referencias
                                                             where IdReferencia=@IdReferencia "
                    ), new SqlParameter("IdReferencia", paraIdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count == 0)
                    throw new System.Exception(string.Format("La referencia {0} no se encuentra registrada en el maestro!", paraIdReferencia));
                else
                    return (objDatTable.Rows[0]["metodolote"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                objDatTable.Dispose();
            }
        }

        /// <summary>
        /// Returns PrecioVenta1 as a double; a NULL price and a missing reference both give 0.
        /// </summary>
        public static double SeleccionarPrecioVenta1(string paraIdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select ISNULL(precioventa1,0) AS PrecioVenta1 
                                                             from Referencias
                                                             where IdReferencia=@IdReferencia "
                    ), new SqlParameter("IdReferencia", paraIdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count > 0)
                    return double.Parse(objDatTable.Rows[0]["PrecioVenta1"].ToString());
                else
                    return double.Parse("0");
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns one of the numbered sale prices, chosen by paranumeroprecioventa; for example, 3
        /// selects and reads the column PrecioVenta3. A missing reference returns 0.
        /// </summary>
        public static decimal SeleccionarPrecioVenta(string paraIdReferencia, string paranumeroprecioventa)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                // The number is spliced into the column name rather than bound as a parameter, so
                // each character must be a digit. A null or empty value passes the loop and names
                // a column called just PrecioVenta.
                foreach (char caracter in paranumeroprecioventa ?? "")
                    if (!char.IsDigit(caracter))
                        throw new System.Exception(string.Format("El número de precio de venta {0} no es válido!", paranumeroprecioventa));
                // This query has no ISNULL and binds the id without removing apostrophes, so a
                // NULL price reaches decimal.Parse as empty text and throws.
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select PrecioVenta{0}
                                                             from Referencias 
                                                             where IdReferencia=@IdReferencia  ", paranumeroprecioventa
                    ), new SqlParameter("IdReferencia", paraIdReferencia));
                if (objDatTable.Rows.Count == 0)
                    return 0;
                else
                    return decimal.Parse(objDatTable.Rows[0]["PrecioVenta" + paranumeroprecioventa].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                objDatTable.Dispose();
            }
        }

        /// <summary>
        /// Returns costoreal as a double; a NULL value and a missing reference both give 0.
        /// </summary>
        public static double SeleccionarCostoReal(string paraIdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select ISNULL(costoreal,0) AS costoreal 
                                                             from Referencias
                                                             where IdReferencia=@IdReferencia  "
                    ), new SqlParameter("IdReferencia", paraIdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count > 0)
                    return double.Parse(objDatTable.Rows[0]["costoreal"].ToString());
                else
                    return double.Parse("0");
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns true when the reference's tipo flag is false, and false when the flag is true or
        /// the reference isn't found. A NULL tipo gives empty text, which bool.Parse rejects, so
        /// the call then throws.
        /// </summary>
        public static bool EsProducto(string paraIdReferencia)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select tipo  
                                                             from Referencias  
                                                             where IdReferencia=@IdReferencia  "
                    ), new SqlParameter("IdReferencia", paraIdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count == 0)
                    return false;
                else
                    if (!bool.Parse(objDatTable.Rows[0]["tipo"].ToString()))
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns the Compuesto flag of a reference; a missing reference or a NULL flag counts as
        /// false. The id is bound as given, without removing apostrophes.
        /// </summary>
        public static bool EsCompuesto(string paraIdReferencia)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select   Compuesto
                                                             from Referencias  
                                                             where IdReferencia=@IdReferencia "
                    ), new SqlParameter("IdReferencia", paraIdReferencia));
                if (objDatTable.Rows.Count == 0)
                    return false;
                else
                    if (!bool.Parse(objDatTable.Rows[0]["Compuesto"].ToString() == "" ? "False" : objDatTable.Rows[0]["Compuesto"].ToString()))
                    return false;
                else
                    return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                objDatTable.Dispose();
            }
        }

        /// <summary>
        /// Same test as EsProducto, but run through an adapter supplied by the caller. Its
        /// SelectCommand must already exist with a connection; this method overwrites that
        /// command's CommandText and adds one parameter.
        /// </summary>
        public static bool EsProducto(string paraIdReferencia, SqlDataAdapter parasqladapt)
        {
            DataTable objDatTable = new DataTable();
            try
            {
                parasqladapt.SelectCommand.CommandText = string.Format(@"select tipo  
                                                                         from Referencias  
                                                                         where IdReferencia=@IdReferencia ");
                parasqladapt.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia.Replace("'", ""));
                // Fill opens the adapter's connection for the call and closes it again if it was
                // closed beforehand; a connection that was already open stays open.
                parasqladapt.Fill(objDatTable);
                if (objDatTable.Rows.Count == 0)
                    return false;
                else
                    if (!bool.Parse(objDatTable.Rows[0]["tipo"].ToString()))
                    return true;
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                // Clearing the parameters lets the caller reuse the same adapter for the next
                // lookup without a duplicate @IdReferencia. The CommandText set above stays in
                // place.
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Adapter version of EsCompuesto with the same rule: a missing reference or a NULL flag
        /// counts as false. It needs the same adapter setup and does the same parameter cleanup as
        /// the EsProducto overload.
        /// </summary>
        public static bool esCompuesto(string paraIdReferencia, SqlDataAdapter parasqladapt)
        {
            DataTable objDatTable = new DataTable();
            try
            {
                parasqladapt.SelectCommand.CommandText = string.Format(@"select compuesto  
                                                                         from Referencias  
                                                                         where IdReferencia=@IdReferencia  ");
                parasqladapt.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia.Replace("'", ""));
                parasqladapt.Fill(objDatTable);
                if (objDatTable.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(objDatTable.Rows[0]["compuesto"].ToString() == "" ? "False" : objDatTable.Rows[0]["compuesto"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Reads manejainventario through the caller's adapter, with NULL taken as 0; a missing
        /// reference gives false.
        /// </summary>
        public static bool manejaInventario(string paraIdReferencia, SqlDataAdapter parasqladapt)
        {
            DataTable objDatTable = new DataTable();
            try
            {
                parasqladapt.SelectCommand.CommandText = string.Format(@"select ISNULL(manejainventario,0) AS manejainventario  
                                                                         from Referencias  
                                                                         where IdReferencia=@IdReferencia ");
                parasqladapt.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia.Replace("'", ""));
                parasqladapt.Fill(objDatTable);
                if (objDatTable.Rows.Count == 0)
                    return false;
                else
                    if (objDatTable.Rows[0]["manejainventario"].ToString() == "1")
                    return true;
                else
                    if (objDatTable.Rows[0]["manejainventario"].ToString() == "0")
                    return false;
                else
                    return bool.Parse(objDatTable.Rows[0]["manejainventario"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same decision as the adapter overload, run over a new clsAccesoDatos, with the id bound
        /// as given.
        /// </summary>
        public static bool manejaInventario(string paraIdReferencia)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select   ISNULL(manejainventario,0) AS manejainventario 
                                                             from Referencias  
                                                             where IdReferencia=@IdReferencia "
                    ), new SqlParameter("IdReferencia", paraIdReferencia));
                if (objDatTable.Rows.Count == 0)
                    return false;
                else
                    if (objDatTable.Rows[0]["manejainventario"].ToString() == "1")
                    return true;
                else
                    if (objDatTable.Rows[0]["manejainventario"].ToString() == "0")
                    return false;
                else
                    return bool.Parse(objDatTable.Rows[0]["manejainventario"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Like SeleccionarPrecioVenta1, except the query has no ISNULL, so a NULL PrecioVenta1
        /// reaches double.Parse as empty text and throws. A missing reference returns 0.
        /// </summary>
        public static double SeleccionarPrecioVentas1(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select PrecioVenta1                                                             
                                                             from Referencias r where r.IdReferencia=@IdReferencia  "
                    ), new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count == 0)
                    return 0;
                else
                    return double.Parse(objDatTable.Rows[0]["PrecioVenta1"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns the ipc column as a decimal; a NULL value and a missing reference both give 0.
        /// SeleccionarICUI and SeleccionarIBUA below follow the same pattern for imp_icui and
        /// imp_ibua.
        /// </summary>
        public static decimal SeleccionarIPC(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select ISNULL(ipc, 0) AS ipc                                                         
                                                             from Referencias r where r.IdReferencia=@IdReferencia "
                    ), new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count == 0)
                    return 0;
                else
                    return decimal.Parse(objDatTable.Rows[0]["ipc"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }
        /// <summary>
        /// Returns imp_icui as a decimal, with NULL read as 0 and a missing reference also giving
        /// 0.
        /// </summary>
        public static decimal SeleccionarICUI(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select ISNULL(imp_icui, 0) AS imp_icui                                                         
                                                             from Referencias r where r.IdReferencia=@IdReferencia  "
                    ), new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count == 0)
                    return 0;
                else
                    return decimal.Parse(objDatTable.Rows[0]["imp_icui"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns imp_ibua as a decimal, with NULL read as 0 and a missing reference also giving
        /// 0.
        /// </summary>
        public static decimal SeleccionarIBUA(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select ISNULL(imp_ibua, 0) AS imp_ibua                                                         
                                                             from Referencias r where r.IdReferencia=@IdReferencia  "
                    ), new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                if (objDatTable.Rows.Count == 0)
                    return 0;
                else
                    return decimal.Parse(objDatTable.Rows[0]["imp_ibua"].ToString());
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns every column of the reference plus a constant PrecioInicial column set to 0, so
        /// the result always carries that column. An unknown id gives a table with columns and no
        /// rows.
        /// </summary>
        public static DataTable Seleccionar(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select r.*, 0 AS PrecioInicial 
                                                             from Referencias r where r.IdReferencia=@IdReferencia  "),
                    new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                return objDatTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Lists id, name and PrecioVenta1 for references whose id lies between desde and hasta,
        /// with both bounds included, in ascending id order. The order follows the column's type
        /// and collation.
        /// </summary>
        public static DataTable SeleccionarRango(string desde, string hasta)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                // The bounds are bound as given, without removing apostrophes.
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select IdReferencia, Referencia, PrecioVenta1
                                                             from Referencias  where IdReferencia >=@desde  and  IdReferencia <=@hasta 
                                                                order by IdReferencia asc "),
                    new SqlParameter("desde", desde), new SqlParameter("hasta", hasta));
                return objDatTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns the export columns for every reference, with no filter. ManejaInventario comes
        /// out under the name RequiereProduccion, so consumers must read it by that name.
        /// </summary>
        public static DataTable Exportar()
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select IdReferencia, Referencia, IdGrupo, idsubgrupo, idlinea, IdUnidad, StockMinimo, StockMaximo, Ubicacion, IdCentroCosto, RutaImagen, Estado, Tipo,  IVA,
                                                                Descuento, Costo, PrecioVenta1,	PrecioVenta2, PrecioVenta3,	PrecioVenta4, Desde1, Hasta1, Desde2, Hasta2, Desde3, Hasta3, Desde4, Hasta4, ManejaInventario as RequiereProduccion,
                                                                Compuesto, Comision, 	impoconsumo,  idgrupocaracteristica,  ordengrupo, colorboton, colorletra, numtoques, numtoquesminimo, modificaprecio, 
                                                                nombreimpresora,  nombreimpresora2, nombreimpresora3,
                                                                 nombreimpresora4, nombreimpresora5, nombreimpresora6, nombreimpresora7,  manejalotes, metodolote,  registroinvima,	 clasificacionimpuesto, IdConceptoContable, idsubcategoria
                                                                from Referencias"));
                return objDatTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Builds one row per active reference (estado = 1) for label design, resolving barcode,
        /// group, subgroup and line names through correlated subqueries.
        /// </summary>
        public static DataTable ExportarDiseñoEtiquetas()
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                // Each subquery takes TOP 1 without ORDER BY, so a reference with several barcodes
                // yields one of them in no set order, and a missing match gives NULL. The subgroup
                // lookup matches both idsubgrupo and idgrupo, so a subgroup id used under several
                // groups resolves to the one under this reference's group. costo is cast to
                // DECIMAL(18,0), so the exported cost has no decimal places.
                objDatTable = objclsConexion.EjecutarQry(string.Format(
                    @"SELECT 
                                                                r.IdReferencia AS codigoproducto,
                                                                (SELECT TOP 1 cb.Barcode 
                                                                 FROM CodigoBarras cb 
                                                                 WHERE cb.IdReferencia = r.IdReferencia) AS codigobarra,
                                                                r.Referencia AS descripcion,
                                                                (SELECT TOP 1 g.grupo 
                                                                 FROM Grupos g 
                                                                 WHERE g.idgrupo = r.idgrupo) AS grupo,
                                                                (SELECT TOP 1 s.subgrupo 
                                                                 FROM SubGrupos s 
                                                                 WHERE s.idsubgrupo = r.idsubgrupo AND s.idgrupo = r.idgrupo) AS subgrupo,
                                                                (SELECT TOP 1 l.linea 
                                                                 FROM Lineas l 
                                                                 WHERE l.idlinea = r.idlinea) AS linea,
                                                                r.PrecioVenta1 AS precioventa,
                                                                ROUND(CAST(r.costo AS DECIMAL(18,0)), 0) AS costo,
                                                                r.referenciaproveedor AS codprov
                                                            FROM 
                                                                Referencias r
                                                            WHERE 
                                                                r.estado = 1"));
                return objDatTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns every barcode row with its reference id. A reference with several barcodes
        /// appears once per barcode, and one with no barcode doesn't appear.
        /// </summary>
        public static DataTable ExportarBarCode()
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select IdReferencia, Barcode from CodigoBarras"));
                return objDatTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Lists the components of a compound: every ReferenciasCompuestos row whose IdCompuesto is
        /// the given id, with the quantity, and the component's name and unit from Referencias and
        /// its group name from Grupos. The left joins keep a link row even when its reference or
        /// group is missing, leaving those columns NULL; rc.ID identifies the link row itself.
        /// </summary>
        public static DataTable SeleccionarCompuesto(string IdReferencia)
        {

            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable objDatTable = new DataTable();
            try
            {
                objDatTable = objclsConexion.EjecutarQry(string.Format(@"select  rc.ID, r.IdReferencia as IdReferencia, r.Referencia as Referencia, rc.Cantidad as Cantidad, r.IdUnidad as IdUnidad, Grupos.Grupo as Grupo
                                                             from ReferenciasCompuestos rc  
                                                             left join Referencias r on r.IdReferencia=rc.IdReferencia  
                                                             left join Grupos on r.IdGrupo=Grupos.IdGrupo
                                                             where rc.IdCompuesto =@IdReferencia "),
                    new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                return objDatTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatTable.Dispose();
                objclsConexion.Dispose();
            }
        }

        /// <summary>
        /// Returns numtoquesmaximo from referenciascomponentes for the given reference and nivel; a
        /// NULL value and a missing row both give 0. When several rows share the same reference and
        /// level, TOP 1 returns only one of them.
        /// </summary>
        public static int ToquesMaximoNivel(string pIdReferencia, int pnivel)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable dtdatos = new DataTable();
            try
            {
                string strsql = string.Format(@"SELECT TOP 1 ISNULL(r.numtoquesmaximo, 0) AS numtoques
                                                FROM referenciascomponentes r
                                                WHERE r.IdReferencia = @IdReferencia 
                                                  AND r.nivel = @nivel 
                                                ORDER BY r.nivel DESC");
                dtdatos = objclsConexion.EjecutarQry(strsql
                    , new SqlParameter("IdReferencia", pIdReferencia)
                    , new SqlParameter("nivel", pnivel)
                    );

                if (dtdatos.Rows.Count > 0)
                {
                    // ISNULL guarantees numeric text for a found row, so int.Parse only fails if
                    // the stored value doesn't fit in an int.
                    return int.Parse(dtdatos.Rows[0]["numtoques"].ToString());
                }
                else
                    return 0;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                dtdatos.Dispose();
            }
        }
        /// <summary>
        /// Same lookup as ToquesMaximoNivel, but for numtoquesminimo, with the same 0 defaults.
        /// </summary>
        public static int ToquesMinimoNivel(string pIdReferencia, int pnivel)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable dtdatos = new DataTable();
            try
            {
                string strsql = string.Format(@"SELECT TOP 1 ISNULL(r.numtoquesminimo, 0) AS numtoques
                                                    FROM referenciascomponentes r
                                                    WHERE r.IdReferencia = @IdReferencia 
                                                      AND r.nivel = @nivel 
                                                    ORDER BY r.nivel DESC");
                dtdatos = objclsConexion.EjecutarQry(strsql
                    , new SqlParameter("IdReferencia", pIdReferencia)
                    , new SqlParameter("nivel", pnivel)
                    );

                if (dtdatos.Rows.Count > 0)
                {
                    return int.Parse(dtdatos.Rows[0]["numtoques"].ToString());
                }
                else
                    return 0;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                dtdatos.Dispose();
            }
        }

        /// <summary>
        /// Returns numtoques for a reference; both NULL and a stored 0 become 15, while a missing
        /// reference gives 0. Example: NULL becomes 15 through ISNULL, 0 becomes 15 through the
        /// check below, and 4 stays 4.
        /// </summary>
        public static int NumeroToques(string IdReferencia)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable dtdatos = new DataTable();
            try
            {
                string strsql = string.Format(@"select ISNULL(numtoques,15) as numtoques
                                                    from Referencias r
                                                    where r.IdReferencia=@IdReferencia ");
                dtdatos = objclsConexion.EjecutarQry(strsql
                    , new SqlParameter("IdReferencia", IdReferencia)
                    );

                int resultado = 0;
                if (dtdatos.Rows.Count > 0)
                {
                    resultado = int.Parse(dtdatos.Rows[0]["numtoques"].ToString());
                    // A stored 0 is treated like NULL, so a found reference never reports 0 here.
                    if (resultado == 0)
                        resultado = 15;
                    return resultado;
                }
                else
                    return 0;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                dtdatos.Dispose();
            }
        }

        /// <summary>
        /// Returns numtoquesminimo; a NULL value and a missing reference both give 0. Unlike
        /// NumeroToques, a stored 0 stays 0.
        /// </summary>
        public static int NumeroToquesMinimo(string IdReferencia)
        {
            clsAccesoDatos objclsConexion = new clsAccesoDatos();
            DataTable dtdatos = new DataTable();
            try
            {
                string strsql = string.Format(@"select ISNULL(numtoquesminimo, 0) as numtoques
                                                    from Referencias r
                                                    where r.IdReferencia=@IdReferencia ");
                dtdatos = objclsConexion.EjecutarQry(strsql
                    , new SqlParameter("IdReferencia", IdReferencia)
                    );

                if (dtdatos.Rows.Count > 0)
                {
                    return int.Parse(dtdatos.Rows[0]["numtoques"].ToString());
                }
                else
                    return 0;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objclsConexion.Dispose();
                dtdatos.Dispose();
            }
        }
    }
}
