/*
 * Manages contracts stored as a header row in Contratos1 and detail lines in Contratos2, both
 * keyed by Numero. Most read methods open their own clsAccesoDatos, run one parameterised query
 * and return a DataTable; SeleccionarFiltro instead takes a condition written by the caller. The
 * first, last, next and previous methods step through headers ordered by Numero. Guardar writes a
 * header and replaces all its detail lines inside one transaction, calling GenerarID for each
 * line, which calls ValidaExisteID to avoid an ID already present in Contratos2.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.Utils;

using System.Windows.Forms;


using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static members and no fields, so calls can come in any order.
    /// </summary>
    class clsContratos
    {

        /// <summary>
        /// True when Contratos1 holds a header whose Numero equals Codigo, false when it does not;
        /// detail lines in Contratos2 play no part in the check.
        /// </summary>
        public static bool ExisteContrato(string Codigo)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtRegistros = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtRegistros = oAccesoDatos.EjecutarQry(String.Format(@"select Numero 
                                                            from Contratos1
                                                            where Numero=@numero ", bdAdmitivo),
                                                            new SqlParameter("numero", Codigo));
                if (dtRegistros.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtRegistros.Dispose();
            }
        }

        /// <summary>
        /// Every header with all its columns; detail lines are loaded separately through
        /// SeleccionarDetalle.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select *
                                                             from Contratos1", bdAdmitivo));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns every contract header whose idcliente equals the given nit, inactive ones
        /// included; an empty table means the client has no contracts.
        /// </summary>
        public static DataTable SeleccionarXNit(string paranit)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select *
                                                             from Contratos1
                                                             where idcliente=@idcliente"),
                                                                new SqlParameter("idcliente", paranit));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Active headers as Numero and descripcion, plus one extra row with both columns empty, so
        /// the table always has at least one row even when no contract is active. UNION also drops
        /// duplicate pairs, and without ORDER BY the query sets no row order.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select Numero, descripcion 
                                                             from Contratos1 where Estado=1
                                                              union
                                                            select '', '' ", bdAdmitivo));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Detail lines of one contract from Contratos2; an unknown Numero gives an empty table,
        /// not an error.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select * from Contratos2 where numero=@numero", bdAdmitivo),
                                                            new SqlParameter("numero", Numero));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// One header by Numero with all columns; the table is empty when no header matches.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select *
                                                            from Contratos1
                                                            where Numero=@numero", bdAdmitivo),
                                                            new SqlParameter("numero", Codigo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Header with the lowest Numero, or an empty table when Contratos1 has no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select top 1 * from Contratos1 order by Numero"
                                                        , bdAdmitivo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Header with the highest Numero; descending order makes TOP 1 take the last one.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select top 1 * from Contratos1 order by Numero desc"
                                                        , bdAdmitivo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Next header after Codigo: the smallest Numero strictly greater than it. With numbers
        /// C01, C02 and C10 and Codigo C02, the C10 header is returned; from the last number the
        /// table comes back empty.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select top 1 * from Contratos1 where Numero >@numero order by Numero", bdAdmitivo),
                                                            new SqlParameter("numero", Codigo));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Previous header before Codigo: descending order over Numero values strictly less than it
        /// returns the nearest lower one, and from the first number the table is empty.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select top 1 * from Contratos1 where Numero<@numero order by Numero desc"
                                                        , bdAdmitivo), new SqlParameter("numero", Codigo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Uses a condition built by the caller as the WHERE clause and caps the result at 500
        /// headers with TOP 500. The filter text fills the {1} slot verbatim, so it must be a
        /// complete SQL condition such as Estado=1.
        /// </summary>
        public static DataTable SeleccionarFiltro(string Filtro)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // A blank or whitespace-only filter returns null, not an empty table, so callers
                // must check for null; a null Filtro throws inside the try and is rethrown as a
                // plain Exception.
                if (Filtro.Trim() == "")
                    return null;

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select TOP 500 *
                                                             from Contratos1
                                                             where {1}", bdAdmitivo, Filtro));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }

        }

        /// <summary>
        /// Saves a contract header and replaces its detail lines in one transaction, returning
        /// Numero on success. dtDetalle must provide Descripcion and Valor columns; an empty table
        /// leaves the contract with no detail lines, and any failure, including a null dtDetalle,
        /// rolls everything back and rethrows.
        /// </summary>
        public static string Guardar(string Numero, string Descripcion, bool Estado, DateTime Fecha, string Nit, string Observaciones,double Presupuesto,double TotalPresupuesto,DataTable dtDetalle)
        {
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction Transaccion = null;
            SqlDataAdapter ComandoBase = new SqlDataAdapter();

            try
            {
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();

                Transaccion = Conexion.BeginTransaction();

                ComandoBase.SelectCommand = new SqlCommand();
                ComandoBase.SelectCommand.Connection = Conexion;
                ComandoBase.SelectCommand.Transaction = Transaccion;


                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                string Qry = "";

                // IF EXISTS picks the branch: an existing Numero has all its header fields
                // overwritten, while a new one gets a fresh row with the same values.
                Qry = String.Format(@"if exists(select Numero from Contratos1 where Numero=@numero) 
                                                update Contratos1
	                                                set Descripcion=@descripcion,
                                                        IdCliente=@idcliente,
                                                        Fecha=@fecha,
                                                        Observaciones=@observaciones,
                                                        Presupuesto=@presupuesto,
                                                        Estado=@estado,
                                                        TotalPresupuesto=@totalpresupuesto
	                                            where Numero=@numero
                                                else
	                                            insert into Contratos1(Numero, Descripcion, IdCliente, Fecha, Observaciones, Presupuesto, Estado, TotalPresupuesto)
	                                            values (@numero, @descripcion, @idcliente, @fecha, @observaciones, @presupuesto, @estado, @totalpresupuesto)", bdAdmitivo);

                ComandoBase.SelectCommand.CommandText = Qry;

                ComandoBase.SelectCommand.Parameters.AddWithValue("numero", Numero);
                ComandoBase.SelectCommand.Parameters.AddWithValue("descripcion", Descripcion);
                ComandoBase.SelectCommand.Parameters.AddWithValue("idcliente", Nit);
                ComandoBase.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                ComandoBase.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                ComandoBase.SelectCommand.Parameters.AddWithValue("presupuesto", Presupuesto);
                ComandoBase.SelectCommand.Parameters.AddWithValue("estado", Estado);
                ComandoBase.SelectCommand.Parameters.AddWithValue("totalpresupuesto", TotalPresupuesto);

                ComandoBase.SelectCommand.ExecuteNonQuery();
                ComandoBase.SelectCommand.Parameters.Clear();


                // Deleting every existing line before reinserting makes the stored detail match
                // dtDetalle exactly: lines absent from the table disappear, and kept lines are
                // rewritten rather than duplicated.
                Qry = String.Format(@"delete Contratos2 where numero=@numero", bdAdmitivo);
                ComandoBase.SelectCommand.CommandText = Qry;
                ComandoBase.SelectCommand.Parameters.AddWithValue("numero", Numero);
                ComandoBase.SelectCommand.ExecuteNonQuery();
                ComandoBase.SelectCommand.Parameters.Clear();

                // One insert per detail row, all under the same transaction, so if any insert
                // fails the header change and the delete are undone too.
                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    // Numero + i concatenates text, so Numero C01 at row 2 gives the prefix C012,
                    // and GenerarID appends an underscore and 8 hex digits, for an ID such as
                    // C012_3f9a0c1b. The prefix alone can repeat (C01 at row 12 and C011 at row 2
                    // both give C0112), so uniqueness rests on the random suffix and the existence
                    // check.
                    string id = GenerarID(Numero + i, 8);
                    Qry = String.Format(@"insert into Contratos2(ID, Numero, Descripcion, Valor)
                                                values(@ID, @numero, @descripcion, @valor)", bdAdmitivo);

                    ComandoBase.SelectCommand.Parameters.AddWithValue("ID", id);
                    ComandoBase.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // Descripcion is sent as text through ToString, while Valor is passed as the
                    // raw cell object and left to SqlClient to convert.
                    ComandoBase.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalle.Rows[i]["Descripcion"].ToString());
                    ComandoBase.SelectCommand.Parameters.AddWithValue("valor", dtDetalle.Rows[i]["Valor"]);
                    ComandoBase.SelectCommand.CommandText = Qry;
                    ComandoBase.SelectCommand.ExecuteNonQuery();
                    ComandoBase.SelectCommand.Parameters.Clear();
                }


                // Committed only after the header, the delete and every line insert have
                // succeeded.
                Transaccion.Commit();

                return Numero;
            }
            catch (Exception Ex)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();

                Conexion.Dispose();
                ComandoBase.Dispose();
                if (Transaccion != null)
                    Transaccion.Dispose();
            }
        }


        /// <summary>
        /// Builds Numero, an underscore and the first longitud characters of a new GUID's 32-digit
        /// hex form, then calls itself with a fresh GUID whenever ValidaExisteID finds that ID
        /// already in Contratos2. longitud must lie between 0 and 32, or Substring throws.
        /// </summary>
        private static string GenerarID(string Numero, int longitud)
        {
            String pin = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);

            if (ValidaExisteID(pin))
                pin = GenerarID(Numero, longitud);

            return pin;
        }

        /// <summary>
        /// Returns true when Contratos2 already has a row with this ID. The lookup runs through its
        /// own clsAccesoDatos, not through the connection of the transaction that Guardar has open.
        /// </summary>
        private static bool ValidaExisteID(string ID)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtRegistros = new DataTable();
                dtRegistros = oAccesoDatos.EjecutarQry(String.Format(@"select ID from Contratos2 where ID=@id ", bdAdmitivo),
                                                            new SqlParameter("id", ID));
                if (dtRegistros.Rows.Count == 0)
                    return false;

                return true;


            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                // Only the access object is released here, because dtRegistros is declared inside
                // the try block.
                oAccesoDatos.Dispose();
            }

        }

    }
}
