/*
 * Reads and writes the Ciudades table through clsAccesoDatos, with each static method creating its
 * own accessor, running one query and disposing the accessor in its finally block. A city is keyed
 * by IdCiudad together with IdDepartamento. Guardar and the two-argument Seleccionar match on both
 * columns, while ExisteCiudad and Seleccionar(Codigo) match on IdCiudad alone. The browsing
 * methods step through one department's cities in IdCiudad order, and errors are rethrown as a new
 * Exception with the caught message and inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsCiudades
    {
        /// <summary>
        /// True when the code exists in any department, since the department is not part of the
        /// filter.
        /// </summary>
        public static bool ExisteCiudad(string Codigo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable DtbCiudades = new DataTable();

            try
            {
                DtbCiudades = AccesoDatos.EjecutarQry("SELECT IdCiudad FROM Ciudades WHERE IdCiudad = @Codigo",
                                new SqlParameter("@Codigo", Codigo));

                return (DtbCiudades.Rows.Count > 0);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                DtbCiudades.Dispose();
            }
        }

        /// <summary>
        /// All cities of every department, without the IdPais column that the two-key lookup
        /// returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = AccesoDatos.EjecutarQry("SELECT IdCiudad, Ciudad, IdDepartamento, porcreteica, Estado FROM Ciudades");

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Cities of one department, in no defined order because the query has no ORDER BY.
        /// </summary>
        public static DataTable SeleccionarIdDepartamento(string IdDepartamento)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = AccesoDatos.EjecutarQry("SELECT IdCiudad, Ciudad, IdDepartamento, porcreteica, Estado FROM Ciudades WHERE IdDepartamento = @iddepartamento", new SqlParameter("@iddepartamento", IdDepartamento));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Can return several rows when the same IdCiudad is stored under different departments,
        /// which Guardar permits because it keys on both columns.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = AccesoDatos.EjecutarQry("SELECT IdCiudad, Ciudad, IdDepartamento, porcreteica, Estado FROM Ciudades WHERE IdCiudad = @Codigo",
                    new SqlParameter("@Codigo", Codigo));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Exact lookup on the full key, and unlike the one-argument overload it also returns
        /// IdPais.
        /// </summary>
        public static DataTable Seleccionar(string Codigo, string paraiddepartamento)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = AccesoDatos.EjecutarQry("SELECT IdCiudad, Ciudad, IdDepartamento, IdPais, porcreteica, Estado FROM Ciudades WHERE IdCiudad = @Codigo AND iddepartamento = @iddepartamento",
                    new SqlParameter("@Codigo", Codigo), new SqlParameter("@iddepartamento", paraiddepartamento));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Ordered by IdCiudad, so the first row is the department's lowest city code.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro(string paraiddepartamento)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // Gives an empty table when the department has no cities.
                dt = AccesoDatos.EjecutarQry("SELECT TOP 1 * FROM Ciudades WHERE iddepartamento = @iddepartamento ORDER BY IdCiudad", new SqlParameter("@iddepartamento", paraiddepartamento));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        public static DataTable SeleccionarUltimoRegistro(string paraiddepartamento)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // Every row already shares the filtered department, so IdCiudad alone decides the
                // order and the first row has the highest code.
                dt = AccesoDatos.EjecutarQry("SELECT TOP 1 * FROM Ciudades WHERE iddepartamento = @iddepartamento ORDER BY IdCiudad DESC, iddepartamento DESC", new SqlParameter("@iddepartamento", paraiddepartamento));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Next city within the department. With codes 001, 004 and 009 and current 004 it returns
        /// 009, and from 009 it returns an empty table.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo, string paraiddepartamento)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = AccesoDatos.EjecutarQry("SELECT TOP 1 * FROM Ciudades WHERE IdCiudad > @Codigo AND iddepartamento = @iddepartamento ORDER BY IdCiudad",
                    new SqlParameter("@Codigo", Codigo), new SqlParameter("@iddepartamento", paraiddepartamento));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Previous city within the department, so from 004 it returns 001 and from 001 it returns
        /// an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo, string paraiddepartamento)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = AccesoDatos.EjecutarQry("SELECT TOP 1 * FROM Ciudades WHERE IdCiudad < @Codigo AND iddepartamento = @iddepartamento ORDER BY IdCiudad DESC, iddepartamento DESC",
                    new SqlParameter("@Codigo", Codigo), new SqlParameter("@iddepartamento", paraiddepartamento));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Upserts in one batch, where IF EXISTS on IdCiudad plus IdDepartamento chooses between
        /// UPDATE and INSERT. Because the department is part of the match, saving an existing code
        /// under a different department inserts a second row instead of moving the city.
        /// </summary>
        public static void Guardar(string IdCiudad, string Ciudad, string IdDepartamento, bool Estado, decimal paraporcreteica, string paraidpais)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();

            try
            {
                string query = @"
                    IF EXISTS (SELECT 1 FROM Ciudades WHERE IdCiudad = @idciudad AND IdDepartamento = @iddepartamento)
                    BEGIN
                        UPDATE Ciudades
                        SET Ciudad = @ciudad,
                            Estado = @estado,
                            porcreteica = @porcreteica,
                            idpais = @idpais
                        WHERE IdCiudad = @idciudad AND IdDepartamento = @iddepartamento
                    END
                    ELSE
                    BEGIN
                        INSERT INTO Ciudades (IdCiudad, Ciudad, IdDepartamento, Estado, porcreteica, idpais)
                        VALUES (@idciudad, @ciudad, @iddepartamento, @estado, @porcreteica, @idpais)
                    END";

                // IdPais is written on both paths, so an update overwrites the stored country, and
                // the rate is sent as a decimal.
                AccesoDatos.EjecutarQry(query, new SqlParameter("@idciudad", IdCiudad), new SqlParameter("@ciudad", Ciudad), new SqlParameter("@iddepartamento", IdDepartamento), new SqlParameter("@estado", Estado),
                    new SqlParameter("@porcreteica", paraporcreteica), new SqlParameter("@idpais", paraidpais));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
            }
        }
    }
}
