/*
 * Reads and saves subcategory records in the subcategorias table, each keyed by idsubcategoria and
 * tied to an idgrupo and idsubgrupo. Lookup methods check whether a code exists, fetch one record
 * or the records of a group and subgroup, and step through codes in sorted order. The next and
 * previous lookups pick the nearest code above or below the given one. Guardar writes a record as
 * an upsert, updating it when the code exists and inserting it otherwise. All queries go through
 * clsAccesoDatos.EjecutarQry with named parameters, and failures are rethrown as a new Exception
 * keeping the original message.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.SqlClient;

using SELRAZO.AccesoDatos;


using SELRAZO.ReglasNegocio;

namespace SELRAZO.ReglasNegocio
{
    class clsSubCategoria
    {
        public static bool Existe(string Codigo)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = string.Format(@"select idsubcategoria 
                                                             from subcategorias
                                                             where idsubcategoria=@idsubcategoria ");
                // A null code is sent as an empty string so the parameter always carries a value.
                // The method then reports whether any row has that exact code.
                dttablaconsulta = objClase.EjecutarQry(strqry,
                    new SqlParameter("idsubcategoria", Codigo ?? ""));

                if (dttablaconsulta.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
                dttablaconsulta.Dispose();
            }
        }

        /// <summary>
        /// Returns the subcategories of one group and subgroup plus one extra row of four empty
        /// strings, so the result has at least one row even when nothing matches.
        /// </summary>
        public static DataTable SeleccionarIdGrupoSubgrupo(string paraIdgrupo, string paraIdSubgrupo)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();

            try
            {
                // UNION, unlike UNION ALL, drops duplicate rows. With no ORDER BY, the position of
                // the blank row in the result is not fixed by the query.
                string strqry = string.Format(@"select idsubcategoria, categoria,  idgrupo,  idsubgrupo 
                                                             from subcategorias where IdGrupo=@idgrupo and idsubgrupo=@idsubgrupo
                                                            union 
                                                            select '', '', '', '' ");

                dttablaconsulta = objClase.EjecutarQry(strqry,
                                                        new SqlParameter("idgrupo", paraIdgrupo),
                                                        new SqlParameter("idsubgrupo", paraIdSubgrupo)
                                                       );

                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase = null;
                dttablaconsulta.Dispose();
            }

        }

        /// <summary>
        /// Unfiltered read of every column of every subcategory.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = string.Format(@"select *
                                                             from subcategorias");

                dttablaconsulta = objClase.EjecutarQry(strqry);
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
            }
        }

        /// <summary>
        /// Returns only rows with exactly this code, with estado included; null is sent as an empty
        /// string.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = string.Format(@"select idsubcategoria, categoria,   idgrupo,  idsubgrupo, estado
                                                             from subcategorias
                                                             where idsubcategoria=@idsubcategoria ");

                dttablaconsulta = objClase.EjecutarQry(strqry,
                    new SqlParameter("idsubcategoria", Codigo ?? ""));
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
                dttablaconsulta.Dispose();
            }
        }

        /// <summary>
        /// Filters on equality between idsubcategoria and the argument, so it returns the row with
        /// that code rather than the first row of the table. The ORDER BY only chooses among rows
        /// that share the code.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro(string paraidsubgrupo)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = String.Format(@"SELECT TOP 1  * from subcategorias where idsubcategoria=@idsubcategoria order by idsubcategoria, idsubgrupo");

                dttablaconsulta = objClase.EjecutarQry(strqry,
                      new SqlParameter("idsubcategoria", paraidsubgrupo));
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
                dttablaconsulta.Dispose();
            }

        }
        
        /// <summary>
        /// Same equality filter as SeleccionarPrimerRegistro with the ordering reversed, so the
        /// result differs only when several rows share the code.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro(string paraidsubcategoria)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = String.Format(@"SELECT TOP 1  * from subcategorias where idsubcategoria=@idsubcategoria  order by idsubcategoria desc, idsubgrupo desc");

                dttablaconsulta = objClase.EjecutarQry(strqry,
                    new SqlParameter("idsubcategoria", paraidsubcategoria));

                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
                dttablaconsulta.Dispose();
            }

        }

        /// <summary>
        /// Ordered by idsubcategoria, so TOP 1 returns the nearest greater code, the next one.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {

            // A null code is sent as an empty string, so the search starts from the bottom of the
            // ordering. Example: with codes 01, 02 and 05, a code of 03 returns 05. A code of 05
            // returns an empty table, since nothing comes after 05.
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = String.Format(@"SELECT TOP 1  * from subcategorias where idsubcategoria > @idsubcategoria order by idsubcategoria");


                dttablaconsulta = objClase.EjecutarQry(strqry,
                    new SqlParameter("idsubcategoria", Codigo ?? ""));
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
                dttablaconsulta.Dispose();
            }
        }

        /// <summary>
        /// Mirror of SeleccionarSiguienteRegistro that takes the greatest code strictly below the
        /// given one. With codes 01, 02 and 05, a code of 05 returns 02 and a code of 01 returns an
        /// empty table. The later sort keys only break ties between rows sharing a code.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {

            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = String.Format(@"SELECT TOP 1  * from subcategorias 
                                                            where idsubcategoria < @idsubcategoria  
                                                            order by idsubcategoria desc, idgrupo, idsubgrupo desc");

                dttablaconsulta = objClase.EjecutarQry(strqry,
                    new SqlParameter("idsubcategoria", Codigo ?? ""));
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
                dttablaconsulta.Dispose();
            }

        }

        /// <summary>
        /// Upsert of one subcategory by idsubcategoria. For an existing code, the UPDATE rewrites
        /// its row and NOT EXISTS blocks the INSERT. For a new code, the UPDATE matches nothing and
        /// the INSERT adds the row.
        /// </summary>
        public static void Guardar(string idsubcategoria,
                                    string  paracategoria,
                                    string paraidgrupo,                                    
                                    string paraidsubgrupo,                                   
                                    bool paraestado)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();

            try
            {
                string strqry = "";
                // Both statements go in one batch with shared parameters. The INSERT lists its
                // columns in a different order from the UPDATE, which does not matter because
                // values bind by name.
                strqry = string.Format(@"update subcategorias
	                                    set categoria=@categoria,
                                            estado=@estado,
                                            idgrupo=@idgrupo,
                                            idsubgrupo=@idsubgrupo

	                                where idsubcategoria=@idsubcategoria ;
                                 
	                                insert into subcategorias(idsubcategoria, categoria, idsubgrupo, Estado, idgrupo)
	                                select @idsubcategoria, @categoria, @idsubgrupo, @estado, @idgrupo
                                    where NOT EXISTS(select idsubcategoria from subcategorias where idsubcategoria=@idsubcategoria);");

                // paraestado is passed as a bool, which SqlParameter infers as a bit value for the
                // estado column.
                objClase.EjecutarQry(strqry,
                    new SqlParameter("idsubcategoria", idsubcategoria),
                    new SqlParameter("categoria", paracategoria),
                    new SqlParameter("idsubgrupo", paraidsubgrupo),
                    new SqlParameter("estado", paraestado),
                    new SqlParameter("idgrupo", paraidgrupo)
                    );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                objClase.Dispose();
            }


        }
    }
}
