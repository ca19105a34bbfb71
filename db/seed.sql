-- SELRAZO seed rows: what a new installation needs to log in and work.
-- Runs after db/schema.sql on an empty database. Batches are separated by lines holding only GO.
--
-- Log in with user "admin" and password "admin" (Usuarios.Contraseña holds the password as the
-- login compares it: plain text, compared without regard to case by clsUsuario.ValidarUsuario).
--
-- No licence row and no licence or monthly-payment key: the licencia table stays empty and
-- ControlFechaTrabajo keeps its monthly-payment control on (mensualidad = 1, controlmensual empty).

-- Company (clsEmpresas, InformacionEmpresa)
INSERT INTO InformacionEmpresa (Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email,
    TipoEmpresa, fechaactualizacion, retecree, impreso, barra, autoretenedor, urlsitioweb, idciudad, iddepartamento,
    aplicareteica, tipotpv, nitfe, tipopersona, TributoId, IdTipoTercero)
VALUES ('900000001', 'EMPRESA DE PRUEBA S.A.S.', 'EMPRESA DE PRUEBA', 'CALLE 1 # 1-01', '6040000000', '3000000000', '',
    'empresa@correo.example', 'RC', GETDATE(), 0, 0, '', 0, '', '001', '05', 0, 'REST', '900000001', 1, '1', 31);

-- Working month and the monthly-payment control (General.ValidaLicenciaMensual keeps it in force)
INSERT INTO ControlFechaTrabajo (mes, ano, mensualidad, controlmensual) VALUES ('01', 2025, 1, NULL);
GO

-- Places and identity document types used by the company, customer and supplier screens
INSERT INTO Paises (IdPais, Pais, Estado) VALUES ('169', 'COLOMBIA', 1);
INSERT INTO Departamentos (IdDepartamento, Departamento, IdPais, Estado) VALUES ('05', 'ANTIOQUIA', '169', 1);
INSERT INTO Ciudades (IdCiudad, Ciudad, IdDepartamento, Estado, porcreteica, idpais) VALUES ('001', 'MEDELLIN', '05', 1, 0, '169');
INSERT INTO TipoTerceros (IdTipoTercero, Descripcion) VALUES ('13', 'CEDULA DE CIUDADANIA');
INSERT INTO TipoTerceros (IdTipoTercero, Descripcion) VALUES ('31', 'NIT');

-- Person types and tributes, the rows drarolorPrincipal.CrearCamposBD puts in these tables when it creates them
INSERT INTO TipoPersonas (Codigo, Significado) VALUES (1, N'Persona Jurídica y asimiladas');
INSERT INTO TipoPersonas (Codigo, Significado) VALUES (2, N'Persona Natural y asimiladas');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('1', 'IVA', 'Impuesto sobre la Ventas');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('2', 'IC', 'Impuesto al Consumo Departamental Nominal');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('3', 'ICA', 'Impuesto de Industria, Comercio y Aviso');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('4', 'INC', 'Impuesto Nacional al Consumo');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('5', 'ReteIVA', 'Retención sobre el IVA');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('6', 'ReteRenta', 'Retención sobre Renta');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('7', 'ReteICA', 'Retención sobre el ICA');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('8', 'IC Porcentual', 'Impuesto al Consumo Departamental Porcentual');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('20', 'FtoHorticultura', 'Cuota de Fomento Hortifrutícola');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('21', 'Timbre', 'Impuesto de Timbre');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('22', 'INC Bolsas', 'Impuesto Nacional al Consumo de Bolsa Plástica');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('23', 'INCarbono', 'Impuesto Nacional del Carbono');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('24', 'INCombustibles', 'Impuesto Nacional a los Combustibles');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('25', 'Sobretasa Combustibles', 'Sobretasa a los combustibles');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('26', 'Sordicom', 'Contribución minoristas (Combustibles)');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('30', 'IC Datos', 'Impuesto al Consumo de Datos');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('32', 'ICL', 'Impuesto al Consumo de Licores');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('33', 'INPP', 'Impuesto nacional productos plásticos');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('34', 'IBUA', 'Impuesto a las bebidas ultraprocesadas azucaradas');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('35', 'ICUI', 'Impuesto a los productos comestibles ultraprocesados industrialmente y/o con alto contenido de azúcares añadidos, sodio o grasas saturadas');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('36', 'ADV', 'AD VALOREM');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('No Aplica', 'No Responsable', 'No Responsable');
INSERT INTO Tributos (TributoId, Tributo, Significado) VALUES ('ZZ', 'Nombre de la figura tributaria', 'Otros tributos, tasas, contribuciones, y similares');

-- VAT rates the product and invoice screens list
INSERT INTO Ivas (Codigo, Porcentaje, Descripcion, Cuenta, Venta, DevVenta, Compra, DevCompra, Estado) VALUES ('00', 0, 'EXCLUIDO', '', '', '', '', '', 1);
INSERT INTO Ivas (Codigo, Porcentaje, Descripcion, Cuenta, Venta, DevVenta, Compra, DevCompra, Estado) VALUES ('05', 5, 'IVA 5%', '', '', '', '', '', 1);
INSERT INTO Ivas (Codigo, Porcentaje, Descripcion, Cuenta, Venta, DevVenta, Compra, DevCompra, Estado) VALUES ('19', 19, 'IVA 19%', '', '', '', '', '', 1);
GO

-- Warehouse, cost centre, product group and unit
INSERT INTO Monedas (codigo, descripcion, tasacambio, estado) VALUES ('1', N'PESOS', 1, 1);
INSERT INTO Bodegas (IdBodega, Descripcion, Estado, email) VALUES ('01', 'BODEGA PRINCIPAL', 1, '');
INSERT INTO CentroCostos (IdCentroCosto, CentroCosto, Estado, IdPadre, CostoManoObra) VALUES ('01', 'GENERAL', 1, '', 0);
INSERT INTO Grupos (IdGrupo, Grupo, Estado, RutaImagen, menupos, colorboton, colorletra, ordengrupo, inventario) VALUES ('01', 'GENERAL', 1, '', 1, '', '', 1, 1);
INSERT INTO Unidades (Codigo, IdUnidad, Unidad) VALUES ('94', 'UND', 'UNIDAD');

-- Salesperson, the final-consumer customer the POS screens use by default
INSERT INTO Vendedores (IdVendedor, Nombres, Telefono, Direccion, Celular, Email, Estado, Comision, Operario, fechacreacion)
VALUES ('01', 'VENDEDOR GENERAL', '', '', '', '', 1, 0, 0, GETDATE());
INSERT INTO Clientes (IdCliente, Nombres, Telefono, Direccion, Celular, Email, Estado, IdCiudad, IdDepartamento, IdTipoTercero,
    Nombre1, Nombre2, Apellido1, Apellido2, DV, retefuente, vendedor, cupo, diascredito, tipo, autoretenedor, fechacreacion, idpais, tipopersona, Obligaciones)
VALUES ('222222222222', 'CONSUMIDOR FINAL', '', '', '', '', 1, '001', '05', '13',
    'CONSUMIDOR', '', 'FINAL', '', '', 0, '01', 0, 0, '', 0, GETDATE(), '169', 2, 'R-99-PN');

-- Payment methods: the code reads 10 as cash and 0601 as card; code 03 is the credit one (it
-- generates an account receivable)
INSERT INTO MediosPago (Codigo, Descripcion, Comision, Estado, Retencion, GeneraCxC, Cuenta, muevebancos, idbanco, visiblepos, validapagoqr, validasaldoconsumo, bono)
VALUES ('10', 'EFECTIVO', 0, 1, 0, 0, '', 0, '', 1, 0, 0, 0);
INSERT INTO MediosPago (Codigo, Descripcion, Comision, Estado, Retencion, GeneraCxC, Cuenta, muevebancos, idbanco, visiblepos, validapagoqr, validasaldoconsumo, bono)
VALUES ('0601', 'TARJETA', 0, 1, 0, 0, '', 0, '', 1, 0, 0, 0);
INSERT INTO MediosPago (Codigo, Descripcion, Comision, Estado, Retencion, GeneraCxC, Cuenta, muevebancos, idbanco, visiblepos, validapagoqr, validasaldoconsumo, bono)
VALUES ('03', 'CREDITO', 0, 1, 0, 1, '', 0, '', 1, 0, 0, 0);
INSERT INTO MediosPago (Codigo, Descripcion, Comision, Estado, Retencion, GeneraCxC, Cuenta, muevebancos, idbanco, visiblepos, validapagoqr, validasaldoconsumo, bono)
VALUES ('04', 'TRANSFERENCIA', 0, 1, 0, 0, '', 0, '', 1, 0, 0, 0);
GO

-- Document sequences, one for each document type clsConsecutivos.SeleccionarFormularios lists.
-- A document number is Prefijo + Actual; Actual is the next number to use.
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (1, N'Cambios de Factura', 'CF', 'CF', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (2, N'Compras de Mercancía', 'CM', 'CM', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (3, N'Cotizaciones', 'CO', 'CO', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (4, N'Cuentas de Cobro', 'CC', 'CC', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (5, N'Devolución de Compras', 'DC', 'DC', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (6, N'Devolución de Factura', 'DF', 'DF', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (7, N'Egresos', 'E', 'E', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (8, N'Entradas de Inventario', 'EN', 'EN', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (9, N'Entradas de Mercancía', 'EM', 'EM', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (10, N'Facturación', 'F', 'F', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 1);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (11, N'Consumo Interno', 'CI', 'CI', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (12, N'Gastos', 'G', 'G', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (13, N'Montaje de Solicitudes', 'MT', 'MT', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (14, N'Notas de CxC', 'NC', 'NC', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (15, N'Notas de CxP', 'NP', 'NP', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (16, N'Ordenes de Compra', 'OC', 'OC', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (17, N'Pedidos', 'P', 'P', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (18, N'Recibos de Caja', 'R', 'R', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (19, N'Remisiones', 'M', 'M', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (20, N'Salidas', 'SA', 'SA', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (21, N'Solicitud de Materiales', 'SM', 'SM', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (22, N'Traslados de Bodega', 'TB', 'TB', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (23, N'Tickets', 'TIC', 'TIC', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (24, N'Inventario físico', 'IF', 'IF', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (25, N'Cruce de cuentas', 'CCT', 'CCT', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (26, N'Referencia genérica', 'I', '', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
INSERT INTO Consecutivos (IdConsecutivo, Consecutivo, formulario, prefijo, Desde, Hasta, actual, Resolucion, FechaResolucion, ObservacionesResolucion, estado, Comprobante, cantidadalerta, transmitefe, contingencia, cajaunica, tiporesolucion, descuentoventa, excluyecomprobante, fepos, Predeterminado)
VALUES (27, N'Datafono', 'DT', 'DT', '1', '999999999', '1', '', NULL, '', 1, '', 0, 0, 0, 0, '', 0, 0, 0, 0);
GO

-- Cash box, with the invoice sequence (10, "F") as its own
INSERT INTO Cajas (idcaja, Caja, Estado, IdConsecutivo, IdBodega, IdListaPrecios, Base, serial, claveTecnica) VALUES ('01', 'CAJA PRINCIPAL', 1, 10, '01', '1', 0, '', '');
INSERT INTO CajasConsecutivos (idcaja, idconsecutivo, estado) VALUES ('01', 10, 1);
GO

-- Administrator group and user. Group '1' is the one clsGrupoUsuario copies permissions from.
INSERT INTO GrupoUsuarios (IdGrupo, Descripcion, Estado, CambiarFechaActual) VALUES ('1', 'ADMINISTRADORES', 1, 1);
INSERT INTO GruposReportes (IdGrupo, Descripcion, Estado) VALUES ('1', 'ADMINISTRADORES', 1);
INSERT INTO Usuarios (IdUsuario, Contraseña, Descripcion, Estado, Grupo, idgruporeporte, idbodega, idvendedor, nombreimpresora,
    modificapreciopos, modificacupopos, modificadescuentopos, abrircajonmonedero, modificacantidadpos, reparafacturaparqueadero,
    apruebafacturaspagadas, muestracostoenconsultainventario, imprimirfacturaspos, reimprimirfacturaspos, modificaformaspagopos,
    verfacturascajeros, verfacturasanuladas, verhistoricocierres, escajero, numerocopiasfacturas, eliminarproductos, modificapropina,
    vertodosloscierres, reimprimircomandas, apruebainventariofisico, puedefacturar, desbloquearmesas, verotrasempresas,
    accesolimitadomaestro, LicenciasActivas, cantidadcolumnaspv, numcolumnasfamiliaspv, numfilasfamiliaspv)
VALUES ('admin', 'admin', 'ADMINISTRADOR', 1, '1', '1', '01', '01', '',
    1, 1, 1, 1, 1, 1,
    1, 1, 1, 1, 1,
    1, 1, 1, 1, 1, 1, 1,
    1, 1, 1, 1, 1, '0',
    0, 0, 4, 4, 2);
GO

-- The administrators' report group sees every report the menus open, also of earlier months.
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorComprasGenerales', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorComprobanteDiario', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorComprobanteDiarioXCaja', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorControlEmpleados', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorCostoMercanciaVendidaXDia', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorCxC', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorCxCEdades', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorCxCHistorico', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorCxP', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorInformeSaldosRemisiones', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorInventarioMovimientosConsolidadoP', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorInventarioVentas', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorReportePedidosClientesEmpresas', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasPorMediosPagoEmpresas', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasPorMeseros', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasPorProductos', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasProductosConsolidado', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasProductosConsolidadoEmpresas', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasProductosVendedor', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasPropinas', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasPropinasVendedores', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasPropinasXDias', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasXComision', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasXComisionDetallado', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasXDescuentoXDias', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasXDiasFormasPagos', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasXDiasHoras', 1, 1);
INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores) VALUES ('1', N'drarolorVentasXLineas', 1, 1);
GO

-- Permissions of group '1': one row for every form of src/ (its Tag, or its name where the form
-- sets its Tag to its name), each fully open. General.ValidarPermisosFormulario looks rows up by Tag.
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorGrupoUsuarios', N'68', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'APERTURAS CAJON MONEDERO -', N'drarolorAperturasCajonMonedero', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorAplicarDescuentoUnitario', N'drarolorAplicarDescuentoUnitario', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Consulta de información', N'5', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Consulta de información', N'drarolorBusqueda', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Cierre de Caja', N'72', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Cierre de Caja', N'drarolorCajaCierre', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Historico de cierres', N'drarolorCajasAperturadas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Mesas', N'drarolorCargarMesas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCausacionGastos', N'91', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCausacionGastos', N'drarolorCausacionGastos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'CIERRES DE CAJAS -', N'drarolorCierreCajaRangos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'COMPRAS GENERALES  -', N'drarolorComprasGenerales', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorComprasMercancia', N'124', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorComprasMercancia', N'drarolorComprasMercancia', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Comprobante diario', N'drarolorComprobanteDiario', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Comprobante diario x caja', N'drarolorComprobanteDiarioXCaja', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Impuestos clientes', N'drarolorConfiguracionImpuestosClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Impuestos proveedores', N'drarolorConfiguracionImpuestosProveedor', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Configuración Masiva de Precios - Facturación Web', N'drarolorConfiguracionPreciosMasivo', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Configuración de Precios - Facturación Web', N'drarolorConfiguracionPreciosWeb', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Consulta de Inventario', N'80', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Consulta de Inventario', N'drarolorConsultaInventario', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'HORAS TRABAJADAS -', N'drarolorControlEmpleados', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Costo de la mercancia vendida x día', N'drarolorCostoMercanciaVendidaXDia', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCotizacion', N'drarolorCotizacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Credenciales Rappi', N'127', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Credenciales Rappi', N'drarolorCredencialesRappi', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'CxC', N'drarolorCxC', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'CxC x Edades', N'drarolorCxCEdades', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Histórico de CxC', N'drarolorCxCHistorico', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'CxP', N'drarolorCxP', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorDevolucionCompras', N'106', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorDevolucionCompras', N'drarolorDevolucionCompras', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Imagenes mesas', N'drarolorDiseñoImagenMesas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Diseño Mapa - Mesas', N'drarolorDiseñoMapaMesas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEgresos', N'drarolorEgresos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Repartir valor en las facturas mas viejas', N'drarolorEgresosRepartirValorEnFacturas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEntradas', N'18', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEntradas', N'drarolorEntradas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Enviar compras', N'drarolorEnviarCompras', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Enviar entradas -salidas - compras - facturas', N'drarolorEnviarDocumentos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Enviar facturas', N'drarolorEnviarFacturas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Enviar salidas', N'drarolorEnviarSalidas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorExportarContabilidadSIIGOArchivo', N'drarolorExportarContabilidadSIIGOArchivo', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Exportar documentos', N'drarolorImportarDocumentos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Exportar documentos', N'drarolorExportarDocumentos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Facturación', N'24', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Facturación', N'drarolorFacturacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURACIÓN - CAJA:', N'25', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURACIÓN - CAJA:', N'drarolorFacturacionPos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURACIÓN - CAJA:', N'drarolorFacturacionPosBar', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURACIÓN - CAJA:', N'drarolorFacturacionPosCarniceria', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURACIÓN - CAJA:', N'drarolorFacturacionPosDomicilio', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURACIÓN - CAJA:', N'drarolorFacturacionPosPeluqueria', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURACIÓN - CAJA:', N'drarolorFacturacionPosTextil', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'FACTURAS GENERADAS -', N'drarolorFacturasGeneradas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Pedidos Rappi', N'drarolorFacturasRappi', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Formas de Pago', N'26', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Formas de Pago', N'drarolorFormasPagoPosBar', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Formas de Pago', N'drarolorFormasPagoPosBarDetalleP', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Formato impresión ticket', N'drarolorFormatoImpresionDocumento', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorGrupoUsuarios', N'drarolorGrupoUsuarios', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Historico Cliente', N'28', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Historico Cliente', N'drarolorHistoricoCliente', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Gestión de Horarios Rappi', N'drarolorHorariosRappi', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Importar facturas', N'drarolorImportarFacturas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Importar información', N'drarolorSeleccionarMesero', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Importar información', N'drarolorImportarInformacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Imprimir', N'drarolorImprimirEtiquetas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Clientes', N'drarolorInformeClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Factura', N'drarolorInformeSaldosRemisiones', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Registro de Inventario Físico', N'29', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Registro de Inventario Físico', N'drarolorInventarioFisico', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'INVENTARIO MOVIMIENTO CONSOLIDADO -', N'drarolorInventarioMovimientosConsolidadoP', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'INVENTARIO MOVIMIENTO -', N'drarolorInventarioVentas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Lista pedidos', N'drarolorListaPedidos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Bancos', N'3', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Bancos', N'drarolorMaestroBancos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de inquilinos', N'drarolorMaestroClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de conectores', N'drarolorMaestroConectores', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Consecutivos', N'35', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Consecutivos', N'drarolorMaestroConsecutivos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro Grupos', N'37', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro Grupos', N'drarolorMaestroGrupos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro Grupos Comentarios', N'drarolorMaestroGruposCaracteristicas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Impuestos', N'115', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Impuestos', N'drarolorMaestroImpuestosRetefuente', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Líneas', N'156', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Líneas', N'drarolorMaestroLineas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Lotes', N'drarolorMaestroLotes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Medios Pagos', N'117', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Medios Pagos', N'drarolorMaestroMediosPago', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Proveedores', N'39', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Proveedores', N'drarolorMaestroProveedores', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Referencias', N'40', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Referencias', N'drarolorMaestroReferencias', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Referencias', N'drarolorMaestroReferenciasCorta', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Subgrupos', N'116', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestro de Subgrupos', N'drarolorMaestroSubgrupos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Texto en factura', N'drarolorMaestroTextoFacturas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Mesas', N'drarolorMapaMesas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestros', N'100', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Maestros', N'drarolorMenuMaestros', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Notas Clientes', N'83', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Notas Clientes', N'drarolorNotasClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Notas Clientes', N'drarolorNotasClientesPOS', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Notas Proveedores', N'84', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Notas Proveedores', N'drarolorNotasProveedores', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorOrdenesCompras', N'50', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorOrdenesCompras', N'drarolorOrdenesCompras', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Gestión de Órdenes Rappi', N'drarolorOrdenesRappi', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Pedidos de Clientes', N'54', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Pedidos de Clientes', N'drarolorPedidosClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'SELRAZO-', N'drarolorPrincipal', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'PRODUCTOS -', N'drarolorProductos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'PRODUCTOS POR TICKET -', N'drarolorProductosPorTicket', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Rappi - Disponibilidad de Tienda', N'drarolorRappiDisponibilidad', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Recetas', N'drarolorRecetas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Recibos de Caja', N'59', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Recibos de Caja', N'drarolorRecibos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Recibos de Caja', N'drarolorRecibosPos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Artículos', N'drarolorReferenciasArticulos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorRemisiones', N'82', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorRemisiones', N'drarolorRemisiones', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Causación de gastos', N'drarolorReporteCausacionGastos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Cotizaciones', N'drarolorReporteCotizaciones', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Egresos', N'drarolorReporteEgresos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Factura', N'drarolorReporteFacturas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Notas clientes', N'drarolorReporteNotasClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Notas proveedores', N'drarolorReporteNotasProveedores', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Ordenes de compras', N'drarolorReporteOrdenesCompras', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Pedidos clientes', N'drarolorReportePedidosClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'PEDIDOS CLIENTES EMPRESAS', N'drarolorReportePedidosClientesEmpresas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReportePedidosRappi', N'999', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReportePedidosRappi', N'drarolorReportePedidosRappi', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Orden producción', N'drarolorReporteProduccionCompuestos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Remisión', N'drarolorReporteRemisiones', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Traslado inventario', N'drarolorReporteTrasladoInventario', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Saldos Bodegas', N'drarolorSaldosBodega', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'SALDOS BODEGAS', N'drarolorSaldosBodegaEmpresas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSalidas', N'60', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSalidas', N'drarolorSalidas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Separar cuentas', N'drarolorSepararCuentaP', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Separar cuentas', N'drarolorSepararCuenta', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Teclado', N'drarolorTeclado', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Totalizar facturas', N'drarolorTotalizarFacturas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Traslados de Inventarios entre Bodegas', N'65', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Traslados de Inventarios entre Bodegas', N'drarolorTrasladosBodegas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Ventas por medios de pago', N'drarolorVentasPorMediosPagoEmpresas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS POR VENDEDOR -', N'drarolorVentasPorMeseros', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS POR PRODUCTOS -', N'drarolorVentasPorProductos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS PRODUCTOS Y SERVICIOS AGRUPADOS -', N'drarolorVentasProductosConsolidado', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Ventas productos y servicios agrupados', N'drarolorVentasProductosConsolidadoEmpresas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS PRODUCTOS Y SERVICIOS VENDEDOR -', N'drarolorVentasProductosVendedor', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS PROPINAS -', N'drarolorVentasPropinas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Ventas propinas vendedores', N'drarolorVentasPropinasVendedores', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS PROPINAS X DIAS -', N'drarolorVentasPropinasXDias', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Ventas por comisión', N'drarolorVentasXComision', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS COMISIÓN X DETALLADO -', N'drarolorVentasXComisionDetallado', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Descuentos de ventas x días', N'drarolorVentasXDescuentoXDias', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS DIA A DIA ESPECIFICADO -', N'drarolorVentasXDiasFormasPagos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS X DIAS Y HORAS  -', N'drarolorVentasXDiasHoras', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'VENTAS PRODUCTOS POR LINEA -', N'drarolorVentasXLineas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorWebhooksRappi', N'drarolorWebhooksRappi', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorAbrirPDF', N'drarolorAbrirPDF', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorActualizarImpresorasProductos', N'drarolorActualizarImpresorasProductos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorBonos', N'drarolorBonos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorBonosRedimir', N'drarolorBonosRedimir', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorBusquedaClientes', N'drarolorBusquedaClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCajaApertura', N'drarolorCajaApertura', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCajaControl', N'drarolorCajaControl', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCajaIngresos', N'drarolorCajaIngresos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCambiarFormasPago', N'drarolorCambiarFormasPago', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCapacitacion', N'drarolorCapacitacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCarteraClientes', N'drarolorCarteraClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorConfirmarClaveCajero', N'drarolorConfirmarClaveCajero', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorConsecutivosSeleccion', N'drarolorConsecutivosSeleccion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorConsultarPlantillas', N'drarolorConsultarPlantillas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorControlEmpleadosModificar', N'drarolorControlEmpleadosModificar', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorCorreos', N'drarolorCorreos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorDatosMesa', N'drarolorDatosMesa', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorDetalleFactura', N'drarolorDetalleFactura', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorDetalleReferencia', N'drarolorDetalleReferencia', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEliminarAnulacion', N'drarolorEliminarAnulacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEliminarCompra', N'drarolorEliminarCompra', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEliminarDevuelveInventario', N'drarolorEliminarDevuelveInventario', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEntregarMesas', N'drarolorEntregarMesas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorEnviarEntradas', N'drarolorEnviarEntradas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorFacturaEnPantalla', N'drarolorFacturaEnPantalla', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorFacturacionAnuladas', N'drarolorFacturacionAnuladas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorFacturacionPosAnular', N'drarolorFacturacionPosAnular', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorFacturacionPosDiaP', N'drarolorFacturacionPosDiaP', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorFacturacionSaldos', N'drarolorFacturacionSaldos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorFacturasEnEsperas', N'drarolorFacturasEnEsperas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorFiltrar', N'drarolorFiltrar', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorGraficar', N'drarolorGraficar', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorGrupoPermisos', N'drarolorGrupoPermisos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorGrupoPermisosReportes', N'drarolorGrupoPermisosReportes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorGrupoReportes', N'drarolorGrupoReportes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorGruposOrden', N'drarolorGruposOrden', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorImagenes', N'drarolorImagenes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorImpuestosRecibos', N'drarolorImpuestosRecibos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorInformeProveedores', N'drarolorInformeProveedores', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorInformeRecetas', N'drarolorInformeRecetas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorInputBox', N'drarolorInputBox', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorInputBoxLicencia', N'drarolorInputBoxLicencia', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorInputBoxPasswordChar', N'drarolorInputBoxPasswordChar', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorLiberarFacturaRecogerDinero', N'drarolorLiberarFacturaRecogerDinero', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorLiberarMesas', N'drarolorLiberarMesas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorListaDescuentos', N'drarolorListaDescuentos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorListaDescuentosEnValor', N'drarolorListaDescuentosEnValor', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorLogin2', N'drarolorLogin2', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroBodegas', N'drarolorMaestroBodegas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroCajas', N'drarolorMaestroCajas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroCentroCostos', N'drarolorMaestroCentroCostos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroCiudades', N'drarolorMaestroCiudades', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroClientesDomicilio', N'drarolorMaestroClientesDomicilio', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroClientesPos', N'drarolorMaestroClientesPos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroConceptosContables', N'drarolorMaestroConceptosContables', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroDepartamentos', N'drarolorMaestroDepartamentos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroDescuentos', N'drarolorMaestroDescuentos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroImpresoras', N'drarolorMaestroImpresoras', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroIvas', N'drarolorMaestroIvas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroMesas', N'drarolorMaestroMesas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroMotivosAnulacion', N'drarolorMaestroMotivosAnulacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroPaises', N'drarolorMaestroPaises', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroPlantillas', N'drarolorMaestroPlantillas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroReferenciasListasPrecios', N'drarolorMaestroReferenciasListasPrecios', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroReferenciasProveedor', N'drarolorMaestroReferenciasProveedor', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroSalones', N'drarolorMaestroSalones', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroSubCategorias', N'drarolorMaestroSubCategorias', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroUnidades', N'drarolorMaestroUnidades', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMaestroVendedores', N'drarolorMaestroVendedores', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMensaje', N'drarolorMensaje', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMensajeConfirmar', N'drarolorMensajeConfirmar', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMenuAdministrativo', N'drarolorMenuAdministrativo', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMenuConfiguracion', N'drarolorMenuConfiguracion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMenuCubos', N'drarolorMenuCubos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMenuInformes', N'drarolorMenuInformes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMenuInventario', N'drarolorMenuInventario', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorMenuRappi', N'drarolorMenuRappi', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorNotas', N'drarolorNotas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorOpcionesFacturador', N'drarolorOpcionesFacturador', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorParametrizacionContable', N'drarolorParametrizacionContable', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorProductosAgotados', N'drarolorProductosAgotados', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorRappiAlerta', N'drarolorRappiAlerta', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReemplazarFacturas', N'drarolorReemplazarFacturas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReferenciasCaracteristicas', N'drarolorReferenciasCaracteristicas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReferenciasCodigoBarras', N'drarolorReferenciasCodigoBarras', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReferenciasOrden', N'drarolorReferenciasOrden', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReimprimirComanda', N'drarolorReimprimirComanda', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReportLicencia', N'drarolorReportLicencia', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReporteComprasMercancias', N'drarolorReporteComprasMercancias', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReporteEntradas', N'drarolorReporteEntradas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReporteRecibos', N'drarolorReporteRecibos', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReporteSalidas', N'drarolorReporteSalidas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorReportes', N'drarolorReportes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSeleccionDatafono', N'drarolorSeleccionDatafono', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSeleccionarCantidadClientes', N'drarolorSeleccionarCantidadClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSeleccionarConsecutivoFE', N'drarolorSeleccionarConsecutivoFE', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSeleccionarMotivoAnulacion', N'drarolorSeleccionarMotivoAnulacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSeleccionarRutaEmpresas', N'drarolorSeleccionarRutaEmpresas', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSincronizacion', N'drarolorSincronizacion', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorSolicitarLicencia', N'drarolorSolicitarLicencia', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorTecladoTactil', N'drarolorTecladoTactil', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorTecladoTactilP', N'drarolorTecladoTactilP', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorTecladoTactilPorcentaje', N'drarolorTecladoTactilPorcentaje', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorTiempoEnvioComanda', N'drarolorTiempoEnvioComanda', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorTirillaCierreCajaTexto', N'drarolorTirillaCierreCajaTexto', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorUltimasFacturasClientes', N'drarolorUltimasFacturasClientes', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorUsuario', N'drarolorUsuario', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorValidarPagoQR', N'drarolorValidarPagoQR', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorValidarSaldoConsumo', N'drarolorValidarSaldoConsumo', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'drarolorValidarSaldoConsumoFormp', N'drarolorValidarSaldoConsumoFormp', 1, 1, 1, 1, 1, 1, 1, 1, '');
INSERT INTO GrupoPermisos (IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria) VALUES ('1', N'Anular documentos', N'6', 1, 1, 1, 1, 1, 1, 1, 1, '');
GO
