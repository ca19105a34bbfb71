/*
 * Reads and writes the invoice-foot texts through clsAccesoDatos.EjecutarQry. Each static method
 * runs one parameterized statement with its own clsAccesoDatos, so calls share no state.
 * ExisteTexto and the single-code Seleccionar look up one codigo. The list, first, last, next and
 * previous selects return the same four columns in codigo order, so a record-by-record screen can
 * step through the table from any current codigo. Guardar inserts or updates in one batch and
 * EliminarTexto deletes, and both report failure only by throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Business rules for the texts printed at the foot of invoices (table textoenfactura, keyed by
    /// codigo). Facturagrande marks the texts of the large invoice format.
    /// </summary>
    class clsTextoFacturas
    {
        //Verificar si el texto ya existe
        public static bool ExisteTexto(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                DatosTexto = DatosConsulta.EjecutarQry(@"select codigo from textoenfactura where codigo=@codigo",
                                                new SqlParameter("codigo", Codigo));
                // Any matching row makes this true, and an unknown codigo yields no rows and so
                // false.
                return DatosTexto.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception with the original message and the original's
                // InnerException, not the original exception object; every method in this class
                // rethrows the same way.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosTexto.Dispose();
            }
        }

        //Seleccionar todos los registros
        public static DataTable Seleccionar()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                // Only codigo and estado are aliased to capitalized names, while texto and
                // facturagrande keep the table's spelling; callers that read columns by name must
                // use exactly these names, which every select below repeats.
                DatosTexto = DatosConsulta.EjecutarQry(@"select codigo as Codigo, texto, estado as Estado, facturagrande from textoenfactura order by codigo");
                return DatosTexto;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosTexto.Dispose();
            }
        }

        //Seleccionar un registro
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                // Codigo is compared for equality, so an unknown code gives an empty table rather
                // than null.
                DatosTexto = DatosConsulta.EjecutarQry(@"select codigo as Codigo, texto, estado as Estado, facturagrande from textoenfactura where codigo=@codigo", new SqlParameter("codigo", Codigo));
                return DatosTexto;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosTexto.Dispose();
            }
        }

        //Retorna el primer registro
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                // TOP 1 with ascending codigo gives the lowest code; on an empty table the result
                // is a DataTable with no rows.
                DatosTexto = DatosConsulta.EjecutarQry(@"SELECT TOP 1 codigo as Codigo, texto, estado as Estado, facturagrande from textoenfactura order by codigo");
                return DatosTexto;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosTexto.Dispose();
            }
        }

        //Retorna el ultimo registro
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                // The same select with descending order, so TOP 1 is the highest code.
                DatosTexto = DatosConsulta.EjecutarQry(@"SELECT TOP 1 codigo as Codigo, texto, estado as Estado, facturagrande from textoenfactura order by codigo desc");
                return DatosTexto;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosTexto.Dispose();
            }
        }

        //Retorna el siguiente registro
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                // This takes codes strictly greater than the current one, lowest first: with codes
                // A, B, C and current B it returns C, and from C it returns no rows, which is how
                // the end of the table shows. The current code need not exist for the comparison
                // to find its neighbour.
                DatosTexto = DatosConsulta.EjecutarQry(@"SELECT TOP 1 codigo as Codigo, texto, estado as Estado, facturagrande from textoenfactura where codigo > @codigo order by codigo", new SqlParameter("codigo", Codigo));
                return DatosTexto;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosTexto.Dispose();
            }
        }

        //Retorna el anterior registro
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                // This mirrors the next-record query with strictly smaller codes, highest first,
                // so from B it returns A and from A an empty table.
                DatosTexto = DatosConsulta.EjecutarQry(@"SELECT TOP 1 codigo as Codigo, texto, estado as Estado, facturagrande from textoenfactura where codigo < @codigo order by codigo desc", new SqlParameter("codigo", Codigo));
                return DatosTexto;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosTexto.Dispose();
            }
        }

        //Guardar los datos
        public static bool Guardar(string Codigo, string Texto, bool Estado, bool FacturaGrande)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // The batch runs an update and then a conditional insert. For an existing codigo
                // the update rewrites the row and NOT EXISTS blocks the insert. For a new codigo
                // the update touches nothing and the insert adds the row, so either way the row
                // ends up holding these values.
                DatosConsulta.EjecutarQry(@"update textoenfactura
                                                set texto=@texto,
                                                    estado=@estado,
                                                    facturagrande=@facturagrande
                                            where codigo=@codigo;

                                            insert into textoenfactura(codigo, texto, estado, facturagrande)
                                            select @codigo, @texto, @estado, @facturagrande
                                            where NOT EXISTS(select codigo from textoenfactura where codigo=@codigo);",
                    new SqlParameter("codigo", Codigo),
                    new SqlParameter("texto", Texto),
                    new SqlParameter("estado", Estado),
                    new SqlParameter("facturagrande", FacturaGrande));
                // True is the only value ever returned; a failed statement surfaces as the
                // exception below, never as false.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
            }
        }

        //Eliminar un texto
        public static bool EliminarTexto(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DatosConsulta.EjecutarQry(@"delete from textoenfactura where codigo=@codigo",
                    new SqlParameter("codigo", Codigo));
                // This is also true when no row had that codigo, since deleting nothing raises no
                // error.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
            }
        }
    }
}
