// Stand-in for the web APIs the program calls over HTTP: the terms and conditions server
// (drarolorPrincipal, clsTerminosYCondicionesSelrazo), the image server (clsImagenUploadService),
// the web reports server (clsGestorReportesVPS) and the consumption-balance and payments APIs of
// the payment screens (loginToken, check_consumo) and the SIIGO accounting API of the sequences
// screen (auth, document types). What is sent is stored and the answers are computed from it.
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Services;

sealed class ApisWeb
{
    private readonly Almacen almacen;
    private readonly string carpetaImagenes;
    private readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

    public ApisWeb(Almacen almacen)
    {
        this.almacen = almacen;
        carpetaImagenes = Path.Combine(almacen.Carpeta, "imagenes");
        Directory.CreateDirectory(carpetaImagenes);
    }

    public void Registrar(WebApplication app)
    {
        app.MapGet("/terminos/api/obtener-terminos", () => Results.File(PdfTerminos(), "application/pdf", "terminos.pdf"));
        app.MapGet("/terminos/api/verificar-aceptacion", (string nit) => VerificarAceptacion(nit));
        app.MapPost("/terminos/api/aceptar-terminos", async (HttpRequest r) => AceptarTerminos(await Json(r)));

        app.MapPost("/imagenes/api/upload_image.php", async (HttpRequest r) => await SubirImagen(r));
        app.MapGet("/imagenes/archivos/{empresa}/{archivo}", (string empresa, string archivo) => VerImagen(empresa, archivo));

        app.MapGet("/reportes/test-pos-connection", () => Results.Json(new
        {
            estado = "conectado",
            reportes_recibidos = almacen.Usar(d => Almacen.Lista(d, "reportes").Count),
        }));
        app.MapPost("/reportes/reportes-desde-pos", async (HttpRequest r) => RecibirReporte(await Json(r)));
        app.MapGet("/reportes/reportes-pendientes-facturacion", ReportesPendientes);
        app.MapPost("/reportes/actualizar-estado-facturacion", async (HttpRequest r) => MarcarFacturado(await Json(r)));

        app.MapPost("/{api}/loginToken/api", async (string api, HttpRequest r) => Token(api, await r.ReadFormAsync()));
        app.MapPost("/consumos/check_consumo/Check_Saldos/cons_bas", async (HttpRequest r) => Consumo(r, await Json(r)));
        app.MapPost("/consumos/recargas", async (HttpRequest r) => Recargar(await Json(r)));

        app.MapPost("/siigo/auth", async (HttpRequest r) => TokenSiigo(await Json(r)));
        app.MapGet("/siigo/v1/document-types", (HttpRequest r, string type) => TiposDocumentoSiigo(r, type));
    }

    private static async Task<JsonObject> Json(HttpRequest peticion)
    {
        using var lector = new StreamReader(peticion.Body, Encoding.UTF8);
        string texto = await lector.ReadToEndAsync();
        return JsonNode.Parse(texto) as JsonObject ?? new JsonObject();
    }

    #region Términos y condiciones

    private static readonly string[] TextoTerminos =
    {
        "TERMINOS Y CONDICIONES DE USO DEL SOFTWARE SELRAZO",
        "",
        "1. El establecimiento usa el software para registrar sus ventas, compras e inventarios.",
        "2. El establecimiento es responsable de la información que registra y de sus copias.",
        "3. Cada establecimiento acepta estos términos de forma individual, con su NIT.",
        "4. La aceptación queda registrada con la fecha, el equipo y el usuario que la dio.",
    };

    /// <summary>A one-page PDF of the terms text, written by hand (Helvetica, WinAnsi).</summary>
    private static byte[] PdfTerminos()
    {
        var contenido = new StringBuilder("BT /F1 11 Tf 50 780 Td 16 TL\n");
        foreach (string linea in TextoTerminos)
            contenido.Append('(').Append(linea.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
        contenido.Append("ET");
        Encoding latin = Encoding.Latin1;
        string flujo = contenido.ToString();
        string[] objetos =
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            $"<< /Length {latin.GetByteCount(flujo)} >>\nstream\n{flujo}\nendstream",
        };
        var pdf = new MemoryStream();
        void Poner(string s) { byte[] b = latin.GetBytes(s); pdf.Write(b, 0, b.Length); }
        Poner("%PDF-1.4\n");
        var posiciones = new List<long>();
        for (int i = 0; i < objetos.Length; i++)
        {
            posiciones.Add(pdf.Position);
            Poner($"{i + 1} 0 obj\n{objetos[i]}\nendobj\n");
        }
        long xref = pdf.Position;
        Poner($"xref\n0 {objetos.Length + 1}\n0000000000 65535 f \n");
        foreach (long posicion in posiciones)
            Poner($"{posicion:D10} 00000 n \n");
        Poner($"trailer\n<< /Size {objetos.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return pdf.ToArray();
    }

    private IResult VerificarAceptacion(string nit)
    {
        JsonNode aceptacion = almacen.Usar(d => Almacen.Lista(d, "terminosaceptados").LastOrDefault(a => Almacen.Texto(a, "nit") == (nit ?? "").Trim())?.DeepClone());
        return Results.Json(new { nit, aceptado = aceptacion != null, fecha = Almacen.Texto(aceptacion, "fecha") });
    }

    private IResult AceptarTerminos(JsonObject datos)
    {
        string nit = Almacen.Texto(datos, "nit").Trim();
        if (nit.Length == 0)
            return Results.BadRequest(new { exito = false, mensaje = "Falta el NIT del establecimiento" });
        var aceptacion = new JsonObject
        {
            ["nit"] = nit,
            ["nombre_comercial"] = Almacen.Texto(datos, "nombre_comercial"),
            ["equipo"] = Almacen.Texto(datos, "equipo"),
            ["usuario"] = Almacen.Texto(datos, "usuario"),
            ["fecha"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
        };
        almacen.Usar(d => { Almacen.Lista(d, "terminosaceptados").Add(aceptacion); return 0; });
        return Results.Json(new { exito = true, nit, fecha = Almacen.Texto(aceptacion, "fecha") });
    }

    #endregion

    #region Imágenes

    private static readonly string[] Extensiones = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };

    /// <summary>Upload (a file in "image") or delete (action=delete) of a product image, in the company's folder.</summary>
    private async Task<IResult> SubirImagen(HttpRequest peticion)
    {
        IFormCollection formulario = await peticion.ReadFormAsync();
        string idReferencia = formulario["id_referencia"].ToString().Trim();
        string empresa = Path.GetFileName(formulario["empresa"].ToString().Trim());
        if (idReferencia.Length == 0 || empresa.Length == 0)
            return Results.Text("ERROR: faltan id_referencia o empresa");
        string carpeta = Path.Combine(carpetaImagenes, empresa);

        if (formulario["action"] == "delete")
        {
            string[] archivos = Directory.Exists(carpeta) ? ImagenesDe(carpeta, idReferencia) : Array.Empty<string>();
            foreach (string archivo in archivos)
                File.Delete(archivo);
            return Results.Text(archivos.Length > 0 ? "SUCCESS: imagen eliminada" : $"ERROR: no hay imagen de la referencia {idReferencia}");
        }

        IFormFile imagen = formulario.Files["image"];
        if (imagen == null || imagen.Length == 0)
            return Results.Text("ERROR: no se recibió la imagen");
        string extension = Path.GetExtension(imagen.FileName).ToLowerInvariant();
        if (!Extensiones.Contains(extension))
            return Results.Text($"ERROR: tipo de imagen no permitido ({extension})");

        Directory.CreateDirectory(carpeta);
        foreach (string anterior in ImagenesDe(carpeta, idReferencia))
            File.Delete(anterior);
        string nombre = Path.GetFileName(idReferencia) + extension;
        using (FileStream destino = File.Create(Path.Combine(carpeta, nombre)))
            await imagen.CopyToAsync(destino);
        string url = $"{peticion.Scheme}://{peticion.Host}/imagenes/archivos/{Uri.EscapeDataString(empresa)}/{Uri.EscapeDataString(nombre)}";
        return Results.Text("SUCCESS: " + url);
    }

    private static string[] ImagenesDe(string carpeta, string idReferencia) =>
        Directory.GetFiles(carpeta).Where(a => Path.GetFileNameWithoutExtension(a) == Path.GetFileName(idReferencia)).ToArray();

    private IResult VerImagen(string empresa, string archivo)
    {
        string ruta = Path.Combine(carpetaImagenes, Path.GetFileName(empresa), Path.GetFileName(archivo));
        if (!File.Exists(ruta))
            return Results.NotFound();
        string tipo = Path.GetExtension(ruta).ToLowerInvariant() switch
        {
            ".png" => "image/png",
            ".gif" => "image/gif",
            ".bmp" => "image/bmp",
            _ => "image/jpeg",
        };
        return Results.File(File.ReadAllBytes(ruta), tipo);
    }

    #endregion

    #region Reportes web

    /// <summary>A period report of a company; sent again for the same company and period, it replaces the stored one.</summary>
    private IResult RecibirReporte(JsonObject reporte)
    {
        string periodo = Almacen.Texto(reporte, "periodo");
        string nit = Almacen.Texto(reporte["empresa"], "nit");
        if (periodo.Length == 0 || nit.Length == 0)
            return Results.BadRequest(new { exito = false, mensaje = "El reporte debe traer el periodo y el nit de la empresa" });
        int id = almacen.Usar(d =>
        {
            JsonArray reportes = Almacen.Lista(d, "reportes");
            JsonNode anterior = reportes.FirstOrDefault(x => Almacen.Texto(x, "periodo") == periodo && Almacen.Texto(x["empresa"], "nit") == nit);
            int nuevo = anterior != null ? anterior["reporte_id"].GetValue<int>() : reportes.Count + 1;
            if (anterior != null)
                reportes.Remove(anterior);
            reporte["reporte_id"] = nuevo;
            reporte["fecha_envio"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            reporte["facturado"] = false;
            reportes.Add(reporte);
            return nuevo;
        });
        return Results.Json(new { exito = true, reporte_id = id, periodo, nit });
    }

    private IResult ReportesPendientes()
    {
        var pendientes = almacen.Usar(d => Almacen.Lista(d, "reportes")
            .Where(x => !(x["facturado"]?.GetValue<bool>() ?? false))
            .Select(x => new
            {
                ReporteID = x["reporte_id"].GetValue<int>(),
                Periodo = Almacen.Texto(x, "periodo"),
                ClienteNIT = Almacen.Texto(x["empresa"], "nit"),
                ClienteRazonSocial = Almacen.Texto(x["empresa"], "razon_social"),
                ClienteNombreComercial = Almacen.Texto(x["empresa"], "nombre_comercial"),
                ValorTotal = Numero(Almacen.Texto(x, "valor_total")),
                TotalDocumentos = (int)Numero(Almacen.Texto(x, "total_documentos")),
                DocumentosExitosos = (int)Numero(Almacen.Texto(x, "documentos_exitosos")),
                FechaEnvio = Almacen.Texto(x, "fecha_envio"),
                Facturado = false,
            }).ToList());
        return Results.Json(pendientes);
    }

    private IResult MarcarFacturado(JsonObject datos)
    {
        string periodo = Almacen.Texto(datos, "periodo");
        string nit = Almacen.Texto(datos, "cliente_nit");
        bool hallado = almacen.Usar(d =>
        {
            JsonNode reporte = Almacen.Lista(d, "reportes").FirstOrDefault(x => Almacen.Texto(x, "periodo") == periodo && Almacen.Texto(x["empresa"], "nit") == nit);
            if (reporte == null)
                return false;
            reporte["facturado"] = datos["facturado"]?.GetValue<bool>() ?? true;
            reporte["numero_factura"] = Almacen.Texto(datos, "numero_factura");
            reporte["fecha_facturacion"] = Almacen.Texto(datos, "fecha_facturacion");
            return true;
        });
        return hallado
            ? Results.Json(new { exito = true, periodo, cliente_nit = nit, numero_factura = Almacen.Texto(datos, "numero_factura") })
            : Results.NotFound(new { exito = false, mensaje = $"No hay reporte del periodo {periodo} para el nit {nit}" });
    }

    #endregion

    #region Consumos y pagos

    /// <summary>
    /// A client_id is known by the secret it first came with; a later login with another secret is
    /// refused. Each login gets a new token for the check_consumo calls.
    /// </summary>
    private IResult Token(string api, IFormCollection formulario)
    {
        string cliente = formulario["client_id"].ToString();
        string secreto = formulario["client_secret"].ToString();
        string tipo = formulario["grant_type"].ToString();
        if (cliente.Length == 0 || secreto.Length == 0)
            return Results.Json(new { token = "", message = "Faltan client_id o client_secret" });
        if (tipo != "client_credentials")
            return Results.Json(new { token = "", message = $"grant_type no soportado: {tipo}" });

        string huella = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(secreto)));
        bool valido = almacen.Usar(d =>
        {
            JsonArray clientes = Almacen.Lista(d, "clientesapi");
            JsonNode registrado = clientes.FirstOrDefault(c => Almacen.Texto(c, "api") == api && Almacen.Texto(c, "client_id") == cliente);
            if (registrado == null)
                clientes.Add(new JsonObject { ["api"] = api, ["client_id"] = cliente, ["secreto"] = huella });
            return registrado == null || Almacen.Texto(registrado, "secreto") == huella;
        });
        if (!valido)
            return Results.Json(new { token = "", message = "Credenciales inválidas" });
        string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        tokens[token] = api + ":" + cliente;
        return Results.Json(new { token, message = "", expires_in = 3600 });
    }

    /// <summary>
    /// A load of a consumption card (the cards are loaded outside the program): {"tarjeta": "...",
    /// "valor": 50000}. The answer is the card's balance after the load.
    /// </summary>
    private IResult Recargar(JsonObject datos)
    {
        string tarjeta = Almacen.Texto(datos, "tarjeta").Trim();
        decimal valor = Numero(Almacen.Texto(datos, "valor"));
        if (tarjeta.Length == 0 || valor <= 0)
            return Results.BadRequest(new { exito = false, mensaje = "La recarga debe traer la tarjeta y un valor mayor que cero" });
        decimal? saldo = almacen.Usar(d =>
        {
            Almacen.Lista(d, "consumosrecargas").Add(new JsonObject { ["tarjeta"] = tarjeta, ["valor"] = valor.ToString(CultureInfo.InvariantCulture), ["fecha"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            return SaldoTarjeta(d, tarjeta);
        });
        return Results.Json(new { exito = true, tarjeta, saldo });
    }

    /// <summary>
    /// What is left on a card: its loads less the payments "P" of the orders whose header "E"
    /// names the card (dato09). Null when the card was never loaded.
    /// </summary>
    private static decimal? SaldoTarjeta(JsonObject d, string tarjeta)
    {
        var recargas = Almacen.Lista(d, "consumosrecargas").Where(r => Almacen.Texto(r, "tarjeta") == tarjeta).ToList();
        if (recargas.Count == 0)
            return null;
        var pedidos = Almacen.Lista(d, "consumospedidos").Where(x => Almacen.Texto(x, "dato09") == tarjeta).Select(x => Almacen.Texto(x, "dato33")).ToHashSet();
        decimal consumido = Almacen.Lista(d, "consumospagos").Where(x => pedidos.Contains(Almacen.Texto(x, "dato02"))).Sum(x => Numero(Almacen.Texto(x, "dato04")));
        return recargas.Sum(r => Numero(Almacen.Texto(r, "valor"))) - consumido;
    }

    /// <summary>
    /// cualsp 1 of the consumption API: the balance of a card (dato01) asked from a point of sale
    /// (dato02), as a table with a "Saldo" column.
    /// </summary>
    private IResult Saldo(JsonObject dato)
    {
        string tarjeta = Almacen.Texto(dato, "dato01").Trim();
        if (Almacen.Texto(dato, "dato02").Trim().Length == 0)
            return Mensaje("Falta el punto de venta");
        decimal? saldo = almacen.Usar(d => SaldoTarjeta(d, tarjeta));
        return saldo == null ? Mensaje($"La tarjeta {tarjeta} no está registrada") : Tabla(new { Tarjeta = tarjeta, Saldo = saldo.Value });
    }

    /// <summary>
    /// cualsp 8 of the consumption API: "D" stores a detail line of an order, "E" its header (the
    /// order must have lines), "P" a payment charged to the consumption balance (the order must have
    /// a header, and the payments may pass neither its total nor the balance of the card it names).
    /// The answer is a DataSet in JSON: a table of the stored record, or a table with a "Mensaje"
    /// column that tells why it was refused.
    /// </summary>
    private IResult Consumo(HttpRequest peticion, JsonObject dato)
    {
        string autorizacion = peticion.Headers.Authorization.ToString();
        if (!autorizacion.StartsWith("Bearer ") || !tokens.TryGetValue(autorizacion.Substring(7), out string cliente) || !cliente.StartsWith("consumos:"))
            return Results.Text("Token inválido o vencido", statusCode: 401);
        if (Almacen.Texto(dato, "cualsp") == "1")
            return Saldo(dato);
        if (Almacen.Texto(dato, "cualsp") != "8")
            return Mensaje($"Procedimiento no soportado: {Almacen.Texto(dato, "cualsp")}");

        string tipo = Almacen.Texto(dato, "dato01");
        return almacen.Usar<IResult>(d =>
        {
            JsonArray lineas = Almacen.Lista(d, "consumoslineas");
            JsonArray pedidos = Almacen.Lista(d, "consumospedidos");
            JsonArray pagos = Almacen.Lista(d, "consumospagos");
            switch (tipo)
            {
                case "D":
                {
                    string pedido = Almacen.Texto(dato, "dato13");
                    if (pedido.Length == 0 || Almacen.Texto(dato, "dato04").Length == 0)
                        return Mensaje("La línea debe traer el pedido y la referencia");
                    lineas.Add(dato.DeepClone());
                    int cuantas = lineas.Count(l => Almacen.Texto(l, "dato13") == pedido);
                    return Tabla(new { Pedido = pedido, Referencia = Almacen.Texto(dato, "dato04"), Lineas = cuantas });
                }
                case "E":
                {
                    string pedido = Almacen.Texto(dato, "dato33");
                    var suyas = lineas.Where(l => Almacen.Texto(l, "dato13") == pedido).ToList();
                    if (suyas.Count == 0)
                        return Mensaje($"El pedido {pedido} no tiene líneas de detalle");
                    JsonNode anterior = pedidos.FirstOrDefault(x => Almacen.Texto(x, "dato33") == pedido);
                    if (anterior != null)
                        pedidos.Remove(anterior);
                    pedidos.Add(dato.DeepClone());
                    return Tabla(new { Pedido = pedido, Cliente = Almacen.Texto(dato, "dato09"), Lineas = suyas.Count,
                                       ValorLineas = suyas.Sum(l => Numero(Almacen.Texto(l, "dato08"))), Total = Numero(Almacen.Texto(dato, "dato23")) });
                }
                case "P":
                {
                    string pedido = Almacen.Texto(dato, "dato02");
                    JsonNode encabezado = pedidos.FirstOrDefault(x => Almacen.Texto(x, "dato33") == pedido);
                    if (encabezado == null)
                        return Mensaje($"El pedido {pedido} no está registrado");
                    decimal valor = Numero(Almacen.Texto(dato, "dato04"));
                    decimal total = Numero(Almacen.Texto(encabezado, "dato23"));
                    decimal pagado = pagos.Where(x => Almacen.Texto(x, "dato02") == pedido).Sum(x => Numero(Almacen.Texto(x, "dato04")));
                    if (valor <= 0)
                        return Mensaje($"El valor del pago del pedido {pedido} debe ser mayor que cero");
                    if (pagado + valor > total)
                        return Mensaje($"El pago de {valor} supera el saldo del pedido {pedido} ({total - pagado})");
                    string tarjeta = Almacen.Texto(encabezado, "dato09");
                    decimal? saldo = SaldoTarjeta(d, tarjeta);
                    if (saldo == null)
                        return Mensaje($"La tarjeta {tarjeta} no está registrada");
                    if (valor > saldo)
                        return Mensaje($"El pago de {valor} supera el saldo de la tarjeta {tarjeta} ({saldo})");
                    pagos.Add(dato.DeepClone());
                    return Tabla(new { Pedido = pedido, MedioPago = Almacen.Texto(dato, "dato03"), Valor = valor, Saldo = total - pagado - valor });
                }
                default:
                    return Mensaje($"Tipo de registro no soportado: {tipo}");
            }
        });
    }

    private static IResult Tabla(object fila) => Results.Json(new { Table = new[] { fila } });

    private static IResult Mensaje(string mensaje) => Results.Json(new { Table = new[] { new { Mensaje = mensaje } } });

    /// <summary>A number as the program writes it: decimal.ToString() of its culture, comma or point.</summary>
    private static decimal Numero(string texto) =>
        decimal.TryParse(texto.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal valor) ? valor : 0m;

    #endregion

    #region SIIGO

    /// <summary>A token for any user with a non-empty access key; others get SIIGO's error list.</summary>
    private IResult TokenSiigo(JsonObject datos)
    {
        string usuario = Almacen.Texto(datos, "username").Trim();
        // Any username and access key get through this check, unlike SIIGO, which matches them
        // against an account before it issues a token.
        if (usuario.Length == 0 || Almacen.Texto(datos, "access_key").Trim().Length == 0)
            return Results.Json(new { errors = new[] { new { code = "invalid_credentials", message = "Usuario o access_key inválidos" } } }, statusCode: 401);
        string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        // The token stays valid for as long as the process runs, so the expires_in sent back is
        // never enforced here, unlike SIIGO, whose tokens stop working once that time has passed.
        tokens[token] = "siigo:" + usuario;
        return Results.Json(new { access_token = token, expires_in = 86400, token_type = "Bearer" });
    }

    /// <summary>
    /// The document types of the account (kept in the data, written there on first use), of the
    /// type asked, to a token of /siigo/auth sent in the Authorization header.
    /// </summary>
    private IResult TiposDocumentoSiigo(HttpRequest peticion, string tipo)
    {
        string autorizacion = peticion.Headers.Authorization.ToString();
        if (autorizacion.StartsWith("Bearer ")) autorizacion = autorizacion.Substring(7);
        if (!tokens.TryGetValue(autorizacion, out string cliente) || !cliente.StartsWith("siigo:"))
            return Results.Json(new { code = "unauthorized", message = "Token inválido o vencido" }, statusCode: 401);
        return Results.Json(almacen.Usar(d =>
        {
            if (d["siigotiposdocumento"] == null)
                d["siigotiposdocumento"] = new JsonArray(
                    TipoSiigo(24446, "1", "Factura electrónica de venta", "FV"),
                    TipoSiigo(24447, "2", "Factura de venta POS", "FV"),
                    TipoSiigo(24448, "1", "Recibo de caja", "RC"));
            return Almacen.Lista(d, "siigotiposdocumento").Where(t => string.IsNullOrEmpty(tipo) || Almacen.Texto(t, "type") == tipo).Select(t => t.DeepClone()).ToList();
        }));
    }

    private static JsonObject TipoSiigo(int id, string codigo, string nombre, string tipo) => new JsonObject
    {
        ["id"] = id, ["code"] = codigo, ["name"] = nombre, ["description"] = nombre, ["type"] = tipo, ["active"] = true,
        ["cost_center"] = false, ["cost_center_mandatory"] = false, ["automatic_number"] = true, ["consecutive"] = 1,
        ["cargo_transportation"] = false, ["customer_by_item"] = false,
    };

    #endregion
}
