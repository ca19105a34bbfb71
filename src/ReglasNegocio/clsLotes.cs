/*
 * Reads and writes rows of the Lotes table, where a lot is keyed by its lote code together with an
 * idreferencia. Most methods create a clsAccesoDatos, pass a parameterized query to EjecutarQry
 * and dispose it in finally. The two overloads that take a SqlDataAdapter instead run on the
 * caller's adapter and connection, replacing the text of its SelectCommand. The four navigation
 * methods order the lots of one idreferencia by lote, so a caller can step to the first, last,
 * next and previous lot. Guardar upserts a lot with one update-then-insert batch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsLotes
    {
        //*************************************************************
        //  Metodo para verificar si el codigo del lote ya existe 
        //*************************************************************
        public static bool ExisteLote(string plote, string pidreferencia)
        {

            // Returns true when at least one Lotes row has this lote code under this idreferencia.
            // ISNULL(lote,'') lets an empty plote match rows whose lote is NULL as well as rows
            // holding ''. For example, plote "" with reference "R1" finds a row stored as (NULL,
            // "R1").
            DataTable dtDatos = new DataTable();
            clsAccesoDatos objRegla = new clsAccesoDatos();

            try
            {


                dtDatos = objRegla.EjecutarQry(String.Format(@"select lote 
                                                            from Lotes
                                                            where ISNULL(lote,'')=@lote  and idreferencia=@idreferencia   "),
                                                            new SqlParameter("lote", plote),
                                                            new SqlParameter("idreferencia", pidreferencia));

                if (dtDatos.Rows.Count > 0)
                {
                    return true;
                }

                return false;

            }
            catch (Exception err)
            {
                // The new exception holds err.InnerException rather than err itself, so err's type
                // and stack trace do not reach the caller; only the message and the inner
                // exception do.
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {

                objRegla.Dispose();
                dtDatos.Dispose();
            }

        }

        public static bool ExisteLote(string Codigo, SqlDataAdapter sqlAdapt)
        {
            // Checks for the code under any idreferencia, not just one, and runs on the caller's
            // adapter so the query uses the caller's connection. A null Codigo is sent as "",
            // which here matches only rows whose lote is literally '' because this query has no
            // ISNULL.
            DataTable dtDatos = new DataTable();
            clsAccesoDatos objRegla = new clsAccesoDatos();

            try
            {
                string sql = String.Format(@"SELECT TOP 1 lote 
                                                            from  Lotes
                                                            where lote=@lote");
                sqlAdapt.SelectCommand.CommandText = sql;
                // Clearing before adding and again after Fill leaves the caller's shared command
                // with no parameters from this query, so the next query on the same adapter starts
                // from an empty collection.
                sqlAdapt.SelectCommand.Parameters.Clear();
                sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", Codigo ?? "");
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.Fill(dtDatos);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dtDatos.Rows.Count > 0)
                {
                    return true;
                }

                return false;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {

                objRegla.Dispose();
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar registros
        //************************************************************* 
        public static DataTable Seleccionar()
        {
            // Returns every column of every lot across all references; an empty table means the
            // Lotes table has no rows.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select *
                                                             from  Lotes"));
                return dtDatos;

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar registros
        //************************************************************* 
        public static DataTable SeleccionarLotesProducto(string idreferencia)
        {
            // Returns all lots of one reference with every column, in no fixed order because the
            // query has no ORDER BY.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select *
                                                             from  Lotes where idreferencia=@idreferencia  "),                                                            
                                                            new SqlParameter("idreferencia", idreferencia));
                return dtDatos;

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        public static DataTable SeleccionarActivos()
        {
            // Returns only the lote column of rows whose Estado is 1. Guardar stores Estado from a
            // bool, so lots saved with paraEstado true are the ones that qualify.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select lote
                                                             from  Lotes where Estado=1"));
                return dtDatos;

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        public static DataTable SeleccionarCombobox(string pidreferencia)
        {
            // Returns lote and fechavencimiento for the active lots (Estado=1) of one reference,
            // unordered.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select  lote, fechavencimiento
                                                             from  Lotes where idreferencia=@idreferencia  and Estado=1"),
                                                             new SqlParameter("idreferencia", pidreferencia));
                return dtDatos;

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar registros
        //*************************************************************
        public static DataTable Seleccionar(string Codigo, string pidreferencia)
        {
            // Returns the full row or rows for one code within one reference. It uses the same
            // ISNULL match as ExisteLote, so Codigo "" also returns lots whose code is NULL.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select *
                                                            from Lotes
                                                            where ISNULL(lote,'')=@lote  and idreferencia=@idreferencia "),
                                                            new SqlParameter("lote", Codigo),
                                                            new SqlParameter("idreferencia", pidreferencia));
                return dtDatos;

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        public static string SeleccionarFechaVencimiento(string Codigo)
        {
            // Looks up by code alone. If the same code exists under several references, the first
            // returned row is used, and with no ORDER BY which row that is is not fixed. A missing
            // lot yields "", and a NULL date also yields "" because DBNull.ToString() is empty.
            // Otherwise the text is the value's ToString, whose format depends on the value's type
            // and, for dates, on the current culture.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select fechavencimiento
                                                            from  Lotes
                                                            where ISNULL(lote,'')=@lote "),
                                                            new SqlParameter("lote", Codigo));
                if (dtDatos.Rows.Count > 0)
                    return dtDatos.Rows[0]["fechavencimiento"].ToString();

                return "";

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        public static string SeleccionarFechaVencimiento(string Codigo, SqlDataAdapter parasqlAdapt)
        {
            // Runs the same lookup on the caller's adapter and connection. Unlike the other
            // overload, the code is compared without ISNULL, so a NULL lote never matches. The
            // adapter is not disposed here because the caller owns it.
            DataTable dtDatos = new DataTable();
            try
            {
                string sql = String.Format(@"select fechavencimiento
                                                            from  Lotes
                                                            where lote=@codigolote ");
                parasqlAdapt.SelectCommand.CommandText = sql;
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("codigolote", Codigo);
                parasqlAdapt.Fill(dtDatos);

                if (dtDatos.Rows.Count > 0)
                    return dtDatos.Rows[0]["fechavencimiento"].ToString();

                return "";

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar Primer Registro
        //*************************************************************
        public static DataTable SeleccionarPrimerRegistro(string idreferencia)
        {
            // Returns the first lot of a reference in ascending lote order, at most one row.
            // Ordering is by string comparison under the column's collation, so for example "10"
            // sorts before "9".
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"SELECT TOP 1   * from  Lotes  where idreferencia=@idreferencia  order by lote asc"),
                                                            new SqlParameter("idreferencia", idreferencia));
                return dtDatos;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar Ultimo Registro
        //*************************************************************
        public static DataTable SeleccionarUltimoRegistro(string idreferencia)
        {
            // Returns the last lot of a reference: the same ordering as SeleccionarPrimerRegistro
            // reversed, still at most one row.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"SELECT TOP 1  * from Lotes where idreferencia=@idreferencia order by lote desc"),
                                                            new SqlParameter("idreferencia", idreferencia));
                return dtDatos;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar Siguiente Registro
        //*************************************************************
        public static DataTable SeleccionarSiguienteRegistro(string Codigo, string idreferencia)
        {
            // Returns the next lot after Codigo in the same ascending order. With lots "A1", "A2"
            // and "B1", Codigo "A2" returns "B1" and Codigo "B1" returns an empty table, which
            // marks the end. A null Codigo becomes "", so any non-empty code is greater and the
            // first lot comes back. Rows with a NULL lote never satisfy the comparison and are
            // skipped.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"SELECT TOP 1  * from  Lotes where   idreferencia=@idreferencia  and  lote > @lote  order by lote asc"),
                                                            new SqlParameter("idreferencia", idreferencia),
                                                            new SqlParameter("lote", Codigo ?? ""));
                return dtDatos;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }


        }

        //*************************************************************
        //  Seleccionar Anterior Registro
        //*************************************************************
        public static DataTable SeleccionarAnteriorRegistro(string Codigo, string idreferencia)
        {
            // Returns the largest code below Codigo. With the same "A1", "A2" and "B1", Codigo
            // "A2" gives "A1" and Codigo "A1" gives an empty table. A null Codigo becomes "" and
            // yields an empty table, since no code sorts below ''.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"SELECT TOP 1  * from  Lotes where    idreferencia=@idreferencia  and Lote < @lote  order by lote desc"),
                                                            new SqlParameter("idreferencia", idreferencia),
                                                            new SqlParameter("lote", Codigo ?? ""));
                return dtDatos;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }


        }


        //*************************************************************
        //  Guardar Registros
        //*************************************************************
        public static bool Guardar(string paraCodigo, string pidreferencia, DateTime paraFecha,
                                   DateTime paraFechaVencimiento, bool paraEstado)
        {
            // Upserts a lot keyed by lote and idreferencia in one batch. The update runs first. If
            // it matched a row, the NOT EXISTS in the insert is false and nothing is inserted; if
            // it matched none, the insert adds the row. Setting idreferencia to the same value it
            // was filtered by leaves it unchanged, so this method cannot move a lot to another
            // reference.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            try
            {
                string strSQL = "";



                strSQL = String.Format(@" update Lotes
	                                    set Fecha=@fecha,
                                            FechaVencimiento=@fechavencimiento,
                                            idreferencia=@idreferencia,
                                            Estado=@estado
	                                where ISNULL(lote,'')=@lote   and idreferencia=@idreferencia  ;
                                    
	                                insert into Lotes(Lote, idreferencia, Fecha, FechaVencimiento, Estado)
	                                select @lote, @idreferencia,  @fecha, @fechavencimiento, @estado 
                                    where NOT EXISTS(select lote from Lotes where ISNULL(lote,'')=@lote   and idreferencia=@idreferencia  );");

                objReglas.EjecutarQry(strSQL,
                                     new SqlParameter("lote", paraCodigo),
                                     new SqlParameter("idreferencia", pidreferencia),
                                     new SqlParameter("fecha", paraFecha),
                                     new SqlParameter("fechavencimiento", paraFechaVencimiento),
                                     new SqlParameter("estado", paraEstado));
                // Returns true whenever the batch completes, whether it updated or inserted;
                // failures surface only as exceptions.
                return true;


            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
            }
        }
    }
}
