/*
 * Puts a fixed set of documents into the database named by the globalConexion connection string.
 * It also exposes the period bounds and report names that the tests query with. Cargar is the only
 * entry point: every test class constructor calls it. It resets the logged-in user fields on each
 * call. It inserts rows only on its first call in the process, and only when invoice INF1 is not
 * already stored, so later runs reuse the earlier rows. Inserts go in dependency order through
 * Sql, one connection per statement, and Factura writes an invoice's header, lines and payments
 * together.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using SELRAZO.Formularios;

namespace SELRAZO.Tests.Informes
{
    /// <summary>
    /// The sales, purchases and stock movements the report tests read, entered once in the
    /// program's database with the columns the POS, purchase and stock screens fill. All fall in
    /// one minute of the first day of the month (Inicio..Fin), so the reports are asked for a
    /// period of the current month and no other test's documents fall in it; the minute after
    /// (VacioInicio..VacioFin) holds none. Only the sale and note of the second cash-box opening
    /// fall later, five minutes after Inicio.
    /// </summary>
    static class Movimientos
    {
        /// <summary>
        /// Built from the current clock, so the period moves to the first day of the running month
        /// at 03:17. Every document time below is an offset from here.
        /// </summary>
        public static readonly DateTime Inicio = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 3, 17, 0);
        public static readonly DateTime Fin = Inicio.AddSeconds(59);
        /// <summary>
        /// A whole minute with no documents, used by the empty-period asserts.
        /// </summary>
        public static readonly DateTime VacioInicio = Inicio.AddMinutes(1);
        public static readonly DateTime VacioFin = VacioInicio.AddSeconds(59);
        /// <summary>
        /// Venta1, Anulada, Venta2 and Nota fall at 10, 20, 30 and 40 seconds, inside Inicio..Fin.
        /// Propina falls five minutes after Inicio, past both the period and the empty minute. So
        /// INF4 and INFNC2 show up only when a test asks for opening 0000090002 or for the whole
        /// day.
        /// </summary>
        static readonly DateTime Venta1 = Inicio.AddSeconds(10), Anulada = Inicio.AddSeconds(20), Venta2 = Inicio.AddSeconds(30), Nota = Inicio.AddSeconds(40), Propina = Inicio.AddMinutes(5);

        /// <summary>The report name the screens are opened with (their permission key).</summary>
        public const string Reporte = "INFORMES DE PRUEBA";

        /// <summary>A report name whose permission does not show earlier months.</summary>
        public const string SinMesesAnteriores = "INFORMES SIN MESES ANTERIORES";

        /// <summary>
        /// Set on the first call, so later test classes in the same process skip both the database
        /// check and the inserts.
        /// </summary>
        static bool cargados;

        /// <summary>
        /// Runs one statement on a new connection, binding each value in order as parameter p0, p1
        /// and so on. A null is sent as DBNull.Value, because SqlClient treats a parameter whose
        /// value is null as not supplied.
        /// </summary>
        static void Sql(string sql, params object[] valores)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < valores.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, valores[i] ?? DBNull.Value);
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// True when the query returns a row, since ExecuteScalar gives null when there is none; a
        /// row whose first column is NULL yields DBNull and still counts.
        /// </summary>
        static bool Existe(string sql)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                cn.Open();
                return cmd.ExecuteScalar() != null;
            }
        }

        /// <summary>
        /// Sales: INF1 (2 GASEOSA at 119 with 19% VAT and 1 AGUA at 50 without, paid 300 cash with
        /// 12 change, 10 of tip), INF2 (1 GASEOSA with 10% discount: 107, on credit), INF3 voided;
        /// credit note INFNC1 returns one GASEOSA of INF1. Purchase INFC1: 10 GASEOSA at 59.50 with
        /// VAT (500 + 95). Stock entry INFE1 (4 AGUA at 20), exit INFS1 (1 AGUA), transfer INFT1,
        /// receipt INFR1 (107 for INF2), payment INFEG1 (595 for INFC1), purchase return INFD1
        /// (2 GASEOSA), production order INFP1 and a cash-box opening 0000090001 for the sales (numbered as the program numbers openings).
        /// Outside the period, in the closed opening 0000090002 (stored, so later openings take later numbers): INF4 (2 AGUA, 110 with 10 of tip, paid 3
        /// by transfer, 4 by card and 103 cash) and the credit note INFNC2 returning all of it.
        /// </summary>
        public static void Cargar()
        {
            // Set on every call, before the once-only check, so each test class starts as user
            // admin with two inventory decimals even if an earlier test changed them.
            drarolorLogin.IdUsuario = "admin";
            drarolorLogin.NumDecimalInventario = "2";
            if (cargados) return;
            cargados = true;
            // An INF1 invoice already in the database means an earlier run loaded the set, so
            // nothing is inserted again.
            if (Existe("select Numero from Facturas1 where Numero = 'INF1'")) return;

            // Masters go first: the group comes before the subgroup and the references that point
            // to it.
            Sql("insert into Grupos(IdGrupo, Grupo, Estado, menupos) values('INFG', 'BEBIDAS INF', 1, 1)");
            Sql("insert into Subgrupos(IdSubgrupo, Subgrupo, IdGrupo, Estado) values('INFSG', 'REFRESCOS INF', 'INFG', 1)");
            Sql("insert into Lineas(idlinea, linea, estado) values('INFL', 'LINEA INF', 1)");
            // The parameters are id, name, sale price with VAT, VAT rate, cost and the composite
            // flag; every other column is the same for all three references.
            string referencia = @"insert into Referencias(IdReferencia, Referencia, IdGrupo, idlinea, IdUnidad, PrecioVenta1, IVA, impoconsumo, costo, Estado, tipo, Compuesto, ManejaInventario, Comision)
                                  values(@p0, @p1, 'INFG', 'INFL', 'UND', @p2, @p3, 0, @p4, 1, 0, @p5, 1, 0)";
            Sql(referencia, "INFP1", "GASEOSA", 119m, 19m, 40m, false);
            Sql(referencia, "INFP2", "AGUA", 50m, 0m, 20m, false);
            // COMBO is the only composite, and the next two rows make it 1 GASEOSA and 2 AGUA.
            Sql(referencia, "INFK1", "COMBO", 150m, 0m, 0m, true);
            Sql("insert into ReferenciasCompuestos(ID, idcompuesto, IdReferencia, cantidad) values('INFK1-1', 'INFK1', 'INFP1', 1)");
            Sql("insert into ReferenciasCompuestos(ID, idcompuesto, IdReferencia, cantidad) values('INFK1-2', 'INFK1', 'INFP2', 2)");
            Sql("insert into Clientes(IdCliente, Nombres, Direccion, Telefono, Estado) values('INF222', 'CLIENTE INF', 'CALLE 2', '300', 1)");
            Sql("insert into Vendedores(IdVendedor, Nombres, Estado, Comision) values('INFV', 'VENDEDOR INF', 1, 10)");
            Sql("insert into Proveedores(Nit, RazonSocial, Direccion, Telefono1, Estado) values('INF800', 'PROVEEDOR INF', 'CALLE 8', '311', 1)");
            Sql("insert into Bodegas(IdBodega, Descripcion, Estado) values('INFB', 'BODEGA INF', 1)");
            Sql("insert into Bancos(IdBanco, Banco, Estado, cuenta) values('INFBA', 'BANCO INF', 1, '123')");
            // Both rows give group '1' access to a report name, but only the first lets it see
            // earlier months.
            Sql("insert into GruposPermisosReportes(IdGrupo, Reporte, Activo, vermesesanteriores) values('1', @p0, 1, 1)", Reporte);
            Sql("insert into GruposPermisosReportes(IdGrupo, Reporte, Activo, vermesesanteriores) values('1', @p0, 1, 0)", SinMesesAnteriores);

            // The opening starts 5 seconds after Inicio and closes at Fin, so it holds every sale
            // and note from Venta1 to Nota. @p1 fills both the closing date and the closing time.
            Sql(@"insert into CajasAperturas(ID, IdBodega, Caja, FechaApertura, FechaCierre, Base, IdUsuario, numero, Consecutivo, turno, horacierre)
                  values('0000090001', '01', '01', @p0, @p1, 100, 'admin', '0000090001', 1, '1', @p1)", Inicio.AddSeconds(5), Fin);
            Sql("insert into aperturascajonmonedero(idusuario, fecha, caja) values('INFADMIN', @p0, '01')", Venta1);

            // INF1: 2×119 + 50 = 288 with VAT, and 200 + 50 = 250 without it, so 38 of VAT. Cash
            // of 300 less 12 of change is 288, and the tip of 10 is stored on the header.
            Factura("INF1", Venta1, false, 250, 38, 288, 10, new object[,] { { "INFP1", "GASEOSA", 2m, 119m, 19m, 0m, 40m }, { "INFP2", "AGUA", 1m, 50m, 0m, 0m, 20m } }, new object[,] { { "10", 300m, 12m } });
            // INF2: 119 less 10% is 107.10, stored as 107 (90 + 17 of VAT) and paid in full with
            // medium 03.
            Factura("INF2", Venta2, false, 90, 17, 107, 0, new object[,] { { "INFP1", "GASEOSA", 1m, 119m, 19m, 10m, 40m } }, new object[,] { { "03", 107m, 0m } });
            // INF3: 5×119 = 595, marked voided; its payment is voided too, because Factura copies
            // the flag.
            Factura("INF3", Anulada, true, 500, 95, 595, 0, new object[,] { { "INFP1", "GASEOSA", 5m, 119m, 19m, 0m, 40m } }, new object[,] { { "10", 595m, 0m } });
            // INFNC1 returns one GASEOSA of INF1 (100 + 19 of VAT = 119) with no tip. Mes is the
            // note's date as yyyyMM, as in every header below.
            Sql(@"insert into Notas_CxC1(Numero, Mes, Nit, Fecha, anulado, Factura, idcaja, IdUsuario, FechaCreacion, subtotal, totaliva, total, idconsecutivo, numerocajaapertura, valorpropina)
                  values('INFNC1', @p1, 'INF222', @p0, 0, 'INF1', '01', 'admin', @p0, 100, 19, 119, 14, '0000090001', 0)", Nota, Nota.ToString("yyyyMM"));
            Sql(@"insert into Notas_CxC2(ID, Numero, Factura, Descripcion, Valor, Naturaleza, Anulado, IVA, descuento, impoconsumo, IdReferencia, cantidad, esproducto, costo)
                  values('INFNC1-1', 'INFNC1', 'INF1', 'GASEOSA', 119, 'C', 0, 19, 0, 0, 'INFP1', 1, 1, 40)");
            // The second opening runs from one second before Propina to 59 seconds after it, so
            // INF4 and INFNC2 fall in it and not in 0000090001.
            Sql(@"insert into CajasAperturas(ID, IdBodega, Caja, FechaApertura, FechaCierre, Base, IdUsuario, numero, Consecutivo, turno, horacierre)
                  values('0000090002', '01', '01', @p0, @p1, 0, 'admin', '0000090002', 1, '1', @p1)", Propina.AddSeconds(-1), Propina.AddSeconds(59));
            // INF4: 2 AGUA at 50 = 100 without VAT, plus 10 of tip, gives 110; it is paid with 3 +
            // 4 + 103 = 110.
            Factura("INF4", Propina, false, 100, 0, 110, 10, new object[,] { { "INFP2", "AGUA", 2m, 50m, 0m, 0m, 20m } }, new object[,] { { "04", 3m, 0m }, { "0601", 4m, 0m }, { "10", 103m, 0m } }, "0000090002");
            // INFNC2 returns all of INF4: 100 of sale plus the 10 of tip stored in valorpropina.
            Sql(@"insert into Notas_CxC1(Numero, Mes, Nit, Fecha, anulado, Factura, idcaja, IdUsuario, FechaCreacion, subtotal, totaliva, total, idconsecutivo, numerocajaapertura, valorpropina)
                  values('INFNC2', @p1, 'INF222', @p0, 0, 'INF4', '01', 'admin', @p0, 100, 0, 110, 14, '0000090002', 10)", Propina, Propina.ToString("yyyyMM"));

            // INFC1: 10 GASEOSA at 59.50 with VAT make 595, split into 500 + 95.
            Sql(@"insert into Compras1(Numero, Mes, Anulado, idbodega, Observaciones, FechaCreacion, IdUsuario, fecha, Nit, NumFactura, Vencimiento, IdConsecutivo, subtotal, totaliva, total, retefuente, reteiva, reteica, descuento, totaldescuento)
                  values('INFC1', @p1, 0, '01', 'COMPRA INF', @p0, 'admin', @p0, 'INF800', 'FP-1', @p0, 2, 500, 95, 595, 0, 0, 0, 0, 0)", Venta1, Venta1.ToString("yyyyMM"));
            Sql("insert into Compras2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, idunidad, lote) values('INFC1-1', 'INFC1', 'INFP1', 'GASEOSA', 10, 59.5, 19, 0, 'UND', '')");
            // INFD1 returns 2 of those GASEOSA: 2×59.50 = 119, which is 100 + 19.
            Sql(@"insert into DevolucionCompras1(numero, mes, Anulado, IdBodega, Nit, Observaciones, Fecha, FechaCreacion, IdUsuario, NumCompra, NumFactura, subtotal, totaliva, retefuente, total)
                  values('INFD1', @p1, 0, '01', 'INF800', 'DEVOLUCION INF', @p0, @p0, 'admin', 'INFC1', 'FP-1', 100, 19, 0, 119)", Venta2, Venta2.ToString("yyyyMM"));
            Sql("insert into DevolucionCompras2(ID, numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento) values('INFD1-1', 'INFD1', 'INFP1', 'GASEOSA', 2, 59.5, 19, 0)");
            // INFEG1 pays the whole 595 of INFC1 through bank INFBA.
            Sql(@"insert into Egresos1(Numero, Mes, Anulado, Nit, Fecha, Valor, FormaPago, idBanco, nrocheque, observaciones, IdConsecutivo)
                  values('INFEG1', @p1, 0, 'INF800', @p0, 595, 1, 'INFBA', '', 'PAGO INF', 7)", Venta2, Venta2.ToString("yyyyMM"));
            Sql("insert into Egresos2(ID, Numero, Nit, Factura, Descripcion, Naturaleza, Valor, Anulado, documento) values('INFEG1-1', 'INFEG1', 'INF800', 'INFC1', 'PAGO FP-1', 'D', 595, 0, '')");

            // Entry, exit and transfer each move AGUA at cost 20: 4 in (80), 1 out (20) and 1 to
            // INFB (20).
            Sql(@"insert into Entradas1(numero, mes, Anulado, IdBodega, Observaciones, FechaCreacion, IdUsuario, Recibe, fecha, IdConsecutivo, subtotal, total)
                  values('INFE1', @p1, 0, '01', 'ENTRADA INF', @p0, 'admin', 'ALMACEN', @p0, 8, 80, 80)", Venta1, Venta1.ToString("yyyyMM"));
            Sql("insert into Entradas2(ID, numero, IdReferencia, Descripcion, Cantidad, valor, IVA, Descuento, idunidad, lote) values('INFE1-1', 'INFE1', 'INFP2', 'AGUA', 4, 20, 0, 0, 'UND', '')");
            Sql(@"insert into Salidas1(numero, Mes, Anulado, IdBodega, Observaciones, FechaCreacion, IdUsuario, Recibe, fecha, IdConsecutivo, subtotal, total)
                  values('INFS1', @p1, 0, '01', 'SALIDA INF', @p0, 'admin', 'COCINA', @p0, 20, 20, 20)", Venta1, Venta1.ToString("yyyyMM"));
            Sql("insert into Salidas2(ID, numero, IdReferencia, Descripcion, cantidad, Valor, IVA, Descuento, idunidad, lote) values('INFS1-1', 'INFS1', 'INFP2', 'AGUA', 1, 20, 0, 0, 'UND', '')");
            Sql(@"insert into Traslados1(numero, Mes, anulado, IdBodegaOrigen, IdBodegaDestino, Observaciones, FechaCreacion, IdUsuario, fecha, total)
                  values('INFT1', @p1, 0, '01', 'INFB', 'TRASLADO INF', @p0, 'admin', @p0, 20)", Venta1, Venta1.ToString("yyyyMM"));
            Sql(@"insert into Traslados2(ID, numero, IdReferencia, Descripcion, cantidad, Valor, iva, Descuento, loteorigen, lotedestino, idunidad, impoconsumo, ipc, imp_ibua, imp_icui)
                  values('INFT1-1', 'INFT1', 'INFP2', 'AGUA', 1, 20, 0, 0, '', '', 'UND', 0, 0, 0, 0)");
            // INFR1 pays INF2's 107 and is dated at Nota, inside the period.
            Sql(@"insert into Recibos1(numero, Mes, Anulado, Nit, fecha, Observaciones, IdUsuario, IdConsecutivo, IdCaja, FechaCreacion, total)
                  values('INFR1', @p1, 0, 'INF222', @p0, 'ABONO INF', 'admin', 18, '01', @p0, 107)", Nota, Nota.ToString("yyyyMM"));
            Sql("insert into Recibos2(ID, Numero, Factura, Valor, Descripcion, Naturaleza, Anulado, Documento, Nit) values('INFR1-1', 'INFR1', 'INF2', 107, 'PAGO INF2', 'C', 0, 'INF2', 'INF222')");
            // Production order INFP1, in state P, makes 3 COMBO at cost 80 each into bodega INFB.
            Sql(@"insert into ProduccionCompuestos1(numero, mes, NumeroEntrada, NumeroSalida, Fecha, Anulado, IdBodega, Observaciones, IdUsuario, idbodegapt, estado)
                  values('INFP1', @p1, 'EN9', 'SA9', @p0, 0, '01', 'PRODUCCION INF', 'admin', 'INFB', 'P')", Venta1, Venta1.ToString("yyyyMM"));
            Sql("insert into ProduccionCompuestos2(ID, numero, IdReferencia, Descripcion, Cantidad, Costo, cantidadproducida, saldo) values('INFP1-1', 'INFP1', 'INFK1', 'COMBO', 3, 80, 3, 0)");
            // Each material row hangs on product line INFP1-1. Its cantidad per COMBO times 3
            // gives cantidadtotal: 1 becomes 3 GASEOSA, and 2 becomes 6 AGUA.
            Sql("insert into ProduccionCompuestos3(ID, numero, id_idproducto, idproducto, idreferencia, descripcion, cantidad, cantidadtotal, saldo, costo) values('INFP1-M1', 'INFP1', 'INFP1-1', 'INFK1', 'INFP1', 'GASEOSA', 1, 3, 0, 40)");
            Sql("insert into ProduccionCompuestos3(ID, numero, id_idproducto, idproducto, idreferencia, descripcion, cantidad, cantidadtotal, saldo, costo) values('INFP1-M2', 'INFP1', 'INFP1-1', 'INFK1', 'INFP2', 'AGUA', 2, 6, 0, 20)");
        }

        /// <summary>An invoice as the POS saves it: header, lines (prices with VAT) and payments.</summary>
        static void Factura(string numero, DateTime fecha, bool anulada, decimal subtotal, decimal iva, decimal total, decimal propina, object[,] lineas, object[,] pagos, string apertura = "0000090001")
        {
            // The header uses fecha as its creation, due and sale date, with Mes as yyyyMM, prefix
            // F and consecutive 10. p8 ties the invoice to its cash-box opening, which is
            // 0000090001 unless another is given.
            Sql(@"insert into Facturas1(Numero, Mes, Anulado, idbodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, fecha, idcaja, espera, IdConsecutivo,
                      propina, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo, valorpropina, cantidadclientes, prefijo, tipopedido, Cortesia, Flete, totalipc, total_icui, total_ibua)
                  values(@p0, @p1, @p2, '01', 'INF222', 'INFV', 0, @p3, '', 'admin', @p3, @p3, '01', 0, 10, 0, @p8, 0, @p4, 0, @p5, 0, @p6, 0, @p7, 1, 'F', '', 0, 0, 0, 0, 0)",
                numero, fecha.ToString("yyyyMM"), anulada, fecha, subtotal, iva, total, propina, apertura);
            // Each line row is reference, description, quantity, price with VAT, VAT rate,
            // discount and cost. Its ID is the invoice number plus -0, -1 and so on, so the lines
            // of one invoice get distinct IDs.
            for (int i = 0; i < lineas.GetLength(0); i++)
                Sql(@"insert into Facturas2(ID, Numero, IdReferencia, Descripcion, cantidad, Valor, IVA, descuento, Anulado, impoconsumo, costo, idvendedor, idbodega, lote, ipc, imp_icui, imp_ibua, oculto, tipo)
                      values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 0, 0, @p8, 'INFV', '01', '', 0, 0, 0, 0, 0)",
                    numero + "-" + i, numero, lineas[i, 0], lineas[i, 1], lineas[i, 2], lineas[i, 3], lineas[i, 4], lineas[i, 5], lineas[i, 6]);
            // Each payment row is medium, value and change, with IDs -P0, -P1 and so on. Its
            // anulado flag and opening follow the invoice, so a voided sale's payments are voided
            // with it.
            for (int i = 0; i < pagos.GetLength(0); i++)
                Sql(@"insert into FormasPago(id, numero, Tipo, Mes, fecha, MedioPago, FechaCobro, valor, devuelta, anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura)
                      values(@p0, @p1, 'F', @p2, @p3, @p4, @p3, @p5, @p6, @p7, '01', '01', 'admin', @p8)",
                    numero + "-P" + i, numero, fecha.ToString("yyyyMM"), fecha, pagos[i, 0], pagos[i, 1], pagos[i, 2], anulada, apertura);
        }
    }
}
