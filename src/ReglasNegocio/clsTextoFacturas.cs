using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Textos que se imprimen al pie de las facturas (tabla textoenfactura), por código.
    /// </summary>
    class clsTextoFacturas
    {
        public static bool ExisteTexto(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosTexto = new DataTable();
            try
            {
                DatosTexto = DatosConsulta.EjecutarQry(@"select Codigo from textoenfactura where Codigo=@codigo",
                                                new SqlParameter("codigo", Codigo));
                return DatosTexto.Rows.Count > 0;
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

        //Todos los textos
        public static DataTable Seleccionar()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                return DatosConsulta.EjecutarQry(@"select Codigo, texto, estado, facturagrande from textoenfactura");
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

        //Un texto
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                return DatosConsulta.EjecutarQry(@"select Codigo, texto, estado, facturagrande from textoenfactura where Codigo=@codigo",
                                                new SqlParameter("codigo", Codigo));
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

        //Primer texto por código
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                return DatosConsulta.EjecutarQry(@"select TOP 1 Codigo, texto, estado, facturagrande from textoenfactura order by Codigo");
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

        //Último texto por código
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                return DatosConsulta.EjecutarQry(@"select TOP 1 Codigo, texto, estado, facturagrande from textoenfactura order by Codigo desc");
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

        //Texto siguiente
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                return DatosConsulta.EjecutarQry(@"select TOP 1 Codigo, texto, estado, facturagrande from textoenfactura where Codigo>@codigo order by Codigo",
                                                new SqlParameter("codigo", Codigo));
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

        //Texto anterior
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                return DatosConsulta.EjecutarQry(@"select TOP 1 Codigo, texto, estado, facturagrande from textoenfactura where Codigo<@codigo order by Codigo desc",
                                                new SqlParameter("codigo", Codigo));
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

        public static bool Guardar(string Codigo, string Texto, bool Estado, bool FacturaGrande)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DatosConsulta.EjecutarQry(@"update textoenfactura
	                                    set texto=@texto,
                                            estado=@estado,
                                            facturagrande=@facturagrande
	                                where Codigo=@codigo;

	                                insert into textoenfactura(Codigo, texto, estado, facturagrande)
	                                select @codigo, @texto, @estado, @facturagrande
                                    where NOT EXISTS(select Codigo from textoenfactura where Codigo=@codigo);",
                    new SqlParameter("codigo", Codigo),
                    new SqlParameter("texto", Texto),
                    new SqlParameter("estado", Estado),
                    new SqlParameter("facturagrande", FacturaGrande));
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

        public static bool EliminarTexto(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DatosConsulta.EjecutarQry(@"delete from textoenfactura where Codigo=@codigo", new SqlParameter("codigo", Codigo));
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
