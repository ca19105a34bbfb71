using System;
using System.Data;
using SELRAZO.Tests.Reglas;

namespace SELRAZO.Tests.Clientes
{
    /// <summary>The rows the customer tests enter before using the screens.</summary>
    static class DatosClientes
    {
        public static void Cliente(string id)
        {
            Datos.Ejecutar(@"insert into Clientes(IdCliente, Nombres, Telefono, Direccion, Celular, Email, Estado, IdCiudad, IdDepartamento, IdTipoTercero,
                                Nombre1, Nombre2, Apellido1, Apellido2, DV, retefuente, vendedor, cupo, diascredito, tipo, autoretenedor, fechacreacion, idpais, tipopersona, Obligaciones, ListaPrecio)
                             values(@p0, @p1, '', '', '', '', 1, '001', '05', '13', @p1, '', '', '', '', 0, '01', 0, 30, '', 0, GETDATE(), '169', 2, 'R-99-PN', '1')", id, "CLIENTE " + id);
        }

        /// <summary>An item at 119 with 19% IVA and 10 units in the main warehouse.</summary>
        public static void Articulo(string id)
        {
            Datos.Referencia(id, 119, 19);
            Datos.SaldoInicial("01", id, 10);
        }

        /// <summary>A sale on credit (payment method 03) of 2 units of the item: 238 owed.</summary>
        public static string FacturaCredito(string nit, string articulo)
        {
            return new Venta().Linea(articulo, 2, 119, 19).Pago("03", 238).Guardar("10", "01", "01", nit, "01", 200, 0, 38, 238);
        }

        public static decimal SaldoCliente(string nit)
        {
            return Datos.Numero("select sum(SaldoInicial + Debitos - Creditos) from CxC where Nit=@p0 and Anulado=0", nit);
        }

        public static DataTable Tabla(DevExpress.XtraGrid.GridControl grid) => (DataTable)grid.DataSource;
    }
}
