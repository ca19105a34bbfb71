// Stand-in for the operations of the central servers' SOAP services that the program calls:
// sending invoices, entries, exits and purchases to the central server and redeeming bonus cards
// (src/WSImportar), the mail service (src/WSCorreo) and the company and licence registry
// (src/WSMIG). Documents and requests are stored, queries are answered from what was stored,
// mail is written as .eml files, and the licence operations always refuse.
using System.Data;
using System.Net.Mail;
using System.Text.Json.Nodes;

namespace Services;

sealed class ServiciosSoap
{
    private readonly Almacen almacen;
    private readonly string carpetaCorreo;

    public ServiciosSoap(Almacen almacen)
    {
        this.almacen = almacen;
        carpetaCorreo = Path.Combine(almacen.Carpeta, "correo");
        Directory.CreateDirectory(carpetaCorreo);
    }

    public object Ejecutar(string operacion, Parametros p)
    {
        switch (operacion)
        {
            case "GuardarFacturas": return GuardarFacturas(p);
            case "GuardarEntradas": return GuardarDocumento("entradas", p, "idbodega", "idusuario");
            case "GuardarSalidas": return GuardarDocumento("salidas", p, "idbodega", "recibe", "idusuario");
            case "GuardarCompras": return GuardarCompras(p);
            case "RedimirBono": return RedimirBono(p);
            case "EnviarCorreo": return EnviarCorreo(p);
            case "EnviarCorreoLicencia": return EnviarCorreoLicencia(p);
            case "RegistrarLicencia": return RegistrarLicencia(p);
            case "ValidarLicenciaMensual": return ValidarLicenciaMensual(p);
            case "ValidarEmpresa": return ValidarEmpresa(p);
            default: throw new FallaSoap("Operación desconocida: " + operacion);
        }
    }

    #region Documentos enviados al servidor central

    private string GuardarFacturas(Parametros p)
    {
        string numero = p.Texto("numero");
        if (numero.Length == 0)
            return "Falta el número de la factura";
        JsonArray detalle = p.Tabla("detalle");
        if (detalle.Count == 0)
            return $"La factura {numero} no trae detalle";

        DateTime fecha = p.Fecha("fecha");
        var factura = new JsonObject
        {
            ["prefijo"] = p.Texto("prefijo"),
            ["numero"] = numero,
            ["mes"] = Mes(p.Texto("mes"), fecha),
            ["fecha"] = fecha.ToString("yyyy-MM-ddTHH:mm:ss"),
            ["fechavencimiento"] = p.Fecha("fechavencimiento").ToString("yyyy-MM-ddTHH:mm:ss"),
            ["observaciones"] = p.Texto("observaciones"),
            ["idbodega"] = p.Texto("idbodega"),
            ["nit"] = p.Texto("nit"),
            ["vendedor"] = p.Texto("vendedor"),
            ["idcaja"] = p.Texto("idcaja"),
            ["ordenservicio"] = p.Texto("ordenservicio"),
            ["idimpuesto"] = p.Texto("idimpuesto"),
            ["tipoempresa"] = p.Texto("tipoempresa"),
            ["tipocliente"] = p.Texto("tipocliente"),
            ["calculareteiva"] = p.Logico("calculareteiva"),
            ["calculareteica"] = p.Logico("calculareteica"),
            ["vale"] = p.Texto("vale"),
            ["idusuario"] = p.Texto("idusuario"),
            ["detalle"] = detalle,
            ["formaspago"] = p.Tabla("formaspago"),
            ["referencias"] = p.Tabla("referencias"),
            ["cliente"] = p.Tabla("cliente"),
        };
        foreach (string valor in new[] { "descuento", "totalitems", "valoriva", "valorimpoconsumo", "subtotal", "valordescuento",
                                          "totalanticipo", "reteiva", "reteica", "total", "propina", "valorpropina",
                                          "porcretefuente", "retefuente", "totalipc" })
            factura[valor] = p.Decimal(valor);

        // The program sends an invoice again when it could not mark it as sent, so a second copy
        // of the same prefix and number replaces the first.
        return almacen.Usar(datos =>
        {
            JsonArray facturas = Almacen.Lista(datos, "facturas");
            JsonNode anterior = facturas.FirstOrDefault(f => Almacen.Texto(f, "numero") == numero && Almacen.Texto(f, "prefijo") == p.Texto("prefijo"));
            if (anterior != null)
                facturas.Remove(anterior);
            factura["recibido"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            facturas.Add(factura);
            return "OK";
        });
    }

    private string GuardarCompras(Parametros p)
    {
        string nit = p.Texto("nit");
        string numfactura = p.Texto("numfactura");
        if (nit.Length == 0)
            return "Falta el nit del proveedor";
        JsonArray detalle = p.Tabla("detalle");
        if (detalle.Count == 0)
            return $"La compra {numfactura} del proveedor {nit} no trae detalle";

        DateTime fecha = p.Fecha("fecha");
        var compra = new JsonObject
        {
            ["mes"] = Mes(p.Texto("mes"), fecha),
            ["fecha"] = fecha.ToString("yyyy-MM-ddTHH:mm:ss"),
            ["vencimiento"] = p.Fecha("vencimiento").ToString("yyyy-MM-ddTHH:mm:ss"),
            ["observaciones"] = p.Texto("observaciones"),
            ["idbodega"] = p.Texto("idbodega"),
            ["numfactura"] = numfactura,
            ["nit"] = nit,
            ["ordencompra"] = p.Texto("ordencompra"),
            ["idimpuesto"] = p.Texto("idimpuesto"),
            ["tipoempresa"] = p.Texto("tipoempresa"),
            ["tipoproveedor"] = p.Texto("tipoproveedor"),
            ["calculareteiva"] = p.Logico("calculareteiva"),
            ["calculareteica"] = p.Logico("calculareteica"),
            ["idusuario"] = p.Texto("idusuario"),
            ["detalle"] = detalle,
            ["referencias"] = p.Tabla("referencias"),
            ["proveedor"] = p.Tabla("proveedor"),
        };
        foreach (string valor in new[] { "descuento", "reteiva", "reteica", "porcretefuente", "retefuente", "totaliva", "total",
                                          "subtotal", "totaldescuento", "valorindustriacomercio", "totalipc" })
            compra[valor] = p.Decimal(valor);

        // A purchase is known by its supplier and the supplier's invoice number; sent again, it
        // replaces the stored copy and keeps its number.
        return almacen.Usar(datos =>
        {
            JsonArray compras = Almacen.Lista(datos, "compras");
            JsonNode anterior = compras.FirstOrDefault(c => Almacen.Texto(c, "nit") == nit && Almacen.Texto(c, "numfactura") == numfactura);
            compra["numero"] = anterior != null ? Almacen.Texto(anterior, "numero") : (compras.Count + 1).ToString();
            if (anterior != null)
                compras.Remove(anterior);
            compra["recibido"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            compras.Add(compra);
            return "OK";
        });
    }

    /// <summary>Entries and exits: numbered by the central server in the order they arrive.</summary>
    private string GuardarDocumento(string coleccion, Parametros p, params string[] campos)
    {
        if (p.Texto("idbodega").Length == 0)
            return "Falta la bodega del documento";
        JsonArray detalle = p.Tabla("detalle");
        if (detalle.Count == 0)
            return "El documento no trae detalle";

        DateTime fecha = p.Fecha("fecha");
        var documento = new JsonObject
        {
            ["mes"] = Mes(p.Texto("mes"), fecha),
            ["fecha"] = fecha.ToString("yyyy-MM-ddTHH:mm:ss"),
            ["observaciones"] = p.Texto("observaciones"),
        };
        foreach (string campo in campos)
            documento[campo] = p.Texto(campo);
        documento["detalle"] = detalle;
        documento["referencias"] = p.Tabla("referencias");

        return almacen.Usar(datos =>
        {
            JsonArray documentos = Almacen.Lista(datos, coleccion);
            documento["numero"] = (documentos.Count + 1).ToString();
            documento["recibido"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            documentos.Add(documento);
            return "OK";
        });
    }

    private static string Mes(string mes, DateTime fecha) => mes.Length > 0 ? mes : fecha.ToString("yyyyMM");

    #endregion

    #region Bonos

    /// <summary>A bonus card is redeemed once; a second redemption of the same code is refused.</summary>
    private string RedimirBono(Parametros p)
    {
        string codigo = p.Texto("codigo").Trim();
        decimal valor = p.Decimal("valorredimido");
        if (codigo.Length == 0)
            return "Falta el código del bono";
        if (valor <= 0)
            return $"El valor a redimir del bono {codigo} debe ser mayor que cero";

        return almacen.Usar(datos =>
        {
            JsonArray bonos = Almacen.Lista(datos, "bonosredimidos");
            JsonNode redimido = bonos.FirstOrDefault(b => Almacen.Texto(b, "codigo") == codigo);
            if (redimido != null)
                return $"El bono {codigo} ya fue redimido el {Almacen.Texto(redimido, "fecharedimido")} en {Almacen.Texto(redimido, "puntoventaredimido")}";
            bonos.Add(new JsonObject
            {
                ["codigo"] = codigo,
                ["valorredimido"] = valor,
                ["puntoventaredimido"] = p.Texto("puntoventaredimido"),
                ["fecharedimido"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            });
            return "OK";
        });
    }

    #endregion

    #region Correo

    private string EnviarCorreo(Parametros p)
    {
        string empresa = p.Texto("empresa");
        string mensaje = p.Texto("mensaje");
        string asunto = empresa + " - " + PrimeraLinea(mensaje);
        return Escribir(empresa, p.Texto("destinatario"), p.Texto("copias"), asunto, mensaje);
    }

    /// <summary>A licence request goes by mail to the licence desk; the licence itself is not granted here.</summary>
    private string EnviarCorreoLicencia(Parametros p)
    {
        string mensaje = p.Texto("mensaje");
        return Escribir(p.Texto("usuario"), "licencias@localhost", "", PrimeraLinea(mensaje), mensaje);
    }

    /// <summary>Writes the mail to the mail folder as an .eml file and answers "OK", or tells what is wrong.</summary>
    private string Escribir(string remitente, string destinatario, string copias, string asunto, string cuerpo)
    {
        if (string.IsNullOrWhiteSpace(destinatario))
            return "Falta el destinatario del correo";
        using var correo = new MailMessage();
        try
        {
            correo.From = new MailAddress("notificaciones@localhost", remitente);
            foreach (string direccion in Direcciones(destinatario))
                correo.To.Add(direccion);
            foreach (string direccion in Direcciones(copias))
                correo.CC.Add(direccion);
        }
        catch (FormatException)
        {
            return $"Dirección de correo inválida: {destinatario} {copias}".Trim();
        }
        correo.Subject = asunto;
        correo.Body = cuerpo;
        correo.BodyEncoding = System.Text.Encoding.UTF8;
        correo.BodyTransferEncoding = System.Net.Mime.TransferEncoding.QuotedPrintable;
        correo.SubjectEncoding = System.Text.Encoding.UTF8;

        using var envio = new SmtpClient
        {
            DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
            PickupDirectoryLocation = carpetaCorreo,
        };
        envio.Send(correo);
        return "OK";
    }

    private static IEnumerable<string> Direcciones(string lista) =>
        lista.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

    private static string PrimeraLinea(string texto)
    {
        string linea = texto.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
        return linea.Length > 100 ? linea.Substring(0, 100) : linea;
    }

    #endregion

    #region Registro de empresas y licencias

    /// <summary>The request is kept, and refused: this server grants no licence.</summary>
    private string RegistrarLicencia(Parametros p)
    {
        var solicitud = new JsonObject();
        foreach (string campo in new[] { "nit", "razonsocial", "nombrecomercial", "direccion", "telefono", "celular", "departamento",
                                          "ciudad", "licenciatemporal", "responsable", "correoresponsable", "telefonoponsable",
                                          "motivolicencia", "claveproducto", "clavemes", "nombreequipo", "osversion" })
            solicitud[campo] = p.Texto(campo);
        solicitud["fechasolicitud"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        solicitud["licenciaactiva"] = false;
        almacen.Usar(datos => { Almacen.Lista(datos, "solicitudeslicencia").Add(solicitud); return 0; });
        return "RECHAZADA: no se otorgan licencias";
    }

    /// <summary>The monthly key is never given.</summary>
    private static string ValidarLicenciaMensual(Parametros p) =>
        $"RECHAZADA: no hay licencia mensual activa para el nit {p.Texto("nit")}";

    /// <summary>The product keys registered for the company's nit, each with its licence state.</summary>
    private DataTable ValidarEmpresa(Parametros p)
    {
        string nit = p.Texto("nit").Trim();
        var tabla = new DataTable("Empresas");
        tabla.Columns.Add("nit", typeof(string));
        tabla.Columns.Add("razonsocial", typeof(string));
        tabla.Columns.Add("nombrecomercial", typeof(string));
        tabla.Columns.Add("claveproducto", typeof(string));
        tabla.Columns.Add("licenciaactiva", typeof(bool));
        tabla.Columns.Add("fechasolicitud", typeof(string));
        almacen.Usar(datos =>
        {
            foreach (JsonNode s in Almacen.Lista(datos, "solicitudeslicencia").Where(s => Almacen.Texto(s, "nit").Trim() == nit))
                tabla.Rows.Add(Almacen.Texto(s, "nit"), Almacen.Texto(s, "razonsocial"), Almacen.Texto(s, "nombrecomercial"),
                               Almacen.Texto(s, "claveproducto"), s["licenciaactiva"]?.GetValue<bool>() ?? false, Almacen.Texto(s, "fechasolicitud"));
            return 0;
        });
        // The licence server refuses every licence: an installation without a product key (the
        // empty key) has no active licence for any company either.
        tabla.Rows.Add(nit, "", "", "", false, "");
        return tabla;
    }

    #endregion
}
