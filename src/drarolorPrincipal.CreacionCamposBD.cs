/*
 * Brings the database schema up to date by sending a fixed sequence of ALTER TABLE and CREATE
 * TABLE statements, each handed to ReglasNegocio.General.CrearCamposBD or CrearTablaBD along with
 * the table name and, for column additions, the column name. A few data statements bypass those
 * helpers and run directly through AccesoDatos.clsAccesoDatos.EjecutarQry: unit codes for
 * Unidades, one client email and one Configuracion value. Order matters wherever a later step
 * depends on an earlier one: a table has to exist before columns are added to it or before another
 * table declares a foreign key to it. All steps share one try block, so an exception that escapes
 * any call skips every later step and is shown in frmErrores on the form's thread. Only the final
 * Configuracion update has its own catch, which logs the error and lets the method finish.
 */
using System;

namespace SELRAZO
{
    public partial class drarolorPrincipal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its only effects are the changes sent to the
        /// database and, on failure, the error dialog. Steps run strictly top to bottom on the
        /// calling thread. Nothing in this method records which steps have already run, so every
        /// call walks the whole list again. Whether a repeated ALTER or CREATE is skipped or
        /// attempted is decided inside CrearCamposBD and CrearTablaBD, while the three UPDATE
        /// statements sent through clsAccesoDatos run on every call.
        /// </summary>
        public void CrearCamposBD()
        {
            // One try block covers every step down to the Configuracion update. An exception that
            // escapes any helper call jumps straight to the catch at the end, so every statement
            // after the failing one is skipped for this call. For example, a failure while
            // creating Ticket1 leaves Ticket2, Ticket3 and everything below untouched. A new step
            // whose failure should not stop the rest needs its own try, as the final update has.
            try
            {
                // Reused as a scratch buffer for every statement. Each assignment replaces the
                // previous SQL before the next helper call, so a helper always receives only the
                // statement built just above it. The initial empty value is overwritten before any
                // call and is never sent.
                string campos = "";
                // string.Format is called with no arguments, so it returns the literal text
                // unchanged as long as the text has no braces. A single { or } in any of these
                // statements would make it throw FormatException, which the outer catch turns into
                // the error dialog, and {{ or }} would collapse to one brace. NUMERIC (14,2) keeps
                // two decimals and twelve digits before the point, so its largest value is
                // 999,999,999,999.99.
                campos = string.Format("ALTER TABLE CajasAperturas ADD COLUMN vrsoftware NUMERIC (14,2) DEFAULT 0;");
                // Each CrearCamposBD call receives three things: the table name, the name of the
                // column the statement adds, and the full statement text. The two names repeat
                // what is inside the statement, so keep all three in agreement when adding a step.
                // If the arguments spell a table or column differently from the SQL, the helper is
                // told about one column while the statement adds another.
                SELRAZO.ReglasNegocio.General.CrearCamposBD("CajasAperturas", "vrsoftware", campos);

                campos = string.Format("ALTER TABLE CajasAperturas ADD COLUMN vrdiferencia NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("CajasAperturas", "vrdiferencia", campos);

                // BOOLEAN with no DEFAULT, unlike the numeric columns above, which declare DEFAULT
                // 0. Rows that existed before this column was added hold NULL in it, so readers
                // have to treat NULL separately from true and false.
                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN apruebainventariofisico BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "apruebainventariofisico", campos);

                // numcolumnasfamiliaspv is a plain INTEGER with no default or range check, so the
                // schema accepts zero and negative values; any limits must come from the code that
                // reads it. numfilasfamiliaspv, added further down, is declared the same way.
                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN numcolumnasfamiliaspv INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "numcolumnasfamiliaspv", campos);

                // CxC gains factura and idvendedor as free TEXT with no foreign key. The database
                // accepts any string or NULL here, so consistency with other tables depends on the
                // code that writes these columns.
                campos = string.Format("ALTER TABLE CxC ADD COLUMN factura TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("CxC", "factura", campos);

                campos = string.Format("ALTER TABLE CxC ADD COLUMN idvendedor TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("CxC", "idvendedor", campos);

                // Columns come in pairs across the two note tables. A name starting with total
                // goes on Notas_CxC1 and the same name without the prefix goes on Notas_CxC2, as
                // with totalimpoconsumo here and impoconsumo below. The same split repeats later
                // for totalipc/ipc and for total_ibua/total_icui against imp_ibua/imp_icui, on the
                // Facturas, Ticket and Compras pairs as well.
                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN totalimpoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "totalimpoconsumo", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN impoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "impoconsumo", campos);

                // idreferencia, idfuente and numerofuente on Notas_CxC2 are TEXT with no foreign
                // key, so the schema does not check them against any other table.
                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN idreferencia TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "idreferencia", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN cantidad NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "cantidad", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN esproducto BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "esproducto", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN idfuente TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "idfuente", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN numerofuente TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "numerofuente", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN costo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "costo", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN esflete BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "esflete", campos);

                // The base, idimpuesto, retefuente and porcretefuente columns that follow come in
                // two parallel sets, one ending in servicios and one ending in flete, with the
                // same types in each set: bases and amounts are NUMERIC (14,2), percentages are
                // NUMERIC (5,2) and tax ids are TEXT.
                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN baseproductos NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "baseproductos", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN baseservicios NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "baseservicios", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN idimpuestoservicios TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "idimpuestoservicios", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN retefuenteservicios NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "retefuenteservicios", campos);

                // NUMERIC (5,2) allows three digits before the point, so the range is -999.99 to
                // 999.99. A rate of 3.50 fits; storing 1000 would overflow the column.
                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN porcretefuenteservicios NUMERIC (5,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "porcretefuenteservicios", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN baseflete NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "baseflete", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN idimpuestoflete TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "idimpuestoflete", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN retefuenteflete NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "retefuenteflete", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN porcretefuenteflete NUMERIC (5,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "porcretefuenteflete", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN porcivaflete NUMERIC (5,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "porcivaflete", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN valorflete NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "valorflete", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN valordescuento NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "valordescuento", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN calcularetecree BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "calcularetecree", campos);

                // porcretecree is NUMERIC (8,2), wider than the other percentage columns on
                // Notas_CxC1: it holds up to 999,999.99 instead of 999.99.
                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN porcretecree NUMERIC (8,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "porcretecree", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN retecree NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "retecree", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN tiponota TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "tiponota", campos);

                // CajasAperturas also receives vrsoftware, vrdiferencia and responsable from this
                // method, and numcierre further down. Columns for one table are spread through the
                // list, so search the whole method before adding a column that may already be
                // there.
                campos = string.Format("ALTER TABLE CajasAperturas ADD COLUMN responsable TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("CajasAperturas", "responsable", campos);

                campos = string.Format("ALTER TABLE Facturas1 ADD COLUMN vale TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "vale", campos);

                // Pedidos1.transmitido is BOOLEAN with no default, like the transmitido flags
                // later added to Entradas1, Salidas1 and Compras1. Older rows hold NULL rather
                // than false.
                campos = string.Format("ALTER TABLE Pedidos1 ADD COLUMN transmitido BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Pedidos1", "transmitido", campos);

                // costoreal on Referencias and costo on Facturas2 are both NUMERIC (14,2) DEFAULT
                // 0, the same type used for the money columns on the note tables.
                campos = string.Format("ALTER TABLE Referencias ADD COLUMN costoreal NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "costoreal", campos);

                campos = string.Format("ALTER TABLE Facturas2 ADD COLUMN costo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas2", "costo", campos);

                // Uses ADD instead of ADD COLUMN. The two spellings are mixed throughout the
                // method, so when adding a step, copy the form that the target database accepts.
                campos = string.Format("ALTER TABLE Egresos2 ADD idreferencia TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos2", "idreferencia", campos);

                campos = string.Format("ALTER TABLE Egresos2 ADD documento TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos2", "documento", campos);

                campos = string.Format("ALTER TABLE Egresos2 ADD COLUMN base NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos2", "base", campos);

                // porcentaje is NUMERIC (7,2), giving a range of -99,999.99 to 99,999.99, which is
                // wider than the (5,2) percentage columns on Notas_CxC1.
                campos = string.Format("ALTER TABLE Egresos2 ADD COLUMN porcentaje NUMERIC (7,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos2", "porcentaje", campos);

                // Bancos gains six columns in a row. chequeactual and chequefinal are TEXT rather
                // than numbers, so comparing them without a conversion compares strings: '9' sorts
                // after '10'.
                campos = string.Format("ALTER TABLE Bancos ADD COLUMN tipo TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Bancos", "tipo", campos);

                campos = string.Format("ALTER TABLE Bancos ADD COLUMN cuentacontable TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Bancos", "cuentacontable", campos);

                campos = string.Format("ALTER TABLE Bancos ADD COLUMN chequeactual TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Bancos", "chequeactual", campos);

                campos = string.Format("ALTER TABLE Bancos ADD COLUMN chequefinal TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Bancos", "chequefinal", campos);

                campos = string.Format("ALTER TABLE Bancos ADD COLUMN escheque BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Bancos", "escheque", campos);

                campos = string.Format("ALTER TABLE Bancos ADD COLUMN tipocuenta TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Bancos", "tipocuenta", campos);

                campos = string.Format("ALTER TABLE Egresos1 ADD COLUMN observaciones TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos1", "observaciones", campos);

                // fechacreacion has no default, so existing Egresos1 rows hold NULL, and only rows
                // whose insert supplies a value get a date.
                campos = string.Format("ALTER TABLE Egresos1 ADD COLUMN fechacreacion DATETIME;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos1", "fechacreacion", campos);

                campos = string.Format("ALTER TABLE Egresos1 ADD COLUMN bancodestino TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos1", "bancodestino", campos);

                campos = string.Format("ALTER TABLE Egresos1 ADD COLUMN cuentadestino TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos1", "cuentadestino", campos);

                campos = string.Format("ALTER TABLE Egresos1 ADD COLUMN nrocheque TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos1", "nrocheque", campos);

                // The name transmitidocontabilidad is added here to Egresos1 as BOOLEAN and later
                // to Facturas1 as BIT. The name is shared; the declared type differs by statement.
                campos = string.Format("ALTER TABLE Egresos1 ADD COLUMN transmitidocontabilidad BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Egresos1", "transmitidocontabilidad", campos);

                // Referencias.fechavencimiento is a DATETIME with no default. The lotes table
                // created below keeps its own fechavencimiento for each lot.
                campos = string.Format("ALTER TABLE Referencias ADD COLUMN fechavencimiento DATETIME;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "fechavencimiento", campos);

                campos = string.Format("ALTER TABLE Clientes ADD COLUMN numerointerno TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "numerointerno", campos);

                // The maximum and minimum counts are separate INTEGER columns with no check
                // between them, so the schema accepts a row whose minimum is greater than its
                // maximum.
                campos = string.Format("ALTER TABLE referenciascomponentes ADD COLUMN numtoquesmaximo INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("referenciascomponentes", "numtoquesmaximo", campos);

                campos = string.Format("ALTER TABLE referenciascomponentes ADD COLUMN numtoquesminimo INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("referenciascomponentes", "numtoquesminimo", campos);

                campos = string.Format("ALTER TABLE Referencias ADD COLUMN idbodega TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "idbodega", campos);

                campos = string.Format("ALTER TABLE Facturas2 ADD COLUMN idbodega TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas2", "idbodega", campos);

                // lotes has a composite primary key on lote and idreferencia. One lote code can
                // appear for many references, but each pair only once, and a second insert of the
                // same pair fails. The verbatim string keeps its line breaks and indentation,
                // which SQL treats as plain whitespace.
                campos = string.Format(@"CREATE TABLE `lotes` (
                                             `lote` TEXT,
                                             `idreferencia` TEXT,
                                             `fecha` DATETIME,
                                             `fechavencimiento` DATETIME,
                                             `estado` BOOLEAN,
                                              PRIMARY KEY('lote','idreferencia')   );");
                // CrearTablaBD takes only the table name and the full CREATE statement; unlike
                // CrearCamposBD, it receives no column name.
                SELRAZO.ReglasNegocio.General.CrearTablaBD("lotes", campos);

                // From here the lote column is spread over the stock and line tables:
                // SaldosBodega, Entradas2, Compras2, Salidas2, Remisiones2, Facturas2,
                // InventarioFisico2 and Notas_CxC2. None of them declares a foreign key to lotes,
                // so the database does not check a lote value against that table.
                campos = string.Format("ALTER TABLE SaldosBodega ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("SaldosBodega", "lote", campos);

                campos = string.Format("ALTER TABLE Entradas2 ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas2", "lote", campos);

                campos = string.Format("ALTER TABLE Compras2 ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras2", "lote", campos);

                // Three Referencias columns follow: manejalotes and manejavencimiento as BOOLEAN
                // with no default, and metodolote as free TEXT. Existing references start with
                // NULL in all three.
                campos = string.Format("ALTER TABLE Referencias ADD COLUMN manejalotes BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "manejalotes", campos);

                campos = string.Format("ALTER TABLE Referencias ADD COLUMN metodolote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "metodolote", campos);

                campos = string.Format("ALTER TABLE Referencias ADD COLUMN manejavencimiento BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "manejavencimiento", campos);

                campos = string.Format("ALTER TABLE Salidas2 ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas2", "lote", campos);

                campos = string.Format("ALTER TABLE Remisiones2 ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Remisiones2", "lote", campos);

                campos = string.Format("ALTER TABLE Facturas2 ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas2", "lote", campos);

                // Traslados2 gets two lot columns, loteorigen and lotedestino, instead of the
                // single lote used on the other line tables. It also gets idunidad here; the other
                // line tables receive idunidad much further down.
                campos = string.Format("ALTER TABLE Traslados2 ADD COLUMN loteorigen TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados2", "loteorigen", campos);

                campos = string.Format("ALTER TABLE Traslados2 ADD COLUMN lotedestino TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados2", "lotedestino", campos);

                campos = string.Format("ALTER TABLE Traslados2 ADD COLUMN idunidad TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados2", "idunidad", campos);

                // fechadespacho on Facturas1 is a DATETIME with no default, so invoices stored
                // before this step hold NULL.
                campos = string.Format("ALTER TABLE Facturas1 ADD COLUMN fechadespacho DATETIME;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "fechadespacho", campos);

                campos = string.Format("ALTER TABLE Referencias ADD COLUMN registroinvima TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "registroinvima", campos);

                campos = string.Format("ALTER TABLE Remisiones1 ADD COLUMN idsede TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Remisiones1", "idsede", campos);

                // The Compras1 totals start here with subtotal, totaldescuento and
                // valorindustriacomercio. They are later joined by transmitido, totalipc,
                // total_ibua, total_icui and estado, each added by a separate statement.
                campos = string.Format("ALTER TABLE Compras1 ADD COLUMN subtotal NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "subtotal", campos);

                campos = string.Format("ALTER TABLE Compras1 ADD COLUMN totaldescuento NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "totaldescuento", campos);

                campos = string.Format("ALTER TABLE Compras1 ADD COLUMN valorindustriacomercio NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "valorindustriacomercio", campos);

                campos = string.Format("ALTER TABLE InventarioFisico2 ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InventarioFisico2", "lote", campos);

                // Clientes.idproveedor is free TEXT with no foreign key, so the schema does not
                // tie a client row to any supplier row.
                campos = string.Format("ALTER TABLE Clientes ADD COLUMN idproveedor TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "idproveedor", campos);

                // Consecutivos collects columns across the method: cajaunica and tiporesolucion
                // here, then tipodocumentofact, excluyecomprobante, descuentoventa, fepos,
                // clavetecnica and comprobantesiigo.
                campos = string.Format("ALTER TABLE Consecutivos ADD COLUMN cajaunica BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "cajaunica", campos);

                campos = string.Format("ALTER TABLE Consecutivos ADD COLUMN tiporesolucion TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "tiporesolucion", campos);

                // Usuarios builds up a long list of per-user switches in this method, most of them
                // booleans named ocultarboton followed by a suffix. Each is a separate nullable
                // column, so a user row created before a switch existed holds NULL for it.
                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN puedefacturar BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "puedefacturar", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN numerocajaapertura TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "numerocajaapertura", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN lote TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "lote", campos);

                // porcpropina is NUMERIC (8,2) and valorpropina is NUMERIC (14,2), the same split
                // between percentage and amount used for porcretecree and retecree.
                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN porcpropina NUMERIC (8,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "porcpropina", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN valorpropina NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "valorpropina", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN puertobascula TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "puertobascula", campos);

                campos = string.Format("ALTER TABLE Consecutivos ADD COLUMN tipodocumentofact TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "tipodocumentofact", campos);

                // idpais is added to both Ciudades and Clientes as TEXT, with no foreign key
                // between them or to any other table.
                campos = string.Format("ALTER TABLE Ciudades ADD COLUMN idpais TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ciudades", "idpais", campos);

                campos = string.Format("ALTER TABLE Clientes ADD COLUMN idpais TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "idpais", campos);

                campos = string.Format("ALTER TABLE GrupoPermisos ADD COLUMN Categoria TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("GrupoPermisos", "Categoria", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN ocultarcosto  BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarcosto", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN aplicadescuentoenvalor  BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "aplicadescuentoenvalor", campos);


                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN numfilasfamiliaspv INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "numfilasfamiliaspv", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD COLUMN ocultarbotoncobrorapido BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotoncobrorapido", campos);


                // Ticket1 uses square-bracket identifiers and BIT and DECIMAL types. Numero is the
                // primary key with DEFAULT '1', so an insert that omits Numero stores '1' and a
                // second such insert fails on the key. retefuente is DECIMAL(14, 0) and holds
                // whole numbers only: 1234.56 is stored rounded to 1235. idformapago, terminado,
                // rescatada, totalipc, total_ibua, total_icui and idestudiante are not declared
                // here; they arrive through later ALTER steps.
                campos = string.Format(@"CREATE TABLE [Ticket1] (
                                            [Numero] VARCHAR(15) NOT NULL DEFAULT '1',
                                            [Anulado] BIT NOT NULL DEFAULT 0,
                                            [IdBodega] VARCHAR(20) NOT NULL,
                                            [Nit] VARCHAR(50) NOT NULL,
                                            [Vendedor] VARCHAR(15) NOT NULL,
                                            [Descuento] FLOAT DEFAULT 0,
                                            [FechaCreacion] DATETIME NOT NULL,
                                            [Observaciones] TEXT,
                                            [IdUsuario] VARCHAR(15) NOT NULL,
                                            [FechaVencimiento] DATETIME NOT NULL,
                                            [Fecha] DATETIME NOT NULL,
                                            [IdCaja] VARCHAR(20) NULL,
                                            [Transmitido] BIT DEFAULT 0,
                                            [placa] VARCHAR(50) NULL,
                                            [IdCentroCosto] VARCHAR(10) NULL,
                                            [Cortesia] FLOAT NOT NULL DEFAULT 0,
                                            [Cotizacion] VARCHAR(15) NULL,
                                            [IdConsecutivo] INT NOT NULL DEFAULT 1,
                                            [Flete] FLOAT NULL,
                                            [IdLinea] VARCHAR(10) NULL,
                                            [idsede] VARCHAR(15) NULL,
                                            [propina] FLOAT NULL,
                                            [idimpuesto] VARCHAR(10) NULL,
                                            [porcretefuente] DECIMAL(5, 2) NULL,
                                            [retefuente] DECIMAL(14, 0) NULL,
                                            [numerocajaapertura] VARCHAR(10) NULL,
                                            [totalitems] DECIMAL(10, 2) NULL,
                                            [subtotal] DECIMAL(14, 2) NULL,
                                            [valordescuento] DECIMAL(14, 2) NULL,
                                            [valoriva] DECIMAL(14, 2) NULL,
                                            [valorimpoconsumo] DECIMAL(14, 2) NULL,
                                            [total] DECIMAL(14, 2) NULL,
                                            [totalanticipo] DECIMAL(14, 2) NULL,
                                            [tipoempresa] VARCHAR(2) NULL,
                                            [tipocliente] VARCHAR(2) NULL,
                                            [calculareteiva] BIT NULL,
                                            [reteiva] DECIMAL(14, 2) NULL,
                                            [reteica] DECIMAL(14, 2) NULL,
                                            [calculareteica] BIT NULL,
                                            [cantidadclientes] INT NULL,
                                            [valorpropina] DECIMAL(14, 2) NULL,
                                            [contingencia] BIT,
                                            [tipopedido] TEXT,
                                            [vale] TEXT,
                                            [facturado] BIT NOT NULL DEFAULT 0,
                                            PRIMARY KEY([Numero])
                                        );

                                        -- Restricciones de clave foránea
                                        ALTER TABLE [Ticket1] ADD CONSTRAINT [FK_Ticket1_Vendedores] FOREIGN KEY([Vendedor]) REFERENCES [Vendedores]([IdVendedor]);
                                        ALTER TABLE [Ticket1] ADD CONSTRAINT [FK_Ticket1_Usuarios] FOREIGN KEY([IdUsuario]) REFERENCES [Usuarios]([IdUsuario]);
                                        ALTER TABLE [Ticket1] ADD CONSTRAINT [FK_Ticket1_Clientes] FOREIGN KEY([Nit]) REFERENCES [Clientes]([IdCliente]);
                                        ALTER TABLE [Ticket1] ADD CONSTRAINT [FK_Ticket1_Bodegas] FOREIGN KEY([IdBodega]) REFERENCES [Bodegas]([IdBodega]);");
                // The string holds the CREATE and four ALTER TABLE ... ADD CONSTRAINT statements,
                // sent as one text; the -- line inside it is an SQL comment that travels along.
                // Each constraint needs its target to exist first: Vendedores.IdVendedor,
                // Usuarios.IdUsuario, Clientes.IdCliente and Bodegas.IdBodega. After this step,
                // the database accepts a Ticket1 row only if its Vendedor, IdUsuario, Nit and
                // IdBodega match existing rows in those tables.
                SELRAZO.ReglasNegocio.General.CrearTablaBD("Ticket1", campos);

                // Ticket2 keys each row by ID and links to its Ticket1 header through Numero.
                // impoconsumo is DECIMAL(2, 0), so it accepts only whole values from -99 to 99;
                // 100 overflows. Cantidad, Valor, Descuento and IVA are FLOAT and carry binary
                // rounding, while costo is DECIMAL(14, 2).
                campos = string.Format(@"CREATE TABLE [Ticket2] (
                                            [ID] VARCHAR(30) NOT NULL,
                                            [Numero] VARCHAR(15) NOT NULL,
                                            [IdReferencia] VARCHAR(50) NOT NULL,
                                            [Descripcion] VARCHAR(500) NOT NULL,
                                            [Cantidad] FLOAT NOT NULL DEFAULT 0,
                                            [Valor] FLOAT NOT NULL DEFAULT 0,
                                            [Descuento] FLOAT NOT NULL DEFAULT 0,
                                            [IVA] FLOAT NOT NULL DEFAULT 0,
                                            [Anulado] BIT NOT NULL DEFAULT 0,
                                            [remision] VARCHAR(15) NULL,
                                            [pedido] VARCHAR(15) NULL,
                                            [idfuente] VARCHAR(30) NULL,
                                            [numordenservicio] VARCHAR(15) NULL,
                                            [oculto] BIT NULL,
                                            [impoconsumo] DECIMAL(2, 0) NULL,
                                            [imprimir] BIT NULL,
                                            [estado] VARCHAR(1) NULL,
                                            [faltaseriales] BIT NULL,
                                            [tipo] BIT NULL,
                                            [idregistro] VARCHAR(30) NULL,
                                            [fechaenviocomanda] DATETIME NULL,
                                            [comandaenviada] BIT NULL,
                                            [descripunidad] TEXT,
                                            [idvendedor] TEXT,
                                            [costo] DECIMAL(14, 2) DEFAULT 0,
                                            [idbodega] TEXT,
                                            [lote] TEXT,
                                            PRIMARY KEY([ID])
                                        );

                                        -- Restricción de clave foránea
                                        ALTER TABLE [Ticket2] ADD CONSTRAINT [FK_Ticket1_Ticket2] FOREIGN KEY([Numero]) REFERENCES [Ticket1]([Numero]);");
                // This step has to come after the Ticket1 step, because the FK_Ticket1_Ticket2
                // constraint in it points at Ticket1.Numero. Once the constraint holds, every
                // Ticket2 Numero must exist in Ticket1. A header therefore has to be inserted
                // before its lines, and with no ON DELETE rule, a header that still has lines
                // cannot be deleted.
                SELRAZO.ReglasNegocio.General.CrearTablaBD("Ticket2", campos);

                campos = string.Format("ALTER TABLE Referencias ADD COLUMN clasificacionimpuesto TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "clasificacionimpuesto", campos);

                campos = string.Format("ALTER TABLE Cajas ADD COLUMN serial TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Cajas", "serial", campos);

                campos = string.Format("ALTER TABLE configurarimpresoras ADD COLUMN numlineasadicional INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("configurarimpresoras", "numlineasadicional", campos);


                // Ticket3 repeats Ticket1's column list using backtick identifiers, BOOLEAN and
                // FLOAT(53, 0) types, and DEFAULT NULL on the optional columns. Its four foreign
                // keys are declared inline with ON DELETE NO ACTION and ON UPDATE NO ACTION. A
                // referenced Vendedores, Usuarios, Clientes or Bodegas row therefore cannot be
                // deleted, or have its key changed, while a Ticket3 row points at it.
                campos = string.Format(@"CREATE TABLE `Ticket3` (
	                                                `Numero`	VARCHAR(15) NOT NULL DEFAULT `1`, 
	                                                `Anulado`	BOOLEAN NOT NULL DEFAULT 0,
	                                                `IdBodega`	VARCHAR(20) NOT NULL,
	                                                `Nit`	VARCHAR(50) NOT NULL,
	                                                `Vendedor`	VARCHAR(15) NOT NULL,
	                                                `Descuento`	FLOAT(53, 0) DEFAULT 0,
	                                                `FechaCreacion`	DATETIME NOT NULL,
	                                                `Observaciones`	TEXT,
	                                                `IdUsuario`	VARCHAR(15) NOT NULL,
	                                                `FechaVencimiento`	 NOT NULL,
	                                                `Fecha`	DATETIME NOT NULL,
	                                                `IdCaja`	VARCHAR(20) DEFAULT NULL,
	                                                `Transmitido`	BOOLEAN DEFAULT 0,
	                                                `placa`	VARCHAR(50) DEFAULT NULL,   
	                                                `IdCentroCosto`	VARCHAR(10) DEFAULT NULL,
	                                                `Cortesia`	FLOAT(53, 0) NOT NULL DEFAULT 0,
	                                                `Cotizacion`	VARCHAR(15) DEFAULT NULL,
	                                                `IdConsecutivo`	INT NOT NULL DEFAULT 1,
	                                                `Flete`	FLOAT(53, 0) DEFAULT NULL,
	                                                `IdLinea`	VARCHAR(10) DEFAULT NULL,
	                                                `idsede`	VARCHAR(15) DEFAULT NULL, 
	                                                `propina`	FLOAT(53, 0) DEFAULT NULL,
	                                                `idimpuesto`	VARCHAR(10) DEFAULT NULL,
	                                                `porcretefuente`	NUMERIC(5, 2) DEFAULT NULL,
	                                                `retefuente`	NUMERIC(14, 0) DEFAULT NULL,
	                                                `numerocajaapertura`	VARCHAR(10) DEFAULT NULL,
	                                                `totalitems`	NUMERIC(10, 2) DEFAULT NULL,
	                                                `subtotal`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `valordescuento`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `valoriva`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `valorimpoconsumo`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `total`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `totalanticipo`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `tipoempresa`	VARCHAR(2) DEFAULT NULL,
	                                                `tipocliente`	VARCHAR(2) DEFAULT NULL,
	                                                `calculareteiva`	BOOLEAN DEFAULT NULL,
	                                                `reteiva`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `reteica`	NUMERIC(14, 2) DEFAULT NULL,
	                                                `calculareteica`	BOOLEAN DEFAULT NULL,  
	                                                `cantidadclientes`	INT DEFAULT NULL,
	                                                `valorpropina`	NUMERIC(14, 2) DEFAULT NULL,  
	                                                `contingencia`	BOOLEAN,
	                                                `tipopedido`	TEXT,
	                                                `vale`	TEXT,
	                                                `facturado`	BOOLEAN NOT NULL DEFAULT 0,
	                                                PRIMARY KEY(`Numero`),
	                                                CONSTRAINT  `FK_Ticket1_Vendedores` FOREIGN KEY(`Vendedor`) REFERENCES `Vendedores`(`IdVendedor`) ON DELETE NO ACTION ON UPDATE NO ACTION,
	                                                CONSTRAINT `FK_Ticket1_Usuarios` FOREIGN KEY(`IdUsuario`) REFERENCES `Usuarios`(`IdUsuario`) ON DELETE NO ACTION ON UPDATE NO ACTION,
	                                                CONSTRAINT `FK_Ticket1_Clientes` FOREIGN KEY(`Nit`) REFERENCES `Clientes`(`IdCliente`) ON DELETE NO ACTION ON UPDATE NO ACTION,
	                                                CONSTRAINT `FK_Ticket1_Bodegas` FOREIGN KEY(`IdBodega`) REFERENCES `Bodegas`(`IdBodega`) ON DELETE NO ACTION ON UPDATE NO ACTION
                                                );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("Ticket3", campos);



                // Ticket4 repeats Ticket2's columns in the backtick form. Its foreign key on
                // Numero references Ticket1, not Ticket3, so a Ticket4 row is accepted only when
                // its Numero exists in Ticket1.
                campos = string.Format(@"CREATE TABLE `Ticket4` (
	                                                `ID`	VARCHAR(30) NOT NULL,
	                                                `Numero`	VARCHAR(15) NOT NULL,
	                                                `IdReferencia`	VARCHAR(50) NOT NULL,
	                                                `Descripcion`	VARCHAR(500) NOT NULL,
	                                                `Cantidad`	FLOAT(53, 0) NOT NULL DEFAULT 0,
	                                                `Valor`	FLOAT(53, 0) NOT NULL DEFAULT 0,
	                                                `Descuento`	FLOAT(53, 0) NOT NULL DEFAULT 0,
	                                                `IVA`	FLOAT(53, 0) NOT NULL DEFAULT 0,
	                                                `Anulado`	BOOLEAN NOT NULL DEFAULT 0,
	                                                `remision`	VARCHAR(15) DEFAULT NULL,
	                                                `pedido`	VARCHAR(15) DEFAULT NULL,
	                                                `idfuente`	VARCHAR(30) DEFAULT NULL,
	                                                `numordenservicio`	VARCHAR(15) DEFAULT NULL,
	                                                `oculto`	BOOLEAN DEFAULT NULL,
	                                                `impoconsumo`	NUMERIC(2, 0) DEFAULT NULL,
	                                                `imprimir`	BOOLEAN DEFAULT NULL,
	                                                `estado`	VARCHAR(1) DEFAULT NULL,
	                                                `faltaseriales`	BOOLEAN DEFAULT NULL,
	                                                `tipo`	BOOLEAN DEFAULT NULL,
	                                                `idregistro`	VARCHAR(30) DEFAULT NULL,
	                                                `fechaenviocomanda`	DATETIME DEFAULT NULL,
	                                                `comandaenviada`	BOOLEAN DEFAULT NULL,
	                                                `descripunidad`	TEXT,
	                                                `idvendedor`	TEXT,
	                                                `costo`	NUMERIC(14, 2) DEFAULT 0,
	                                                `idbodega`	TEXT,
	                                                `lote`	TEXT,
	                                                CONSTRAINT `FK_Ticket1_Ticket2` FOREIGN KEY(`Numero`) REFERENCES `Ticket1`(`Numero`) ON DELETE NO ACTION ON UPDATE NO ACTION,
	                                                PRIMARY KEY(`ID`)
                                                );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("Ticket4", campos);



                // conectores is keyed on idconector. referenciascomponentes gets an idconector
                // column a few steps below, which relates to this table by name only, because no
                // foreign key is declared.
                campos = string.Format(@"CREATE TABLE `conectores` (
	                                            `idconector` TEXT,
                                                `conector` TEXT, 
	                                            `estado` BOOLEAN,
                                                PRIMARY KEY('idconector') );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("conectores", campos);




                // numcierre is a plain INTEGER with no default, so CajasAperturas rows that
                // existed before it hold NULL.
                campos = string.Format("ALTER TABLE CajasAperturas ADD COLUMN numcierre INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("CajasAperturas", "numcierre", campos);


                campos = string.Format("ALTER TABLE referenciascomponentes ADD COLUMN idconector TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("referenciascomponentes", "idconector", campos);


                // Column names here contain ñ, as do tamaño and año later. A name reaches the
                // database only as the compiled string, so this source file has to stay in an
                // encoding that preserves ñ; a misread character would produce a differently named
                // column.
                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN tamañoletraprecio INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "tamañoletraprecio", campos);

                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN tamañoletracodigo INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "tamañoletracodigo", campos);

                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN espacioentreetiqueta INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "espacioentreetiqueta", campos);

                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN anchocodigobarra INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "anchocodigobarra", campos);

                // incluircosto and incluirnombreempresa are BOOLEAN with no default. costocompleto
                // is added to the same table further down in the same way.
                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN incluircosto BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "incluircosto", campos);

                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN incluirnombreempresa BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "incluirnombreempresa", campos);

                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN tamañoletraempresa INTEGER;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "tamañoletraempresa", campos);

                // descuentos gets descripcion and cuentacontable as TEXT; cuentacontable is
                // declared the same way as on Bancos above.
                campos = string.Format("ALTER TABLE descuentos ADD COLUMN descripcion TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("descuentos", "descripcion", campos);

                campos = string.Format("ALTER TABLE descuentos ADD COLUMN cuentacontable TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("descuentos", "cuentacontable", campos);


                // The transmitido flag added here to Entradas1, Salidas1 and Compras1 has the same
                // name and type as on Pedidos1. Rows that already existed hold NULL rather than
                // false.
                campos = string.Format("ALTER TABLE Entradas1 ADD COLUMN transmitido BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "transmitido", campos);


                campos = string.Format("ALTER TABLE Salidas1 ADD COLUMN transmitido BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "transmitido", campos);

                campos = string.Format("ALTER TABLE Compras1 ADD COLUMN transmitido BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "transmitido", campos);


                // contabilidadParametrizacion is three TEXT columns with no key, so the schema
                // allows duplicate Definicion entries. Looking up one setting by Definicion can
                // return several rows unless the writers keep Definicion unique.
                campos = string.Format(@"CREATE TABLE `contabilidadParametrizacion` (
                                             `Definicion` TEXT,
                                             `Descripcion` TEXT,
                                             `Valor` TEXT
                                            );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("contabilidadParametrizacion", campos);

                campos = string.Format("ALTER TABLE Clientes ADD COLUMN nombrecomercial TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "nombrecomercial", campos);



                // configuracionapipagos is created with four TEXT columns and no key. puntoventa
                // and nit are added by the two ALTER steps that follow, which only work once this
                // table exists, so they have to stay after it.
                campos = string.Format(@"CREATE TABLE `configuracionapipagos` (
                                             `url` TEXT,
                                             `client_id` TEXT,
                                             `client_secret` TEXT,
                                             `grant_type` TEXT 
                                            );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("configuracionapipagos", campos);

                campos = string.Format("ALTER TABLE configuracionapipagos ADD COLUMN puntoventa TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("configuracionapipagos", "puntoventa", campos);

                campos = string.Format("ALTER TABLE configuracionapipagos ADD COLUMN nit TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("configuracionapipagos", "nit", campos);

                // validapagoqr, and later validasaldoconsumo and bono, give MediosPago per-method
                // flags. All are added without defaults.
                campos = string.Format("ALTER TABLE MediosPago ADD COLUMN validapagoqr BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("MediosPago", "validapagoqr", campos);

                // FormasPago starts collecting payment detail here with voucher. Later steps add
                // rrn, franquicia, ultimosDigitosTarjeta, codigoDeTerminal, codigoDeAprobacion and
                // numeroDeRecibo as NVARCHAR(MAX), and numeroDeCuotas as INT.
                campos = string.Format("ALTER TABLE FormasPago ADD COLUMN voucher TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "voucher", campos);


                // configuracionapiconsumos has the same four columns as configuracionapipagos plus
                // puntoventa, which here is declared in the CREATE rather than added afterwards.
                campos = string.Format(@"CREATE TABLE `configuracionapiconsumos` (
                                             `puntoventa` TEXT,
                                             `url` TEXT,
                                             `client_id` TEXT,
                                             `client_secret` TEXT,
                                             `grant_type` TEXT 
                                            );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("configuracionapiconsumos", campos);


                // clientescongeladores is created with four columns and no key. The ALTER steps
                // right after it add tipoestablecimiento, clientecompartido, canal and six BOOLEAN
                // columns named lunes through sabado, and all of them depend on this CREATE
                // running first.
                campos = string.Format(@"CREATE TABLE `clientescongeladores` (
                                             `nit` TEXT,
                                             `placa` TEXT,
                                             `tipo` TEXT,
                                             `tamaño` INTEGER 
                                            );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("clientescongeladores", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN tipoestablecimiento TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "tipoestablecimiento", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN clientecompartido TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "clientecompartido", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN lunes BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "lunes", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN martes BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "martes", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN miercoles BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "miercoles", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN jueves BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "jueves", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN viernes BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "viernes", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN sabado BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "sabado", campos);

                campos = string.Format("ALTER TABLE clientescongeladores ADD COLUMN canal TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientescongeladores", "canal", campos);



                // idunidad reaches Salidas2, Entradas2, Compras2, OrdenesCompra2 and
                // InventarioFisico2 here; Traslados2 received it earlier. All of these are free
                // TEXT and are not checked against Unidades.
                campos = string.Format("ALTER TABLE Salidas2 ADD COLUMN idunidad TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas2", "idunidad", campos);

                campos = string.Format("ALTER TABLE Entradas2 ADD COLUMN idunidad TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas2", "idunidad", campos);

                campos = string.Format("ALTER TABLE Compras2 ADD COLUMN idunidad TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras2", "idunidad", campos);

                campos = string.Format("ALTER TABLE OrdenesCompra2 ADD COLUMN idunidad TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("OrdenesCompra2", "idunidad", campos);

                campos = string.Format("ALTER TABLE InventarioFisico2 ADD COLUMN idunidad TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InventarioFisico2", "idunidad", campos);


                // Vendedores stores huellas as BLOB along with an ingresohuella flag.
                // clientesestudiantes, created later, stores its huellas as VARBINARY(MAX)
                // instead.
                campos = string.Format("ALTER TABLE Vendedores ADD COLUMN huellas BLOB;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Vendedores", "huellas", campos);

                campos = string.Format("ALTER TABLE Vendedores ADD COLUMN ingresohuella BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Vendedores", "ingresohuella", campos);

                // These are Ticket1 columns added after its CREATE: idformapago here, then
                // terminado, rescatada, totalipc, total_ibua, total_icui and idestudiante. A
                // Ticket1 built by the CREATE above has none of them until these steps run, so
                // code that reads them depends on the whole sequence having completed.
                campos = string.Format("ALTER TABLE Ticket1 ADD COLUMN idformapago TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket1", "idformapago", campos);

                campos = string.Format("ALTER TABLE Referencias ADD COLUMN manifiesto TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "manifiesto", campos);


                campos = string.Format("ALTER TABLE controlmesasusuarios ADD COLUMN process_id  TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("controlmesasusuarios", "process_id", campos);

                campos = string.Format("ALTER TABLE controlmesasusuarios ADD COLUMN usuarioequipo  TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("controlmesasusuarios", "usuarioequipo", campos);


                campos = string.Format("ALTER TABLE etiquetasconfiguracion ADD COLUMN costocompleto BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("etiquetasconfiguracion", "costocompleto", campos);


                campos = string.Format("ALTER TABLE MediosPago ADD COLUMN validasaldoconsumo BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("MediosPago", "validasaldoconsumo", campos);

                campos = string.Format("ALTER TABLE impresoras ADD COLUMN comandaenpantalla BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("impresoras", "comandaenpantalla", campos);

                campos = string.Format("ALTER TABLE Ticket1 ADD COLUMN terminado BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket1", "terminado", campos);


                // configuracioncomandapantalla has no key. cantpedidosenpantalla and the two
                // cambiocolortiempo columns are plain INTEGER, with no range check and no check on
                // their order relative to each other.
                campos = string.Format(@"CREATE TABLE `configuracioncomandapantalla` (
                                             `nombrepantalla` TEXT, 
                                             `cantpedidosenpantalla` INTEGER,
                                             `cambiocolortiempo1` INTEGER,
                                             `cambiocolortiempo2` INTEGER
                                            );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("configuracioncomandapantalla", campos);


                // Salidas1.numtraslado is free TEXT with no foreign key, so the schema does not
                // check it against the Traslados tables.
                campos = string.Format("ALTER TABLE Salidas1 ADD COLUMN numtraslado TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "numtraslado", campos);

                campos = string.Format("ALTER TABLE Ticket1 ADD COLUMN rescatada BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket1", "rescatada", campos);


                campos = string.Format("ALTER TABLE Referencias ADD COLUMN facturacompra TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "facturacompra", campos);



                // ipc is added with NUMERIC (14,2) DEFAULT 0 to Referencias and then, paired with
                // totalipc, to Compras, Facturas, Ticket and Notas_CxC. The unprefixed name goes
                // on the tables ending in 2 and totalipc on those ending in 1.
                campos = string.Format("ALTER TABLE Referencias ADD COLUMN ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "ipc", campos);

                campos = string.Format("ALTER TABLE Compras2 ADD COLUMN ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras2", "ipc", campos);

                campos = string.Format("ALTER TABLE Compras1 ADD COLUMN totalipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "totalipc", campos);

                campos = string.Format("ALTER TABLE Facturas2 ADD COLUMN ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas2", "ipc", campos);

                campos = string.Format("ALTER TABLE Facturas1 ADD COLUMN totalipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "totalipc", campos);

                campos = string.Format("ALTER TABLE Ticket2 ADD COLUMN ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket2", "ipc", campos);

                campos = string.Format("ALTER TABLE Ticket1 ADD COLUMN totalipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket1", "totalipc", campos);

                campos = string.Format("ALTER TABLE Notas_CxC2 ADD COLUMN ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "ipc", campos);

                campos = string.Format("ALTER TABLE Notas_CxC1 ADD COLUMN totalipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "totalipc", campos);


                // bonos has no key, so two rows can share a codigo. The money columns default to
                // 0, and the three BOOLEAN states estado, vendido and redimido also default to 0.
                // Each state has its own nullable date column, so the schema does not require a
                // date when a flag is set.
                campos = string.Format(@"CREATE TABLE `bonos` (
                                             `codigo` TEXT, 
                                             `valor` NUMERIC(14, 2) DEFAULT 0,
                                             `fechacreacion` DATETIME NULL,
                                             `fechavencimiento` DATETIME NULL,
                                             `estado` BOOLEAN DEFAULT 0,
                                             `responsable` TEXT,
                                             `fechaentrega` DATETIME NULL,
                                             `vendido` BOOLEAN DEFAULT 0,
                                             `fechavendido` DATETIME NULL,
                                             `redimido` BOOLEAN DEFAULT 0,
                                             `fecharedimido` DATETIME NULL,
                                             `valorredimido` NUMERIC(14, 2) DEFAULT 0,
                                             `puntoventaredimido` TEXT 
                                            );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("bonos", campos);

                campos = string.Format(@"ALTER TABLE bonos ADD COLUMN fechavencimiento DATETIME;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("bonos", "fechavencimiento", campos);

                campos = string.Format(@"ALTER TABLE MediosPago ADD bono BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("MediosPago", "bono", campos);

                campos = string.Format(@"ALTER TABLE Usuarios ADD desbloquearmesas BOOLEAN;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "desbloquearmesas", campos);


                // Referencias gets four imp_ibua and imp_icui columns. imp_ibua_ml and
                // imp_ibua_tarifa exist only on Referencias, while imp_ibua and imp_icui are also
                // added to the line tables and total_ibua and total_icui to the header tables
                // below.
                campos = string.Format(@"ALTER TABLE Referencias ADD imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Referencias ADD imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "imp_icui", campos);

                campos = string.Format(@"ALTER TABLE Referencias ADD imp_ibua_ml NUMERIC(14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "imp_ibua_ml", campos);

                campos = string.Format(@"ALTER TABLE Referencias ADD imp_ibua_tarifa NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "imp_ibua_tarifa", campos);

                campos = string.Format(@"ALTER TABLE Facturas2 ADD imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas2", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Facturas2 ADD imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas2", "imp_icui", campos);

                campos = string.Format(@"ALTER TABLE Facturas1 ADD total_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "total_ibua", campos);

                campos = string.Format(@"ALTER TABLE Facturas1 ADD total_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "total_icui", campos);

                campos = string.Format(@"ALTER TABLE Ticket2 ADD imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket2", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Ticket2 ADD imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket2", "imp_icui", campos);

                campos = string.Format(@"ALTER TABLE Ticket1 ADD total_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket1", "total_ibua", campos);

                campos = string.Format(@"ALTER TABLE Ticket1 ADD COLUMN total_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket1", "total_icui", campos);

                campos = string.Format(@"ALTER TABLE Compras2 ADD COLUMN imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras2", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Compras2 ADD COLUMN imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras2", "imp_icui", campos);

                campos = string.Format(@"ALTER TABLE Compras1 ADD COLUMN total_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "total_ibua", campos);

                campos = string.Format(@"ALTER TABLE Compras1 ADD COLUMN total_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "total_icui", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxC2 ADD COLUMN imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxC2 ADD COLUMN imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC2", "imp_icui", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxC1 ADD COLUMN total_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "total_ibua", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxC1 ADD COLUMN total_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxC1", "total_icui", campos);


                // clientesestudiantes uses NVARCHAR(MAX) ids and has no key, so the same idcliente
                // and idestudiante pair can be stored more than once.
                campos = string.Format(@"CREATE TABLE [clientesestudiantes] (
                                                [idcliente] NVARCHAR(MAX),
                                                [idestudiante] NVARCHAR(MAX),
                                                [fechacreacion] DATETIME NULL
                                            );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("clientesestudiantes", campos);

                campos = string.Format(@"ALTER TABLE clientesestudiantes ADD huellas VARBINARY(MAX);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("clientesestudiantes", "huellas", campos);


                // idestudiante is added as TEXT to Facturas1 and Ticket1; ConsumoInterno1, created
                // later, declares it as NVARCHAR(50) in its CREATE.
                campos = string.Format(@"ALTER TABLE Facturas1 ADD idestudiante TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "idestudiante", campos);

                campos = string.Format(@"ALTER TABLE Ticket1 ADD idestudiante TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Ticket1", "idestudiante", campos);

                campos = string.Format(@"ALTER TABLE Usuarios ADD ocultarbotonhuellero BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotonhuellero", campos);

                // excluyecomprobante is a BIT with no default. descuentoventa is NUMERIC (14,2)
                // DEFAULT 0, the same type as the amount columns elsewhere.
                campos = string.Format(@"ALTER TABLE Consecutivos ADD excluyecomprobante BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "excluyecomprobante", campos);

                campos = string.Format(@"ALTER TABLE Consecutivos ADD descuentoventa NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "descuentoventa", campos);


                // Entradas2 gets the line-level tax columns, and Entradas1 gets the header totals.
                // The header names use an underscore (total_iva, total_impoconsumo, total_ipc),
                // whereas Facturas1, Ticket1, Compras1 and Notas_CxC1 use totalipc without one, so
                // queries that span both families need both spellings.
                campos = string.Format(@"ALTER TABLE Entradas2 ADD impoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas2", "impoconsumo", campos);

                campos = string.Format(@"ALTER TABLE Entradas2 ADD ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas2", "ipc", campos);

                campos = string.Format(@"ALTER TABLE Entradas2 ADD imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas2", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Entradas2 ADD imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas2", "imp_icui", campos);

                // The Entradas1 totals are subtotal, total_iva, total_impoconsumo, total_ipc,
                // total_ibua, total_icui and total, each NUMERIC (14,2) DEFAULT 0 and each added
                // by its own statement.
                campos = string.Format(@"ALTER TABLE Entradas1 ADD subtotal NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "subtotal", campos);

                campos = string.Format(@"ALTER TABLE Entradas1 ADD total_iva NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "total_iva", campos);

                campos = string.Format(@"ALTER TABLE Entradas1 ADD total_impoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "total_impoconsumo", campos);

                campos = string.Format(@"ALTER TABLE Entradas1 ADD total_ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "total_ipc", campos);

                campos = string.Format(@"ALTER TABLE Entradas1 ADD total_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "total_ibua", campos);

                campos = string.Format(@"ALTER TABLE Entradas1 ADD total_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "total_icui", campos);

                campos = string.Format(@"ALTER TABLE Entradas1 ADD total NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Entradas1", "total", campos);



                // Salidas2 and Salidas1 receive the same eleven columns as Entradas2 and Entradas1
                // above, in the same order and with the same types.
                campos = string.Format(@"ALTER TABLE Salidas2 ADD impoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas2", "impoconsumo", campos);

                campos = string.Format(@"ALTER TABLE Salidas2 ADD ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas2", "ipc", campos);

                campos = string.Format(@"ALTER TABLE Salidas2 ADD imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas2", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Salidas2 ADD imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas2", "imp_icui", campos);

                campos = string.Format(@"ALTER TABLE Salidas1 ADD subtotal NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "subtotal", campos);

                campos = string.Format(@"ALTER TABLE Salidas1 ADD total_iva NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "total_iva", campos);

                campos = string.Format(@"ALTER TABLE Salidas1 ADD total_impoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "total_impoconsumo", campos);

                campos = string.Format(@"ALTER TABLE Salidas1 ADD total_ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "total_ipc", campos);

                campos = string.Format(@"ALTER TABLE Salidas1 ADD total_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "total_ibua", campos);

                campos = string.Format(@"ALTER TABLE Salidas1 ADD total_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "total_icui", campos);

                campos = string.Format(@"ALTER TABLE Salidas1 ADD total NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Salidas1", "total", campos);



                // Traslados2 and Traslados1 follow the same pattern and get the same line and
                // header tax columns as Entradas and Salidas.
                campos = string.Format(@"ALTER TABLE Traslados2 ADD impoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados2", "impoconsumo", campos);

                campos = string.Format(@"ALTER TABLE Traslados2 ADD ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados2", "ipc", campos);

                campos = string.Format(@"ALTER TABLE Traslados2 ADD imp_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados2", "imp_ibua", campos);

                campos = string.Format(@"ALTER TABLE Traslados2 ADD imp_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados2", "imp_icui", campos);

                campos = string.Format(@"ALTER TABLE Traslados1 ADD subtotal NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados1", "subtotal", campos);

                campos = string.Format(@"ALTER TABLE Traslados1 ADD total_iva NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados1", "total_iva", campos);

                campos = string.Format(@"ALTER TABLE Traslados1 ADD total_impoconsumo NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados1", "total_impoconsumo", campos);

                campos = string.Format(@"ALTER TABLE Traslados1 ADD total_ipc NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados1", "total_ipc", campos);

                campos = string.Format(@"ALTER TABLE Traslados1 ADD total_ibua NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados1", "total_ibua", campos);

                campos = string.Format(@"ALTER TABLE Traslados1 ADD total_icui NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados1", "total_icui", campos);

                campos = string.Format(@"ALTER TABLE Traslados1 ADD total NUMERIC (14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Traslados1", "total", campos);


                // saldosbodegames uses DECIMAL(18, 6) for quantities and costs, giving twelve
                // digits before the point and six after, while saldofinal is DECIMAL(14, 2). mes
                // holds at most six characters. The table has no key, so the schema does not stop
                // two rows for the same mes, idbodega, lote and idreferencia. cerrado is a BIT
                // with no default.
                campos = string.Format(@"CREATE TABLE saldosbodegames (
                                            mes VARCHAR(6),
                                            idbodega VARCHAR(20),
                                            lote VARCHAR(50),
                                            idreferencia VARCHAR(50),
                                            saldoinicial DECIMAL(18, 6) DEFAULT 0,
                                            compras DECIMAL(18, 6) DEFAULT 0,
                                            facturas DECIMAL(18, 6) DEFAULT 0,
                                            entradas DECIMAL(18, 6) DEFAULT 0,
                                            salidas DECIMAL(18, 6) DEFAULT 0,
                                            notasclientes DECIMAL(18, 6) DEFAULT 0,
                                            costoponderado DECIMAL(18, 6) DEFAULT 0,
                                            costoinicial DECIMAL(18, 6) DEFAULT 0,
                                            saldofinal DECIMAL(14, 2) DEFAULT 0,
                                            cerrado BIT
                                        );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("saldosbodegames", campos);


                // salones.impresora is free TEXT. The Referencias flag prioridadimpresorasalon
                // added next is a BIT with no default.
                campos = string.Format("ALTER TABLE salones ADD impresora TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("salones", "impresora", campos);

                campos = string.Format("ALTER TABLE Referencias ADD prioridadimpresorasalon BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "prioridadimpresorasalon", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD ocultarbotoncomprobante BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotoncomprobante", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD ocultarbotontransmitirenlinea BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotontransmitirenlinea", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD ocultarbotonconsumointerno BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotonconsumointerno", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD accesolimitadomaestro BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "accesolimitadomaestro", campos);

                // PrecioTransmision and PrecioGastos are NUMERIC(20, 2), with eighteen digits
                // before the point and two after. They have no default, so existing clients hold
                // NULL.
                campos = string.Format("ALTER TABLE Clientes ADD PrecioTransmision NUMERIC(20, 2);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "PrecioTransmision", campos);


                campos = string.Format("ALTER TABLE Clientes ADD PrecioGastos NUMERIC(20, 2);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "PrecioGastos", campos);


                campos = string.Format("ALTER TABLE Facturas1 ADD botonemergencia BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "botonemergencia", campos);

                // This single statement adds ten comma-separated columns to Gastos1, while the
                // helper is told only about transmitido. A single ALTER adds all of them or fails
                // as a whole, so the ten columns cannot end up partly present from this step.
                campos = string.Format("ALTER TABLE Gastos1 ADD transmitido bit NULL, fechatransmitido datetime NULL, emailenviado bit NULL, fechaenvioemail datetime NULL, emaildestino varchar(200) NULL, cufe varchar(200) NULL, emailid varchar(150) NULL, emailresponse varchar(500) NULL, opens varchar(2) NULL, clicks varchar(2) NULL; ");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Gastos1", "transmitido", campos);

                campos = string.Format("ALTER TABLE Usuarios ADD ocultarbotonanularfactura BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotonanularfactura", campos);

                // Cajas.claveTecnica is VARCHAR(100). Consecutivos later gets clavetecnica as
                // TEXT; the name is similar, but the type differs.
                campos = string.Format("ALTER TABLE Cajas ADD claveTecnica VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Cajas", "claveTecnica", campos);

                campos = string.Format("ALTER TABLE saldosbodegames ADD lote VARCHAR(50);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("saldosbodegames", "lote", campos);


                campos = string.Format("ALTER TABLE Proveedores ADD tipotercero VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Proveedores", "tipotercero", campos);


                // InformacionEmpresa gains a block of settings here: diasliquidados and periodo as
                // INT, and logo2, the four name parts and the three columns ending in nominae as
                // VARCHAR(100). None of them has a default.
                campos = string.Format("ALTER TABLE InformacionEmpresa ADD diasliquidados INT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "diasliquidados", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD logo2 VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "logo2", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD primernombre VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "primernombre", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD segundonombre VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "segundonombre", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD primerapellido VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "primerapellido", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD segundoapellido VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "segundoapellido", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD periodo INT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "periodo", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD prefijonominae VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "prefijonominae", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD numeronominae VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "numeronominae", campos);

                campos = string.Format("ALTER TABLE InformacionEmpresa ADD querynominae VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "querynominae", campos);

                // PrecioVentaRappi is NUMERIC(20, 4), with sixteen digits before the point and
                // four after. It has no default, so existing references hold NULL.
                campos = string.Format("ALTER TABLE Referencias ADD PrecioVentaRappi NUMERIC(20, 4);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "PrecioVentaRappi", campos);


                // This statement carries its own guard. It checks SQL Server's sys.tables catalog
                // and runs CREATE TABLE only when no table named nom_cargosanuales exists, so
                // sending it again does nothing. año is VARCHAR(4) NOT NULL but not a key, so the
                // schema allows more than one row per year. The percentage columns are NUMERIC(8,
                // 2) and valoruvt is NUMERIC(14, 2), all defaulting to 0.
                string tablaParametrosNomina = @"
                                            IF NOT EXISTS (SELECT * FROM sys.tables WHERE name = 'nom_cargosanuales')
                                            BEGIN
                                                CREATE TABLE nom_cargosanuales (
                                                    año VARCHAR(4) NOT NULL,
                                                    auxiliotransporte NUMERIC(20, 2) DEFAULT 0,
                                                    salariominimo NUMERIC(20, 2) DEFAULT 0,
                                                    aplicaley1607 BIT,
                                                    porcentajesaludempleado NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajepensionempleado NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajecajacompensacion NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajesaludempresa NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajepensionempresa NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajeicbf NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajesena NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajeprovisioninteresescesantias NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajeprovisionprimaservicios NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajeprovisioncesantias NUMERIC(8, 2) DEFAULT 0,
                                                    porcentajeprovisionvacaciones NUMERIC(8, 2) DEFAULT 0,
                                                    porcdeduccionarticulo387 NUMERIC(8, 2) DEFAULT 0,
                                                    valoruvt NUMERIC(14, 2) DEFAULT 0
                                                )
                                            END";
                // The whole guarded CREATE is passed to CrearCamposBD, not CrearTablaBD, with año
                // as the column name. The IF NOT EXISTS inside the text decides on its own whether
                // the table is created.
                SELRAZO.ReglasNegocio.General.CrearCamposBD("nom_cargosanuales", "año", tablaParametrosNomina);


                // nom_clasearl follows the same guarded pattern. porcentaje is NUMERIC(14, 3), so
                // 0.522 is kept exactly while 0.5225 is rounded to three places. orden is INT with
                // no default.
                string tablaClasesArl = @"
                                            IF NOT EXISTS (SELECT * FROM sys.tables WHERE name = 'nom_clasearl')
                                            BEGIN
                                                CREATE TABLE nom_clasearl (
                                                    Codigo VARCHAR(30),
                                                    Descripcion VARCHAR(100),
                                                    porcentaje NUMERIC(14, 3),
                                                    orden INT,
                                                )
                                            END";
                SELRAZO.ReglasNegocio.General.CrearCamposBD("nom_clasearl", "Codigo", tablaClasesArl);

                // nom_liquid_vacaciones uses the same sys.tables guard. dias is NUMERIC(14, 0),
                // which holds whole days only, and no column is a key.
                string tablaLiquidacionVacaciones = @"
                                            IF NOT EXISTS (SELECT * FROM sys.tables WHERE name = 'nom_liquid_vacaciones')
                                            BEGIN
                                                CREATE TABLE nom_liquid_vacaciones (
                                                    numero VARCHAR(20),
                                                    nit VARCHAR(50),
                                                    fechainicio DATETIME,
                                                    fechafin DATETIME,
                                                    dias NUMERIC(14, 0)
                                                )
                                            END";
                SELRAZO.ReglasNegocio.General.CrearCamposBD("nom_liquid_vacaciones", "Codigo", tablaLiquidacionVacaciones);

                campos = string.Format(@"ALTER TABLE saldosbodegames ADD notasclientes DECIMAL(18, 6) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("saldosbodegames", "notasclientes ", campos);

                // ObservacionesDesc is NVARCHAR(500) NULL, so it holds up to 500 characters;
                // longer text fails on insert unless it is truncated first.
                campos = string.Format(@"ALTER TABLE Facturas1 ADD ObservacionesDesc NVARCHAR(500) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "ObservacionesDesc ", campos);

                // RendimientoReceta is NUMERIC (20,4) DEFAULT 0, the same precision as
                // PrecioVentaRappi but with a default.
                campos = string.Format(@"ALTER TABLE Referencias ADD RendimientoReceta NUMERIC (20,4) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "RendimientoReceta", campos);

                // StoreIdRappi, ClientIdRappi and ClientSecretRappi are VARCHAR (100) NULL columns
                // on InformacionEmpresa, each added by its own statement.
                campos = string.Format(@"ALTER TABLE InformacionEmpresa ADD StoreIdRappi VARCHAR (100) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "StoreIdRappi", campos);


                campos = string.Format(@"ALTER TABLE InformacionEmpresa ADD ClientIdRappi VARCHAR (100) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "ClientIdRappi", campos);


                campos = string.Format(@"ALTER TABLE InformacionEmpresa ADD ClientSecretRappi VARCHAR (100) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "ClientSecretRappi", campos);

                // Sucursales.Email is VARCHAR (300) NULL, so branch rows created before this step
                // hold NULL.
                campos = string.Format(@"ALTER TABLE Sucursales ADD Email VARCHAR (300) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Sucursales", "Email", campos);

                campos = string.Format(@"ALTER TABLE Usuarios ADD ocultarbotonborrarcompra BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotonborrarcompra", campos);

                campos = string.Format(@"ALTER TABLE FormasPago ADD rrn NVARCHAR(MAX);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "rrn", campos);

                // Compras1.estado is VARCHAR(10) with no default or allowed-value list, so any
                // text of up to ten characters is accepted.
                campos = string.Format(@"ALTER TABLE Compras1 ADD estado VARCHAR(10);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras1", "estado", campos);

                // NumeroControl is added as VARCHAR(50) to fe_documentos here, to Gastos1 (spelled
                // numeroControl) just below, and to Notas_CxP1 after that.
                campos = string.Format(@"ALTER TABLE fe_documentos ADD NumeroControl VARCHAR(50);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("fe_documentos", "NumeroControl", campos);

                // DocumentId NVARCHAR(MAX) NULL is added to Gastos1 here, and later to
                // fe_documentos and Notas_CxP1 with the same declaration.
                campos = string.Format(@"ALTER TABLE Gastos1 ADD DocumentId NVARCHAR(MAX) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Gastos1", "DocumentId ", campos);

                campos = string.Format(@"ALTER TABLE Gastos1 ADD numeroControl VARCHAR(50);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Gastos1", "numeroControl", campos);


                // Notas_CxP1 gets NumeroControl, transmitido, fechatransmitido, fechaenvioemail,
                // emaildestino and cufe one statement at a time, with the same types as the
                // matching columns in the Gastos1 batch. Because each is separate, one can fail
                // while the others succeed.
                campos = string.Format(@"ALTER TABLE Notas_CxP1 ADD NumeroControl VARCHAR(50);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxP1", "NumeroControl", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxP1 ADD transmitido bit NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxP1", "transmitido", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxP1 ADD fechatransmitido datetime NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxP1", "fechatransmitido", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxP1 ADD fechaenvioemail datetime NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxP1", "fechaenvioemail ", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxP1 ADD emaildestino varchar(200) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxP1", "emaildestino ", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxP1 ADD cufe varchar(200) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxP1", "cufe ", campos);


                // These card-payment columns on FormasPago are all NVARCHAR(MAX) except
                // numeroDeCuotas, which is INT. None has a default.
                campos = string.Format(@"ALTER TABLE FormasPago ADD franquicia NVARCHAR(MAX);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "franquicia", campos);

                campos = string.Format(@"ALTER TABLE FormasPago ADD numeroDeCuotas INT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "numeroDeCuotas", campos);

                campos = string.Format(@"ALTER TABLE FormasPago ADD ultimosDigitosTarjeta NVARCHAR(MAX);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "ultimosDigitosTarjeta", campos);

                campos = string.Format(@"ALTER TABLE FormasPago ADD codigoDeTerminal NVARCHAR(MAX);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "codigoDeTerminal", campos);

                campos = string.Format(@"ALTER TABLE FormasPago ADD codigoDeAprobacion NVARCHAR(MAX);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "codigoDeAprobacion", campos);

                campos = string.Format(@"ALTER TABLE FormasPago ADD numeroDeRecibo NVARCHAR(MAX);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("FormasPago", "numeroDeRecibo", campos);

                campos = string.Format(@"ALTER TABLE Usuarios ADD ocultarbotonborraranulacion BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotonborraranulacion", campos);

                // repetirFactura is NOT NULL with a named default constraint, so every existing
                // Facturas1 row receives 0 when the column is added, and later inserts that omit
                // it also store 0. Because the default is named DF_Facturas1_repetirFactura, SQL
                // Server requires that constraint to be dropped before the column itself can be
                // dropped.
                campos = string.Format(@"ALTER TABLE Facturas1 ADD repetirFactura BIT NOT NULL CONSTRAINT DF_Facturas1_repetirFactura DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "repetirFactura", campos);

                // Referencias.Rappi is a BIT with no default, so existing references hold NULL.
                campos = string.Format(@"ALTER TABLE Referencias ADD Rappi BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "Rappi", campos);


                campos = string.Format(@"ALTER TABLE Usuarios ADD ocultarbotontransmitirenlinea BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotontransmitirenlinea", campos);

                campos = string.Format(@"ALTER TABLE Usuarios ADD ocultarbotonfacturacion BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Usuarios", "ocultarbotonfacturacion", campos);

                // numeroremotos is NOT NULL DEFAULT 0, so existing licencia rows get 0 rather than
                // NULL.
                campos = string.Format(@"ALTER TABLE licencia ADD numeroremotos int not null default 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("licencia", "numeroremotos", campos);

                // Adds Unidades.Codigo. This step has to stay before the UPDATE below, which
                // writes into this column.
                campos = string.Format(@"ALTER TABLE Unidades ADD Codigo VARCHAR(10);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Unidades", "Codigo", campos);
                // Fills Codigo from IdUnidad, mapping several spellings to one code: both 'GR' and
                // 'G' become 'GGR', and both 'UND' and 'UNIDAD' become '94'. Rows with any other
                // IdUnidad keep their existing Codigo, which is NULL for a freshly added column.
                // Writing the same codes again leaves the same values, so running this on every
                // call changes nothing after the first run. Whether 'mg' and 'ml' also match 'MG'
                // or 'ML' depends on the column's collation.
                campos = string.Format(@"
                    UPDATE Unidades SET Codigo = 'GGR' WHERE IdUnidad IN ('GR', 'G');
                    UPDATE Unidades SET Codigo = 'KGM' WHERE IdUnidad = 'KG';
                    UPDATE Unidades SET Codigo = 'LTR' WHERE IdUnidad IN ('L', 'LT');
                    UPDATE Unidades SET Codigo = 'MGM' WHERE IdUnidad = 'mg';
                    UPDATE Unidades SET Codigo = 'MLT' WHERE IdUnidad = 'ml';
                    UPDATE Unidades SET Codigo = '94' WHERE IdUnidad IN ('UND', 'UNIDAD');
                ");
                // Runs directly through a clsAccesoDatos instance instead of the CrearCamposBD and
                // CrearTablaBD helpers, so nothing checks whether it already ran. The using block
                // disposes the instance as soon as the statement returns, and an exception here
                // still reaches the outer catch.
                using (SELRAZO.AccesoDatos.clsAccesoDatos objSql = new SELRAZO.AccesoDatos.clsAccesoDatos())
                {
                    objSql.EjecutarQry(campos);
                }

                // tipopersona is NOT NULL DEFAULT 0 here, so existing InformacionEmpresa rows get
                // 0 when the column is added.
                campos = string.Format(@"ALTER TABLE InformacionEmpresa ADD tipopersona INT DEFAULT 0 NOT NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "tipopersona", campos);

                // Existing Clientes rows get 2 because the column is NOT NULL DEFAULT 2. In
                // TipoPersonas, created next, code 2 is the row labelled Persona Natural y
                // asimiladas.
                campos = string.Format(@"ALTER TABLE Clientes ADD tipopersona INT DEFAULT 2 NOT NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "tipopersona", campos);

                // The CREATE and its two-row INSERT are sent in one text, so the seed rows come
                // with the table. Codigo is the primary key, so sending the INSERT a second time
                // fails on key 1 instead of adding duplicates.
                campos = string.Format(@"CREATE TABLE TipoPersonas (
                                        Codigo INT PRIMARY KEY,
                                        Significado NVARCHAR(MAX)
                                    );
                                    INSERT INTO TipoPersonas (Codigo, Significado) VALUES
                                    (1, N'Persona Jurídica y asimiladas'),
                                    (2, N'Persona Natural y asimiladas');");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("TipoPersonas", campos);

                // CajaDatafonos keys rows on id INT with no IDENTITY, so every insert must supply
                // its own id, and reusing an id fails. IdCaja is NVARCHAR(MAX) with no foreign key
                // to Cajas.
                campos = string.Format(@"CREATE TABLE CajaDatafonos (
                                        id INT PRIMARY KEY,
                                        nombredatafono NVARCHAR(MAX),
                                        CodigoDeComercio NVARCHAR(MAX),
                                        CodigoDeTerminal NVARCHAR(MAX),
                                        username NVARCHAR(MAX),
                                        password NVARCHAR(MAX),
                                        clientId NVARCHAR(MAX),
                                        grant_type NVARCHAR(MAX),
                                        clientSecret NVARCHAR(MAX),
                                        IdCaja NVARCHAR(MAX)
                                    )");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("CajaDatafonos", campos);


                // Changes one client's Email only when both IdCliente and the current Email match
                // the values in the WHERE clause. After a successful change the old email no
                // longer matches, so later calls update zero rows even though the statement runs
                // every time.
                campos = string.Format(@"
                    UPDATE Clientes SET Email = 'usuario.a@correo.example' WHERE IdCliente = '222222222222' AND Email = 'usuario.b@correo.example';
                ");
                // Uses the same direct execution as the Unidades update: it runs unconditionally,
                // not through the helpers, and an exception here reaches the outer catch.
                using (SELRAZO.AccesoDatos.clsAccesoDatos objSql = new SELRAZO.AccesoDatos.clsAccesoDatos())
                {
                    objSql.EjecutarQry(campos);
                }

                campos = string.Format(@"ALTER TABLE InformacionEmpresa ADD tipopersona NVARCHAR(MAX) DEFAULT '1';");//1-Juridica,2-Natural
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "tipopersona", campos);

                // tributoid is NVARCHAR(15) with a numeric DEFAULT 0. Tributos, created below,
                // keys its rows on TributoId NVARCHAR(10), but no foreign key links the two.
                campos = string.Format(@"ALTER TABLE InformacionEmpresa ADD tributoid NVARCHAR(15) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "tributoid", campos);

                // IdTipoTercero, like Obligaciones on Clientes below, declares a default but
                // allows NULL, so an insert can still store NULL explicitly.
                campos = string.Format(@"ALTER TABLE InformacionEmpresa ADD IdTipoTercero INT DEFAULT 31;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("InformacionEmpresa", "IdTipoTercero", campos);

                campos = string.Format(@"ALTER TABLE Clientes ADD Obligaciones NVARCHAR(MAX) DEFAULT 'R-99-PN';");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "Obligaciones", campos);


                // fe_documentos and Notas_CxP1 get DocumentId NVARCHAR(MAX) NULL, the same
                // declaration Gastos1 received above.
                campos = string.Format(@"ALTER TABLE fe_documentos ADD DocumentId NVARCHAR(MAX) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("fe_documentos", "DocumentId ", campos);

                campos = string.Format(@"ALTER TABLE Notas_CxP1 ADD DocumentId NVARCHAR(MAX) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Notas_CxP1", "DocumentId ", campos);

                // CantidadTotal is NVARCHAR(MAX), which stores text rather than a number, so sums
                // or comparisons need a conversion in the query or in code. desperdicio, added
                // next to Compras2 and Referencias, is decimal(14,2) DEFAULT 0.
                campos = string.Format(@"ALTER TABLE Compras2 ADD CantidadTotal NVARCHAR(MAX) NULL;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras2", "CantidadTotal ", campos);

                campos = string.Format(@"ALTER TABLE Compras2 ADD desperdicio decimal(14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Compras2", "desperdicio", campos);

                campos = string.Format(@"ALTER TABLE Referencias ADD desperdicio decimal(14,2) DEFAULT 0;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "desperdicio", campos);

                // IdUnidadCompuestos is VARCHAR(100) with no foreign key to Unidades.
                campos = string.Format(@"ALTER TABLE Referencias ADD IdUnidadCompuestos VARCHAR(100);");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "IdUnidadCompuestos", campos);

                // Tributos is created and seeded in one text. TributoId is NVARCHAR(10), so it
                // holds numeric-looking ids such as '1' and '35' alongside 'ZZ' and 'No Aplica';
                // as text, '20' sorts before '3'. TributoId is the primary key, so sending the
                // INSERT again fails on '1'.
                campos = string.Format(@"CREATE TABLE Tributos (
                                        TributoId NVARCHAR(10) PRIMARY KEY,
                                        Tributo NVARCHAR(MAX),
                                        Significado NVARCHAR(MAX)
                                    );

                                    INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES
                                    ('1', 'IVA', 'Impuesto sobre la Ventas'),
                                    ('2', 'IC', 'Impuesto al Consumo Departamental Nominal'),
                                    ('3', 'ICA', 'Impuesto de Industria, Comercio y Aviso'),
                                    ('4', 'INC', 'Impuesto Nacional al Consumo'),
                                    ('5', 'ReteIVA', 'Retención sobre el IVA'),
                                    ('6', 'ReteRenta', 'Retención sobre Renta'),
                                    ('7', 'ReteICA', 'Retención sobre el ICA'),
                                    ('8', 'IC Porcentual', 'Impuesto al Consumo Departamental Porcentual'),
                                    ('20', 'FtoHorticultura', 'Cuota de Fomento Hortifrutícola'),
                                    ('21', 'Timbre', 'Impuesto de Timbre'),
                                    ('22', 'INC Bolsas', 'Impuesto Nacional al Consumo de Bolsa Plástica'),
                                    ('23', 'INCarbono', 'Impuesto Nacional del Carbono'),
                                    ('24', 'INCombustibles', 'Impuesto Nacional a los Combustibles'),
                                    ('25', 'Sobretasa Combustibles', 'Sobretasa a los combustibles'),
                                    ('26', 'Sordicom', 'Contribución minoristas (Combustibles)'),
                                    ('30', 'IC Datos', 'Impuesto al Consumo de Datos'),
                                    ('32', 'ICL', 'Impuesto al Consumo de Licores'),
                                    ('33', 'INPP', 'Impuesto nacional productos plásticos'),
                                    ('34', 'IBUA', 'Impuesto a las bebidas ultraprocesadas azucaradas'),
                                    ('35', 'ICUI', 'Impuesto a los productos comestibles ultraprocesados industrialmente y/o con alto contenido de azúcares añadidos, sodio o grasas saturadas'),
                                    ('36', 'ADV', 'AD VALOREM'),
                                    ('No Aplica', 'No Responsable', 'No Responsable'),
                                    ('ZZ', 'Nombre de la figura tributaria', 'Otros tributos, tasas, contribuciones, y similares');");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("Tributos", campos);

                // subcategorias stores every id as NVARCHAR(MAX) and has no key. Referencias gets
                // idsubcategoria as TEXT next, linked to this table by name only.
                campos = string.Format(@"CREATE TABLE [subcategorias] (
                                            [idsubcategoria] NVARCHAR(MAX),
                                            [categoria] NVARCHAR(MAX),
                                            [idgrupo] NVARCHAR(MAX),
                                            [idsubgrupo] NVARCHAR(MAX),
                                            [estado] BIT
                                        );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("subcategorias", campos);

                campos = string.Format(@"ALTER TABLE Referencias ADD idsubcategoria TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Referencias", "idsubcategoria", campos);

                // fepos is a BIT with no default, so Consecutivos rows that already existed hold
                // NULL.
                campos = string.Format(@"ALTER TABLE Consecutivos ADD fepos BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "fepos", campos);


                // clientes_siigo, tipocomprobantes_siigo and centrocosto_siigo are created with
                // NVARCHAR(MAX) columns and no keys. tipocomprobantes_siigo gets code as a
                // separate step right after its CREATE, which therefore has to run first.
                campos = string.Format(@"CREATE TABLE [clientes_siigo] (
                                            [id] NVARCHAR(MAX),
                                            [nit] NVARCHAR(MAX)
                                        );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("clientes_siigo", campos);

                campos = string.Format(@"CREATE TABLE [tipocomprobantes_siigo] (
                                            [id] NVARCHAR(MAX),
                                            [name] NVARCHAR(MAX),
                                            [description] NVARCHAR(MAX),
                                            [type] NVARCHAR(MAX),
                                            [active] BIT
                                        );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("tipocomprobantes_siigo", campos);

                campos = string.Format(@"ALTER TABLE tipocomprobantes_siigo ADD code TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("tipocomprobantes_siigo", "code", campos);

                campos = string.Format(@"CREATE TABLE [centrocosto_siigo] (
                                            [id] NVARCHAR(MAX),
                                            [code] NVARCHAR(MAX),
                                            [name] NVARCHAR(MAX),
                                            [active] BIT
                                        );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("centrocosto_siigo", campos);

                // Facturas1.transmitidocontabilidad is a BIT; Egresos1 received a column of the
                // same name as BOOLEAN earlier.
                campos = string.Format(@"ALTER TABLE Facturas1 ADD transmitidocontabilidad BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Facturas1", "transmitidocontabilidad", campos);

                // Consecutivos.clavetecnica is TEXT, while Cajas.claveTecnica above is
                // VARCHAR(100).
                campos = string.Format(@"ALTER TABLE Consecutivos ADD clavetecnica TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "clavetecnica", campos);

                // transmitidos_siigo on Clientes and comprobantesiigo on Consecutivos have no
                // defaults, so existing rows start with NULL.
                campos = string.Format(@"ALTER TABLE Clientes ADD transmitidos_siigo BIT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Clientes", "transmitidos_siigo", campos);

                campos = string.Format(@"ALTER TABLE Consecutivos ADD comprobantesiigo TEXT;");
                SELRAZO.ReglasNegocio.General.CrearCamposBD("Consecutivos", "comprobantesiigo", campos);

                // ConsumoInterno1 shares much of Ticket1's column list but declares no foreign
                // keys, and it uses NVARCHAR(50) and DECIMAL(18,2) where Ticket1 uses VARCHAR and
                // FLOAT. It declares totalipc, total_icui, total_ibua and idestudiante in the
                // CREATE itself. It adds Mes, kilometraje, espera, ordenservicio, IdContrato,
                // numeroticket, recogerdinero and the fields prefijo, desde, hasta, resolucion,
                // fecharesolucion and fechafinresolucion, with those dates stored as text. Numero
                // is the primary key with no default, so every insert must supply it.
                campos = string.Format(@"CREATE TABLE [ConsumoInterno1] (
                                        [Numero] NVARCHAR(50) NOT NULL PRIMARY KEY,
                                        [Mes] NVARCHAR(6),
                                        [Anulado] BIT DEFAULT 0,
                                        [IdBodega] NVARCHAR(50),
                                        [Nit] NVARCHAR(50),
                                        [idsede] NVARCHAR(50),
                                        [Vendedor] NVARCHAR(50),
                                        [Descuento] DECIMAL(18,2) DEFAULT 0,
                                        [FechaCreacion] DATETIME,
                                        [Observaciones] NVARCHAR(MAX),
                                        [IdUsuario] NVARCHAR(50),
                                        [FechaVencimiento] DATETIME,
                                        [Fecha] DATETIME,
                                        [IdCaja] NVARCHAR(50),
                                        [placa] NVARCHAR(50),
                                        [kilometraje] DECIMAL(18,2) DEFAULT 0,
                                        [espera] BIT DEFAULT 0,
                                        [ordenservicio] NVARCHAR(50),
                                        [IdCentroCosto] NVARCHAR(50),
                                        [Cortesia] DECIMAL(18,2) DEFAULT 0,
                                        [Cotizacion] NVARCHAR(50),
                                        [IdConsecutivo] NVARCHAR(50),
                                        [Flete] DECIMAL(18,2) DEFAULT 0,
                                        [IdContrato] NVARCHAR(50),
                                        [propina] DECIMAL(18,2) DEFAULT 0,
                                        [Transmitido] BIT DEFAULT 0,
                                        [numerocajaapertura] NVARCHAR(50),
                                        [totalitems] DECIMAL(18,2) DEFAULT 0,
                                        [subtotal] DECIMAL(18,2) DEFAULT 0,
                                        [valordescuento] DECIMAL(18,2) DEFAULT 0,
                                        [valoriva] DECIMAL(18,2) DEFAULT 0,
                                        [valorimpoconsumo] DECIMAL(18,2) DEFAULT 0,
                                        [total] DECIMAL(18,2) DEFAULT 0,
                                        [totalanticipo] DECIMAL(18,2) DEFAULT 0,
                                        [idimpuesto] NVARCHAR(50),
                                        [porcretefuente] DECIMAL(18,2) DEFAULT 0,
                                        [retefuente] DECIMAL(18,2) DEFAULT 0,
                                        [reteiva] DECIMAL(18,2) DEFAULT 0,
                                        [reteica] DECIMAL(18,2) DEFAULT 0,
                                        [tipoempresa] NVARCHAR(50),
                                        [tipocliente] NVARCHAR(50),
                                        [calculareteiva] BIT DEFAULT 0,
                                        [calculareteica] BIT DEFAULT 0,
                                        [numeroticket] NVARCHAR(50),
                                        [cantidadclientes] INT DEFAULT 0,
                                        [valorpropina] DECIMAL(18,2) DEFAULT 0,
                                        [prefijo] NVARCHAR(10),
                                        [desde] NVARCHAR(50),
                                        [hasta] NVARCHAR(50),
                                        [resolucion] NVARCHAR(50),
                                        [fecharesolucion] NVARCHAR(50),
                                        [fechafinresolucion] NVARCHAR(50),
                                        [contingencia] BIT DEFAULT 0,
                                        [tipopedido] NVARCHAR(50),
                                        [vale] NVARCHAR(50),
                                        [recogerdinero] BIT DEFAULT 0,
                                        [totalipc] DECIMAL(18,2) DEFAULT 0,
                                        [total_icui] DECIMAL(18,2) DEFAULT 0,
                                        [total_ibua] DECIMAL(18,2) DEFAULT 0,
                                        [idestudiante] NVARCHAR(50)
                                    );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("ConsumoInterno1", campos);

                // ConsumoInterno2 relates to ConsumoInterno1 only through Numero, with no foreign
                // key. The database therefore accepts lines whose header does not exist, and
                // header deletes that leave lines behind. Cantidad is DECIMAL(18,3), so 1.2345 is
                // stored as 1.235.
                campos = string.Format(@"CREATE TABLE [ConsumoInterno2] (
                                        [ID] NVARCHAR(50) NOT NULL PRIMARY KEY,
                                        [Numero] NVARCHAR(50) NOT NULL,
                                        [IdReferencia] NVARCHAR(50),
                                        [Descripcion] NVARCHAR(MAX),
                                        [Cantidad] DECIMAL(18,3) DEFAULT 0,
                                        [Valor] DECIMAL(18,2) DEFAULT 0,
                                        [IVA] DECIMAL(18,2) DEFAULT 0,
                                        [Descuento] DECIMAL(18,2) DEFAULT 0,
                                        [Anulado] BIT DEFAULT 0,
                                        [remision] NVARCHAR(50),
                                        [pedido] NVARCHAR(50),
                                        [idfuente] NVARCHAR(50),
                                        [numordenservicio] NVARCHAR(50),
                                        [oculto] BIT DEFAULT 0,
                                        [impoconsumo] DECIMAL(18,2) DEFAULT 0,
                                        [imprimir] BIT DEFAULT 0,
                                        [estado] NVARCHAR(50),
                                        [tipo] NVARCHAR(50),
                                        [idregistro] NVARCHAR(50),
                                        [comandaenviada] BIT DEFAULT 0,
                                        [fechaenviocomanda] DATETIME,
                                        [idvendedor] NVARCHAR(50),
                                        [costo] DECIMAL(18,2) DEFAULT 0,
                                        [idbodega] NVARCHAR(50),
                                        [lote] NVARCHAR(50),
                                        [ipc] DECIMAL(18,2) DEFAULT 0,
                                        [imp_icui] DECIMAL(18,2) DEFAULT 0,
                                        [imp_ibua] DECIMAL(18,2) DEFAULT 0
                                    );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("ConsumoInterno2", campos);

                // ConsumoInternoFormasPago also relates to its header through Numero alone. Valor,
                // Devuelta and Anulado default to 0; ID is the primary key and must be supplied on
                // insert.
                campos = string.Format(@"CREATE TABLE [ConsumoInternoFormasPago] (
                                        [ID] NVARCHAR(50) NOT NULL PRIMARY KEY,
                                        [Numero] NVARCHAR(50) NOT NULL,
                                        [Tipo] NVARCHAR(10),
                                        [Mes] NVARCHAR(6),
                                        [Fecha] DATETIME,
                                        [MedioPago] NVARCHAR(50),
                                        [Cheque] NVARCHAR(50),
                                        [Entidad] NVARCHAR(100),
                                        [FechaCobro] DATETIME,
                                        [Valor] DECIMAL(18,2) DEFAULT 0,
                                        [Devuelta] DECIMAL(18,2) DEFAULT 0,
                                        [Anulado] BIT DEFAULT 0,
                                        [IdBodega] NVARCHAR(50),
                                        [IdCaja] NVARCHAR(50),
                                        [IdUsuario] NVARCHAR(50),
                                        [numerocajaapertura] NVARCHAR(50),
                                        [voucher] NVARCHAR(100)
                                    );");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("ConsumoInternoFormasPago", campos);



                // Id is IDENTITY(1,1), so the database numbers rows 1, 2, 3 and so on, and inserts
                // must leave Id out. FechaHora defaults to GETDATE() when an insert omits it.
                // IPUsuario's 45 characters fit the longest text form of an IPv6 address. The
                // three CREATE INDEX statements are sent in the same text as the CREATE, so they
                // run right after the table exists.
                campos = string.Format(@"CREATE TABLE AuditoriaReferencias (
                            Id BIGINT IDENTITY(1,1) PRIMARY KEY,
                            IdReferencia NVARCHAR(50) NOT NULL,
                            Usuario NVARCHAR(50) NOT NULL,
                            FechaHora DATETIME2 NOT NULL DEFAULT GETDATE(),
                            TipoOperacion NVARCHAR(20) NOT NULL,
                            Campo NVARCHAR(100) NOT NULL,
                            ValorAnterior NVARCHAR(MAX),
                            ValorNuevo NVARCHAR(MAX),
                            Observaciones NVARCHAR(500),
                            IPUsuario NVARCHAR(45),
                            NombreEquipo NVARCHAR(100)
                        );
                        
                        -- Crear índices para mejorar rendimiento
                        CREATE INDEX IX_AuditoriaReferencias_IdReferencia ON AuditoriaReferencias(IdReferencia);
                        CREATE INDEX IX_AuditoriaReferencias_Usuario ON AuditoriaReferencias(Usuario);
                        CREATE INDEX IX_AuditoriaReferencias_FechaHora ON AuditoriaReferencias(FechaHora);");
                SELRAZO.ReglasNegocio.General.CrearTablaBD("AuditoriaReferencias", campos);


                // Actualización condicional de imprimirfacturaentexto para tipo TPV ALMA o FPOS
                string campos2 = string.Format(@"
                UPDATE Configuracion 
                SET Valor = '3' 
                WHERE Definicion = 'imprimirfacturaentexto' 
                AND EXISTS (
                    SELECT 1 FROM InformacionEmpresa 
                    WHERE tipotpv IN ('ALMA', 'FPOS')
                )");

                // The EXISTS subquery is not tied to the Configuracion row being updated. If any
                // InformacionEmpresa row has tipotpv 'ALMA' or 'FPOS', every Configuracion row
                // with Definicion 'imprimirfacturaentexto' gets Valor '3'; if none does, nothing
                // changes. The update runs on every call, and its own try keeps a failure here
                // from reaching the outer catch.
                try
                {
                    using (SELRAZO.AccesoDatos.clsAccesoDatos objSql = new SELRAZO.AccesoDatos.clsAccesoDatos())
                    {
                        var result = objSql.EjecutarQry(campos2);
                        // Logged after EjecutarQry returns, whatever it returned, so the message
                        // appears whether zero or several rows changed.
                        LogToFile("Configuración 'imprimirfacturaentexto' procesada para tipo TPV ALMA/FPOS");
                    }
                }
                catch (Exception ex)
                {
                    // Only ex.Message is logged, and the exception is swallowed. CrearCamposBD
                    // then returns normally, and the caller sees no sign of this failure and no
                    // error dialog.
                    LogToFile($"Error al actualizar configuración imprimirfacturaentexto: {ex.Message}");
                }
            }
            catch (Exception err)
            {
                // Ejecutar en el hilo de la GUI
                this.Invoke(new Action(() =>
                {
                    // Reached for any exception that escapes the outer block. this.Invoke runs the
                    // lambda on the thread that owns the form and blocks until it finishes, so the
                    // dialog appears on the UI thread even when this method runs on another
                    // thread. Invoke needs the form's window handle to exist. err is passed to
                    // frmErrores for display.
                    SELRAZO.Formularios.frmErrores myErrores = new SELRAZO.Formularios.frmErrores(err);
                    myErrores.BringToFront();
                    // ShowDialog(this) makes the dialog modal over this window and returns when
                    // the user closes it. A form shown with ShowDialog is not disposed when it
                    // closes, so it is disposed explicitly on the next line.
                    myErrores.ShowDialog(this);
                    myErrores.Dispose();
                }));
            }
        }

    }
}
