/*
 * Reads and writes the Conectores table through clsAccesoDatos, one query per call, in the same
 * pattern as the bono operations but without generated codes. Lookups by idconector, a full list,
 * an active list and first, last, next and previous navigation in idconector order all return
 * DataTables, and an empty table means no match. Guardar inserts a connector, or updates its name
 * and estado when the id already exists.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsConectores
    {
        /// <summary>
        /// Returns true when some row has this idconector. Only the key column is fetched, because
        /// the row count alone decides the answer.
        /// </summary>
        public static Boolean ExisteConector(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();
            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"select idconector 
                                                             from conectores
                                                             where idconector=@idconector "),
                            new SqlParameter("idconector", Codigo));

                if (infoConector.Rows.Count > 0)
                    return true;

                return false;

            }
            catch (Exception Err)
            {
                // As everywhere in this class, errors come back as a plain Exception that carries
                // the original message and inner exception, not the original exception type.
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Returns all columns of every connector. The query has no ORDER BY, so the order is not
        /// guaranteed.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"select *
                                                             from Conectores"));
                return infoConector;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Returns only idconector and conector for rows with estado=1, sorted by the conector name
        /// rather than by id, unlike the navigation methods.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"select idconector, conector
                                                             from Conectores where estado=1 order by conector "));
                return infoConector;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion.Dispose();
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Returns the row with this idconector, with all columns; an empty table means the id does
        /// not exist.
        /// </summary>
        public static DataTable Seleccionar(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"select *
                                                            from Conectores
                                                            where idconector=@idconector"),
                            new SqlParameter("idconector", Codigo));

                return infoConector;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Ordered by idconector, which is a string, so the first row is the lowest id in text order.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Conectores order by idconector"));

                return infoConector;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Descending idconector order makes TOP 1 the last id; the table is empty when there are
        /// no connectors.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1  * from Conectores order by idconector desc"));

                return infoConector;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Returns the next id in text order after Codigo; an empty table means Codigo is the
        /// last.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Conectores where idconector > @idconector order by idconector"),
                            new SqlParameter("idconector", Codigo));

                return infoConector;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Mirrors SeleccionarSiguienteRegistro: it returns the greatest id below Codigo, or an
        /// empty table when Codigo is the first.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoConector = new DataTable();
            try
            {
                infoConector = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Conectores where idconector<@idconector order by idconector desc"),
                            new SqlParameter("idconector", Codigo));

                return infoConector;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoConector.Dispose();
            }
        }

        /// <summary>
        /// Inserts or updates a connector in one batch. The UPDATE sets conector and estado when
        /// idconector exists, and the INSERT runs only when it does not, so a call never adds a
        /// second row for an existing id. The id is used as given, with no code generation for an
        /// empty id. The method returns true or throws.
        /// </summary>
        public static Boolean Guardar(String pidconector,
                                        String pconector,
                                        Boolean pestado
            )
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            try
            {

                string Qry = "";
                Qry = string.Format(@"  update Conectores
	                                            set conector=@conector,
                                                    estado=@estado
	                                        where idconector=@idconector;
                                            
	                                        insert into Conectores(idconector, conector, estado)
	                                        select @idconector, @conector, @estado
                                            where not exists (select idconector from Conectores where idconector=@idconector); ");

                ObjetoConexion.EjecutarQry(Qry,
                        new SqlParameter("idconector", pidconector),
                        new SqlParameter("conector", pconector),
                        new SqlParameter("estado", pestado)
                    );

                return true;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
            }
        }


    }
}
