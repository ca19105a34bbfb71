/*
 * Reads and writes deposit records kept in three SQL tables: headers in Consignaciones1, lines in
 * Consignaciones2 and payments against lines in Consignaciones3. The read methods build SQL text
 * with String.Format, pass user values through Escapar and hand the text to
 * clsAccesoDatos.EjecutarQry. Most of them limit rows to the month taken from drarolorLogin.Mes.
 * Guardar and ImportarConsignaciones open their own SqlConnection and run one transaction that
 * assigns or keeps a number, writes the header, deletes the lines of that number and reinserts
 * them, each with an ID from GenerarID. AbonoAConsignacion records a payment and then sets the
 * line's Consignado flag from the remaining balance, the same balance ConsignacionesPendientes
 * reports.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using SELRAZO.Formularios;
namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static members and no fields, so each call builds its own connection or
    /// clsAccesoDatos object and reads the month from drarolorLogin at the moment it runs.
    /// </summary>
    class clsConsignaciones
    {

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. Null stays null, and String.Format writes a null argument as an empty
        /// string, so the query then compares against ''.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Returns every header of the current month, meaning the first six characters of
        /// drarolorLogin.Mes; Substring throws if Mes is shorter than six characters. Any failure
        /// is rethrown as a new Exception carrying the same message and inner exception.
        /// </summary>
        public static DataTable Seleccionar()
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select * 
                                                             from Consignaciones1
                                                             where mes='{1}'", bdAdmitivo, drarolorLogin.Mes.Substring(0,6)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                // The new exception keeps the message and inner exception of the failure, but its
                // stack trace starts at this line.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Looks up one header by number within the current month, so a number saved under another
        /// month gives an empty table. Numero must match the stored text exactly, padding included:
        /// 0000000042 finds the row that 42 would not.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select * 
                                                             from Consignaciones1 
                                                             where mes='{2}' AND numero='{1}'", bdAdmitivo, Escapar(Numero), drarolorLogin.Mes.Substring(0,6)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Returns every line of one header, matched on numero alone with no month filter; an
        /// unknown number gives an empty table.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format("select * from Consignaciones2 where numero='{1}'", bdAdmitivo, Escapar(Numero)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Returns the first header of the month in numero order as a single-row table, or an empty
        /// table when the month has no headers.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{1}'
                                                             order by numero", bdAdmitivo, drarolorLogin.Mes.Substring(0,6)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Same as the overload without arguments, but only headers with this IdBodega count; an
        /// empty table means that IdBodega has no headers in the month.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro(string IdBodega)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{1}'
                                                               AND idbodega='{2}'
                                                             order by numero", bdAdmitivo, drarolorLogin.Mes.Substring(0,6), Escapar(IdBodega)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Returns the last header of the month by sorting numero descending and taking one row.
        /// This overload clears cAccesoDatos on both the success and the failure path itself rather
        /// than in a finally block.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{1}'
                                                             order by numero desc", bdAdmitivo, drarolorLogin.Mes.Substring(0,6)));

                cAccesoDatos = null;

                return dtTabla;
            }
            catch (Exception ex)
            {
                cAccesoDatos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Last header of the month for one IdBodega; together with
        /// SeleccionarPrimerRegistro(IdBodega) it gives both ends of the ordered set that the next
        /// and previous overloads taking IdBodega step through.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro(string IdBodega)
        {

            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{1}'
                                                               AND idbodega='{2}'
                                                             order by numero desc", bdAdmitivo, drarolorLogin.Mes.Substring(0,6), Escapar(IdBodega)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Returns the header after Numero in the month, the smallest numero greater than it, or an
        /// empty table at the end. Numero need not exist: with 0000000003 and 0000000007 stored,
        /// passing 0000000004 returns 0000000007. Pass the number in the same ten-digit padded form
        /// the save methods store.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{2}' AND numero>'{1}'
                                                             order by numero", bdAdmitivo, Escapar(Numero), drarolorLogin.Mes.Substring(0,6)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Next header within both the month and IdBodega. The placeholders differ from the
        /// one-argument overload ({1} month, {2} IdBodega, {3} Numero), so any change to the
        /// template must keep the argument list in step.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero, string IdBodega)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{1}' 
                                                               AND idbodega='{2}'
                                                               AND numero>'{3}'
                                                             order by numero", bdAdmitivo, drarolorLogin.Mes.Substring(0,6), Escapar(IdBodega), Escapar(Numero)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Returns the previous header, the largest numero below Numero in the month, by sorting
        /// descending and taking one row; empty when nothing lies before Numero.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{2}' AND numero<'{1}' 
                                                             order by numero desc", bdAdmitivo, Escapar(Numero), drarolorLogin.Mes.Substring(0,6)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Previous header within the month and IdBodega, using the same placeholder layout as the
        /// next-record overload that takes IdBodega.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero, string IdBodega)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Consignaciones1 
                                                             where mes='{1}' 
                                                               AND idbodega='{2}'
                                                               AND numero<'{3}' 
                                                             order by numero desc", bdAdmitivo, drarolorLogin.Mes.Substring(0,6), Escapar(IdBodega), Escapar(Numero)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Saves one header and replaces all its lines in one transaction, then returns the number
        /// used. A blank Numero asks for a new number; any other value is kept. Numero must not be
        /// null because Trim is called on it, and dtDetalleConsignacion must have the columns
        /// Banco, Cuenta, Nit, Valor, Consignado and Fecha.
        /// </summary>
        public static string Guardar(string Numero, Boolean Anulado, string IdBodega, string Observaciones, DataTable dtDetalleConsignacion)
        {
            int iTransaccion = 0;

            System.Data.SqlClient.SqlConnection sqlConexion = new System.Data.SqlClient.SqlConnection();
            sqlConexion.ConnectionString=System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            // Open and BeginTransaction run before the try block, so if either fails the exception
            // goes straight to the caller and neither the rollback nor the finally below runs.
            sqlConexion.Open();
            System.Data.SqlClient.SqlTransaction sqlTransaccion;
            sqlTransaccion = sqlConexion.BeginTransaction();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                // One command object, tied to the connection and the transaction, runs every
                // statement in this method; only CommandText changes between them.
                System.Data.SqlClient.SqlDataAdapter sqlAdaptador = new System.Data.SqlClient.SqlDataAdapter();
                sqlAdaptador.SelectCommand = new System.Data.SqlClient.SqlCommand();
                sqlAdaptador.SelectCommand.Connection = sqlConexion;
                sqlAdaptador.SelectCommand.Transaction = sqlTransaccion;

                System.Data.DataTable dtTabla = new System.Data.DataTable();

                if (Numero.Trim() == "")
                {
                    iTransaccion = 1;
                    // The new number is MAX plus one over the headers of every month, and ISNULL
                    // makes it 1 on an empty table; a maximum of 41 gives 42, padded to
                    // 0000000042. The read runs inside the transaction.
                    sqlAdaptador.SelectCommand.CommandText = String.Format(@"select ISNULL(MAX(Numero),0)+1 AS Numero from Consignaciones1", bdAdmitivo);
                    sqlAdaptador.Fill(dtTabla);

                    if (dtTabla.Rows.Count > 0)
                    {
                        if (Numero.Trim() == "")
                        {
                            Numero = dtTabla.Rows[0]["Numero"].ToString().PadLeft(10, '0');
                        }
                    }
                    else
                    {
                        Numero = "1";
                        Numero = Numero.PadLeft(10, '0');
                    }
                }
                else
                    iTransaccion = 2;

                string strSql = "";

                // Writes the header: the insert stamps FechaCreacion with the server's GETDATE()
                // and IdUsuario from drarolorLogin, while the update leaves FechaCreacion and Mes
                // as they were. Anulado is a Boolean, so it is written as the text True or False.
                strSql = String.Format(@"if exists(select numero from Consignaciones1 where numero='{1}') 
                                            update Consignaciones1
	                                            set Anulado='{3}',
                                                    IdBodega='{4}',
                                                    Observaciones='{5}',
                                                    IdUsuario='{6}'
	                                        where mes='{2}' AND numero='{1}'
                                            else
	                                        insert into Consignaciones1(Numero, Mes, Anulado, IdBodega, Observaciones, FechaCreacion, IdUsuario)
	                                        values ('{1}', '{2}', '{3}', '{4}', '{5}', GETDATE(), '{6}')", bdAdmitivo, Escapar(Numero), drarolorLogin.Mes.Substring(0,6), Anulado, Escapar(IdBodega), Escapar(Observaciones), drarolorLogin.IdUsuario);
                sqlAdaptador.SelectCommand.CommandText = strSql;
                sqlAdaptador.SelectCommand.ExecuteNonQuery();

                // Every existing line of the number is deleted before the loop reinserts the rows
                // of dtDetalleConsignacion, so the table passed in becomes the complete set of
                // lines; an empty table leaves the header with no lines.
                strSql = String.Format(@"delete Consignaciones2 where numero='{1}'", bdAdmitivo, Escapar(Numero));
                sqlAdaptador.SelectCommand.CommandText = strSql;
                sqlAdaptador.SelectCommand.ExecuteNonQuery();

                for (int x = 0; x < dtDetalleConsignacion.Rows.Count; x++)
                {
                    // The ID check runs inside this transaction, so lines inserted in earlier
                    // passes of this loop already count as taken.
                    String ID = GenerarID(8, Numero, sqlConexion, sqlTransaccion);
                    // Valor is parsed with the current culture and written with the invariant
                    // culture, and Fecha is written
                    // as yyyy-MM-dd so SQL Server reads the date the same way whatever the
                    // culture.
                    strSql = String.Format(@"insert into Consignaciones2(ID, Numero, Banco, Cuenta, Nit, Valor, Consignado, Fecha)
                                                values('{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')",
                                                    bdAdmitivo, Escapar(ID), Escapar(Numero), Escapar(Convert.ToString(dtDetalleConsignacion.Rows[x]["Banco"])), Escapar(Convert.ToString(dtDetalleConsignacion.Rows[x]["Cuenta"])),
                                                    Escapar(Convert.ToString(dtDetalleConsignacion.Rows[x]["Nit"])), Decimal.Parse(dtDetalleConsignacion.Rows[x]["Valor"].ToString(), NumberStyles.Float | NumberStyles.AllowThousands).ToString(CultureInfo.InvariantCulture), Escapar(Convert.ToString(dtDetalleConsignacion.Rows[x]["Consignado"])),
                                                    Convert.ToDateTime(dtDetalleConsignacion.Rows[x]["Fecha"].ToString()).ToString("yyyy-MM-dd"));
                    sqlAdaptador.SelectCommand.CommandText = strSql;
                    sqlAdaptador.SelectCommand.ExecuteNonQuery();
                }

                // Commits only after every line is written; an exception anywhere above rolls back
                // the header change and the delete together.
                sqlTransaccion.Commit();

                return Numero;
            }
            catch (Exception ex)
            {
                sqlTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on success and failure alike and releases the connection this method
                // opened.
                if (sqlConexion.State == System.Data.ConnectionState.Open) sqlConexion.Close();
                sqlConexion.Dispose();
            }
        }

        /// <summary>
        /// Builds a line ID from Numero, an underscore and the first longitud hex digits of a new
        /// GUID; with longitud 8 that is 0000000042_ followed by eight hex digits. If
        /// ValidaExisteID reports the ID as present, the method calls itself for a fresh one and
        /// repeats until a free ID appears. A longitud above 32 throws, since the N format has 32
        /// digits.
        /// </summary>
        private static string GenerarID(int longitud, string Numero, System.Data.SqlClient.SqlConnection sqlConexion, System.Data.SqlClient.SqlTransaction sqlTransaccion)
        {
            #region Generamos cadena de caracteres aleatorios
            string cadena = Numero + "_" + System.Guid.NewGuid().ToString("N").Substring(0, longitud);
            #endregion
            #region Verificamos que no exista en collection, si existe se vuelve a ejecutar este metodo
            if (ValidaExisteID(cadena, sqlConexion, sqlTransaccion)) cadena = GenerarID(longitud, Numero, sqlConexion, sqlTransaccion);
            #endregion
            #region Devolvemos cadena generada que es correcta
            return cadena;
            #endregion
        }

        /// <summary>
        /// Returns true when Consignaciones2 already holds a row with this ID. It runs on the
        /// caller's connection and transaction, so it sees rows that transaction has inserted but
        /// not yet committed.
        /// </summary>
        private static bool ValidaExisteID(string ID, System.Data.SqlClient.SqlConnection sqlConexion, System.Data.SqlClient.SqlTransaction sqlTransaccion)
        {
            System.Data.SqlClient.SqlDataAdapter sqlAdaptador = new System.Data.SqlClient.SqlDataAdapter();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                System.Data.DataTable dtTabla = new System.Data.DataTable();

                string strSql = String.Format(@"select ID from Consignaciones2 where ID='{1}' ", bdAdmitivo, Escapar(ID));

                sqlAdaptador.SelectCommand = new System.Data.SqlClient.SqlCommand(strSql, sqlConexion, sqlTransaccion);
                // Fill only reads here; the caller's connection and transaction stay open for the
                // statements that follow.
                sqlAdaptador.Fill(dtTabla);

                if (dtTabla.Rows.Count == 0) return false; else return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                sqlAdaptador.Dispose();
            }
        }

        /// <summary>
        /// Imports one deposit from an .xls sheet named Hoja1, read through Jet 4.0 and matched by
        /// the column headers. The first row supplies the number (padded to ten digits, as the
        /// numbers the program gives), Anulado and Observaciones for the header. Every row, the
        /// first included, becomes a line with Consignado false. Returns the number used.
        /// </summary>
        public static string ImportarConsignaciones(string IdBodega, string RutaArchivoExcel)
        {
            // Unlike Guardar, this connection is opened inside the try block, so a failure to open
            // or to begin the transaction is handled by the catch below.
            System.Data.SqlClient.SqlConnection sqlConexion = new System.Data.SqlClient.SqlConnection(
                                                          System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString);
            System.Data.SqlClient.SqlDataAdapter sqlAdaptador = new System.Data.SqlClient.SqlDataAdapter();

            // Stays null until BeginTransaction succeeds, which lets the catch roll back only when
            // a transaction exists.
            System.Data.SqlClient.SqlTransaction sqlTransaccion = null;

            System.Data.OleDb.OleDbConnection ExcelConexion = new System.Data.OleDb.OleDbConnection();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                sqlConexion.Open();
                sqlTransaccion = sqlConexion.BeginTransaction();

                // Jet 4.0 with Excel 8.0 reads the .xls format, and by default the first row of
                // the sheet supplies the column names looked up below.
                ExcelConexion.ConnectionString = String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=Excel 8.0", RutaArchivoExcel);
                ExcelConexion.Open();

                OleDbDataAdapter dataAdapter = new OleDbDataAdapter("select * from [Hoja1$]", ExcelConexion);

                //Se obtienen los registros de la hoja
                DataTable dtArchivoExcel = new DataTable();
                dataAdapter.Fill(dtArchivoExcel);

                // A sheet with no data rows returns an empty string before any write; the finally
                // block then closes both connections.
                if (dtArchivoExcel.Rows.Count == 0) return "";

                // One command bound to the import transaction serves every write that follows.
                sqlAdaptador.SelectCommand = new System.Data.SqlClient.SqlCommand("", sqlConexion, sqlTransaccion);
                string strSql="";

                //Variables almacen consecutivo y consignaciones1
                string Consecutivo="";
                string Anulado="";
                string Observaciones="";

                //Variables almacenan campos consignaciones2
                string ID = "";
                string Banco = "";
                string Cuenta = "";
                string Nit = "";
                decimal fValor = 0;
                DateTime dFecha = DateTime.Now;
                Boolean Consignado = false;

                DataTable dtTablaConsignaciones1 = new DataTable();
                DataTable dtTablaConsignaciones2 = new DataTable();

                dtTablaConsignaciones1 = Seleccionar("**NINGUNO**");
                dtTablaConsignaciones2 = SeleccionarDetalle("**NINGUNO**");

                DataTable dtTabla = new DataTable();

                //Se valida si el consecutero de consignaciones viene en cero, en este caso se trata de una probable importacion de consignaciones
                if (dtArchivoExcel.Rows[0]["Numero"].ToString().Trim() == "")
                {
                    // A blank Numero in the first row takes the next number exactly as Guardar
                    // does, MAX plus one over all headers, padded to ten digits.
                    sqlAdaptador.SelectCommand.CommandText = String.Format(@"select ISNULL(MAX(Numero),0)+1 AS Numero from Consignaciones1", bdAdmitivo);
                    sqlAdaptador.Fill(dtTabla);

                    if (dtTabla.Rows.Count > 0)
                    {
                        if (Consecutivo.Trim() == "")
                        {
                            Consecutivo = dtTabla.Rows[0]["Numero"].ToString().PadLeft(10, '0');
                        }
                    }
                    else
                    {
                        Consecutivo = "1";
                        Consecutivo = Consecutivo.PadLeft(10, '0');
                    }
                }
                else
                    Consecutivo = dtArchivoExcel.Rows[0]["Numero"].ToString().Trim().PadLeft(10, '0');

                // Header fields come only from the first row, so Anulado and Observaciones in
                // later rows are ignored; Anulado is written as the text found in the cell.
                Anulado = dtArchivoExcel.Rows[0]["Anulado"].ToString().Trim();
                Observaciones = dtArchivoExcel.Rows[0]["Observaciones"].ToString().Trim();

                // Writes the header the same way as Guardar, but here the update does not set
                // IdUsuario; only the insert records it.
                strSql = String.Format(@"if not exists(select numero from Consignaciones1 where numero='{1}')
                                            insert into Consignaciones1(Numero, Mes, Anulado, IdBodega, Observaciones, FechaCreacion, IdUsuario)
	                                                values ('{1}','{2}','{3}','{4}','{5}', GETDATE(), '{6}')
                                            else
                                                update Consignaciones1
                                                set Anulado='{3}',
                                                    IdBodega='{4}',
                                                    Observaciones='{5}'
                                                where Mes='{2}'
                                                    AND Numero='{1}'", bdAdmitivo, Escapar(Consecutivo), drarolorLogin.Mes.Substring(0,6), Escapar(Anulado), Escapar(IdBodega), Escapar(Observaciones), drarolorLogin.IdUsuario);
                sqlAdaptador.SelectCommand.CommandText = strSql;
                sqlAdaptador.SelectCommand.ExecuteNonQuery();

                // The lines of the number are replaced by the sheet's rows, so importing the same
                // file twice leaves one copy of its lines rather than two.
                strSql = String.Format(@"delete Consignaciones2 where numero='{1}'", bdAdmitivo, Escapar(Consecutivo));
                sqlAdaptador.SelectCommand.CommandText = strSql;
                sqlAdaptador.SelectCommand.ExecuteNonQuery();

                for (int x = 0; x < dtArchivoExcel.Rows.Count; x++)
                {
                    ID = GenerarID(8, Consecutivo, sqlConexion, sqlTransaccion);

                    Banco = dtArchivoExcel.Rows[x]["Banco"].ToString();
                    Cuenta = dtArchivoExcel.Rows[x]["Cuenta"].ToString();
                    Nit = dtArchivoExcel.Rows[x]["Nit"].ToString();
                    // For example, the text 1,234.50 under a culture whose decimal separator is a
                    // dot parses to 1234.50. An empty or non-numeric cell throws, and the whole
                    // import rolls back.
                    fValor = Decimal.Parse(dtArchivoExcel.Rows[x]["Valor"].ToString(), NumberStyles.Float | NumberStyles.AllowThousands);
                    // Convert.ToDateTime reads the cell text in the current culture; an empty cell
                    // throws and rolls back the import.
                    dFecha = Convert.ToDateTime(dtArchivoExcel.Rows[x]["Fecha"].ToString());

                    // Consignado is false for every imported line and is written as the text
                    // False, so each line starts unpaid.
                    strSql = String.Format(@"insert into Consignaciones2(ID, Numero, Banco, Cuenta, Nit, Valor, Fecha, Consignado)
	                                                values ('{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')",
                                                    bdAdmitivo, Escapar(ID), Escapar(Consecutivo), Escapar(Banco), Escapar(Cuenta), Escapar(Nit), fValor.ToString(CultureInfo.InvariantCulture), dFecha.ToString("yyyy-MM-dd"), Consignado);
                    sqlAdaptador.SelectCommand.CommandText = strSql;
                    sqlAdaptador.SelectCommand.ExecuteNonQuery();
                }

                // Commit happens only after the header and all lines are written, so a failure on
                // any row leaves the database as it was.
                sqlTransaccion.Commit();

                return Consecutivo;
            }
            catch (Exception ex)
            {
                if (sqlTransaccion != null)
                    sqlTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Both the SQL and the Excel connections are released here on every path, the
                // early return for an empty sheet included.
                if (sqlConexion.State == System.Data.ConnectionState.Open) sqlConexion.Close();
                sqlConexion.Dispose();
                sqlAdaptador.Dispose();

                if (ExcelConexion.State == System.Data.ConnectionState.Open) ExcelConexion.Close();
                ExcelConexion.Dispose();
            }
        }

        /// <summary>
        /// Lists the unpaid lines of every header for one IdBodega, oldest Fecha first, with
        /// ValorTotal and Resta, the amount left after the payments in Consignaciones3 with the
        /// same Numero and ID. With Valor 500 and payments of 200 and 100, Resta is 200; with no
        /// payments ISNULL makes Resta 500. The inner join leaves out lines whose Nit has no row in
        /// Proveedores, and no month filter applies.
        /// </summary>
        public static System.Data.DataTable ConsignacionesPendientes(string IdBodega)
        {
            AccesoDatos.clsAccesoDatos cAccesoDatos = new AccesoDatos.clsAccesoDatos();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtTabla = new DataTable();
                dtTabla = cAccesoDatos.EjecutarQry(String.Format(@"select c2.ID, c2.Numero, c2.Nit, p.RazonSocial, c2.Banco, c2.Fecha, c2.Cuenta, c2.Valor AS ValorTotal, c2.Valor -
	                                                                ISNULL((select SUM(c3.Valor)
			                                                                from Consignaciones3 c3
			                                                                where c3.Numero=c2.Numero
			                                                                  AND c3.ID=c2.ID),0) AS Resta
                                                                from Consignaciones1 c1
	                                                                INNER JOIN Consignaciones2 c2 ON c1.Numero=c2.Numero
	                                                                INNER JOIN Proveedores p ON c2.Nit=p.Nit
                                                                where c1.IdBodega='{1}'
	                                                                AND c2.Consignado='0'
                                                                order by c2.Fecha asc", bdAdmitivo, Escapar(IdBodega)));
                return dtTabla;
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAccesoDatos = null;
            }
        }

        /// <summary>
        /// Records one payment against a line and then updates that line's Consignado flag, both in
        /// one transaction. It returns true on success; on failure it rolls back and throws.
        /// fechaCierre is stored in FechaCreacion as the text passed.
        /// </summary>
        public static Boolean AbonoAConsignacion(string IdBodega, string ID, string Numero, string Consignacion, string Consecutivo, Single Valor, string fechaCierre)
        {
            System.Data.SqlClient.SqlConnection sqlConexion = new System.Data.SqlClient.SqlConnection();

            sqlConexion.ConnectionString=System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            sqlConexion.Open();

            System.Data.SqlClient.SqlTransaction sqlTransaccion;
            sqlTransaccion = sqlConexion.BeginTransaction();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                System.Data.SqlClient.SqlDataAdapter sqlAdaptador = new System.Data.SqlClient.SqlDataAdapter();
                sqlAdaptador.SelectCommand = new System.Data.SqlClient.SqlCommand();
                sqlAdaptador.SelectCommand.Connection = sqlConexion;
                sqlAdaptador.SelectCommand.Transaction = sqlTransaccion;
                
                // Valor is turned into its round-trip string before it becomes a decimal, so the
                // digits written are the shortest that identify the float; 0.1f is written as 0.1.
                sqlAdaptador.SelectCommand.CommandText = String.Format(@"insert into Consignaciones3(ID,Numero,Consignacion,Consecutivo,Valor,FechaCreacion)
                                                                    values('{1}', '{2}', '{3}', '{4}', '{5}', '{6}')",
                                                                        bdAdmitivo, Escapar(ID), Escapar(Numero), Escapar(Consignacion), Escapar(Consecutivo), Decimal.Parse(Valor.ToString("R", CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture), Escapar(fechaCierre));
                sqlAdaptador.SelectCommand.ExecuteNonQuery();

                // The balance is recomputed after the insert, so it already includes this payment.
                // With Valor 500, an earlier payment of 300 and this one of 200, the result is 0
                // and the line is set to Consignado 1; a positive balance sets it to 0.
                sqlAdaptador.SelectCommand.CommandText = String.Format(@"if((select c2.Valor -
		                                                                        ISNULL((select SUM(c3.Valor)
				                                                                        from Consignaciones3 c3
				                                                                        where c3.Numero=c2.Numero
				                                                                          AND c3.ID=c2.ID),0) AS Resta
	                                                                        from Consignaciones1 c1
		                                                                        INNER JOIN Consignaciones2 c2 ON c1.Numero=c2.Numero
	                                                                        where c1.IdBodega='{1}'
                                                                                AND c1.Numero='{2}'
		                                                                        AND c2.Consignado='0'
                                                                                AND c2.Nit!='1'
		                                                                        AND c2.ID='{3}')<=0)
	
	                                                                    update Consignaciones2 set Consignado='1' where Numero='{2}' AND ID='{3}'
                                                                    else
	                                                                    update Consignaciones2 set Consignado='0' where Numero='{2}' AND ID='{3}'",
                                                                        bdAdmitivo, Escapar(IdBodega), Escapar(Numero), Escapar(ID));
                sqlAdaptador.SelectCommand.ExecuteNonQuery();

                // The payment and the flag change become visible together; any exception before
                // this point undoes both.
                sqlTransaccion.Commit();

                return true;
            }
            catch (Exception ex)
            {
                sqlTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == System.Data.ConnectionState.Open) sqlConexion.Close();
                sqlConexion.Dispose();
            }
        }
    }
}
