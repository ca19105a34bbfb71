-- SELRAZO database schema (T-SQL).
-- One table for each table that src/ reads or writes, with the columns the files name and the
-- types their use shows. Where files use one table in different shapes, the table holds the union.
-- Columns that drarolorPrincipal.CrearCamposBD / CrearTablaBD add at start are already here, so
-- those steps find them and skip their ALTER / CREATE statements.
-- Batches are separated by lines holding only GO. db/seed.sql adds the rows a new installation needs.

CREATE TABLE [ActividadEconomicas] (
    [IdActividadEconomica] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [TarifaPorcentual] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [Agenda] (
    [IdVendedor] NVARCHAR(50) NULL,
    [IdCliente] NVARCHAR(50) NULL,
    [Placa] NVARCHAR(50) NULL,
    [FechaInicio] DATETIME NULL,
    [FechaFin] DATETIME NULL,
    [IdTipoCita] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [Id] INT IDENTITY(1,1) PRIMARY KEY
);
GO
CREATE TABLE [AjustesSaldos1] (
    [numero] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [TipoDocumento] NVARCHAR(50) NULL,
    [TipoSaldo] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [Responsable] NVARCHAR(255) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [FechaCreacion] DATETIME NULL,
    [Recibe] NVARCHAR(255) NULL,
    [IdProyecto] NVARCHAR(50) NULL
);
GO
CREATE TABLE [AjustesSaldos2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [Documento] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Referencia] NVARCHAR(50) NULL,
    [CantidadPedida] DECIMAL(18,4) NULL DEFAULT 0,
    [Saldo] DECIMAL(18,2) NULL DEFAULT 0,
    [Ajuste] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [aperturascajonmonedero] (
    [idusuario] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [caja] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Atributos1] (
    [IdAtributo] NVARCHAR(50) NULL,
    [Atributo] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Atributos2] (
    [ID] NVARCHAR(50) NULL,
    [IdAtributo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [codigo] NVARCHAR(50) NULL
);
GO
CREATE TABLE [AuditoriaReferencias] (
    [Id] BIGINT IDENTITY(1,1) PRIMARY KEY,
    [IdReferencia] NVARCHAR(50) NULL,
    [Usuario] NVARCHAR(50) NULL,
    [FechaHora] DATETIME NULL DEFAULT GETDATE(),
    [TipoOperacion] NVARCHAR(20) NULL,
    [Campo] NVARCHAR(100) NULL,
    [ValorAnterior] NVARCHAR(MAX) NULL,
    [ValorNuevo] NVARCHAR(MAX) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IPUsuario] NVARCHAR(45) NULL,
    [NombreEquipo] NVARCHAR(100) NULL
);
GO
CREATE TABLE [Auditorias] (
    [Documento] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL
);
GO
CREATE TABLE [Bancos] (
    [IdBanco] NVARCHAR(50) NULL,
    [Banco] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [cuenta] NVARCHAR(50) NULL,
    [cuentacontable] NVARCHAR(50) NULL,
    [chequeactual] NVARCHAR(255) NULL,
    [escheque] BIT NULL DEFAULT 0,
    [tipo] NVARCHAR(50) NULL,
    [chequefinal] NVARCHAR(255) NULL,
    [tipocuenta] NVARCHAR(50) NULL
);
GO
CREATE TABLE [bancosopciones] (
    [banco] NVARCHAR(50) NULL,
    [idbanco] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Bodegas] (
    [IdBodega] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [email] NVARCHAR(500) NULL
);
GO
CREATE TABLE [bonos] (
    [codigo] NVARCHAR(50) NULL,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [fechacreacion] DATETIME NULL,
    [fechavencimiento] DATETIME NULL,
    [estado] BIT NULL DEFAULT 0,
    [responsable] NVARCHAR(255) NULL,
    [fechaentrega] DATETIME NULL,
    [vendido] BIT NULL DEFAULT 0,
    [fechavendido] DATETIME NULL,
    [redimido] BIT NULL DEFAULT 0,
    [fecharedimido] DATETIME NULL,
    [valorredimido] DECIMAL(18,2) NULL DEFAULT 0,
    [puntoventaredimido] NVARCHAR(255) NULL
);
GO
CREATE TABLE [CajaDatafonos] (
    [id] INT NULL,
    [nombredatafono] NVARCHAR(MAX) NULL,
    [CodigoDeComercio] NVARCHAR(MAX) NULL,
    [CodigoDeTerminal] NVARCHAR(MAX) NULL,
    [username] NVARCHAR(MAX) NULL,
    [password] NVARCHAR(MAX) NULL,
    [clientId] NVARCHAR(MAX) NULL,
    [grant_type] NVARCHAR(MAX) NULL,
    [clientSecret] NVARCHAR(MAX) NULL,
    [IdCaja] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [Cajas] (
    [idcaja] NVARCHAR(50) NULL,
    [Caja] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [IdConsecutivo] INT NULL,
    [IdBodega] NVARCHAR(50) NULL,
    [IdListaPrecios] NVARCHAR(50) NULL,
    [Base] DECIMAL(18,2) NULL DEFAULT 0,
    [serial] NVARCHAR(50) NULL,
    [claveTecnica] NVARCHAR(100) NULL
);
GO
CREATE TABLE [CajasAperturas] (
    [ID] NVARCHAR(50) NULL,
    [IdBodega] NVARCHAR(50) NULL,
    [Caja] NVARCHAR(50) NULL,
    [facturainicial] NVARCHAR(50) NULL,
    [facturafinal] NVARCHAR(50) NULL,
    [FechaApertura] DATETIME NULL,
    [FechaCierre] DATETIME NULL,
    [Base] DECIMAL(18,2) NULL DEFAULT 0,
    [IdUsuario] NVARCHAR(50) NULL,
    [valorEfectivo] DECIMAL(18,2) NULL DEFAULT 0,
    [valorArqueo] DECIMAL(18,2) NULL DEFAULT 0,
    [Billete100] INT NULL,
    [Billete50] INT NULL,
    [Billete20] INT NULL,
    [Billete10] INT NULL,
    [Billete5] INT NULL,
    [Billete2] INT NULL,
    [Billete1] INT NULL,
    [Moneda1000] INT NULL,
    [Moneda500] INT NULL DEFAULT 0,
    [Moneda200] INT NULL DEFAULT 0,
    [Moneda100] INT NULL DEFAULT 0,
    [Moneda50] INT NULL DEFAULT 0,
    [Moneda20] INT NULL,
    [SaldoInicial] DECIMAL(18,2) NULL DEFAULT 0,
    [Consecutivo] INT NULL,
    [Transmitido] BIT NULL DEFAULT 0,
    [turno] NVARCHAR(50) NULL,
    [horacierre] DATETIME NULL,
    [numero] NVARCHAR(50) NULL,
    [contingencia] BIT NULL DEFAULT 0,
    [vrcajero] DECIMAL(18,2) NULL DEFAULT 0,
    [vrsoftware] DECIMAL(18,2) NULL DEFAULT 0,
    [vrdiferencia] DECIMAL(18,2) NULL DEFAULT 0,
    [responsable] NVARCHAR(255) NULL,
    [numcierre] INT NULL
);
GO
CREATE TABLE [CajasConsecutivos] (
    [idcaja] NVARCHAR(50) NULL,
    [idconsecutivo] INT NULL,
    [estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [cajasingresos] (
    [id] NVARCHAR(50) NULL,
    [caja] NVARCHAR(50) NULL,
    [idusuario] NVARCHAR(50) NULL,
    [idbodega] NVARCHAR(50) NULL,
    [numeroapertura] NVARCHAR(50) NULL,
    [concepto] NVARCHAR(500) NULL,
    [fecha] DATETIME NULL,
    [ingreso] DECIMAL(18,2) NULL DEFAULT 0,
    [salida] DECIMAL(18,2) NULL DEFAULT 0,
    [idproveedor] NVARCHAR(50) NULL,
    [formapago] NVARCHAR(255) NULL
);
GO
CREATE TABLE [CajasTurnos] (
    [idturno] NVARCHAR(50) NULL,
    [idcaja] NVARCHAR(50) NULL,
    [horainicio] TIME NULL,
    [horafin] TIME NULL,
    [estado] BIT NULL DEFAULT 0,
    [fechacreacion] DATETIME NULL,
    [fechamodificacion] DATETIME NULL,
    [idusuario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [CambiosFacturas1] (
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [Factura] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [numerocajaapertura] NVARCHAR(50) NULL
);
GO
CREATE TABLE [CambiosFacturas2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [CambiosFacturas3] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [idfuente] NVARCHAR(50) NULL
);
GO
CREATE TABLE [CambiosFacturas4] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [caracteristicas] (
    [idgrupo] NVARCHAR(50) NULL,
    [caracteristica] NVARCHAR(255) NULL,
    [estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Celdas] (
    [IdCelda] NVARCHAR(50) NULL,
    [Celda] NVARCHAR(255) NULL,
    [Placa] NVARCHAR(50) NULL
);
GO
CREATE TABLE [centrocosto_siigo] (
    [id] NVARCHAR(MAX) NULL,
    [code] NVARCHAR(MAX) NULL,
    [name] NVARCHAR(MAX) NULL,
    [active] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [CentroCostos] (
    [IdCentroCosto] NVARCHAR(50) NULL,
    [CentroCosto] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [IdPadre] NVARCHAR(50) NULL,
    [CostoManoObra] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [Ciudades] (
    [IdCiudad] NVARCHAR(50) NULL,
    [Ciudad] NVARCHAR(255) NULL,
    [IdDepartamento] NVARCHAR(50) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [porcreteica] DECIMAL(18,4) NULL DEFAULT 0,
    [idpais] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Clientes] (
    [IdCliente] NVARCHAR(50) NULL,
    [Nombres] NVARCHAR(255) NULL,
    [Telefono] NVARCHAR(50) NULL,
    [Direccion] NVARCHAR(500) NULL,
    [Celular] NVARCHAR(50) NULL,
    [Email] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [FechaNacimiento] DATETIME NULL,
    [IdCiudad] NVARCHAR(50) NULL,
    [IdDepartamento] NVARCHAR(50) NULL,
    [IdTipoTercero] NVARCHAR(50) NULL,
    [IdActividadEconomica] NVARCHAR(50) NULL,
    [CxC] NVARCHAR(255) NULL,
    [Contacto] NVARCHAR(255) NULL,
    [ListaPrecio] NVARCHAR(255) NULL,
    [Nombre1] NVARCHAR(255) NULL,
    [Nombre2] NVARCHAR(255) NULL,
    [Apellido1] NVARCHAR(255) NULL,
    [Apellido2] NVARCHAR(255) NULL,
    [DV] NVARCHAR(50) NULL,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [vendedor] NVARCHAR(50) NULL,
    [cupo] DECIMAL(18,2) NULL DEFAULT 0,
    [diascredito] INT NULL,
    [tipo] NVARCHAR(50) NULL,
    [autoretenedor] BIT NULL DEFAULT 0,
    [conductor] BIT NULL DEFAULT 0,
    [fechainicio] DATETIME NULL,
    [fechalicencia] DATETIME NULL,
    [fecharetiro] DATETIME NULL,
    [tratamientodatos] BIT NULL DEFAULT 0,
    [usuariositio] NVARCHAR(50) NULL,
    [clavesitio] NVARCHAR(500) NULL,
    [nombrereporte] NVARCHAR(255) NULL,
    [fechacreacion] DATETIME NULL,
    [grupo] NVARCHAR(50) NULL,
    [codigolectura] NVARCHAR(50) NULL,
    [numerointerno] NVARCHAR(50) NULL,
    [idproveedor] NVARCHAR(50) NULL,
    [idpais] NVARCHAR(50) NULL,
    [nombrecomercial] NVARCHAR(255) NULL,
    [tipopersona] INT NULL DEFAULT 2,
    [Obligaciones] NVARCHAR(MAX) NULL DEFAULT 'R-99-PN',
    [transmitidos_siigo] BIT NULL DEFAULT 0,
    [PrecioTransmision] DECIMAL(20,2) NULL DEFAULT 0,
    [PrecioGastos] DECIMAL(20,2) NULL DEFAULT 0
);
GO
CREATE TABLE [clientes_siigo] (
    [id] NVARCHAR(MAX) NULL,
    [nit] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [clientescongeladores] (
    [nit] NVARCHAR(50) NULL,
    [placa] NVARCHAR(50) NULL,
    [tipo] NVARCHAR(50) NULL,
    [tamaño] INT NULL,
    [tipoestablecimiento] NVARCHAR(50) NULL,
    [clientecompartido] NVARCHAR(255) NULL,
    [canal] NVARCHAR(255) NULL,
    [lunes] BIT NULL DEFAULT 0,
    [martes] BIT NULL DEFAULT 0,
    [miercoles] BIT NULL DEFAULT 0,
    [jueves] BIT NULL DEFAULT 0,
    [viernes] BIT NULL DEFAULT 0,
    [sabado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [clientesestudiantes] (
    [idcliente] NVARCHAR(MAX) NULL,
    [idestudiante] NVARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NULL,
    [huellas] VARBINARY(MAX) NULL
);
GO
CREATE TABLE [clientesseguimientos] (
    [cerrado] BIT NULL DEFAULT 0,
    [cumplido] BIT NULL DEFAULT 0,
    [recibo] NVARCHAR(255) NULL,
    [notacliente] NVARCHAR(500) NULL,
    [documento] NVARCHAR(50) NULL,
    [nit] NVARCHAR(50) NULL
);
GO
CREATE TABLE [CodigoBarras] (
    [Barcode] NVARCHAR(255) NULL,
    [IdReferencia] NVARCHAR(50) NULL
);
GO
CREATE TABLE [ComponentesPlantas] (
    [IdPlanta] NVARCHAR(50) NULL
);
GO
CREATE TABLE [ComponentesProcesos] (
    [IdEquipo] NVARCHAR(50) NULL,
    [IdProceso] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Compras1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [FechaCreacion] DATETIME NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [fecha] DATETIME NULL,
    [Nit] NVARCHAR(50) NULL,
    [NumFactura] NVARCHAR(50) NULL,
    [Vencimiento] DATETIME NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [idimpuesto] NVARCHAR(50) NULL,
    [descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [porcretefuente] DECIMAL(18,4) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [totaliva] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [documento1] NVARCHAR(50) NULL,
    [totalcantidadmetal] DECIMAL(18,4) NULL DEFAULT 0,
    [cantidadmetaldisponible] DECIMAL(18,4) NULL DEFAULT 0,
    [topemaximo] DECIMAL(18,2) NULL DEFAULT 0,
    [acumulado] DECIMAL(18,2) NULL DEFAULT 0,
    [totalcompras] DECIMAL(18,2) NULL DEFAULT 0,
    [flete] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(50) NULL,
    [tipoproveedor] NVARCHAR(50) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [calculareteica] BIT NULL DEFAULT 0,
    [porcuotas] BIT NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [totaldescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [valorindustriacomercio] DECIMAL(18,2) NULL DEFAULT 0,
    [totalipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [Transmitido] BIT NULL DEFAULT 0,
    [estado] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Compras2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [CantidadTotal] NVARCHAR(MAX) NULL,
    [desperdicio] DECIMAL(18,2) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [descuentounitario] DECIMAL(18,2) NULL DEFAULT 0,
    [NumOrdenCompra] NVARCHAR(50) NULL,
    [NumEntradaCia] NVARCHAR(50) NULL,
    [idfuente] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [precioventa1] DECIMAL(18,2) NULL DEFAULT 0,
    [ley] DECIMAL(18,4) NULL DEFAULT 0,
    [peso] DECIMAL(18,4) NULL DEFAULT 0,
    [tipo] NVARCHAR(50) NULL,
    [lote] NVARCHAR(50) NULL,
    [idunidad] NVARCHAR(50) NULL,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [margen] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [ConceptosContables] (
    [IdConceptoContable] NVARCHAR(500) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [Venta] NVARCHAR(255) NULL,
    [DevVenta] NVARCHAR(255) NULL,
    [compra] NVARCHAR(255) NULL,
    [DevCompra] NVARCHAR(255) NULL,
    [Egreso] NVARCHAR(255) NULL,
    [Gasto] NVARCHAR(255) NULL,
    [Recibo] NVARCHAR(255) NULL,
    [inventario] BIT NULL DEFAULT 0,
    [costo] DECIMAL(18,4) NULL DEFAULT 0,
    [porcbase] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [conectores] (
    [idconector] NVARCHAR(50) NULL,
    [conector] NVARCHAR(255) NULL,
    [estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Configuracion] (
    [Definicion] NVARCHAR(255) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Valor] NVARCHAR(255) NULL
);
GO
CREATE TABLE [configuracionapiconsumos] (
    [puntoventa] NVARCHAR(255) NULL,
    [url] NVARCHAR(500) NULL,
    [client_id] NVARCHAR(255) NULL,
    [client_secret] NVARCHAR(500) NULL,
    [grant_type] NVARCHAR(255) NULL
);
GO
CREATE TABLE [configuracionapipagos] (
    [url] NVARCHAR(500) NULL,
    [client_id] NVARCHAR(255) NULL,
    [client_secret] NVARCHAR(500) NULL,
    [grant_type] NVARCHAR(255) NULL,
    [puntoventa] NVARCHAR(255) NULL,
    [nit] NVARCHAR(50) NULL
);
GO
CREATE TABLE [configuracioncomandapantalla] (
    [nombrepantalla] NVARCHAR(255) NULL,
    [cantpedidosenpantalla] INT NULL,
    [cambiocolortiempo1] INT NULL,
    [cambiocolortiempo2] INT NULL
);
GO
CREATE TABLE [configurarimpresoras] (
    [nombre] NVARCHAR(255) NULL,
    [anchopapel] INT NULL,
    [nombrecompartida] NVARCHAR(255) NULL,
    [numlineasadicional] INT NULL
);
GO
CREATE TABLE [Consecutivos] (
    [IdConsecutivo] NVARCHAR(50) NULL,
    [Consecutivo] NVARCHAR(255) NULL,
    [formulario] NVARCHAR(255) NULL,
    [prefijo] NVARCHAR(50) NULL,
    [Desde] NVARCHAR(50) NULL,
    [Hasta] NVARCHAR(50) NULL,
    [actual] NVARCHAR(50) NULL,
    [Resolucion] NVARCHAR(255) NULL,
    [FechaResolucion] DATETIME NULL,
    [ObservacionesResolucion] NVARCHAR(500) NULL,
    [estado] BIT NULL DEFAULT 0,
    [Comprobante] NVARCHAR(255) NULL,
    [cantidadalerta] INT NULL DEFAULT 0,
    [querycontabilidad] NVARCHAR(MAX) NULL,
    [transmitefe] BIT NULL DEFAULT 0,
    [fechafinresolucion] DATETIME NULL,
    [contingencia] BIT NULL DEFAULT 0,
    [cajaunica] BIT NULL DEFAULT 0,
    [tiporesolucion] NVARCHAR(50) NULL,
    [tipodocumentofact] NVARCHAR(50) NULL,
    [descuentoventa] DECIMAL(18,2) NULL DEFAULT 0,
    [excluyecomprobante] BIT NULL DEFAULT 0,
    [fepos] BIT NULL DEFAULT 0,
    [comprobantesiigo] NVARCHAR(255) NULL,
    [clavetecnica] NVARCHAR(500) NULL,
    [codigo] NVARCHAR(50) NULL,
    [Predeterminado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Consignaciones1] (
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [FechaCreacion] DATETIME NULL,
    [IdUsuario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Consignaciones2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [Banco] NVARCHAR(50) NULL,
    [Cuenta] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Consignado] BIT NULL DEFAULT 0,
    [Fecha] DATETIME NULL
);
GO
CREATE TABLE [Consignaciones3] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [Consignacion] NVARCHAR(255) NULL,
    [Consecutivo] INT NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL
);
GO
CREATE TABLE [ConsumoInterno1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(6) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [idsede] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(MAX) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [placa] NVARCHAR(50) NULL,
    [kilometraje] DECIMAL(18,2) NULL DEFAULT 0,
    [espera] BIT NULL DEFAULT 0,
    [ordenservicio] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Cortesia] DECIMAL(18,2) NULL DEFAULT 0,
    [Cotizacion] NVARCHAR(50) NULL,
    [IdConsecutivo] NVARCHAR(50) NULL,
    [Flete] DECIMAL(18,2) NULL DEFAULT 0,
    [IdContrato] NVARCHAR(50) NULL,
    [propina] DECIMAL(18,2) NULL DEFAULT 0,
    [Transmitido] BIT NULL DEFAULT 0,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [totalitems] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [valoriva] DECIMAL(18,2) NULL DEFAULT 0,
    [valorimpoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [totalanticipo] DECIMAL(18,2) NULL DEFAULT 0,
    [idimpuesto] NVARCHAR(50) NULL,
    [porcretefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(50) NULL,
    [tipocliente] NVARCHAR(50) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [calculareteica] BIT NULL DEFAULT 0,
    [numeroticket] NVARCHAR(50) NULL,
    [cantidadclientes] INT NULL DEFAULT 0,
    [valorpropina] DECIMAL(18,2) NULL DEFAULT 0,
    [prefijo] NVARCHAR(10) NULL,
    [desde] NVARCHAR(50) NULL,
    [hasta] NVARCHAR(50) NULL,
    [resolucion] NVARCHAR(50) NULL,
    [fecharesolucion] NVARCHAR(50) NULL,
    [fechafinresolucion] NVARCHAR(50) NULL,
    [contingencia] BIT NULL DEFAULT 0,
    [tipopedido] NVARCHAR(50) NULL,
    [vale] NVARCHAR(50) NULL,
    [recogerdinero] BIT NULL DEFAULT 0,
    [totalipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [idestudiante] NVARCHAR(50) NULL
);
GO
CREATE TABLE [ConsumoInterno2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(MAX) NULL,
    [Cantidad] DECIMAL(18,3) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [remision] NVARCHAR(50) NULL,
    [pedido] NVARCHAR(50) NULL,
    [idfuente] NVARCHAR(50) NULL,
    [numordenservicio] NVARCHAR(50) NULL,
    [oculto] BIT NULL DEFAULT 0,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [imprimir] BIT NULL DEFAULT 0,
    [estado] NVARCHAR(50) NULL,
    [tipo] BIT NULL DEFAULT 0,
    [idregistro] NVARCHAR(50) NULL,
    [comandaenviada] BIT NULL DEFAULT 0,
    [fechaenviocomanda] DATETIME NULL,
    [idvendedor] NVARCHAR(50) NULL,
    [costo] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [lote] NVARCHAR(50) NULL,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [ConsumoInternoFormasPago] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [Tipo] NVARCHAR(10) NULL,
    [Mes] NVARCHAR(6) NULL,
    [Fecha] DATETIME NULL,
    [MedioPago] NVARCHAR(50) NULL,
    [Cheque] NVARCHAR(50) NULL,
    [Entidad] NVARCHAR(100) NULL,
    [FechaCobro] DATETIME NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Devuelta] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [voucher] NVARCHAR(100) NULL
);
GO
CREATE TABLE [contabilidadParametrizacion] (
    [Definicion] NVARCHAR(255) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Valor] NVARCHAR(255) NULL
);
GO
CREATE TABLE [Contratos1] (
    [Numero] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [IdCliente] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [Presupuesto] DECIMAL(18,2) NULL DEFAULT 0,
    [Estado] BIT NULL DEFAULT 0,
    [TotalPresupuesto] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Contratos2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Control_Reportes] (
    [ID] INT IDENTITY(1,1) PRIMARY KEY,
    [Periodo] NVARCHAR(7) NULL,
    [FechaEnvio] DATETIME NULL,
    [Enviado] BIT NULL DEFAULT 1,
    [Observaciones] NVARCHAR(500) NULL
);
GO
CREATE TABLE [controlempleados] (
    [codigo] NVARCHAR(50) NULL,
    [nombres] NVARCHAR(255) NULL,
    [fechaingreso] DATETIME NULL,
    [fechasalida] DATETIME NULL
);
GO
CREATE TABLE [ControlFechaTrabajo] (
    [controlmensual] NVARCHAR(255) NULL,
    [mes] NVARCHAR(2) NULL,
    [ano] INT NULL,
    [mensualidad] INT NULL
);
GO
CREATE TABLE [controlmesasusuarios] (
    [idmesa] NVARCHAR(50) NULL,
    [mesa] NVARCHAR(50) NULL,
    [idusuario] NVARCHAR(50) NULL,
    [usuario] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [usuarioequipo] NVARCHAR(50) NULL,
    [process_id] NVARCHAR(255) NULL
);
GO
CREATE TABLE [ConversionUnidades] (
    [IdUnidadDe] NVARCHAR(50) NULL,
    [IdUnidadA] NVARCHAR(50) NULL,
    [Factor] DECIMAL(18,4) NULL DEFAULT 0,
    [idreferencia] NVARCHAR(50) NULL
);
GO
CREATE TABLE [correos] (
    [destinatario] NVARCHAR(255) NULL,
    [cc] NVARCHAR(255) NULL,
    [enviacierrecaja] BIT NULL DEFAULT 0,
    [inventario] NVARCHAR(255) NULL,
    [urlws] NVARCHAR(500) NULL
);
GO
CREATE TABLE [Cotizaciones1] (
    [Numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [placa] NVARCHAR(50) NULL,
    [Aprobada] BIT NULL DEFAULT 0,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [TRM] DECIMAL(18,4) NULL DEFAULT 0,
    [Moneda] INT NULL,
    [Flete] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Cotizaciones2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [CruceCuentas] (
    [numero] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [totalcxc] DECIMAL(18,2) NULL DEFAULT 0,
    [totalcxp] DECIMAL(18,2) NULL DEFAULT 0,
    [totalvalor] DECIMAL(18,2) NULL DEFAULT 0,
    [IdConsecutivo] INT NULL,
    [idusuario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [CruceCuentasCxC] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [Factura] NVARCHAR(50) NULL,
    [Saldo] DECIMAL(18,2) NULL DEFAULT 0,
    [Abona] DECIMAL(18,2) NULL DEFAULT 0,
    [Dias_Vencida] INT NULL,
    [CodigoRetencion] NVARCHAR(50) NULL,
    [Porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [Base] DECIMAL(18,2) NULL DEFAULT 0,
    [ValorRetencion] DECIMAL(18,2) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [CruceCuentasCxP] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [Factura] NVARCHAR(50) NULL,
    [Saldo] DECIMAL(18,2) NULL DEFAULT 0,
    [Abona] DECIMAL(18,2) NULL DEFAULT 0,
    [Dias_Vencida] INT NULL,
    [CodigoRetencion] NVARCHAR(50) NULL,
    [Porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [Base] DECIMAL(18,2) NULL DEFAULT 0,
    [ValorRetencion] DECIMAL(18,2) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Cubos] (
    [nombre] NVARCHAR(255) NULL,
    [descripcion] NVARCHAR(500) NULL
);
GO
CREATE TABLE [CuentaCobros] (
    [numero] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Concepto] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [FechaCreacion] DATETIME NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [cuotascompras] (
    [numero] NVARCHAR(50) NULL,
    [documento] NVARCHAR(50) NULL,
    [factura] NVARCHAR(50) NULL,
    [nit] NVARCHAR(50) NULL,
    [fechacreacion] DATETIME NULL,
    [formapago] INT NULL,
    [numerocuotas] NVARCHAR(50) NULL,
    [fechapago] DATETIME NULL,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [abonado] NVARCHAR(255) NULL,
    [idusuario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [cxc] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [fecha] DATETIME NULL,
    [Vencimiento] DATETIME NULL,
    [SaldoInicial] DECIMAL(18,2) NULL DEFAULT 0,
    [Debitos] DECIMAL(18,2) NULL DEFAULT 0,
    [Creditos] DECIMAL(18,2) NULL DEFAULT 0,
    [tipodocumento] NVARCHAR(50) NULL,
    [factura] NVARCHAR(50) NULL,
    [idvendedor] NVARCHAR(50) NULL
);
GO
CREATE TABLE [CxP] (
    [Numero] NVARCHAR(50) NULL,
    [Documento] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Fecha] DATETIME NULL,
    [vencimiento] DATETIME NULL,
    [SaldoInicial] DECIMAL(18,2) NULL DEFAULT 0,
    [Debitos] DECIMAL(18,2) NULL DEFAULT 0,
    [Creditos] DECIMAL(18,2) NULL DEFAULT 0,
    [tipodocumento] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Departamentos] (
    [IdDepartamento] NVARCHAR(50) NULL,
    [Departamento] NVARCHAR(255) NULL,
    [IdPais] NVARCHAR(50) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [descuentos] (
    [porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [cuentacontable] NVARCHAR(50) NULL
);
GO
CREATE TABLE [DevolucionCompras1] (
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [Fecha] DATETIME NULL,
    [FechaCreacion] DATETIME NULL,
    [fechamodificacion] DATETIME NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [NumCompra] NVARCHAR(50) NULL,
    [NumFactura] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [totaliva] DECIMAL(18,2) NULL DEFAULT 0,
    [porcretefuente] DECIMAL(18,4) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [DevolucionCompras2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [NumOrdenCompra] NVARCHAR(50) NULL,
    [NumEntradaCia] NVARCHAR(50) NULL,
    [idfuente] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Devoluciones1] (
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [Factura] NVARCHAR(50) NULL,
    [Recibo] NVARCHAR(255) NULL,
    [IdConsecutivo] INT NULL,
    [TipoDevolucion] INT NULL,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [IdCaja] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Devoluciones2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [idfuente] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Devoluciones3] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [documentosadjuntos] (
    [numero] NVARCHAR(50) NULL,
    [formulario] NVARCHAR(255) NULL,
    [ruta] NVARCHAR(500) NULL
);
GO
CREATE TABLE [documentosimportacion] (
    [numero] NVARCHAR(50) NULL,
    [formulario] NVARCHAR(255) NULL,
    [documento] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Egresos1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [FormaPago] INT NULL,
    [Sello] INT NULL,
    [cheque] NVARCHAR(255) NULL,
    [idBanco] NVARCHAR(50) NULL,
    [FechaModificacion] DATETIME NULL,
    [IdConsecutivo] INT NULL,
    [Cuenta] NVARCHAR(50) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [idcaja] NVARCHAR(50) NULL,
    [nrocheque] NVARCHAR(50) NULL,
    [fechacreacion] DATETIME NULL,
    [observaciones] NVARCHAR(500) NULL,
    [cuentadestino] NVARCHAR(50) NULL,
    [bancodestino] NVARCHAR(50) NULL,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [transmitidocontabilidad] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Egresos1_2000] (
    [fecha] DATETIME NULL,
    [Numero] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [CODIGO_NUMERACION] NVARCHAR(50) NULL,
    [banco] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [mes] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Egresos2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Factura] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [IdConceptoEgreso] NVARCHAR(500) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Naturaleza] NVARCHAR(255) NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [IdConceptoContable] NVARCHAR(500) NULL,
    [documento] NVARCHAR(50) NULL,
    [base] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentaje] DECIMAL(18,2) NULL DEFAULT 0,
    [idreferencia] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Egresos2_2000] (
    [numero] NVARCHAR(50) NULL,
    [cuentacontable] NVARCHAR(50) NULL,
    [factura] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Naturaleza] NVARCHAR(255) NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [CONCEPTOCONTABLE] NVARCHAR(500) NULL,
    [Anulado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [encuestas1] (
    [numero] NVARCHAR(50) NULL,
    [pregunta] NVARCHAR(255) NULL,
    [estado] BIT NULL DEFAULT 0,
    [fechacreacion] DATETIME NULL,
    [fechamodificacion] DATETIME NULL,
    [idusuario] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL
);
GO
CREATE TABLE [encuestas2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [respuesta] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [Entradas1] (
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [CuentaDebito] NVARCHAR(50) NULL,
    [CuentaCredito] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [FechaCreacion] DATETIME NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [Recibe] NVARCHAR(255) NULL,
    [IdProyecto] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [IdConsecutivo] INT NULL,
    [op] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [idcliente] NVARCHAR(50) NULL,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [total_iva] DECIMAL(18,2) NULL DEFAULT 0,
    [total_impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [transmitido] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Entradas2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [remision] NVARCHAR(50) NULL,
    [idfuente] NVARCHAR(50) NULL,
    [lote] NVARCHAR(50) NULL,
    [idunidad] NVARCHAR(50) NULL,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [EntradasMercancia1] (
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [NumOrdenCompra] NVARCHAR(50) NULL,
    [NumFactura] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [FechaVencimiento] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [IdBodega] NVARCHAR(50) NULL,
    [Recibe] NVARCHAR(255) NULL,
    [NumRemision] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [fecha] DATETIME NULL,
    [idcentrocosto] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [documento1] NVARCHAR(50) NULL
);
GO
CREATE TABLE [EntradasMercancia2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [CantidadEntregada] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [NumOrdenCompra] NVARCHAR(50) NULL,
    [idfuente] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL
);
GO
CREATE TABLE [entregamesas] (
    [idmeseroentrega] NVARCHAR(50) NULL,
    [idmeserorecibe] NVARCHAR(50) NULL,
    [ticket] NVARCHAR(255) NULL,
    [mesa] NVARCHAR(50) NULL,
    [caja] NVARCHAR(50) NULL,
    [numeroapertura] NVARCHAR(50) NULL,
    [idusuario] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [total] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Equipos] (
    [IdEquipo] NVARCHAR(50) NULL,
    [Equipo] NVARCHAR(255) NULL,
    [IdUnidad] NVARCHAR(50) NULL,
    [Capacidad] DECIMAL(18,2) NULL DEFAULT 0,
    [Estado] BIT NULL DEFAULT 0,
    [ValorMinuto] DECIMAL(18,2) NULL DEFAULT 0,
    [IdCentroCosto] NVARCHAR(50) NULL
);
GO
CREATE TABLE [etiquetasconfiguracion] (
    [codigo] NVARCHAR(50) NULL,
    [cantidadcolumnas] INT NULL,
    [anchoetiqueta] INT NULL,
    [altoetiqueta] INT NULL,
    [espacioarriba] INT NULL,
    [espacioabajo] INT NULL,
    [incluircodigo] BIT NULL DEFAULT 0,
    [incluirnombre] BIT NULL DEFAULT 0,
    [incluirprecio] BIT NULL DEFAULT 0,
    [textonegrita] BIT NULL DEFAULT 0,
    [bordeetiqueta] BIT NULL DEFAULT 0,
    [tamañoletra] INT NULL,
    [tamañoletraprecio] INT NULL,
    [tamañoletracodigo] INT NULL,
    [espacioentreetiqueta] INT NULL,
    [anchocodigobarra] INT NULL,
    [incluircosto] BIT NULL DEFAULT 0,
    [incluirnombreempresa] BIT NULL DEFAULT 0,
    [tamañoletraempresa] INT NULL,
    [costocompleto] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Facturas1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaVencimiento] DATETIME NULL,
    [fecha] DATETIME NULL,
    [idcaja] NVARCHAR(50) NULL,
    [Transmitido] BIT NULL DEFAULT 0,
    [placa] NVARCHAR(50) NULL,
    [kilometraje] DECIMAL(18,2) NULL DEFAULT 0,
    [espera] BIT NULL DEFAULT 0,
    [ordenservicio] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Cortesia] DECIMAL(18,2) NULL DEFAULT 0,
    [Cotizacion] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [Flete] DECIMAL(18,2) NULL DEFAULT 0,
    [IdLinea] NVARCHAR(50) NULL,
    [idsede] NVARCHAR(50) NULL,
    [IdContrato] NVARCHAR(50) NULL,
    [propina] DECIMAL(18,2) NULL DEFAULT 0,
    [idimpuesto] NVARCHAR(50) NULL,
    [porcretefuente] DECIMAL(18,4) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [totalitems] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [valoriva] DECIMAL(18,2) NULL DEFAULT 0,
    [valorimpoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [totalanticipo] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(50) NULL,
    [tipocliente] NVARCHAR(50) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [calculareteica] BIT NULL DEFAULT 0,
    [numerofe] NVARCHAR(50) NULL,
    [xmloriginal] NVARCHAR(MAX) NULL,
    [xmlfirmado] NVARCHAR(MAX) NULL,
    [cufe] NVARCHAR(500) NULL,
    [transmitidodian] BIT NULL DEFAULT 0,
    [numeroticket] NVARCHAR(50) NULL,
    [cantidadclientes] INT NULL,
    [valorpropina] DECIMAL(18,2) NULL DEFAULT 0,
    [prefijo] NVARCHAR(50) NULL,
    [desde] NVARCHAR(50) NULL,
    [hasta] NVARCHAR(50) NULL,
    [resolucion] NVARCHAR(255) NULL,
    [fecharesolucion] DATETIME NULL,
    [fechafinresolucion] DATETIME NULL,
    [contingencia] BIT NULL DEFAULT 0,
    [tipopedido] NVARCHAR(50) NULL,
    [vale] NVARCHAR(50) NULL,
    [fechadespacho] DATETIME NULL,
    [recogerdinero] BIT NULL DEFAULT 0,
    [totalipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [idestudiante] NVARCHAR(50) NULL,
    [transmitidocontabilidad] BIT NULL DEFAULT 0,
    [repetirFactura] BIT NULL DEFAULT 0,
    [ObservacionesDesc] NVARCHAR(500) NULL,
    [oriva] DECIMAL(18,2) NULL DEFAULT 0,
    [rsprefijo] NVARCHAR(255) NULL,
    [rsdesde] NVARCHAR(255) NULL,
    [rshasta] NVARCHAR(255) NULL,
    [rsfechainicio] NVARCHAR(255) NULL,
    [rsfechafin] NVARCHAR(255) NULL,
    [marca] NVARCHAR(50) NULL,
    [botonemergencia] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Facturas1_Aux] (
    [Numero] NVARCHAR(15) NULL DEFAULT '1',
    [Mes] NVARCHAR(6) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(20) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(15) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(15) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [IdCaja] NVARCHAR(20) NULL,
    [Transmitido] BIT NULL DEFAULT 0,
    [placa] NVARCHAR(50) NULL,
    [kilometraje] DECIMAL(18,2) NULL DEFAULT 0,
    [espera] BIT NULL DEFAULT 0,
    [ordenservicio] NVARCHAR(15) NULL,
    [IdCentroCosto] NVARCHAR(10) NULL,
    [Cortesia] DECIMAL(18,2) NULL DEFAULT 0,
    [Cotizacion] NVARCHAR(15) NULL,
    [IdConsecutivo] INT NULL DEFAULT 1,
    [Flete] DECIMAL(18,2) NULL DEFAULT 0,
    [IdLinea] NVARCHAR(10) NULL,
    [idsede] NVARCHAR(15) NULL,
    [IdContrato] NVARCHAR(10) NULL,
    [propina] DECIMAL(18,2) NULL DEFAULT 0,
    [idimpuesto] NVARCHAR(10) NULL,
    [porcretefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [numerocajaapertura] NVARCHAR(10) NULL,
    [totalitems] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [valoriva] DECIMAL(18,2) NULL DEFAULT 0,
    [valorimpoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [totalanticipo] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(2) NULL,
    [tipocliente] NVARCHAR(2) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [calculareteica] BIT NULL DEFAULT 0,
    [numerofe] NVARCHAR(50) NULL,
    [xmloriginal] NVARCHAR(MAX) NULL,
    [xmlfirmado] NVARCHAR(MAX) NULL,
    [cufe] NVARCHAR(200) NULL,
    [transmitidodian] BIT NULL DEFAULT 0,
    [numeroticket] NVARCHAR(15) NULL,
    [cantidadclientes] INT NULL,
    [valorpropina] DECIMAL(18,2) NULL DEFAULT 0,
    [recogerdinero] BIT NULL DEFAULT 0,
    [prefijo] NVARCHAR(50) NULL,
    [desde] NVARCHAR(50) NULL,
    [hasta] NVARCHAR(50) NULL,
    [resolucion] NVARCHAR(255) NULL,
    [fecharesolucion] DATETIME NULL,
    [fechafinresolucion] DATETIME NULL,
    [contingencia] BIT NULL DEFAULT 0,
    [tipopedido] NVARCHAR(50) NULL,
    [vale] NVARCHAR(50) NULL,
    [fechadespacho] DATETIME NULL,
    [totalipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [idestudiante] NVARCHAR(50) NULL,
    [transmitidocontabilidad] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Facturas2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [remision] NVARCHAR(50) NULL,
    [pedido] NVARCHAR(50) NULL,
    [idfuente] NVARCHAR(50) NULL,
    [numordenservicio] NVARCHAR(50) NULL,
    [oculto] BIT NULL DEFAULT 0,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [imprimir] BIT NULL DEFAULT 0,
    [estado] NVARCHAR(50) NULL,
    [faltaseriales] BIT NULL DEFAULT 0,
    [tipo] BIT NULL DEFAULT 0,
    [idregistro] NVARCHAR(50) NULL,
    [fechaenviocomanda] DATETIME NULL,
    [comandaenviada] BIT NULL DEFAULT 0,
    [descripunidad] NVARCHAR(255) NULL,
    [idvendedor] NVARCHAR(50) NULL,
    [costo] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [lote] NVARCHAR(50) NULL,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Facturas2_Aux] (
    [ID] NVARCHAR(30) NULL,
    [Numero] NVARCHAR(15) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [remision] NVARCHAR(15) NULL,
    [pedido] NVARCHAR(15) NULL,
    [idfuente] NVARCHAR(30) NULL,
    [numordenservicio] NVARCHAR(15) NULL,
    [oculto] BIT NULL DEFAULT 0,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [imprimir] BIT NULL DEFAULT 0,
    [estado] NVARCHAR(50) NULL,
    [faltaseriales] BIT NULL DEFAULT 0,
    [tipo] BIT NULL DEFAULT 0,
    [idregistro] NVARCHAR(30) NULL,
    [fechaenviocomanda] DATETIME NULL,
    [comandaenviada] BIT NULL DEFAULT 0,
    [descripunidad] NVARCHAR(255) NULL,
    [idvendedor] NVARCHAR(50) NULL,
    [costo] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [lote] NVARCHAR(50) NULL,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [facturascaracteristicas] (
    [numero] NVARCHAR(50) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [idregistro] NVARCHAR(50) NULL,
    [caracteristica] NVARCHAR(255) NULL
);
GO
CREATE TABLE [facturasreferenciasanuladas] (
    [id] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [anulado] BIT NULL DEFAULT 0,
    [idcaja] NVARCHAR(50) NULL,
    [numeroapertura] NVARCHAR(50) NULL,
    [idmesa] NVARCHAR(50) NULL,
    [idvendedor] NVARCHAR(50) NULL,
    [idusuario] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [descripcion] NVARCHAR(500) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [iva] DECIMAL(18,2) NULL DEFAULT 0,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [devuelveinventario] BIT NULL DEFAULT 0,
    [motivo] NVARCHAR(500) NULL
);
GO
CREATE TABLE [facturasreferenciasimprimir] (
    [id] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [descripcion] NVARCHAR(500) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [tipo] NVARCHAR(50) NULL,
    [idregistro] NVARCHAR(50) NULL,
    [nombreimpresora] NVARCHAR(255) NULL
);
GO
CREATE TABLE [facturasreimpresion] (
    [numero] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [idusuario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [fe_documentos] (
    [documento] NVARCHAR(50) NULL,
    [tipo] NVARCHAR(50) NULL,
    [nit] NVARCHAR(50) NULL,
    [nombres] NVARCHAR(255) NULL,
    [fechacreacion] DATETIME NULL,
    [fechadocumento] DATETIME NULL,
    [fechavencimiento] DATETIME NULL,
    [fechatransmitido] DATETIME NULL,
    [transmitido] BIT NULL DEFAULT 0,
    [respuestadian] NVARCHAR(MAX) NULL,
    [respuestadianxml] NVARCHAR(MAX) NULL,
    [recibido] BIT NULL DEFAULT 0,
    [fecharecibido] DATETIME NULL,
    [aceptacion] BIT NULL DEFAULT 0,
    [fechaaceptacion] DATETIME NULL,
    [rechazo] BIT NULL DEFAULT 0,
    [fecharechazo] DATETIME NULL,
    [cufe] NVARCHAR(500) NULL,
    [numerofe] NVARCHAR(50) NULL,
    [xmloriginal] NVARCHAR(MAX) NULL,
    [xmlfirmado] NVARCHAR(MAX) NULL,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [iva] DECIMAL(18,2) NULL DEFAULT 0,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [emaildestino] NVARCHAR(500) NULL,
    [emailenviado] BIT NULL DEFAULT 0,
    [fechaenvioemail] DATETIME NULL,
    [DocumentId] NVARCHAR(MAX) NULL,
    [NumeroControl] NVARCHAR(50) NULL
);
GO
CREATE TABLE [FormasPago] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [Tipo] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [MedioPago] NVARCHAR(255) NULL,
    [Cheque] NVARCHAR(255) NULL,
    [Entidad] NVARCHAR(255) NULL,
    [FechaCobro] DATETIME NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Devuelta] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [voucher] NVARCHAR(50) NULL,
    [rrn] NVARCHAR(MAX) NULL,
    [franquicia] NVARCHAR(MAX) NULL,
    [numeroDeCuotas] INT NULL,
    [ultimosDigitosTarjeta] NVARCHAR(MAX) NULL,
    [codigoDeTerminal] NVARCHAR(MAX) NULL,
    [codigoDeAprobacion] NVARCHAR(MAX) NULL,
    [numeroDeRecibo] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [FormasPago_Aux] (
    [ID] NVARCHAR(30) NULL,
    [Numero] NVARCHAR(15) NULL,
    [Tipo] NVARCHAR(2) NULL,
    [Mes] NVARCHAR(6) NULL,
    [Fecha] DATETIME NULL,
    [MedioPago] NVARCHAR(5) NULL,
    [Cheque] NVARCHAR(25) NULL,
    [Entidad] NVARCHAR(50) NULL,
    [FechaCobro] DATETIME NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Devuelta] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(20) NULL,
    [IdCaja] NVARCHAR(20) NULL,
    [IdUsuario] NVARCHAR(15) NULL,
    [numerocajaapertura] NVARCHAR(10) NULL,
    [voucher] NVARCHAR(50) NULL
);
GO
CREATE TABLE [formatoimprimirtickets] (
    [documento] NVARCHAR(50) NULL,
    [linea] NVARCHAR(50) NULL,
    [texto] NVARCHAR(500) NULL
);
GO
CREATE TABLE [Gastos1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Factura] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [FechaCreacion] DATETIME NULL,
    [Vencimiento] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [Cuenta] NVARCHAR(50) NULL,
    [idimpuesto] NVARCHAR(50) NULL,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [porcretefuente] DECIMAL(18,4) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [totaliva] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(50) NULL,
    [tipoproveedor] NVARCHAR(50) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [otrasretenciones] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [valorindustriacomercio] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [transmitido] BIT NULL DEFAULT 0,
    [fechatransmitido] DATETIME NULL,
    [emailenviado] BIT NULL DEFAULT 0,
    [fechaenvioemail] DATETIME NULL,
    [emaildestino] NVARCHAR(200) NULL,
    [cufe] NVARCHAR(200) NULL,
    [emailid] NVARCHAR(150) NULL,
    [emailresponse] NVARCHAR(500) NULL,
    [opens] NVARCHAR(2) NULL,
    [clicks] NVARCHAR(2) NULL,
    [DocumentId] NVARCHAR(MAX) NULL,
    [numeroControl] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Gastos2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Naturaleza] NVARCHAR(255) NULL,
    [IdConceptoContable] NVARCHAR(500) NULL,
    [Documento] NVARCHAR(50) NULL,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [base] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [ivaporcompra] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [GrupoPermisos] (
    [IdGrupo] NVARCHAR(50) NULL,
    [Formulario] NVARCHAR(255) NULL,
    [Tag] NVARCHAR(255) NULL,
    [Apertura] BIT NULL DEFAULT 0,
    [Edicion] BIT NULL DEFAULT 0,
    [Nuevo] BIT NULL DEFAULT 0,
    [Editar] BIT NULL DEFAULT 0,
    [Anular] BIT NULL DEFAULT 0,
    [Navegacion] BIT NULL DEFAULT 0,
    [Impresion] BIT NULL DEFAULT 0,
    [modificadocmesanteriores] BIT NULL DEFAULT 0,
    [Categoria] NVARCHAR(255) NULL
);
GO
CREATE TABLE [Grupos] (
    [IdGrupo] NVARCHAR(50) NULL,
    [Grupo] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [RutaImagen] NVARCHAR(500) NULL,
    [menupos] BIT NULL DEFAULT 0,
    [colorboton] NVARCHAR(50) NULL,
    [colorletra] NVARCHAR(50) NULL,
    [ordengrupo] INT NULL,
    [inventario] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [gruposcaracteristicas] (
    [IdGrupo] NVARCHAR(50) NULL,
    [Grupo] NVARCHAR(50) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [GruposPermisosReportes] (
    [IdGrupo] NVARCHAR(50) NULL,
    [Reporte] NVARCHAR(255) NULL,
    [Activo] BIT NULL DEFAULT 0,
    [vermesesanteriores] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [GruposReportes] (
    [IdGrupo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [GrupoUsuarios] (
    [IdGrupo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [CambiarFechaActual] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [impresoras] (
    [nombre] NVARCHAR(255) NULL,
    [impresora] NVARCHAR(255) NULL,
    [redireccionada] BIT NULL DEFAULT 0,
    [marca] NVARCHAR(50) NULL,
    [comandaenpantalla] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Impuestos1] (
    [Codigo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [producto] BIT NULL DEFAULT 0,
    [servicio] BIT NULL DEFAULT 0,
    [flete] BIT NULL DEFAULT 0,
    [rs] BIT NULL DEFAULT 0,
    [rc] BIT NULL DEFAULT 0,
    [gc] BIT NULL DEFAULT 0,
    [Impuestos1] BIT NULL DEFAULT 1
);
GO
CREATE TABLE [Impuestos2] (
    [ID] NVARCHAR(50) NULL,
    [Codigo] NVARCHAR(50) NULL,
    [Tipo] INT NULL,
    [Porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [Base] DECIMAL(18,2) NULL DEFAULT 0,
    [venta] NVARCHAR(255) NULL,
    [DevVenta] NVARCHAR(255) NULL,
    [Compra] NVARCHAR(255) NULL,
    [DevCompra] NVARCHAR(255) NULL
);
GO
CREATE TABLE [impuestosclientes] (
    [empresa] NVARCHAR(255) NULL,
    [cliente] NVARCHAR(255) NULL,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [impuestosproveedores] (
    [empresa] NVARCHAR(255) NULL,
    [proveedor] NVARCHAR(255) NULL,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [InformacionEmpresa] (
    [Nit] NVARCHAR(50) NULL,
    [RazonSocial] NVARCHAR(255) NULL,
    [Direccion] NVARCHAR(500) NULL,
    [Telefono] NVARCHAR(50) NULL,
    [Celular] NVARCHAR(50) NULL,
    [Logo] NVARCHAR(500) NULL,
    [email] NVARCHAR(500) NULL,
    [TipoEmpresa] NVARCHAR(50) NULL,
    [fechaactualizacion] DATETIME NULL,
    [retecree] DECIMAL(18,2) NULL DEFAULT 0,
    [impreso] BIT NULL DEFAULT 0,
    [barra] NVARCHAR(255) NULL,
    [autoretenedor] BIT NULL DEFAULT 0,
    [urlsitioweb] NVARCHAR(500) NULL,
    [idciudad] NVARCHAR(50) NULL,
    [iddepartamento] NVARCHAR(50) NULL,
    [aplicareteica] BIT NULL DEFAULT 0,
    [NombreComercial] NVARCHAR(255) NULL,
    [tipotpv] NVARCHAR(50) NULL,
    [nitfe] NVARCHAR(50) NULL,
    [tipopersona] INT NULL DEFAULT 0,
    [TributoId] NVARCHAR(15) NULL DEFAULT '0',
    [IdTipoTercero] INT NULL DEFAULT 31,
    [StoreIdRappi] NVARCHAR(100) NULL,
    [ClientIdRappi] NVARCHAR(100) NULL,
    [ClientSecretRappi] NVARCHAR(100) NULL,
    [diasliquidados] INT NULL,
    [logo2] NVARCHAR(100) NULL,
    [primernombre] NVARCHAR(100) NULL,
    [segundonombre] NVARCHAR(100) NULL,
    [primerapellido] NVARCHAR(100) NULL,
    [segundoapellido] NVARCHAR(100) NULL,
    [periodo] INT NULL,
    [prefijonominae] NVARCHAR(100) NULL,
    [numeronominae] NVARCHAR(100) NULL,
    [querynominae] NVARCHAR(100) NULL
);
GO
CREATE TABLE [InventarioFisico] (
    [IdBodega] NVARCHAR(50) NULL,
    [Modulo] NVARCHAR(255) NULL,
    [Aprobado] BIT NULL DEFAULT 0,
    [Observaciones] NVARCHAR(500) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [InventarioFisico1] (
    [numero] NVARCHAR(50) NULL,
    [IdBodega] NVARCHAR(50) NULL,
    [fechacreacion] DATETIME NULL,
    [observaciones] NVARCHAR(500) NULL,
    [aprobado] BIT NULL DEFAULT 0,
    [entrega] NVARCHAR(255) NULL,
    [recibe] NVARCHAR(255) NULL,
    [idusuario] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [numeroentrada] NVARCHAR(50) NULL,
    [numerosalida] NVARCHAR(50) NULL,
    [numeroentradaajuste] NVARCHAR(50) NULL
);
GO
CREATE TABLE [InventarioFisico2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Referencia] NVARCHAR(50) NULL,
    [Grupo] NVARCHAR(50) NULL,
    [Costo] DECIMAL(18,4) NULL DEFAULT 0,
    [PrecioVenta1] DECIMAL(18,2) NULL DEFAULT 0,
    [PrecioVenta2] DECIMAL(18,2) NULL DEFAULT 0,
    [PrecioVenta3] DECIMAL(18,2) NULL DEFAULT 0,
    [PrecioVenta4] DECIMAL(18,2) NULL DEFAULT 0,
    [Ubicacion] NVARCHAR(255) NULL,
    [Saldo] DECIMAL(18,2) NULL DEFAULT 0,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [lote] NVARCHAR(50) NULL,
    [idunidad] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Ivas] (
    [Codigo] NVARCHAR(50) NULL,
    [Porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [Descripcion] NVARCHAR(500) NULL,
    [Cuenta] NVARCHAR(50) NULL,
    [Venta] NVARCHAR(255) NULL,
    [DevVenta] NVARCHAR(255) NULL,
    [Compra] NVARCHAR(255) NULL,
    [DevCompra] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [licencia] (
    [id] NVARCHAR(50) NULL,
    [nit] NVARCHAR(50) NULL,
    [razonsocial] NVARCHAR(255) NULL,
    [nombrecomercial] NVARCHAR(255) NULL,
    [fecha] DATETIME NULL,
    [ubicacioncomercial] NVARCHAR(255) NULL,
    [ciudad] NVARCHAR(255) NULL,
    [telefono] NVARCHAR(50) NULL,
    [version] NVARCHAR(255) NULL,
    [numerolicencia] NVARCHAR(50) NULL,
    [numeroremotos] NVARCHAR(50) NULL DEFAULT '0',
    [cantidadusuario] INT NULL,
    [numerofacturacompra] NVARCHAR(50) NULL,
    [fechacompra] DATETIME NULL,
    [fechavencimiento] DATETIME NULL,
    [tipolicencia] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Lineas] (
    [idlinea] NVARCHAR(50) NULL,
    [linea] NVARCHAR(255) NULL,
    [estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [ListadoMineros] (
    [id] NVARCHAR(50) NULL,
    [codigo] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [nombres] NVARCHAR(255) NULL,
    [oro] DECIMAL(18,2) NULL DEFAULT 0,
    [plata] DECIMAL(18,2) NULL DEFAULT 0,
    [platino] DECIMAL(18,2) NULL DEFAULT 0,
    [topemaximo] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [compras] DECIMAL(18,2) NULL DEFAULT 0,
    [idusuario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [lotes] (
    [lote] NVARCHAR(255) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [fechavencimiento] DATETIME NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [ManoObras] (
    [ManoObra] NVARCHAR(255) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [CostoEstandar] DECIMAL(18,4) NULL DEFAULT 0,
    [IdManoObra] INT IDENTITY(1,1) PRIMARY KEY
);
GO
CREATE TABLE [mapamesas] (
    [id] NVARCHAR(50) NULL,
    [idsalon] NVARCHAR(50) NULL,
    [codigo] NVARCHAR(50) NULL,
    [tipo] NVARCHAR(50) NULL,
    [x] INT NULL,
    [y] INT NULL,
    [icono] NVARCHAR(255) NULL,
    [imagenpiso] NVARCHAR(500) NULL,
    [anchoform] INT NULL,
    [altoform] INT NULL
);
GO
CREATE TABLE [Marcas] (
    [IdMarca] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [MediosPago] (
    [Codigo] NVARCHAR(50) NULL,
    [descripcion] NVARCHAR(500) NULL,
    [Comision] DECIMAL(18,2) NULL DEFAULT 0,
    [estado] BIT NULL DEFAULT 0,
    [Retencion] DECIMAL(18,2) NULL DEFAULT 0,
    [GeneraCxC] BIT NULL DEFAULT 0,
    [Cuenta] NVARCHAR(50) NULL,
    [muevebancos] BIT NULL DEFAULT 0,
    [idbanco] NVARCHAR(50) NULL,
    [visiblepos] BIT NULL DEFAULT 0,
    [validapagoqr] BIT NULL DEFAULT 0,
    [validasaldoconsumo] BIT NULL DEFAULT 0,
    [bono] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Modelos] (
    [IdModelo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [IdMarca] NVARCHAR(50) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [MotivosAnulacion] (
    [Codigo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 1
);
GO
CREATE TABLE [Monedas] (
    [descripcion] NVARCHAR(500) NULL,
    [tasacambio] DECIMAL(18,4) NULL DEFAULT 0,
    [estado] BIT NULL DEFAULT 0,
    [codigo] NVARCHAR(50) NULL
);
GO
CREATE TABLE [nom_cargosanuales] (
    [año] NVARCHAR(4) NULL,
    [auxiliotransporte] DECIMAL(20,2) NULL DEFAULT 0,
    [salariominimo] DECIMAL(20,2) NULL DEFAULT 0,
    [aplicaley1607] BIT NULL DEFAULT 0,
    [porcentajesaludempleado] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajepensionempleado] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajecajacompensacion] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajesaludempresa] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajepensionempresa] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajeicbf] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajesena] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajeprovisioninteresescesantias] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajeprovisionprimaservicios] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajeprovisioncesantias] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentajeprovisionvacaciones] DECIMAL(18,2) NULL DEFAULT 0,
    [porcdeduccionarticulo387] DECIMAL(18,2) NULL DEFAULT 0,
    [valoruvt] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [nom_clasearl] (
    [Codigo] NVARCHAR(30) NULL,
    [Descripcion] NVARCHAR(100) NULL,
    [porcentaje] DECIMAL(18,3) NULL DEFAULT 0,
    [orden] INT NULL
);
GO
CREATE TABLE [nom_liquid_vacaciones] (
    [numero] NVARCHAR(20) NULL,
    [nit] NVARCHAR(50) NULL,
    [fechainicio] DATETIME NULL,
    [fechafin] DATETIME NULL,
    [dias] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Notas_CxC1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [anulado] BIT NULL DEFAULT 0,
    [CuentaContable] NVARCHAR(50) NULL,
    [ConceptoContable] NVARCHAR(500) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [idconsecutivo] INT NULL,
    [cuenta] NVARCHAR(50) NULL,
    [idimpuesto] NVARCHAR(50) NULL,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [porcretefuente] DECIMAL(18,4) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [totaliva] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(50) NULL,
    [tipoproveedor] NVARCHAR(50) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [otrasretenciones] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [valorindustriacomercio] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [Factura] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [Vencimiento] DATETIME NULL,
    [idcaja] NVARCHAR(50) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaCreacion] DATETIME NULL,
    [aplicafactura] BIT NULL DEFAULT 0,
    [valorfactura] DECIMAL(18,2) NULL DEFAULT 0,
    [valornota] DECIMAL(18,2) NULL DEFAULT 0,
    [saldofactura] DECIMAL(18,2) NULL DEFAULT 0,
    [numerofe] NVARCHAR(50) NULL,
    [xmloriginal] NVARCHAR(MAX) NULL,
    [xmlfirmado] NVARCHAR(MAX) NULL,
    [cufe] NVARCHAR(500) NULL,
    [transmitidodian] BIT NULL DEFAULT 0,
    [totalimpoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [baseproductos] DECIMAL(18,2) NULL DEFAULT 0,
    [baseservicios] DECIMAL(18,2) NULL DEFAULT 0,
    [idimpuestoservicios] NVARCHAR(50) NULL,
    [retefuenteservicios] DECIMAL(18,2) NULL DEFAULT 0,
    [porcretefuenteservicios] DECIMAL(18,2) NULL DEFAULT 0,
    [baseflete] DECIMAL(18,2) NULL DEFAULT 0,
    [idimpuestoflete] NVARCHAR(50) NULL,
    [retefuenteflete] DECIMAL(18,2) NULL DEFAULT 0,
    [porcretefuenteflete] DECIMAL(18,2) NULL DEFAULT 0,
    [porcivaflete] DECIMAL(18,2) NULL DEFAULT 0,
    [valorflete] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [calcularetecree] BIT NULL DEFAULT 0,
    [porcretecree] DECIMAL(18,2) NULL DEFAULT 0,
    [retecree] DECIMAL(18,2) NULL DEFAULT 0,
    [tiponota] NVARCHAR(500) NULL,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [porcpropina] DECIMAL(18,2) NULL DEFAULT 0,
    [valorpropina] DECIMAL(18,2) NULL DEFAULT 0,
    [totalipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Notas_CxC2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [Factura] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Naturaleza] NVARCHAR(255) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [CuentaContable] NVARCHAR(50) NULL,
    [ConceptoContable] NVARCHAR(500) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [IdConceptoContable] NVARCHAR(500) NULL,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [base] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [ivaporcompra] BIT NULL DEFAULT 0,
    [Documento] NVARCHAR(50) NULL,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [IdReferencia] NVARCHAR(50) NULL,
    [cantidad] DECIMAL(18,2) NULL DEFAULT 0,
    [esproducto] BIT NULL DEFAULT 0,
    [idfuente] NVARCHAR(50) NULL,
    [numerofuente] NVARCHAR(50) NULL,
    [costo] DECIMAL(18,2) NULL DEFAULT 0,
    [esflete] BIT NULL DEFAULT 0,
    [lote] NVARCHAR(50) NULL,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Notas_CxP1] (
    [numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Factura] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [FechaCreacion] DATETIME NULL,
    [Vencimiento] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [Cuenta] NVARCHAR(50) NULL,
    [idimpuesto] NVARCHAR(50) NULL,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [porcretefuente] DECIMAL(18,4) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [totaliva] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(50) NULL,
    [tipoproveedor] NVARCHAR(50) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [otrasretenciones] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [valorindustriacomercio] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [aplicafactura] BIT NULL DEFAULT 0,
    [valorfactura] DECIMAL(18,2) NULL DEFAULT 0,
    [valornota] DECIMAL(18,2) NULL DEFAULT 0,
    [NumeroControl] NVARCHAR(50) NULL,
    [transmitido] BIT NULL DEFAULT 0,
    [fechatransmitido] DATETIME NULL,
    [fechaenvioemail] DATETIME NULL,
    [emaildestino] NVARCHAR(200) NULL,
    [cufe] NVARCHAR(200) NULL,
    [DocumentId] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [Notas_CxP2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Naturaleza] NVARCHAR(255) NULL,
    [IdConceptoContable] NVARCHAR(500) NULL,
    [Documento] NVARCHAR(50) NULL,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [base] DECIMAL(18,2) NULL DEFAULT 0,
    [porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [ivaporcompra] BIT NULL DEFAULT 0,
    [Factura] NVARCHAR(50) NULL
);
GO
CREATE TABLE [NotasBar] (
    [Codigo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Notificaciones] (
    [IdUsuario] NVARCHAR(50) NULL,
    [Estado] NVARCHAR(50) NULL,
    [Codigo] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Operario] (
    [IdOperario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Operarios] (
    [IdOperario] NVARCHAR(50) NULL,
    [Nombres] NVARCHAR(255) NULL,
    [Salario] DECIMAL(18,2) NULL DEFAULT 0,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [OPProcesosEquipos] (
    [IdEquipo] NVARCHAR(50) NULL,
    [IdProceso] NVARCHAR(50) NULL
);
GO
CREATE TABLE [OPProcesoTerceros] (
    [IdProceso] NVARCHAR(50) NULL
);
GO
CREATE TABLE [OrdenesCompra1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IdMontajeSolicitud] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [FechaCreacion] DATETIME NULL,
    [OrdenCompletada] BIT NULL DEFAULT 0,
    [IdUsuario] NVARCHAR(50) NULL,
    [IdBodega] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [moneda] INT NULL,
    [tasacambio] DECIMAL(18,4) NULL DEFAULT 0,
    [idconsecutivo] INT NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Solicita] NVARCHAR(255) NULL,
    [Aprueba] NVARCHAR(255) NULL
);
GO
CREATE TABLE [OrdenesCompra2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [CantidadPedida] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [idunidad] NVARCHAR(50) NULL
);
GO
CREATE TABLE [OrdenServicio1] (
    [cotizacion] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Paises] (
    [IdPais] NVARCHAR(50) NULL,
    [Pais] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Paros] (
    [IdParo] NVARCHAR(50) NULL,
    [Paro] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Parqueaderos] (
    [Nit] NVARCHAR(50) NULL,
    [RazonSocial] NVARCHAR(255) NULL,
    [Telefonos] NVARCHAR(50) NULL,
    [Direccion] NVARCHAR(500) NULL,
    [Celulares] NVARCHAR(50) NULL,
    [Propietario] NVARCHAR(255) NULL,
    [Fecha] DATETIME NULL,
    [LimiteVehiculos] INT NULL,
    [LimiteMotos] INT NULL,
    [TarifaVehiculos] DECIMAL(18,2) NULL DEFAULT 0,
    [TarifaMotos] DECIMAL(18,2) NULL DEFAULT 0,
    [TiempoGracia] INT NULL,
    [Tiempo1MinimoVehiculos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tiempo1MaximoVehiculos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tiempo2MinimoVehiculos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tiempo2MaximoVehiculos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tiempo1MinimoMotos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tiempo1MaximoMotos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tiempo2MinimoMotos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tiempo2MaximoMotos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tarifa1Vehiculos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tarifa2Vehiculos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tarifa1Motos] DECIMAL(18,2) NULL DEFAULT 0,
    [Tarifa2Motos] DECIMAL(18,2) NULL DEFAULT 0,
    [repetirtiempo1] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Pedidos1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [Observaciones] NVARCHAR(500) NULL,
    [FechaCreacion] DATETIME NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [IdBodega] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [vendedor] NVARCHAR(50) NULL,
    [transmitido] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Pedidos2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [permisosdescuentos] (
    [idusuario] NVARCHAR(50) NULL,
    [porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [PlanCuentas] (
    [Codigo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Plantas] (
    [IdPlanta] NVARCHAR(50) NULL,
    [Planta] NVARCHAR(255) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Plantillas] (
    [Codigo] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [Tipo] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Procesos] (
    [Proceso] NVARCHAR(255) NULL,
    [TipoProceso] NVARCHAR(50) NULL,
    [CostoEstandar] DECIMAL(18,4) NULL DEFAULT 0,
    [Estado] BIT NULL DEFAULT 0,
    [IdProceso] INT IDENTITY(1,1) PRIMARY KEY
);
GO
CREATE TABLE [ProduccionCompuestos1] (
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [NumeroEntrada] NVARCHAR(50) NULL,
    [NumeroSalida] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [idbodegapt] NVARCHAR(50) NULL,
    [estado] NVARCHAR(1) NULL
);
GO
CREATE TABLE [ProduccionCompuestos2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Costo] DECIMAL(18,4) NULL DEFAULT 0,
    [cantidadproducida] DECIMAL(18,4) NULL DEFAULT 0,
    [saldo] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [ProduccionCompuestos3] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [id_idproducto] NVARCHAR(50) NULL,
    [idproducto] NVARCHAR(50) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [descripcion] NVARCHAR(500) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [cantidadtotal] DECIMAL(18,4) NULL DEFAULT 0,
    [saldo] DECIMAL(18,2) NULL DEFAULT 0,
    [costo] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [Proveedores] (
    [Nit] NVARCHAR(50) NULL,
    [RazonSocial] NVARCHAR(255) NULL,
    [Contacto1] NVARCHAR(255) NULL,
    [Direccion] NVARCHAR(500) NULL,
    [Telefono1] NVARCHAR(50) NULL,
    [IdCiudad] NVARCHAR(50) NULL,
    [Autoretenedor] BIT NULL DEFAULT 0,
    [Actividad] NVARCHAR(255) NULL,
    [Nombre1] NVARCHAR(255) NULL,
    [Nombre2] NVARCHAR(255) NULL,
    [Apellido1] NVARCHAR(255) NULL,
    [Apellido2] NVARCHAR(255) NULL,
    [IdBanco] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [Cuenta] NVARCHAR(50) NULL,
    [Telefono2] NVARCHAR(50) NULL,
    [Telefono3] NVARCHAR(50) NULL,
    [Fax] NVARCHAR(50) NULL,
    [Celular] NVARCHAR(50) NULL,
    [Email] NVARCHAR(500) NULL,
    [Contacto2] NVARCHAR(255) NULL,
    [Contacto3] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [DiasCredito] INT NULL,
    [IdDepartamento] NVARCHAR(50) NULL,
    [IdTipoTercero] NVARCHAR(50) NULL,
    [CxP] NVARCHAR(255) NULL,
    [DV] NVARCHAR(50) NULL,
    [retefuente] BIT NULL DEFAULT 0,
    [clasificacion] NVARCHAR(255) NULL,
    [tipo] NVARCHAR(50) NULL,
    [aplicareteica] BIT NULL DEFAULT 0,
    [fechacreacion] DATETIME NULL,
    [tipotercero] NVARCHAR(100) NULL
);
GO
CREATE TABLE [proveedoresbancos] (
    [idbanco] NVARCHAR(50) NULL,
    [nit] NVARCHAR(50) NULL,
    [cuenta] NVARCHAR(50) NULL
);
GO
CREATE TABLE [ProveedoresClasificacion] (
    [nit] NVARCHAR(50) NULL,
    [idclasificacion] INT NULL
);
GO
CREATE TABLE [ProveedoresClasificacionMaestro] (
    [Estado] BIT NULL DEFAULT 0,
    [id] INT NULL,
    [descripcion] NVARCHAR(500) NULL
);
GO
CREATE TABLE [ProveedoresClasificacionOpciones] (
    [idclasificacion] INT NULL,
    [id] INT NULL,
    [descripcion] NVARCHAR(500) NULL
);
GO
CREATE TABLE [RappiPedidos] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [OrderId] NVARCHAR(50) NULL,
    [FechaRecepcion] DATETIME NULL DEFAULT GETDATE(),
    [JsonCompleto] NVARCHAR(MAX) NULL,
    [Estado] NVARCHAR(50) NULL DEFAULT 'Pendiente',
    [FechaRespuesta] DATETIME NULL,
    [MesaAsignada] NVARCHAR(50) NULL
);
GO
CREATE TABLE [RappiPedidosItems] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [OrderId] NVARCHAR(50) NULL,
    [Sku] NVARCHAR(50) NULL,
    [Nombre] NVARCHAR(255) NULL,
    [Cantidad] DECIMAL(18,2) NULL DEFAULT 0,
    [PrecioUnitario] DECIMAL(18,2) NULL DEFAULT 0,
    [JsonItem] NVARCHAR(MAX) NULL,
    [TipoItem] NVARCHAR(20) NULL DEFAULT 'product',
    [ItemPadreId] INT NULL,
    [ToppingId] NVARCHAR(50) NULL,
    [ToppingCategoryId] NVARCHAR(50) NULL,
    [Comentarios] NVARCHAR(500) NULL
);
GO
CREATE TABLE [RappiSincronizacion] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [IdReferencia] NVARCHAR(50) NULL,
    [FechaSincronizacion] DATETIME NULL DEFAULT GETDATE(),
    [Respuesta] NVARCHAR(MAX) NULL,
    [Exitoso] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Recaudo] (
    [idbodega] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [recaudo] DECIMAL(18,2) NULL DEFAULT 0,
    [observaciones] NVARCHAR(500) NULL
);
GO
CREATE TABLE [Recibos1] (
    [numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [fecha] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [FechaCreacion] DATETIME NULL,
    [aprobado] BIT NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [numerocajaapertura] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Recibos2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [Factura] NVARCHAR(50) NULL,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descripcion] NVARCHAR(500) NULL,
    [Naturaleza] NVARCHAR(255) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdConceptoContable] NVARCHAR(500) NULL,
    [Documento] NVARCHAR(50) NULL,
    [porcentaje] DECIMAL(18,4) NULL DEFAULT 0,
    [base] DECIMAL(18,2) NULL DEFAULT 0,
    [Nit] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Referencias] (
    [IdReferencia] NVARCHAR(50) NULL,
    [Referencia] NVARCHAR(255) NULL,
    [IdGrupo] NVARCHAR(50) NULL,
    [IdUnidad] NVARCHAR(50) NULL,
    [StockMinimo] DECIMAL(18,2) NULL DEFAULT 0,
    [StockMaximo] DECIMAL(18,2) NULL DEFAULT 0,
    [PrecioVenta1] DECIMAL(18,2) NULL DEFAULT 0,
    [Ubicacion] NVARCHAR(255) NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [RutaImagen] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [tipo] BIT NULL DEFAULT 0,
    [ReferenciaProveedor] NVARCHAR(255) NULL,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [costo] DECIMAL(18,4) NULL DEFAULT 0,
    [PrecioVenta2] DECIMAL(18,2) NULL DEFAULT 0,
    [PrecioVenta3] DECIMAL(18,2) NULL DEFAULT 0,
    [PrecioVenta4] DECIMAL(18,2) NULL DEFAULT 0,
    [Desde1] INT NULL DEFAULT 0,
    [Hasta1] INT NULL DEFAULT 0,
    [Desde2] INT NULL DEFAULT 0,
    [Hasta2] INT NULL DEFAULT 0,
    [Desde3] INT NULL DEFAULT 0,
    [Hasta3] INT NULL DEFAULT 0,
    [Desde4] INT NULL DEFAULT 0,
    [Hasta4] INT NULL DEFAULT 0,
    [IdConceptoContable] NVARCHAR(500) NULL,
    [ManejaInventario] BIT NULL DEFAULT 0,
    [Homologacion] NVARCHAR(255) NULL,
    [PrecioVentaDolar] BIT NULL DEFAULT 0,
    [IdGrupoIva] NVARCHAR(50) NULL,
    [Compuesto] BIT NULL DEFAULT 0,
    [Comision] DECIMAL(18,2) NULL DEFAULT 0,
    [idimpuesto] NVARCHAR(50) NULL,
    [idsubgrupo] NVARCHAR(50) NULL,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [idlinea] NVARCHAR(50) NULL,
    [IdUnidadpcc] NVARCHAR(50) NULL,
    [porcrentabilidad] INT NULL DEFAULT 0,
    [preparacion] BIT NULL DEFAULT 0,
    [porcpreciov1] DECIMAL(18,4) NULL DEFAULT 0,
    [porcpreciov2] DECIMAL(18,4) NULL DEFAULT 0,
    [porcpreciov3] DECIMAL(18,4) NULL DEFAULT 0,
    [porcpreciov4] DECIMAL(18,4) NULL DEFAULT 0,
    [tipocosto] NVARCHAR(50) NULL,
    [calcularprecioventa] BIT NULL DEFAULT 0,
    [modelos] NVARCHAR(50) NULL,
    [manejaseriales] BIT NULL DEFAULT 0,
    [metalcontrolado] BIT NULL DEFAULT 0,
    [idgrupocaracteristica] NVARCHAR(50) NULL,
    [horainicio] TIME NULL,
    [horafin] TIME NULL,
    [lunes] BIT NULL DEFAULT 0,
    [martes] BIT NULL DEFAULT 0,
    [miercoles] BIT NULL DEFAULT 0,
    [jueves] BIT NULL DEFAULT 0,
    [viernes] BIT NULL DEFAULT 0,
    [sabado] BIT NULL DEFAULT 0,
    [domingo] BIT NULL DEFAULT 0,
    [listapreciohorafeliz] INT NULL,
    [productoagotado] BIT NULL DEFAULT 0,
    [colorboton] NVARCHAR(50) NULL,
    [colorletra] NVARCHAR(50) NULL,
    [nombreimpresora] NVARCHAR(255) NULL,
    [nombreimpresora2] NVARCHAR(255) NULL,
    [numtoques] INT NULL,
    [modificaprecio] BIT NULL DEFAULT 0,
    [pidevendedor] BIT NULL DEFAULT 0,
    [numtoquesminimo] INT NULL,
    [costoreal] DECIMAL(18,2) NULL DEFAULT 0,
    [fechavencimiento] DATETIME NULL,
    [idbodega] NVARCHAR(50) NULL,
    [manejalotes] BIT NULL DEFAULT 0,
    [metodolote] NVARCHAR(255) NULL,
    [manejavencimiento] BIT NULL DEFAULT 0,
    [registroinvima] NVARCHAR(255) NULL,
    [clasificacionimpuesto] NVARCHAR(255) NULL,
    [nombreimpresora3] NVARCHAR(255) NULL,
    [nombreimpresora4] NVARCHAR(255) NULL,
    [nombreimpresora5] NVARCHAR(255) NULL,
    [nombreimpresora6] NVARCHAR(255) NULL,
    [nombreimpresora7] NVARCHAR(255) NULL,
    [manifiesto] NVARCHAR(255) NULL,
    [facturacompra] NVARCHAR(50) NULL,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua_tarifa] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua_ml] DECIMAL(18,2) NULL DEFAULT 0,
    [prioridadimpresorasalon] BIT NULL DEFAULT 0,
    [idsubcategoria] NVARCHAR(50) NULL,
    [desperdicio] DECIMAL(18,2) NULL DEFAULT 0,
    [Rappi] BIT NULL DEFAULT 0,
    [PrecioVentaRappi] DECIMAL(20,4) NULL DEFAULT 0,
    [ordengrupo] INT NULL,
    [PrecioVenta] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [presentacion] NVARCHAR(255) NULL,
    [atributada] NVARCHAR(255) NULL,
    [RendimientoReceta] DECIMAL(20,4) NULL DEFAULT 0,
    [IdUnidadCompuestos] NVARCHAR(100) NULL
);
GO
CREATE TABLE [Referencias_Proveedores] (
    [IdReferencia] NVARCHAR(50) NULL,
    [costo] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [ReferenciasArticulos1] (
    [IdArticulo] NVARCHAR(50) NULL,
    [Articulo] NVARCHAR(255) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [Observaciones] NVARCHAR(500) NULL,
    [Fecha] DATETIME NULL,
    [ValorCMD] DECIMAL(18,2) NULL DEFAULT 0,
    [ValorCMO] DECIMAL(18,2) NULL DEFAULT 0,
    [PorcentajeCIF] DECIMAL(18,4) NULL DEFAULT 0,
    [CostoTotal] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [ReferenciasArticulos2] (
    [ID] NVARCHAR(50) NULL,
    [IdArticulo] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [CostoPonderado] DECIMAL(18,4) NULL DEFAULT 0,
    [IdUnidad] NVARCHAR(50) NULL
);
GO
CREATE TABLE [ReferenciasArticulos3] (
    [ID] NVARCHAR(50) NULL,
    [IdArticulo] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Tiempo] NVARCHAR(255) NULL,
    [Costo] DECIMAL(18,4) NULL DEFAULT 0,
    [IdEquipo] NVARCHAR(50) NULL,
    [IdUnidad] NVARCHAR(50) NULL
);
GO
CREATE TABLE [referenciascomponentes] (
    [IdReferencia] NVARCHAR(50) NULL,
    [idcomponente] NVARCHAR(50) NULL,
    [componente] NVARCHAR(255) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [obligatorio] BIT NULL DEFAULT 0,
    [estado] BIT NULL DEFAULT 0,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [nivel] BIGINT NULL,
    [idconector] NVARCHAR(50) NULL,
    [numtoquesmaximo] INT NULL,
    [numtoquesminimo] INT NULL
);
GO
CREATE TABLE [ReferenciasCompras] (
    [ID] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Referencia] NVARCHAR(50) NULL,
    [Fecha] DATETIME NULL,
    [Proveedor1] NVARCHAR(255) NULL,
    [Cantidad1] DECIMAL(18,4) NULL DEFAULT 0,
    [Pedidas1] DECIMAL(18,2) NULL DEFAULT 0,
    [Faltantes] DECIMAL(18,2) NULL DEFAULT 0,
    [Cerrada] BIT NULL DEFAULT 0,
    [IdUsuario] NVARCHAR(50) NULL
);
GO
CREATE TABLE [ReferenciasCompuestos] (
    [ID] NVARCHAR(50) NULL,
    [idcompuesto] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [ReferenciasListaPrecios] (
    [idreferencia] NVARCHAR(50) NULL,
    [nombrereferencia] NVARCHAR(255) NULL,
    [idcliente] NVARCHAR(50) NULL,
    [nombrecliente] NVARCHAR(255) NULL,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [fechainicio] DATETIME NULL,
    [fechafin] DATETIME NULL
);
GO
CREATE TABLE [Remisiones1] (
    [Numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [totalitems] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [valoriva] DECIMAL(18,2) NULL DEFAULT 0,
    [valorimpoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [idsede] NVARCHAR(50) NULL,
    [Corte] NVARCHAR(255) NULL
);
GO
CREATE TABLE [Remisiones2] (
    [ID] NVARCHAR(50) NULL,
    [Numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [pedido] NVARCHAR(50) NULL,
    [idfuente] NVARCHAR(50) NULL,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [lote] NVARCHAR(50) NULL,
    [Placa] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Reportes] (
    [id] INT NULL,
    [nombrereporte] NVARCHAR(255) NULL,
    [descripcion] NVARCHAR(500) NULL,
    [nombrepadre] NVARCHAR(255) NULL
);
GO
CREATE TABLE [ReportesPendientesWeb] (
    [ID] INT IDENTITY(1,1) PRIMARY KEY,
    [Periodo] NVARCHAR(10) NULL,
    [FechaCreacion] DATETIME NULL,
    [DatosReporte] NVARCHAR(MAX) NULL,
    [Intentos] INT NULL DEFAULT 0,
    [UltimoIntento] DATETIME NULL,
    [UltimoError] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [Reportesrdlc] (
    [reporte] NVARCHAR(255) NULL
);
GO
CREATE TABLE [rutabdempresas] (
    [codigo] NVARCHAR(50) NULL,
    [nombre] NVARCHAR(255) NULL,
    [rutabd] NVARCHAR(500) NULL
);
GO
CREATE TABLE [saldosbancos] (
    [idbanco] NVARCHAR(50) NULL,
    [saldoinicial] DECIMAL(18,2) NULL DEFAULT 0,
    [recibos] DECIMAL(18,2) NULL DEFAULT 0,
    [egresos] DECIMAL(18,2) NULL DEFAULT 0,
    [ventas] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [SaldosBodega] (
    [IdBodega] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [SaldoInicial] DECIMAL(18,2) NULL DEFAULT 0,
    [ventas] DECIMAL(18,2) NULL DEFAULT 0,
    [Compras] DECIMAL(18,2) NULL DEFAULT 0,
    [Entradas] DECIMAL(18,2) NULL DEFAULT 0,
    [Salidas] DECIMAL(18,2) NULL DEFAULT 0,
    [costoponderado] DECIMAL(18,4) NULL DEFAULT 0,
    [lote] NVARCHAR(50) NULL
);
GO
CREATE TABLE [saldosbodegames] (
    [mes] NVARCHAR(6) NULL,
    [idbodega] NVARCHAR(20) NULL,
    [lote] NVARCHAR(50) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [saldoinicial] DECIMAL(18,6) NULL DEFAULT 0,
    [compras] DECIMAL(18,6) NULL DEFAULT 0,
    [facturas] DECIMAL(18,6) NULL DEFAULT 0,
    [entradas] DECIMAL(18,6) NULL DEFAULT 0,
    [salidas] DECIMAL(18,6) NULL DEFAULT 0,
    [notasclientes] DECIMAL(18,6) NULL DEFAULT 0,
    [costoponderado] DECIMAL(18,6) NULL DEFAULT 0,
    [costoinicial] DECIMAL(18,6) NULL DEFAULT 0,
    [saldofinal] DECIMAL(18,2) NULL DEFAULT 0,
    [cerrado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [saldoscompras] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [referencia] NVARCHAR(50) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [entradas] DECIMAL(18,2) NULL DEFAULT 0,
    [salidas] DECIMAL(18,2) NULL DEFAULT 0,
    [saldoinicial] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [saldosentradas] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [referencia] NVARCHAR(50) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [entradas] DECIMAL(18,2) NULL DEFAULT 0,
    [salidas] DECIMAL(18,2) NULL DEFAULT 0,
    [saldoinicial] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [saldosmercancia] (
    [IdBodega] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [SaldoInicial] DECIMAL(18,2) NULL DEFAULT 0,
    [Ventas] DECIMAL(18,2) NULL DEFAULT 0,
    [Entradas] DECIMAL(18,2) NULL DEFAULT 0,
    [Compras] DECIMAL(18,2) NULL DEFAULT 0,
    [Salidas] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [saldosPedidos] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [referencia] NVARCHAR(50) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [entradas] DECIMAL(18,2) NULL DEFAULT 0,
    [salidas] DECIMAL(18,2) NULL DEFAULT 0,
    [saldoinicial] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [saldosremisiones] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [mes] NVARCHAR(50) NULL,
    [referencia] NVARCHAR(50) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [entradas] DECIMAL(18,2) NULL DEFAULT 0,
    [salidas] DECIMAL(18,2) NULL DEFAULT 0,
    [saldoinicial] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Salidas1] (
    [numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [Anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [CuentaDebito] NVARCHAR(50) NULL,
    [CuentaCredito] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [FechaCreacion] DATETIME NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [Recibe] NVARCHAR(255) NULL,
    [IdProyecto] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [IdConsecutivo] INT NULL,
    [fecha] DATETIME NULL,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [total_iva] DECIMAL(18,2) NULL DEFAULT 0,
    [total_impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [op] NVARCHAR(50) NULL,
    [Transmitido] BIT NULL DEFAULT 0,
    [numtraslado] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Salidas2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [lote] NVARCHAR(50) NULL,
    [idunidad] NVARCHAR(50) NULL,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [salones] (
    [codigo] NVARCHAR(50) NULL,
    [nombre] NVARCHAR(255) NULL,
    [estado] BIT NULL DEFAULT 0,
    [impresora] NVARCHAR(255) NULL
);
GO
CREATE TABLE [seriales] (
    [numero] NVARCHAR(50) NULL,
    [ID] NVARCHAR(50) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [serial] NVARCHAR(255) NULL,
    [tipo] NVARCHAR(50) NULL,
    [fechadocumento] DATETIME NULL,
    [fechacreacion] DATETIME NULL,
    [valor] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0
);
GO
CREATE TABLE [Seriales1] (
    [Numero] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Seriales2] (
    [Numero] NVARCHAR(50) NULL
);
GO
CREATE TABLE [ServiciosMovil] (
    [IdServicio] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [SolicitudCitasMovil] (
    [FechaCita] DATETIME NULL,
    [IdServicio] NVARCHAR(50) NULL,
    [ObservacionEstablecimiento] NVARCHAR(500) NULL,
    [IdAgenda] NVARCHAR(50) NULL,
    [Confirmado] BIT NULL DEFAULT 0,
    [IdSolicitud] NVARCHAR(50) NULL
);
GO
CREATE TABLE [subcategorias] (
    [idsubcategoria] NVARCHAR(MAX) NULL,
    [categoria] NVARCHAR(MAX) NULL,
    [idgrupo] NVARCHAR(MAX) NULL,
    [idsubgrupo] NVARCHAR(MAX) NULL,
    [estado] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Subgrupos] (
    [IdSubgrupo] NVARCHAR(50) NULL,
    [Subgrupo] NVARCHAR(255) NULL,
    [IdGrupo] NVARCHAR(50) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [RutaImagen] NVARCHAR(500) NULL,
    [colorboton] NVARCHAR(50) NULL,
    [colorletra] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Sucursales] (
    [idcliente] NVARCHAR(50) NULL,
    [Codigo] NVARCHAR(50) NULL,
    [descripcion] NVARCHAR(500) NULL,
    [telefono] NVARCHAR(50) NULL,
    [direccion] NVARCHAR(500) NULL,
    [contacto] NVARCHAR(255) NULL,
    [IdDepartamento] NVARCHAR(50) NULL,
    [IdCiudad] NVARCHAR(50) NULL,
    [estado] BIT NULL DEFAULT 0,
    [Email] NVARCHAR(300) NULL,
    [ID] INT IDENTITY(1,1) PRIMARY KEY
);
GO
CREATE TABLE [textoenfactura] (
    [codigo] NVARCHAR(50) NULL,
    [estado] BIT NULL DEFAULT 0,
    [facturagrande] BIT NULL DEFAULT 0,
    [texto] NVARCHAR(500) NULL
);
GO
CREATE TABLE [Ticket1] (
    [Numero] NVARCHAR(15) NULL DEFAULT '1',
    [anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(20) NULL,
    [Nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(15) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(15) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [IdCaja] NVARCHAR(20) NULL,
    [Transmitido] BIT NULL DEFAULT 0,
    [placa] NVARCHAR(50) NULL,
    [IdCentroCosto] NVARCHAR(10) NULL,
    [Cortesia] DECIMAL(18,2) NULL DEFAULT 0,
    [Cotizacion] NVARCHAR(15) NULL,
    [IdConsecutivo] INT NULL DEFAULT 1,
    [Flete] DECIMAL(18,2) NULL DEFAULT 0,
    [IdLinea] NVARCHAR(10) NULL,
    [idsede] NVARCHAR(15) NULL,
    [propina] DECIMAL(18,2) NULL DEFAULT 0,
    [idimpuesto] NVARCHAR(10) NULL,
    [porcretefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [retefuente] DECIMAL(18,2) NULL DEFAULT 0,
    [numerocajaapertura] NVARCHAR(10) NULL,
    [totalitems] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [valoriva] DECIMAL(18,2) NULL DEFAULT 0,
    [valorimpoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [totalanticipo] DECIMAL(18,2) NULL DEFAULT 0,
    [tipoempresa] NVARCHAR(2) NULL,
    [tipocliente] NVARCHAR(2) NULL,
    [calculareteiva] BIT NULL DEFAULT 0,
    [reteiva] DECIMAL(18,2) NULL DEFAULT 0,
    [reteica] DECIMAL(18,2) NULL DEFAULT 0,
    [calculareteica] BIT NULL DEFAULT 0,
    [cantidadclientes] INT NULL,
    [valorpropina] DECIMAL(18,2) NULL DEFAULT 0,
    [contingencia] BIT NULL DEFAULT 0,
    [tipopedido] NVARCHAR(50) NULL,
    [vale] NVARCHAR(50) NULL,
    [facturado] BIT NULL DEFAULT 0,
    [idformapago] NVARCHAR(50) NULL,
    [rescatada] BIT NULL DEFAULT 0,
    [totalipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [idmesa] NVARCHAR(50) NULL,
    [mesa] NVARCHAR(50) NULL,
    [mesero] NVARCHAR(50) NULL,
    [comodin] NVARCHAR(255) NULL,
    [terminado] BIT NULL DEFAULT 0,
    [idestudiante] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Ticket2] (
    [ID] NVARCHAR(30) NULL,
    [numero] NVARCHAR(15) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [remision] NVARCHAR(15) NULL,
    [pedido] NVARCHAR(15) NULL,
    [idfuente] NVARCHAR(30) NULL,
    [numordenservicio] NVARCHAR(15) NULL,
    [oculto] BIT NULL DEFAULT 0,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [imprimir] BIT NULL DEFAULT 0,
    [estado] NVARCHAR(1) NULL,
    [faltaseriales] BIT NULL DEFAULT 0,
    [tipo] BIT NULL DEFAULT 0,
    [idregistro] NVARCHAR(30) NULL,
    [fechaenviocomanda] DATETIME NULL,
    [comandaenviada] BIT NULL DEFAULT 0,
    [descripunidad] NVARCHAR(255) NULL,
    [idvendedor] NVARCHAR(50) NULL,
    [costo] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [lote] NVARCHAR(50) NULL,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Ticket3] (
    [Numero] NVARCHAR(50) NULL,
    [anulado] BIT NULL DEFAULT 0,
    [IdBodega] NVARCHAR(50) NULL,
    [nit] NVARCHAR(50) NULL,
    [Vendedor] NVARCHAR(50) NULL,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [FechaCreacion] DATETIME NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [FechaVencimiento] DATETIME NULL,
    [Fecha] DATETIME NULL,
    [IdCaja] NVARCHAR(50) NULL,
    [placa] NVARCHAR(50) NULL,
    [Cortesia] DECIMAL(18,2) NULL DEFAULT 0,
    [IdConsecutivo] INT NULL,
    [Flete] DECIMAL(18,2) NULL DEFAULT 0,
    [propina] DECIMAL(18,2) NULL DEFAULT 0,
    [Transmitido] BIT NULL DEFAULT 0,
    [numerocajaapertura] NVARCHAR(50) NULL,
    [totalitems] DECIMAL(18,2) NULL DEFAULT 0,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [valordescuento] DECIMAL(18,2) NULL DEFAULT 0,
    [valoriva] DECIMAL(18,2) NULL DEFAULT 0,
    [valorimpoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0,
    [tipopedido] NVARCHAR(50) NULL,
    [vale] NVARCHAR(50) NULL,
    [facturado] BIT NULL DEFAULT 0,
    [rescatada] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Ticket4] (
    [ID] NVARCHAR(30) NULL,
    [numero] NVARCHAR(15) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [IVA] DECIMAL(18,2) NULL DEFAULT 0,
    [Anulado] BIT NULL DEFAULT 0,
    [remision] NVARCHAR(15) NULL DEFAULT 'NULL',
    [pedido] NVARCHAR(15) NULL DEFAULT 'NULL',
    [idfuente] NVARCHAR(30) NULL DEFAULT 'NULL',
    [numordenservicio] NVARCHAR(15) NULL DEFAULT 'NULL',
    [oculto] BIT NULL DEFAULT NULL,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT NULL,
    [imprimir] BIT NULL DEFAULT NULL,
    [estado] NVARCHAR(1) NULL DEFAULT 'NULL',
    [faltaseriales] BIT NULL DEFAULT NULL,
    [tipo] BIT NULL DEFAULT NULL,
    [idregistro] NVARCHAR(30) NULL DEFAULT 'NULL',
    [fechaenviocomanda] DATETIME NULL DEFAULT NULL,
    [comandaenviada] BIT NULL DEFAULT NULL,
    [descripunidad] NVARCHAR(255) NULL,
    [idvendedor] NVARCHAR(50) NULL,
    [costo] DECIMAL(18,2) NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [lote] NVARCHAR(50) NULL,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [TicketCaracteristicas] (
    [numero] NVARCHAR(50) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [idregistro] NVARCHAR(50) NULL,
    [caracteristica] NVARCHAR(255) NULL
);
GO
CREATE TABLE [TicketReferenciasImprimir] (
    [id] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [idreferencia] NVARCHAR(50) NULL,
    [descripcion] NVARCHAR(500) NULL,
    [tipo] NVARCHAR(50) NULL,
    [idregistro] NVARCHAR(50) NULL,
    [nombreimpresora] NVARCHAR(255) NULL
);
GO
CREATE TABLE [tipocomprobantes_siigo] (
    [id] NVARCHAR(MAX) NULL,
    [name] NVARCHAR(MAX) NULL,
    [description] NVARCHAR(MAX) NULL,
    [type] NVARCHAR(MAX) NULL,
    [active] BIT NULL DEFAULT 0,
    [code] NVARCHAR(50) NULL
);
GO
CREATE TABLE [tipoempresa] (
    [descripcion] NVARCHAR(500) NULL,
    [codigo] NVARCHAR(50) NULL
);
GO
CREATE TABLE [TipoPersonas] (
    [Codigo] INT NULL,
    [Significado] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [TipoTerceros] (
    [IdTipoTercero] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL
);
GO
CREATE TABLE [Traslados1] (
    [numero] NVARCHAR(50) NULL,
    [Mes] NVARCHAR(50) NULL,
    [anulado] BIT NULL DEFAULT 0,
    [IdBodegaOrigen] NVARCHAR(50) NULL,
    [IdBodegaDestino] NVARCHAR(50) NULL,
    [CuentaDebito] NVARCHAR(50) NULL,
    [CuentaCredito] NVARCHAR(50) NULL,
    [Observaciones] NVARCHAR(500) NULL,
    [FechaCreacion] DATETIME NULL,
    [IdUsuario] NVARCHAR(50) NULL,
    [fechamodificacion] DATETIME NULL,
    [IdCentroCosto] NVARCHAR(50) NULL,
    [IdConsecutivo] INT NULL,
    [fecha] DATETIME NULL,
    [subtotal] DECIMAL(18,2) NULL DEFAULT 0,
    [total_iva] DECIMAL(18,2) NULL DEFAULT 0,
    [total_impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [total_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [total_icui] DECIMAL(18,2) NULL DEFAULT 0,
    [total] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Traslados2] (
    [ID] NVARCHAR(50) NULL,
    [numero] NVARCHAR(50) NULL,
    [IdReferencia] NVARCHAR(50) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [cantidad] DECIMAL(18,4) NULL DEFAULT 0,
    [Valor] DECIMAL(18,2) NULL DEFAULT 0,
    [iva] DECIMAL(18,2) NULL DEFAULT 0,
    [Descuento] DECIMAL(18,2) NULL DEFAULT 0,
    [idfuente] NVARCHAR(50) NULL,
    [numerofuente] NVARCHAR(50) NULL,
    [loteorigen] NVARCHAR(50) NULL,
    [lotedestino] NVARCHAR(50) NULL,
    [idunidad] NVARCHAR(50) NULL,
    [impoconsumo] DECIMAL(18,2) NULL DEFAULT 0,
    [ipc] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_ibua] DECIMAL(18,2) NULL DEFAULT 0,
    [imp_icui] DECIMAL(18,2) NULL DEFAULT 0
);
GO
CREATE TABLE [Tributos] (
    [TributoId] NVARCHAR(10) NULL,
    [Tributo] NVARCHAR(MAX) NULL,
    [Significado] NVARCHAR(MAX) NULL
);
GO
CREATE TABLE [TurnosPlantas] (
    [IdPlanta] NVARCHAR(50) NULL
);
GO
CREATE TABLE [Unidades] (
    [Codigo] NVARCHAR(10) NULL,
    [IdUnidad] NVARCHAR(50) NULL,
    [Unidad] NVARCHAR(255) NULL
);
GO
CREATE TABLE [Usuarios] (
    [IdUsuario] NVARCHAR(50) NULL,
    [Contraseña] NVARCHAR(500) NULL,
    [Descripcion] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [Grupo] NVARCHAR(50) NULL,
    [modificapreciopos] BIT NULL DEFAULT 0,
    [modificacupopos] BIT NULL DEFAULT 0,
    [modificadescuentopos] BIT NULL DEFAULT 0,
    [abrircajonmonedero] BIT NULL DEFAULT 0,
    [modificacantidadpos] BIT NULL DEFAULT 0,
    [reparafacturaparqueadero] BIT NULL DEFAULT 0,
    [apruebafacturaspagadas] BIT NULL DEFAULT 0,
    [idgruporeporte] NVARCHAR(50) NULL,
    [muestracostoenconsultainventario] BIT NULL DEFAULT 0,
    [idbodega] NVARCHAR(50) NULL,
    [idvendedor] NVARCHAR(50) NULL,
    [imprimirfacturaspos] BIT NULL DEFAULT 0,
    [reimprimirfacturaspos] BIT NULL DEFAULT 0,
    [modificaformaspagopos] BIT NULL DEFAULT 0,
    [nombreimpresora] NVARCHAR(255) NULL,
    [verfacturascajeros] BIT NULL DEFAULT 0,
    [verfacturasanuladas] BIT NULL DEFAULT 0,
    [ocultarbotonpropinas] BIT NULL DEFAULT 0,
    [ocultarbotoneliminarproductos] BIT NULL DEFAULT 0,
    [ocultarbotonentregarmesas] BIT NULL DEFAULT 0,
    [ocultarbotoncambiarmesas] BIT NULL DEFAULT 0,
    [ocultarbotoncomentarios] BIT NULL DEFAULT 0,
    [ocultarbotondescuentounitario] BIT NULL DEFAULT 0,
    [ocultarbotondescuentoglobal] BIT NULL DEFAULT 0,
    [ocultarbotonarticulos] BIT NULL DEFAULT 0,
    [ocultarbotontiempoenviocomanda] BIT NULL DEFAULT 0,
    [verhistoricocierres] BIT NULL DEFAULT 0,
    [escajero] BIT NULL DEFAULT 0,
    [cantidadcolumnaspv] INT NULL,
    [numerocopiasfacturas] INT NULL,
    [cierrecajaciegassinimprimir] BIT NULL DEFAULT 0,
    [cierrecajaciegasconimprimir] BIT NULL DEFAULT 0,
    [eliminarproductos] BIT NULL DEFAULT 0,
    [verotrasempresas] NVARCHAR(255) NULL,
    [ocultarsaldoinventario] BIT NULL DEFAULT 0,
    [modificapropina] BIT NULL DEFAULT 0,
    [vertodosloscierres] BIT NULL DEFAULT 0,
    [ocultarbotonultimasfacturas] BIT NULL DEFAULT 0,
    [reimprimircomandas] BIT NULL DEFAULT 0,
    [apruebainventariofisico] BIT NULL DEFAULT 0,
    [numcolumnasfamiliaspv] INT NULL,
    [puedefacturar] BIT NULL DEFAULT 0,
    [puertobascula] NVARCHAR(255) NULL,
    [aplicadescuentoenvalor] BIT NULL DEFAULT 0,
    [ocultarcosto] BIT NULL DEFAULT 0,
    [numfilasfamiliaspv] INT NULL,
    [ocultarbotoncobrorapido] BIT NULL DEFAULT 0,
    [ocultarbotonfacturacion] BIT NULL DEFAULT 0,
    [desbloquearmesas] BIT NULL DEFAULT 0,
    [ocultarbotonhuellero] BIT NULL DEFAULT 0,
    [ocultarbotoncomprobante] BIT NULL DEFAULT 0,
    [ocultarbotontransmitirenlinea] BIT NULL DEFAULT 0,
    [ocultarbotonconsumointerno] BIT NULL DEFAULT 0,
    [accesolimitadomaestro] BIT NULL DEFAULT 0,
    [LicenciasActivas] BIT NULL DEFAULT 0,
    [ocultarbotonanularfactura] BIT NULL DEFAULT 0,
    [ocultarbotonborrarcompra] BIT NULL DEFAULT 0,
    [ocultarbotonborraranulacion] BIT NULL DEFAULT 0
);
GO
CREATE TABLE [Vehiculos] (
    [placa] NVARCHAR(50) NULL,
    [idcliente] NVARCHAR(50) NULL,
    [modelo] NVARCHAR(50) NULL,
    [color] NVARCHAR(50) NULL,
    [idconductor] NVARCHAR(50) NULL,
    [conductor] BIT NULL DEFAULT 0,
    [chasis] NVARCHAR(50) NULL,
    [motor] NVARCHAR(50) NULL,
    [estado] BIT NULL DEFAULT 0,
    [observaciones] NVARCHAR(500) NULL,
    [fechacreacion] DATETIME NULL,
    [idusuario] NVARCHAR(50) NULL,
    [kilometraje] DECIMAL(18,2) NULL DEFAULT 0,
    [Soat] NVARCHAR(50) NULL,
    [VencimientoSoat] DATETIME NULL,
    [Seguro] NVARCHAR(50) NULL,
    [VencimientoSeguro] DATETIME NULL,
    [historia] NVARCHAR(MAX) NULL,
    [IdMarca] NVARCHAR(50) NULL,
    [IdModelo] NVARCHAR(50) NULL,
    [Empresa] NVARCHAR(255) NULL,
    [fechaextracontra] DATETIME NULL,
    [fechatarjetaoperacion] DATETIME NULL,
    [fechacertificadogas] DATETIME NULL,
    [fechainicio] DATETIME NULL,
    [fechamodificacion] DATETIME NULL
);
GO
CREATE TABLE [Vendedores] (
    [IdVendedor] NVARCHAR(50) NULL,
    [Nombres] NVARCHAR(255) NULL,
    [Telefono] NVARCHAR(50) NULL,
    [Direccion] NVARCHAR(500) NULL,
    [Celular] NVARCHAR(50) NULL,
    [Email] NVARCHAR(500) NULL,
    [Estado] BIT NULL DEFAULT 0,
    [Comision] DECIMAL(18,2) NULL DEFAULT 0,
    [Seguridad] NVARCHAR(255) NULL,
    [Operario] BIT NULL DEFAULT 0,
    [fechacreacion] DATETIME NULL,
    [huellas] VARBINARY(MAX) NULL,
    [ingresohuella] BIT NULL DEFAULT 0
);
GO

-- Views and stored procedures that src/ calls by name.

-- Third parties (customers and suppliers) in one list; read by clsProcesos.SeleccionarTerceros.
CREATE VIEW [vwTerceros] AS
SELECT IdCliente AS Nit, Nombres AS Nombre, Direccion, Telefono, Email, Estado, 'C' AS TipoTercero
FROM Clientes
UNION ALL
SELECT Nit, RazonSocial, Direccion, Telefono1, Email, Estado, 'P'
FROM Proveedores;
GO

-- Receipt slip: header and lines of one cash receipt (clsRecibos.Tirilla).
CREATE PROCEDURE [paTirillaRecibo]
    @numero NVARCHAR(50)
AS
BEGIN
    SELECT r1.Numero, r1.Fecha, r1.Nit, c.Nombres AS Cliente, r1.Observaciones, r1.IdUsuario,
           r1.IdCaja, r1.total AS Total, r2.Factura, r2.Descripcion, r2.Naturaleza, r2.Valor
    FROM Recibos1 r1
    INNER JOIN Recibos2 r2 ON r2.Numero = r1.Numero
    LEFT OUTER JOIN Clientes c ON c.IdCliente = r1.Nit
    WHERE r1.Numero = @numero
    ORDER BY r2.ID;
END
GO

-- Return slip: header and lines of one invoice return (clsDevolucion.Tirilla).
CREATE PROCEDURE [paTirillaDevolucionFactura]
    @numero NVARCHAR(50)
AS
BEGIN
    SELECT d1.Numero, d1.Fecha, d1.Factura, d1.Nit, c.Nombres AS Cliente, d1.Observaciones, d1.IdUsuario,
           d1.IdCaja, d2.IdReferencia, d2.Descripcion, d2.Cantidad, d2.Valor, d2.IVA, d2.Descuento,
           d2.Cantidad * d2.Valor AS Total
    FROM Devoluciones1 d1
    INNER JOIN Devoluciones2 d2 ON d2.Numero = d1.Numero
    LEFT OUTER JOIN Clientes c ON c.IdCliente = d1.Nit
    WHERE d1.Numero = @numero
    ORDER BY d2.ID;
END
GO

-- Cash movement slip: one money-in or money-out row of a cash box (clsCajas.TirillaMovimientoCaja).
-- @tipomovimiento 'entrada' gives the amount that came in, any other value the amount that went out.
CREATE PROCEDURE [paMovimientoCaja]
    @numero NVARCHAR(50),
    @tipomovimiento NVARCHAR(20)
AS
BEGIN
    SELECT c.id, c.concepto, c.caja, c.fecha, c.idusuario, u.Descripcion AS Usuario, c.numeroapertura,
           c.idproveedor, p.RazonSocial AS Proveedor, m.Descripcion AS FormaPago,
           CASE WHEN @tipomovimiento = 'entrada' THEN c.ingreso ELSE c.salida END AS Valor
    FROM cajasingresos c
    LEFT OUTER JOIN Usuarios u ON u.IdUsuario = c.idusuario
    LEFT OUTER JOIN Proveedores p ON p.Nit = c.idproveedor
    LEFT OUTER JOIN MediosPago m ON m.Codigo = c.formapago
    WHERE c.id = @numero;
END
GO
