/*
 * Static read and write routines for tax definitions. Impuestos1 holds one master row per tax code
 * with a description, a status and flag columns. Impuestos2 holds that code's detail rows, each
 * with a type, percentage, base and four accounting columns. Reads create a fresh clsAccesoDatos,
 * run one query through EjecutarQry, return the DataTable and release the wrapper in finally. The
 * three writers instead open their own SqlConnection from the "globalConexion" connection string
 * and do all their statements in one transaction. Guardar picks or keeps a code, upserts the
 * master row and then replaces that code's detail rows. GuardarImpuestosProveedor and
 * GuardarImpuestosClientes each replace a whole per-company withholding table.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.AccesoDatos;
using System.Security.Cryptography.X509Certificates;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// The class has no fields and every member is static. Each call opens and releases its own
    /// resources, so callers can invoke the methods in any order and from separate call sites
    /// without sharing state.
    /// </summary>
    public class clsImpuestos
    {
        /// <summary>
        /// Reports whether Impuestos1 has a master row with exactly this code. It only counts rows,
        /// so it returns true whether one row or several rows share the code.
        /// </summary>
        public static bool ExisteImpuesto(string Codigo)
        {
            // A new data-access wrapper is built per call and disposed in finally. Nothing opened
            // here outlives the method.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            // Created before the try so that finally never dereferences null, even when
            // EjecutarQry throws before the assignment completes.
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                // The code is bound as a parameter rather than formatted into the text. SqlClient
                // matches the name "codigo" to @codigo in the statement. string.Format has no
                // arguments here and returns the literal unchanged.
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"select Codigo 
                                                            from Impuestos1
                                                            where Codigo=@codigo  "), new SqlParameter("codigo", Codigo));
                // Any positive row count means the code exists. An empty result set returns false.
                if (dtImpuestos1.Rows.Count > 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                // Every method in this class rethrows this way. The new plain Exception keeps the
                // original message and the original's own InnerException, but not the caught
                // exception object. Callers therefore see only the base Exception type and must
                // read Message or InnerException for details.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // finally runs after the return value has been captured and also on the exception
                // path, so the wrapper is released either way.
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }

        }
        /// <summary>
        /// Returns every column of every Impuestos2 detail row whose Codigo equals the argument.
        /// The parameter is named Numero but it is compared against Codigo.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                // There is no ORDER BY, so detail rows come back in whatever order the server
                // produces.
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select * from  Impuestos2 where Codigo=@codigo "), new SqlParameter("codigo", Numero));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }

        }
        /// <summary>
        /// Returns the base of a tax code as a decimal, read from its Impuestos2 detail rows.
        /// </summary>
        public static decimal SeleccionarBase(string paracodigoimpuestos)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                // ISNULL turns a NULL base into 0, so the parse below always receives a numeric
                // string for an existing row.
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select ISNULL(base,0) AS base from  Impuestos2 where Codigo=@codigo "),
                    new SqlParameter("codigo", paracodigoimpuestos));

                // A code with no detail rows returns 0. Callers cannot tell this apart from a row
                // whose base is stored as 0 or NULL.
                if (dtImpuestos2.Rows.Count == 0)
                    return 0;

                // Only the first returned row is read, and with no ORDER BY it is unspecified
                // which row that is when a code has several detail rows. Example: a base of
                // 1000.50 becomes "1000.50" via ToString and parses back to 1000.50m. Both the
                // formatting and the parsing use the current culture.
                return decimal.Parse(dtImpuestos2.Rows[0]["base"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }

        }
        /// <summary>
        /// The argument is the body of a WHERE clause written in SQL, not a value. It is placed
        /// into the statement text through string.Format's {0} placeholder.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string filtro)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                // An empty filter becomes the always-true condition 1=1, so every Impuestos1 row
                // is returned. Example: "Estado=1" produces "select * from Impuestos1 where
                // Estado=1". Only "" is replaced here, not null or whitespace.
                if (filtro == "") filtro = "1=1";
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"select *
                                                             from  Impuestos1
                                                             where {0} ", filtro));
                return dtImpuestos1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }

        }
        /// <summary>
        /// Returns Codigo and Descripcion for every master row, plus one extra row with an empty
        /// code and the description 'Sin Impuesto'.
        /// </summary>
        public static DataTable SeleccionarImpuestos()
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                // UNION, unlike UNION ALL, removes duplicate rows, so the 'Sin Impuesto' row
                // appears once. Without ORDER BY the position of that row in the result is not
                // fixed.
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"select Codigo, Descripcion
                                                             from  Impuestos1
                                                            union 
                                                            select '', 'Sin Impuesto' "));
                return dtImpuestos1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }
        }
        /// <summary>
        /// For one tax code, lists each Impuestos2 detail row's Tipo and Porcentaje together with a
        /// readable Descripcion built from the two.
        /// </summary>
        public static DataTable SeleccionarImpuestos(string Numero)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                // The CASE builds the label from the type and the percentage. Example: Tipo '1'
                // with Porcentaje 19.00 is cast to float 19 and then to varchar '19', giving 'IVA
                // 19'. Tipo '2' with 2.5 gives 'Retefuente 2.5'. A CASE with no ELSE yields NULL
                // Descripcion for any other Tipo value.
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Tipo,
                                                                case
                                                                when Tipo='1' then 'IVA ' + cast(cast(Porcentaje as float) as varchar(30))
                                                                when Tipo='2' then 'Retefuente ' + cast(cast(Porcentaje as float) as varchar(30))
                                                                end as Descripcion, Porcentaje
                                                                  from  Impuestos2
                                                                   where Codigo=@codigo "), new SqlParameter("codigo", Numero));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencion()
        {
            // Lists every type-2 detail row together with its master description, followed by a
            // sentinel row.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                // The inner join keeps only detail rows whose code also exists in Impuestos1.
                // UNION ALL appends the 'Sin Retención' row unconditionally. In that row the
                // string '0' values stand in the Porcentaje and Base columns, and the server
                // converts them to the column types of the first query.
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                             from Impuestos2 
                                                                  inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                             where Impuestos2.Tipo='2'
                                                             UNION all
                                                             Select '', 'Sin Retención', '0', '0' "));

                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                             from  Impuestos2 
                                                                  inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                             where Impuestos2.Tipo='2'
                                                             UNION all
                                                             Select '', 'Sin Retención', '0', '0' "));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencionConceptoContable()
        {
            // Same type-2 listing as SeleccionarImpuestosRetencion, with four more detail columns:
            // Venta, DevVenta, Compra and DevCompra.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                // The sentinel row must supply exactly eight values in the same order as the eight
                // selected columns. The four accounting columns get empty strings, while
                // Porcentaje and Base get '0'. Adding a column to the first SELECT needs a
                // matching value here, or the UNION ALL fails.
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base ,   Impuestos2.Venta, Impuestos2.DevVenta, Impuestos2.Compra, Impuestos2.DevCompra
                                                             from  Impuestos2 
                                                                  inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                             where Impuestos2.Tipo='2'
                                                             UNION all
                                                             Select '', 'Sin Retención', '0', '0', '', '', '', '' "));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencion(bool paraproducto, bool paraservicio, string pararegimen)
        {
            // Picks type-2 rows according to which of the two flags are set. The order of the if
            // tests matters: the both-true case must come before the single-flag cases. When both
            // flags are false the method returns null rather than a table, so callers must check
            // for null.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                if (paraproducto & paraservicio)
                {
                    // With both flags true, both parameters are sent as true, which maps to SQL
                    // bit 1. A row qualifies if either its producto or its servicio column is 1.
                    dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND (producto=@producto OR servicio=@servicio)
                                                                   -- AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                    return dtImpuestos2;
                }
                else if (paraproducto && !paraservicio)
                {

                    // Product-only case: only producto=1 rows qualify. The servicio parameter is
                    // still attached, but the text does not reference it.
                    dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND producto=@producto
                                                                 --   AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                          new SqlParameter("producto", paraproducto),
                          new SqlParameter("servicio", paraservicio));
                    return dtImpuestos2;
                }
                else if (!paraproducto & paraservicio)
                {

                    // Service-only case: only servicio=1 rows qualify. The sentinel row is
                    // appended as in the other branches.
                    dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND servicio=@servicio
                                                                  --   AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                          new SqlParameter("producto", paraproducto),
                          new SqlParameter("servicio", paraservicio));
                    return dtImpuestos2;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencionCopia(bool paraproducto, bool paraservicio, string pararegimen)
        {
            // Same flag branching as SeleccionarImpuestosRetencion. Within each branch the regime
            // string also selects which of the RS, RC or GC columns must be 1. Neither flag set
            // returns null.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                if (paraproducto & paraservicio)
                {
                    // ToUpper makes the match case-insensitive, so "rc" selects the RC query. A
                    // null regime throws NullReferenceException, which is rethrown as described
                    // above. An unrecognised regime runs no query and returns the column-less
                    // DataTable created at the top.
                    switch (pararegimen.ToUpper())
                    {
                        case "RS":
                            // Example: with paraproducto and paraservicio both true and regime
                            // "RS", a row qualifies if it is type 2, has producto=1 or servicio=1,
                            // and has RS=1.
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND (producto=@producto OR servicio=@servicio)
                                                                  AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                               new SqlParameter("producto", paraproducto),
                               new SqlParameter("servicio", paraservicio));
                            break;
                        case "RC":
                            // RC variant of the both-flags query. Only the regime column in the
                            // WHERE clause differs from the RS case.
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND (producto=@producto OR servicio=@servicio)
                                                                   AND RC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                               new SqlParameter("producto", paraproducto),
                               new SqlParameter("servicio", paraservicio));
                            break;
                        case "GC":
                            // GC variant of the both-flags query, requiring GC=1.
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND (producto=@producto OR servicio=@servicio)
                                                                 AND GC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        default:
                            break;
                    }

                    return dtImpuestos2;
                }
                else if (paraproducto && !paraservicio)
                {
                    // The product-only branch repeats the same three-regime switch with
                    // producto=@producto in place of the OR condition.
                    switch (pararegimen.ToUpper())
                    {
                        case "RS":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND producto=@producto
                                                                AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "RC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND producto=@producto
                                                                   AND RC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "GC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND producto=@producto
                                                                  AND GC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        default:
                            break;
                    }
                    return dtImpuestos2;
                }
                else if (!paraproducto & paraservicio)
                {
                    // The service-only branch repeats the switch with servicio=@servicio. An
                    // unknown regime again falls to default and returns the empty table.
                    switch (pararegimen.ToUpper())
                    {
                        case "RS":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND servicio=@servicio
                                                                   AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "RC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND servicio=@servicio
                                                              AND RC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "GC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND servicio=@servicio
                                                                AND GC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        default:
                            break;
                    }
                    return dtImpuestos2;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencionServicios(bool paraproducto, bool paraservicio, string pararegimen)
        {
            // Same three-way flag branching and regime switch as
            // SeleccionarImpuestosRetencionCopia. Every query here additionally requires a column
            // named Impuestos1 to equal 1.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                if (paraproducto & paraservicio)
                {
                    switch (pararegimen.ToUpper())
                    {
                        case "RS":
                            // Conditions combine with AND: type 2, Impuestos1=1, the
                            // producto/servicio test, and the regime column equal to 1. A row must
                            // meet all of them, and the sentinel row is still appended afterwards.
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND (producto=@producto OR servicio=@servicio)
                                                                    AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                               new SqlParameter("producto", paraproducto),
                               new SqlParameter("servicio", paraservicio));
                            break;
                        case "RC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND (producto=@producto OR servicio=@servicio)
                                                                    AND RC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                               new SqlParameter("producto", paraproducto),
                               new SqlParameter("servicio", paraservicio));
                            break;
                        case "GC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from  Impuestos2 
                                                                      inner join  Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND (producto=@producto OR servicio=@servicio)
                                                                    AND GC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        default:
                            break;
                    }
                    return dtImpuestos2;
                }
                else if (paraproducto && !paraservicio)
                {
                    // Product-only branch: the same extra Impuestos1=1 condition, with
                    // producto=@producto as the flag test.
                    switch (pararegimen.ToUpper())
                    {
                        case "RS":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND producto=@producto
                                                                    AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "RC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND producto=@producto
                                                                    AND RC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "GC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND producto=@producto
                                                                    AND GC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        default:
                            break;
                    }
                    return dtImpuestos2;
                }
                else if (!paraproducto & paraservicio)
                {
                    // Service-only branch. As in the other branches, an unrecognised regime
                    // returns the empty column-less table, and neither flag set returns null.
                    switch (pararegimen.ToUpper())
                    {
                        case "RS":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND servicio=@servicio
                                                                    AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "RC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND servicio=@servicio
                                                                    AND RC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        case "GC":
                            dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2' AND Impuestos1=1
                                                                    AND servicio=@servicio
                                                                    AND GC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "),
                              new SqlParameter("producto", paraproducto),
                              new SqlParameter("servicio", paraservicio));
                            break;
                        default:
                            break;
                    }
                    return dtImpuestos2;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencionFlete(string pararegimen)
        {
            // Lists type-2 rows whose flete column is 1, plus the 'Sin Retención' sentinel row.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                // The regimen parameter is attached, but the only line referencing it is an SQL
                // comment, so the filter applies flete alone.
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                            from Impuestos2 
                                                                inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                            where Impuestos2.Tipo='2'
                                                            AND flete=1
                                                          --  AND regimen=@regimen
                                                            UNION all
                                                            Select '', 'Sin Retención', '0', '0' "), new SqlParameter("regimen", pararegimen));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencion(string Codigo)
        {
            // Returns the type-2 detail rows of a single code joined to its description. No
            // sentinel row is added, so an unknown code or a code without type-2 rows yields an
            // empty table with the columns defined.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base
                                                             from Impuestos2    
                                                                inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                              
                                                             where Impuestos2.Tipo='2' and Impuestos2.Codigo=@codigo"), new SqlParameter("codigo", Codigo));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }

        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencionGastos(string pararegimen)
        {
            // Lists all type-2 rows joined to their descriptions, plus the sentinel row. The only
            // regime condition in the text is commented out, so every regime gets the same rows.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                  -- AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosRetencionGastosCopia(string pararegimen)
        {
            // The regime picks which of the RS, RC or GC columns must be 1. There are no product
            // or service flags here. Null throws, and an unknown value returns the column-less
            // table.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                switch (pararegimen.ToUpper())
                {
                    case "RS":
                        dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                   AND RS=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "));
                        break;
                    case "RC":
                        dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND RC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "));
                        break;
                    case "GC":
                        dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select Impuestos2.Codigo, Impuestos1.Descripcion, Impuestos2.Porcentaje, Impuestos2.Base 
                                                                 from Impuestos2 
                                                                      inner join Impuestos1 on Impuestos2.Codigo=Impuestos1.Codigo                                                           
                                                                 where Impuestos2.Tipo='2'
                                                                    AND GC=1
                                                                 UNION all
                                                                 Select '', 'Sin Retención', '0', '0' "));
                        break;
                    default:
                        break;
                }
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa dataTable con impuestos 
        /// </summary>
        /// <returns></returns>
        public static DataTable Seleccionar(string Codigo)
        {
            // Returns every column of the Impuestos1 master row with this code, or an empty table
            // when no such row exists.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"select *
                                                            from Impuestos1
                                                            where Codigo=@codigo"), new SqlParameter("codigo", Codigo));
                return dtImpuestos1;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }
        }
        /// <summary>
        /// Returns the master row with the lowest Codigo under the column's ordering, or an empty
        /// table if Impuestos1 is empty.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"SELECT TOP 1  * from Impuestos1 order by Codigo"));
                return dtImpuestos1;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }
        }
        /// <summary>
        /// Returns the master row with the highest Codigo, found by sorting descending and keeping
        /// the top one.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Impuestos1 order by Codigo desc"));
                return dtImpuestos1;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }
        }
        /// <summary>
        /// Returns the master row whose code is the smallest one greater than the given code.
        /// Example: with codes 01, 02 and 05, passing "02" returns 05. At the last code the result
        /// is empty, which callers must treat as the end of the list.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Impuestos1 where Codigo >@codigo order by Codigo"), new SqlParameter("codigo", Codigo));
                return dtImpuestos1;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }
        }
        /// <summary>
        /// Mirror of SeleccionarSiguienteRegistro: returns the largest code below the given one, or
        /// an empty table at the first code.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos1 = new DataTable();
            try
            {
                dtImpuestos1 = objConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Impuestos1 where Codigo <@codigo order by Codigo desc"), new SqlParameter("codigo", Codigo));
                return dtImpuestos1;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos1.Dispose();
            }
        }
        /// <summary>
        /// Saves a master row and its full detail set in one transaction and returns the code
        /// actually used. A blank Codigo means a new code is generated, while a non-blank one is
        /// updated or inserted as given. Codigo must not be null, because Trim is called on it.
        /// </summary>
        public static String Guardar(string Codigo, string Descripcion, bool Estado, DataTable dtDetalle,
          bool paraproducto, bool paraservicio, bool parafletes, bool parars, bool pararc, bool paragc)
        {
            int Nuevo = 0;
            // The connection starts without a connection string. The string is assigned inside the
            // try, so a configuration failure is caught and finally can still dispose the
            // connection.
            SqlConnection cnnConexion = new SqlConnection();
            SqlTransaction salTransaccion = null;
            SqlDataAdapter sqlAdapter = new SqlDataAdapter();
            sqlAdapter.SelectCommand = new SqlCommand();
            DataTable dtImpuestos2 = new DataTable();

            try
            {
                // If "globalConexion" is missing from configuration the indexer returns null and
                // this line throws. No transaction exists yet at that point, so the catch skips
                // the rollback.
                cnnConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnnConexion.Open();
                // Every statement that follows is bound to this transaction. A failure anywhere
                // before Commit undoes the master upsert, the detail delete and any detail inserts
                // together.
                salTransaccion = cnnConexion.BeginTransaction();
                sqlAdapter.SelectCommand = new SqlCommand();
                sqlAdapter.SelectCommand.Connection = cnnConexion;
                sqlAdapter.SelectCommand.Transaction = salTransaccion;
                // Computes the next numeric code inside the transaction. On an empty table ISNULL
                // gives 0 and the result is 1. The value is read even when the caller supplied a
                // code, but it is used only when the code is blank.
                sqlAdapter.SelectCommand = new SqlCommand(string.Format("select ISNULL(MAX(Codigo),0)+1 AS Codigo from Impuestos1"), cnnConexion, salTransaccion);
                sqlAdapter.Fill(dtImpuestos2);
                if (Codigo.Trim() == "")
                    Nuevo = 1;
                else
                    Nuevo = 2;
                // Only a blank input code is replaced, so a caller-supplied code is kept exactly
                // as given, including any padding.
                if (dtImpuestos2.Rows.Count > 0)
                {
                    if (Codigo.Trim() == "")
                    {
                        // PadLeft pads to at least two characters and never truncates. A computed
                        // 7 becomes "07", while 12 and 123 stay unchanged.
                        Codigo = dtImpuestos2.Rows[0]["Codigo"].ToString().PadLeft(2, '0');
                    }
                }
                else
                {
                    // Fallback when the query returns no rows: the code becomes "01".
                    Codigo = "1";
                    Codigo = Codigo.PadLeft(2, '0');
                }
                // A single batch performs an upsert. The UPDATE changes the row if the code
                // exists. The INSERT then runs only when NOT EXISTS finds no row, so a new code is
                // inserted once and an existing code is never duplicated.
                sqlAdapter.SelectCommand.CommandText = string.Format(@" update Impuestos1
	                                                                        set Descripcion=@descripcion,                                                       
                                                                                Estado=@estado,
                                                                                producto=@producto, 
                                                                                servicio=@servicio,
                                                                                flete=@flete,
                                                                                rs=@rs,
                                                                                rc=@rc,
                                                                                gc=@gc
	                                                                        where Codigo=@codigo ;
                                                                        
	                                                                        insert into Impuestos1(Codigo, Descripcion, Estado, producto, servicio, flete, rs, rc, gc)
	                                                                        select @codigo, @descripcion, @estado, @producto, @servicio, @flete, @rs, @rc, @gc  
                                                                            where NOT EXISTS(select Codigo from Impuestos1 where Codigo=@codigo );");

                // Parameters are added by name without the @ prefix, and SqlClient maps them to
                // @codigo and the other placeholders. The bool values are sent as bit.
                sqlAdapter.SelectCommand.Parameters.AddWithValue("codigo", Codigo);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("descripcion", Descripcion);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("estado", Estado);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("producto", paraproducto);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("servicio", paraservicio);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("flete", parafletes);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("rs", parars);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("rc", pararc);
                sqlAdapter.SelectCommand.Parameters.AddWithValue("gc", paragc);
                sqlAdapter.SelectCommand.ExecuteNonQuery();
                // Clearing is needed because the command object is reused. Adding a second
                // "codigo" to the same collection would make the next statement declare the
                // variable twice and fail.
                sqlAdapter.SelectCommand.Parameters.Clear();

                // All existing detail rows for the code are deleted first, so after the loop the
                // detail set is exactly the rows of dtDetalle. An empty dtDetalle leaves the
                // master row with no details.
                sqlAdapter.SelectCommand.CommandText = string.Format("delete from Impuestos2 where Codigo=@codigo ");
                sqlAdapter.SelectCommand.Parameters.AddWithValue("codigo", Codigo);
                sqlAdapter.SelectCommand.ExecuteNonQuery();
                sqlAdapter.SelectCommand.Parameters.Clear();

                string myID = "";
                for (int m = 0; m < dtDetalle.Rows.Count; m++)
                {
                    // Each detail row gets an ID made of the code with the row index appended as
                    // text, an underscore, and 8 random hex digits. Example: code "07" with m=3
                    // gives "073_" followed by 8 hex characters.
                    myID = GenerarID(Codigo + m, 8);
                    sqlAdapter.SelectCommand.CommandText = string.Format(@"insert into Impuestos2(ID, Codigo, Tipo, Porcentaje, Base, Venta, DevVenta, Compra, DevCompra)
                                                                        values(@ID, @codigo, @tipo, @porcentaje, @base, @venta, @devventa, @compra, @devcompra)");
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("ID", myID);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("codigo", Codigo);
                    // dtDetalle must have the columns Tipo, Porcentaje, Base, Venta, DevVenta,
                    // Compra and DevCompra. A missing column makes the DataRow indexer throw,
                    // which rolls back the whole save.
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("tipo", dtDetalle.Rows[m]["Tipo"].ToString());
                    // Apart from Tipo, the cell values are passed as their raw objects. A DBNull
                    // cell reaches the database as NULL.
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("porcentaje", dtDetalle.Rows[m]["Porcentaje"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("base", dtDetalle.Rows[m]["Base"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("venta", dtDetalle.Rows[m]["Venta"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("devventa", dtDetalle.Rows[m]["DevVenta"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("compra", dtDetalle.Rows[m]["Compra"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("devcompra", dtDetalle.Rows[m]["DevCompra"]);
                    sqlAdapter.SelectCommand.ExecuteNonQuery();
                    // Cleared after every insert so that the next iteration can add the same nine
                    // parameter names again.
                    sqlAdapter.SelectCommand.Parameters.Clear();
                }
                // The generated or supplied code is returned only after Commit succeeds, which
                // lets the caller learn the number assigned to a new record.
                salTransaccion.Commit();
                return Codigo;
            }
            catch (Exception ex)
            {
                // salTransaccion is still null if the failure happened before BeginTransaction. In
                // that case there is nothing to roll back.
                if (salTransaccion != null) salTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed only if it actually opened, then the connection,
                // adapter and transaction are disposed on every path.
                if (cnnConexion.State == ConnectionState.Open) cnnConexion.Close();
                cnnConexion.Dispose();
                sqlAdapter.Dispose();
                if (salTransaccion != null) salTransaccion.Dispose();
            }
        }
        /// <summary>
        /// Builds an ID from a prefix, an underscore and the first longitud characters of a new
        /// GUID. The "N" format yields 32 lowercase hex digits without hyphens, so longitud above
        /// 32 makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private static string GenerarID(string Numero, int longitud)
        {
            string grid;
            grid = Numero + "_" + System.Guid.NewGuid().ToString("N").Substring(0, longitud);
            return grid;
        }
        /// <summary>
        /// Reports whether an Impuestos2 detail row with this exact ID is stored: true if at least
        /// one row matches, false otherwise.
        /// </summary>
        private static bool ValidaExisteID(string ID)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtDetalle = new DataTable();

            try
            {
                string administrativo = ConfigurationManager.AppSettings["bdAdmitivo"];
                // The ID is matched through a parameter, and only the presence of a row matters,
                // not its contents.
                dtDetalle = objConexion.EjecutarQry(string.Format("select ID from Impuestos2 where ID=@id "), new SqlParameter("id", ID));
                if (dtDetalle.Rows.Count == 0)
                    return false;
                else
                    return true;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtDetalle.Dispose();
            }
        }

        /// <summary>
        /// Regresa si aplica o no el impuesto
        /// </summary>
        public static bool AplicaImpuestoProveedor(string paratipoempresa, string paratipoproveedor, string paratipoimpuesto)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa si aplica o no el impuesto
        /// </summary>
        public static bool AplicaImpuestoCliente(string paratipoempresa, string paratipoproveedor, string paratipoimpuesto)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa DataTable con impuestos-proveedor
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosProveedor()
        {
            // Returns every row of impuestosproveedores, with no filter or ordering. The five
            // columns read here are the same ones GuardarImpuestosProveedor writes, so an edited
            // copy of this table can be passed back to that method.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                string administrativo = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select empresa, proveedor, retefuente, reteiva, reteica from impuestosproveedores "));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Regresa DataTable con impuestos-clientes
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarImpuestosClientes()
        {
            // Returns every row of impuestosclientes, with no filter. The columns are the ones
            // GuardarImpuestosClientes expects in its input table.
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dtImpuestos2 = new DataTable();
            try
            {
                string administrativo = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtImpuestos2 = objConexion.EjecutarQry(string.Format(@"select empresa, cliente, retefuente, reteiva, reteica from impuestosclientes "));
                return dtImpuestos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConexion.Dispose();
                dtImpuestos2.Dispose();
            }
        }
        /// <summary>
        /// Crea nuevo impuestos del proveedor
        /// </summary>
        /// <returns></returns>
        public static String GuardarImpuestosProveedor(DataTable dtDetalle)
        {
            // Replaces the entire impuestosproveedores table with the rows of dtDetalle and
            // returns "OK" after committing. dtDetalle must have the columns empresa, proveedor,
            // retefuente, reteiva and reteica.
            SqlConnection cnnConexion = new SqlConnection();
            SqlTransaction salTransaccion = null;
            SqlDataAdapter sqlAdapter = new SqlDataAdapter();
            DataTable dtImpuestos2 = new DataTable();

            try
            {
                cnnConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnnConexion.Open();
                // The transaction covers both the delete and the inserts. If any insert throws,
                // the rollback restores the table's previous contents instead of leaving it empty
                // or partly filled.
                salTransaccion = cnnConexion.BeginTransaction();
                sqlAdapter.SelectCommand = new SqlCommand();
                sqlAdapter.SelectCommand.Connection = cnnConexion;
                sqlAdapter.SelectCommand.Transaction = salTransaccion;

                // Deletes every row without a WHERE clause. A call with an empty dtDetalle
                // therefore leaves the table empty once committed.
                sqlAdapter.SelectCommand.CommandText = string.Format(@"delete from impuestosproveedores ");
                sqlAdapter.SelectCommand.ExecuteNonQuery();

                for (int m = 0; m < dtDetalle.Rows.Count; m++)
                {
                    sqlAdapter.SelectCommand.CommandText = string.Format(@"insert into impuestosproveedores(empresa, proveedor, retefuente, reteiva, reteica)
                                                                                                           values(@empresa, @proveedor, @retefuente, @reteiva, @reteica)");
                    // empresa is converted to its string form, while the other cells go through as
                    // raw objects, with DBNull sent as NULL.
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("empresa", dtDetalle.Rows[m]["empresa"].ToString());
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("proveedor", dtDetalle.Rows[m]["proveedor"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("retefuente", dtDetalle.Rows[m]["retefuente"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("reteiva", dtDetalle.Rows[m]["reteiva"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("reteica", dtDetalle.Rows[m]["reteica"]);
                    sqlAdapter.SelectCommand.ExecuteNonQuery();
                    // Clearing the parameters before the next row stops the same five names from
                    // being declared twice on the reused command.
                    sqlAdapter.SelectCommand.Parameters.Clear();
                }

                salTransaccion.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                // A rollback is attempted only when BeginTransaction has run. Either way the
                // exception is rethrown as a plain Exception.
                if (salTransaccion != null) salTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (cnnConexion.State == ConnectionState.Open) cnnConexion.Close();
                cnnConexion.Dispose();
                sqlAdapter.Dispose();
                if (salTransaccion != null) salTransaccion.Dispose();
            }
        }
        /// <summary>
        /// Crea nuevo impuestos del cliente
        /// </summary>
        /// <returns></returns>
        public static String GuardarImpuestosClientes(DataTable dtDetalle)
        {
            // Customer counterpart of GuardarImpuestosProveedor: it deletes all of
            // impuestosclientes and reinserts dtDetalle's rows in one transaction, reading a
            // cliente column instead of proveedor.
            SqlConnection cnnConexion = new SqlConnection();
            SqlTransaction salTransaccion = null;
            SqlDataAdapter sqlAdapter = new SqlDataAdapter();
            DataTable dtImpuestos2 = new DataTable();

            try
            {
                cnnConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnnConexion.Open();
                salTransaccion = cnnConexion.BeginTransaction();
                sqlAdapter.SelectCommand = new SqlCommand();
                sqlAdapter.SelectCommand.Connection = cnnConexion;
                sqlAdapter.SelectCommand.Transaction = salTransaccion;

                // Full delete followed by inserts. An empty dtDetalle clears the table, and a
                // failing row restores the old contents through the rollback.
                sqlAdapter.SelectCommand.CommandText = string.Format(@"delete from impuestosclientes ");
                sqlAdapter.SelectCommand.ExecuteNonQuery();

                for (int m = 0; m < dtDetalle.Rows.Count; m++)
                {
                    sqlAdapter.SelectCommand.CommandText = string.Format(@"insert into impuestosclientes(empresa, cliente, retefuente, reteiva, reteica)
                                                                                                           values(@empresa, @cliente, @retefuente, @reteiva, @reteica)");
                    // dtDetalle must supply empresa, cliente, retefuente, reteiva and reteica
                    // columns. A missing one throws and triggers the rollback.
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("empresa", dtDetalle.Rows[m]["empresa"].ToString());
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("cliente", dtDetalle.Rows[m]["cliente"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("retefuente", dtDetalle.Rows[m]["retefuente"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("reteiva", dtDetalle.Rows[m]["reteiva"]);
                    sqlAdapter.SelectCommand.Parameters.AddWithValue("reteica", dtDetalle.Rows[m]["reteica"]);
                    sqlAdapter.SelectCommand.ExecuteNonQuery();
                    // Cleared after each insert so the reused command can declare the same
                    // parameter names again on the next row.
                    sqlAdapter.SelectCommand.Parameters.Clear();
                }

                // Commit makes the delete and all inserts visible together, and "OK" is returned
                // only after that succeeds.
                salTransaccion.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                if (salTransaccion != null) salTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (cnnConexion.State == ConnectionState.Open) cnnConexion.Close();
                cnnConexion.Dispose();
                sqlAdapter.Dispose();
                if (salTransaccion != null) salTransaccion.Dispose();
            }
        }
    }
}
