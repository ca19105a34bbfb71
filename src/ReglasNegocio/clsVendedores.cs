/*
 * Data access for the Vendedores table and the controlempleados attendance log, exposed as static
 * methods. Most methods create a clsAccesoDatos and run one parameterised SQL statement through
 * EjecutarQry, or through EjecutarComando when a row count is needed. The resulting DataTable is
 * turned into a bool, string, byte array or returned as is, and the helper is disposed in finally.
 * Sellers are looked up, listed under different Estado/Operario filters, paged
 * first/last/next/previous by IdVendedor, and saved by insert-or-update. Attendance works as a
 * pair of calls around an open row whose fechasalida is NULL. ImportarMeseros alone opens its own
 * SqlConnection and transaction to load sellers from a spreadsheet.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;

using System.Data.SqlClient;
using System.Data.OleDb;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds no instance or static state; each call builds and releases its own clsAccesoDatos, so
    /// calls do not depend on one another or on call order.
    /// </summary>
    class clsVendedores
    {
        /// <summary>
        /// True when at least one Vendedores row has exactly this IdVendedor. An unknown id yields
        /// an empty table and false. Only the key column is selected because only the row count is
        /// used.
        /// </summary>
        public static bool ExisteVendedor(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {

               
                    DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor 
                                                from Vendedores where IdVendedor=@idvendedor  "), new SqlParameter("idvendedor", IdVendedor));
                if (DTabla.Rows.Count > 0) return true; else return false;
             }
            catch (Exception ex)
            {
                // Callers receive a new Exception that carries the caught message and the caught
                // exception's InnerException; the read methods below all rethrow this way.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// Credential check that is true only when IdVendedor and Seguridad match on the same row.
        /// Clave is compared by SQL equality, so whether letter case matters depends on the
        /// column's collation.
        /// </summary>
        public static bool ValidarVendedor(string IdVendedor, string Clave)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor 
                                                from Vendedores where IdVendedor=@idvendedor   and Seguridad=@seguridad  "), new SqlParameter("idvendedor", IdVendedor),
                                                                                                                           new SqlParameter("seguridad", Clave));
                if (DTabla.Rows.Count > 0) return true; else return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// True when the seller exists and ingresohuella is 1. ISNULL maps a NULL flag to 0, so a
        /// seller whose flag was never set counts as not using fingerprint entry. An unknown
        /// IdVendedor also gives false.
        /// </summary>
        public static bool IngresoConHuella(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor 
                                                from Vendedores where IdVendedor=@idvendedor   and ISNULL(ingresohuella,0)=1"), new SqlParameter("idvendedor", IdVendedor));
                if (DTabla.Rows.Count > 0) return true; else return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// Unfiltered list that includes inactive and operario rows. IdVendedor is aliased as
        /// Documento, so callers must read that column name.
        /// </summary>
        public static DataTable Seleccionar()
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor AS Documento, Nombres, Telefono, Direccion, Celular, Email, Estado
                                                from Vendedores"));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            } finally
            {
                   MivarAD.Dispose();
                DTabla.Dispose();
          }
        }
        /// <summary>
        /// Active non-operario sellers. ISNULL makes a NULL Estado count as active and a NULL
        /// Operario count as non-operario. Rows with unset flags therefore appear here but not in
        /// SeleccionarActivos or SeleccionarCombobox, which test with plain equality.
        /// </summary>
        public static DataTable SeleccionarMeseros()
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor AS Documento, Nombres
                                                from Vendedores where ISNULL(Estado,1)=1  and ISNULL(Operario,0)=0"));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// Same as SeleccionarMeseros without the Operario filter, so operario rows are listed too;
        /// a NULL Estado again counts as active.
        /// </summary>
        public static DataTable SeleccionarEmpleados()
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor AS Documento, Nombres
                                                from Vendedores where ISNULL(Estado,1)=1"));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// Plain equality on Estado and Operario means a row with either column NULL fails the test
        /// and is left out. Compare the ISNULL handling in SeleccionarMeseros.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {
                
                
                    DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor AS Documento, Nombres, Telefono, Direccion, Celular, Email, Estado
                                                from Vendedores where Estado=1 and Operario=0"));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            } finally
            {
                   MivarAD.Dispose();
                DTabla.Dispose();
          }
        }
        public static DataTable SeleccionarCombobox()
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                // The first SELECT adds one row with empty Documento and Nombres next to the
                // active non-operario sellers, giving a bound list an empty choice. UNION ALL
                // keeps every row and never merges that blank row with another.
                DTabla = MivarAD.EjecutarQry(string.Format(@" select '' as Documento, '' as Nombres
                                                            union all
                                                            select IdVendedor AS Documento, Nombres
                                                          from Vendedores where Estado=1 and Operario=0"));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// Detail of one seller, with every stored column including Seguridad, the huellas blob and
        /// both flags. An id that is not found returns an empty table, not null.
        /// </summary>
        public static DataTable Seleccionar(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                    DTabla = MivarAD.EjecutarQry(string.Format(@"select IdVendedor AS Documento, Nombres, Telefono, Direccion, Celular, Email, Estado, Comision, Seguridad, Operario, fechacreacion, huellas, ingresohuella
                                                from Vendedores
                                                where IdVendedor=@idvendedor "), new SqlParameter("idvendedor", IdVendedor));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            } finally
            {
                   MivarAD.Dispose();
                DTabla.Dispose();
          }
        }
        /// <summary>
        /// Navigation start: the row with the lowest IdVendedor in the column's sort order, all
        /// columns via *. When Vendedores is empty the table has no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {
               
                
                    DTabla = MivarAD.EjecutarQry(string.Format(@"SELECT TOP 1  * from Vendedores order by IdVendedor"));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                   MivarAD.Dispose();
                DTabla.Dispose();
          }
        }
        /// <summary>
        /// Mirror of SeleccionarPrimerRegistro, ordered descending so it returns the row with the
        /// highest IdVendedor.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {
                
                
                    DTabla = MivarAD.EjecutarQry(string.Format(@"SELECT TOP 1  * from Vendedores order by IdVendedor desc"));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                   MivarAD.Dispose();
                DTabla.Dispose();
          }
        }
        /// <summary>
        /// The row that follows the given id in ascending IdVendedor order. Past the last record
        /// the table comes back empty. If IdVendedor holds text the comparison is by characters, so
        /// after '1' comes '10' and only then '2'.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                DTabla = MivarAD.EjecutarQry(string.Format(@"SELECT TOP 1  * from Vendedores where IdVendedor > @idvendedor order by IdVendedor"), new SqlParameter("idvendedor", IdVendedor));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// The greatest IdVendedor strictly below the given one, in descending order. At the first
        /// record the table is empty.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {
                
                
                    DTabla = MivarAD.EjecutarQry(string.Format(@"SELECT TOP 1 * from Vendedores where IdVendedor < @idvendedor order by IdVendedor desc"), new SqlParameter("idvendedor", IdVendedor));

                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            } finally
            {
                   MivarAD.Dispose();
                DTabla.Dispose();
          }
        }
        /// <summary>
        /// Returns Nombres of the matching seller, or an empty string when no row matches. A NULL
        /// Nombres also yields an empty string, because DBNull.ToString() returns String.Empty.
        /// </summary>
        public static string SeleccionarNombres(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {
                
                
                    DTabla = MivarAD.EjecutarQry(string.Format(@"select Nombres
                                                from Vendedores
                                                where IdVendedor=@idvendedor "), new SqlParameter("idvendedor", IdVendedor));


                if (DTabla.Rows.Count > 0) return DTabla.Rows[0]["Nombres"].ToString(); else return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            } finally
            {
                   MivarAD.Dispose();
                DTabla.Dispose();
          }
        }
        /// <summary>
        /// Reads the stored fingerprint data. Returns null when the seller is missing, when huellas
        /// is NULL, or when the value is neither bytes nor decodable Base64.
        /// </summary>
        public static byte[] SeleccionarHuella(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {
                
                
                    DTabla = MivarAD.EjecutarQry(string.Format(@"select huellas
                                    from Vendedores
                                    where IdVendedor=@idvendedor "), new SqlParameter("idvendedor", IdVendedor));


                if (DTabla.Rows.Count > 0 && DTabla.Rows[0]["huellas"] != DBNull.Value)
                {
                    // A varbinary value arrives from ADO.NET as byte[] and is returned unchanged.
                    if (DTabla.Rows[0]["huellas"] is byte[])
                    {
                        return (byte[])DTabla.Rows[0]["huellas"];
                    }
                    else if (DTabla.Rows[0]["huellas"] is string)
                    {
                        // A text value is treated as Base64. An empty string skips decoding and
                        // falls through to the final null.
                        string base64String = (string)DTabla.Rows[0]["huellas"];
                        if (!string.IsNullOrEmpty(base64String))
                        {
                            try
                            {
                                // Malformed Base64 throws FormatException. The inner catch turns
                                // that into null, so the outer handler never rethrows it.
                                return Convert.FromBase64String(base64String);
                            }
                            catch
                            {
                                return null;
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// Insert-or-update of one seller in a single batch, where IF EXISTS on IdVendedor picks
        /// UPDATE or INSERT. fechacreacion is written only by the INSERT branch. Saving an existing
        /// seller therefore keeps its first creation date whatever parafechacreacion holds.
        /// </summary>
        public static void Guardar(string IdVendedor, string Nombres, string Telefono, string Direccion, string Celular, string Email, bool Estado, int Comision, string Seguridad, bool Operario, DateTime parafechacreacion, byte[] streamHuella, bool pingresohuella)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            try
            {
                string Cadena = @"IF EXISTS (SELECT 1 FROM Vendedores WHERE IdVendedor = @idvendedor)
                    BEGIN
                        UPDATE Vendedores
                        SET Nombres = @nombres,
                            Telefono = @telefono,
                            Direccion = @direccion,
                            Celular = @celular,
                            Email = @email,
                            Estado = @estado,
                            Comision = @comision,
                            Seguridad = @seguridad,
                            Operario = @operario,
                            huellas = CAST(@huellas AS VARBINARY(MAX)),
                            ingresohuella = @ingresohuella
                        WHERE IdVendedor = @idvendedor
                    END
                    ELSE
                    BEGIN
                        INSERT INTO Vendedores 
                            (IdVendedor, Nombres, Telefono, Direccion, Celular, Email, 
                             Estado, Comision, Seguridad, Operario, fechacreacion, huellas, ingresohuella)
                        VALUES
                            (@idvendedor, @nombres, @telefono, @direccion, @celular, @email,
                             @estado, @comision, @seguridad, @operario, @fechacreacion, 
                             CAST(@huellas AS VARBINARY(MAX)), @ingresohuella)
                    END";

                // Null strings become DBNull so the columns store NULL. A null streamHuella writes
                // NULL into huellas, so an update without fingerprint data clears the stored
                // value. Size -1 declares @huellas as varbinary(max).
                SqlParameter[] Parametros = new SqlParameter[]
                {
                    new SqlParameter("@idvendedor", SqlDbType.VarChar) { Value = IdVendedor },
                    new SqlParameter("@nombres", SqlDbType.VarChar) { Value = Nombres },
                    new SqlParameter("@telefono", SqlDbType.VarChar) { Value = (object)Telefono ?? DBNull.Value },
                    new SqlParameter("@direccion", SqlDbType.VarChar) { Value = (object)Direccion ?? DBNull.Value },
                    new SqlParameter("@celular", SqlDbType.VarChar) { Value = (object)Celular ?? DBNull.Value },
                    new SqlParameter("@email", SqlDbType.VarChar) { Value = (object)Email ?? DBNull.Value },
                    new SqlParameter("@estado", SqlDbType.Bit) { Value = Estado },
                    new SqlParameter("@comision", SqlDbType.Int) { Value = Comision },
                    new SqlParameter("@seguridad", SqlDbType.VarChar) { Value = (object)Seguridad ?? DBNull.Value },
                    new SqlParameter("@operario", SqlDbType.Bit) { Value = Operario },
                    new SqlParameter("@fechacreacion", SqlDbType.DateTime) { Value = parafechacreacion },
                    new SqlParameter("@huellas", SqlDbType.VarBinary, -1) { Value = (object)streamHuella ?? DBNull.Value },
                    new SqlParameter("@ingresohuella", SqlDbType.Bit) { Value = pingresohuella }
                };

                MivarAD.EjecutarQry(Cadena, Parametros);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the caught exception is kept whole as InnerException
                // and its message gets the prefix 'Error en Guardar: '.
                throw new Exception($"Error en Guardar: {ex.Message}", ex);
            }
            finally
            {
                MivarAD.Dispose();
            }
        }
        /// <summary>
        /// An employee has a pending exit when any controlempleados row with this code still has
        /// fechasalida NULL. IdVendedor is the value stored in codigo.
        /// </summary>
        public static bool SalidaPendientePorRegistrar(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {


                DTabla = MivarAD.EjecutarQry(string.Format(@"select codigo 
                                                from controlempleados where codigo=@codigo  and fechasalida is null "),
                                                new SqlParameter("codigo", IdVendedor));
                if (DTabla.Rows.Count > 0) return true; else return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }
        }
        /// <summary>
        /// Closes every open attendance row for the code, using the local clock's DateTime.Now.
        /// Returns "OK" even when no open row existed, because the number of rows updated is not
        /// read.
        /// </summary>
        public static string RegistrarSalida(string IdVendedor)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            try
            {

                MivarAD.EjecutarQry(string.Format(@"update controlempleados
                                                    set fechasalida=@fechasalida
                                                            
                                                       where codigo=@codigo  and fechasalida is null "),
                    new SqlParameter("codigo", IdVendedor), new SqlParameter("fechasalida", DateTime.Now));

                return "OK";


              }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();

            }
        }
        /// <summary>
        /// Opens an attendance row stamped with local DateTime.Now and leaves fechasalida NULL.
        /// Nothing here checks for an already open row; SalidaPendientePorRegistrar is where that
        /// state is read. nombres is stored in the log row itself.
        /// </summary>
        public static string RegistrarEntrada(string pIdVendedor, string pNombres)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            try
            {

                MivarAD.EjecutarQry(string.Format(@"insert into controlempleados(codigo, nombres, fechaingreso)
	                                                                           values (@codigo, @nombres, @fechaingreso) "),
                 new SqlParameter("codigo", pIdVendedor),
                 new SqlParameter("nombres", pNombres),
	             new SqlParameter("fechaingreso", DateTime.Now));
                return "OK";


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();

            }
        }
        /// <summary>
        /// Bulk insert-or-update of sellers from a spreadsheet inside one transaction, so any
        /// failing row rolls back every row written before it. Returns false for a sheet with no
        /// rows and true after the commit.
        /// </summary>
        public static bool ImportarMeseros(string RutaArchivoExcel)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            SqlConnection MivarCon = new SqlConnection();
            SqlDataAdapter MivarDad = new SqlDataAdapter();
            SqlTransaction Tran = null;
            DataTable MivarData = new DataTable();
            try
            {

                // abrir conexion               
                MivarCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString; MivarCon.Open();
                // Every command below runs under this transaction. SqlClient rejects a command on
                // a connection that has a pending local transaction unless the command carries
                // that transaction.
                Tran = MivarCon.BeginTransaction();
                // recorrer el excel
                MivarData = General.leerExcelDataReader(RutaArchivoExcel);
                // An empty sheet returns before any write. The transaction is neither committed
                // nor rolled back here and is discarded when finally closes the connection.
                if (MivarData.Rows.Count == 0) return false;
                // One command object serves every row; its CommandText and parameters are replaced
                // on each pass.
                MivarDad.SelectCommand = new SqlCommand("", MivarCon, Tran);

                // guardar en base de datos

                string Cadena;
                string Codigo;




                int i = 0;

                // Rows are processed in sheet order. A blank or whitespace-only IdVendedor skips
                // the row without error, so empty lines in the sheet write nothing.
                while (i < MivarData.Rows.Count)
                {





                    // ToString() on a DBNull cell gives an empty string, so empty cells are
                    // imported as empty strings rather than NULL.
                    Codigo = MivarData.Rows[i]["IdVendedor"].ToString();
                    if (Codigo.Trim() == "") { }
                    else
                    {
                        // A non-breaking space (U+00A0) anywhere in the code throws, and the whole
                        // import rolls back. The code is otherwise used untrimmed.
                        if (Codigo.IndexOf('\xa0') >= 0)
                        {
                            throw new Exception(string.Format("El mesero {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", Codigo));
                        }
                        // The UPDATE changes the row if it exists, and the INSERT with WHERE NOT
                        // EXISTS adds it only when it does not, so each code ends as one row
                        // either way. Unlike Guardar, this batch leaves huellas and ingresohuella
                        // untouched.
                        Cadena = string.Format(@"update Vendedores
	                                                set Nombres=@nombres,
                                                        Telefono=@telefono,
                                                        Direccion=@direccion,
                                                        Celular=@celular,
                                                        Email=@email,
	                                                    Estado=@estado,
                                                        Comision=@comision,
                                                        Seguridad= @seguridad,
                                                        Operario=@operario
                                           
	                                            where IdVendedor=@idvendedor  ; 
                                
	                                            insert into Vendedores(IdVendedor, Nombres, Telefono, Direccion, Celular, Email, Estado, Comision, Seguridad, Operario, fechacreacion)
	                                            select @idvendedor, @nombres, @telefono, @direccion, @celular, @email, @estado, @comision, @seguridad, @operario, @fechacreacion
                                                where NOT EXISTS(select IdVendedor from Vendedores where IdVendedor=@idvendedor );");

                        // fechacreacion is bound for every row, but only the INSERT reads it, so
                        // existing sellers keep their creation date.
                        MivarDad.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                        MivarDad.SelectCommand.Parameters.AddWithValue("idvendedor", Codigo);
                        MivarDad.SelectCommand.Parameters.AddWithValue("nombres", MivarData.Rows[i]["Nombres"].ToString());
                        MivarDad.SelectCommand.Parameters.AddWithValue("telefono", MivarData.Rows[i]["Telefono"].ToString());
                        MivarDad.SelectCommand.Parameters.AddWithValue("direccion", MivarData.Rows[i]["Direccion"].ToString());
                        MivarDad.SelectCommand.Parameters.AddWithValue("celular", MivarData.Rows[i]["Celular"].ToString());
                        // Email is the only optional column. Every other column named here must
                        // exist in the sheet, or the DataRow indexer throws and the import rolls
                        // back.
                        MivarDad.SelectCommand.Parameters.AddWithValue("email", MivarData.Columns.Contains("Email") ? MivarData.Rows[i]["Email"].ToString() : "");
                        MivarDad.SelectCommand.Parameters.AddWithValue("seguridad", MivarData.Rows[i]["Seguridad"].ToString());
                        // Imported sellers are always saved as active and non-operario, replacing
                        // whatever flags an existing row had.
                        MivarDad.SelectCommand.Parameters.AddWithValue("estado", true);
                        MivarDad.SelectCommand.Parameters.AddWithValue("operario", false);
                        // decimal.Parse follows the current culture. For example, a Comision of
                        // '5' binds 5, while an empty or non-numeric cell throws and rolls back
                        // the whole import.
                        MivarDad.SelectCommand.Parameters.AddWithValue("comision", decimal.Parse(MivarData.Rows[i]["Comision"].ToString()));

                        // Parameters are cleared after each execution so the next row can add the
                        // same names again. Without this, the batch would carry duplicate
                        // parameter names.
                        MivarDad.SelectCommand.CommandText = Cadena; MivarDad.SelectCommand.ExecuteNonQuery(); MivarDad.SelectCommand.Parameters.Clear();

                    }
                    i++;
                }
                




                // Commit happens only after every row has executed without error.
                Tran.Commit();


                return true;
            }
            catch (Exception ex)
            {
                // Tran is still null when opening the connection or beginning the transaction
                // failed, and then there is nothing to roll back.
                if (Tran != null) Tran.Rollback();

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // cerrar conexion
                if (MivarCon.State == ConnectionState.Open) MivarCon.Close();

                MivarCon.Dispose();
                MivarDad.Dispose();
                MivarData.Dispose();
                MivarAD.Dispose();

            }




        }

        /// <summary>
        /// Attendance report for entries whose fechaingreso lies in the inclusive range. Both
        /// bounds are sent as 'yyyy-MM-dd HH:mm' strings, so seconds are dropped. For example, an
        /// end time of 18:30:45 becomes 18:30, which leaves out an entry made at 18:30:20.
        /// </summary>
        public static DataTable SeleccionarControlEmpleados(DateTime pfechainicio, DateTime pfechafin)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            DataTable DTabla = new DataTable();
            try
            {

                // The inner query derives durations from DATEDIFF minute counts; the outer query
                // recomputes Dias, Horas and Minutos and builds HHMM from the inner Horas2 and
                // Minutos. For example, 125 minutes gives Dias 0.09, Horas 2.08, Minutos 125.00
                // and Horas2 2; 125 % 60 = 5, padded to '05', makes HHMM '2.05'. A row without
                // fechasalida gets NULL in every derived column. Rows are ordered by nombres.
                DTabla = MivarAD.EjecutarQry(string.Format(@"Select 
                                                            codigo, 
                                                            nombres, 
                                                            fechaingreso, 
                                                            fechasalida, 
                                                            CAST(DATEDIFF(MINUTE, fechaingreso, fechasalida) / 1440.0 AS decimal(18,2)) as Dias,
                                                            CAST(DATEDIFF(MINUTE, fechaingreso, fechasalida) / 60.0 AS decimal(18,2)) as Horas,
                                                            CAST(DATEDIFF(MINUTE, fechaingreso, fechasalida) AS decimal(18,2)) as Minutos,
                                                            CAST(Horas2 AS varchar) + '.' + RIGHT('0' + CAST(CAST(Minutos AS int) % 60 AS varchar), 2) as 'HHMM' 
                                                        from (
                                                            select 
                                                                codigo, 
                                                                nombres, 
                                                                fechaingreso,
                                                                fechasalida,
                                                                CAST(DATEDIFF(MINUTE, fechaingreso, fechasalida) / 1440.0 AS decimal(18,2)) as Dias,
                                                                CAST(DATEDIFF(MINUTE, fechaingreso, fechasalida) / 60.0 AS decimal(18,2)) as Horas,
                                                                CAST(DATEDIFF(MINUTE, fechaingreso, fechasalida) AS decimal(18,2)) as Minutos,
                                                                CAST(DATEDIFF(MINUTE, fechaingreso, fechasalida) / 60 AS int) as Horas2
                                                            from controlempleados 
                                                            where fechaingreso >= @fechainicio 
                                                            AND fechaingreso <= @fechafinal
                                                        ) A
                                                        order by nombres asc"),
                                                        new SqlParameter("fechainicio", pfechainicio.ToString("yyyy-MM-dd HH:mm")),
                                                        new SqlParameter("fechafinal", pfechafin.ToString("yyyy-MM-dd HH:mm")));



                return DTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
                DTabla.Dispose();
            }


        }

        /// <summary>
        /// Rewrites both dates of an attendance row found by codigo and its current fechaingreso.
        /// Style 120 formats to whole seconds, so milliseconds are ignored on both sides: a stored
        /// 08:15:30.457 matches a pfechaingreso of 08:15:30.000. Every row of that code in the same
        /// second is updated. Returns true when EjecutarComando reports at least one changed row.
        /// </summary>
        public static bool ModificarIngresoControlEmpleados(string pcodigo, DateTime pfechaingreso, DateTime pfechaingresonuevo, DateTime pfechasalidanuevo)
        {
            AccesoDatos.clsAccesoDatos MivarAD = new AccesoDatos.clsAccesoDatos();
            try
            {
                SqlParameter[] Parametros = new SqlParameter[]
                {
                    new SqlParameter("@codigo", pcodigo),
                    new SqlParameter("@fechaingreso", pfechaingreso),
                    new SqlParameter("@fechaingresonuevo", pfechaingresonuevo),
                    new SqlParameter("@fechasalidanuevo", pfechasalidanuevo)
                };

                string Cadena = @"UPDATE controlempleados 
                        SET fechaingreso = @fechaingresonuevo, 
                            fechasalida = @fechasalidanuevo
                        WHERE codigo = @codigo 
                        AND CONVERT(datetime, CONVERT(varchar, fechaingreso, 120)) = 
                            CONVERT(datetime, CONVERT(varchar, @fechaingreso, 120))";

                int filasAfectadas = MivarAD.EjecutarComando(Cadena, Parametros);

                return filasAfectadas > 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MivarAD.Dispose();
            }
        }
    }
}
