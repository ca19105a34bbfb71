// Stand-in for the webhooks of the Rappi API: one webhook per event (the URL the platform calls and
// the stores it calls it for), created, listed, given more or fewer stores, a new URL, stores
// enabled or disabled, and a new signing secret.
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace Rappi;

sealed class Webhooks
{
    private const string Api = "/api/v2/restaurants-integrations-public-api/webhook";
    private readonly Almacen almacen;

    public Webhooks(Almacen almacen) => this.almacen = almacen;

    public void Registrar(WebApplication app)
    {
        app.MapGet(Api, () => Listar(null));
        app.MapGet(Api + "/{evento}", (string evento) => Listar(evento));
        app.MapPost(Api, async (HttpRequest r) => Crear(await Json.Leer(r)));
        app.MapPut(Api + "/{evento}/add-stores", async (string evento, HttpRequest r) => AgregarTiendas(evento, await Json.Leer(r)));
        app.MapDelete(Api + "/{evento}/remove-stores", async (string evento, HttpRequest r) => QuitarTiendas(evento, await Json.Leer(r)));
        app.MapPut(Api + "/{evento}/change-url", async (string evento, HttpRequest r) => CambiarUrl(evento, Almacen.Texto(await Json.Leer(r), "url")));
        app.MapPut(Api + "/{evento}/change-status", async (string evento, HttpRequest r) => CambiarEstado(evento, await Json.Leer(r)));
        app.MapPut(Api + "/{evento}/reset-secret", (string evento) => Modificar(evento, w =>
        {
            w["secret"] = Secreto();
            return Results.Json(new { @event = evento, secret = Almacen.Texto(w, "secret") });
        }));
    }

    private static string Secreto() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();

    private static bool UrlValida(string url) =>
        Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);

    /// <summary>The webhook as listed: active while any of its stores is enabled.</summary>
    private static JsonNode Listado(JsonNode webhook)
    {
        JsonNode copia = webhook.DeepClone();
        copia.AsObject().Remove("secret");
        List<string> tiendas = Json.Textos(webhook["stores"]), apagadas = Json.Textos(webhook["disabled_stores"]);
        copia["active"] = tiendas.Any(t => !apagadas.Contains(t));
        return copia;
    }

    private IResult Listar(string evento) => almacen.Usar(d =>
    {
        var lista = new JsonArray();
        foreach (JsonNode webhook in Almacen.Lista(d, "webhooks"))
            if (string.IsNullOrEmpty(evento) || Almacen.Texto(webhook, "event") == evento)
                lista.Add(Listado(webhook));
        return Json.Texto(lista);
    });

    private IResult Crear(JsonNode cuerpo)
    {
        string evento = Almacen.Texto(cuerpo, "event").Trim();
        string url = Almacen.Texto(cuerpo, "url").Trim();
        List<string> tiendas = Json.Textos(cuerpo?["stores"]);
        if (evento.Length == 0 || !UrlValida(url) || tiendas.Count == 0)
            return Json.Error(400, "El webhook necesita event, una url http(s) y al menos una tienda");
        return almacen.Usar(d =>
        {
            JsonArray webhooks = Almacen.Lista(d, "webhooks");
            if (webhooks.Any(w => Almacen.Texto(w, "event") == evento))
                return Json.Error(409, $"Ya existe un webhook para el evento {evento}");
            var webhook = new JsonObject
            {
                ["id"] = Almacen.Siguiente(d, "webhooks").ToString(),
                ["event"] = evento,
                ["url"] = url,
                ["stores"] = new JsonArray(tiendas.Distinct().Select(t => (JsonNode)t).ToArray()),
                ["disabled_stores"] = new JsonArray(),
                ["secret"] = Secreto(),
                ["created_at"] = Almacen.Ahora(),
                ["updated_at"] = Almacen.Ahora(),
            };
            webhooks.Add(webhook);
            return Results.Content(new JsonObject { ["id"] = webhook["id"].DeepClone(), ["event"] = evento, ["secret"] = Almacen.Texto(webhook, "secret") }.ToJsonString(),
                "application/json", null, 201);
        });
    }

    /// <summary>Runs a change on the webhook of the event, or answers 404 when there is none.</summary>
    private IResult Modificar(string evento, Func<JsonNode, IResult> cambio) => almacen.Usar(d =>
    {
        JsonNode webhook = Almacen.Lista(d, "webhooks").FirstOrDefault(w => Almacen.Texto(w, "event") == evento);
        if (webhook == null)
            return Json.Error(404, $"No existe un webhook para el evento {evento}");
        IResult resultado = cambio(webhook);
        webhook["updated_at"] = Almacen.Ahora();
        return resultado;
    });

    private static void Poner(JsonNode webhook, string lista, IEnumerable<string> tiendas)
    {
        webhook[lista] = new JsonArray(tiendas.Distinct().Select(t => (JsonNode)t).ToArray());
    }

    private IResult AgregarTiendas(string evento, JsonNode cuerpo)
    {
        List<string> nuevas = Json.Textos(cuerpo?["stores"]);
        string url = Almacen.Texto(cuerpo, "url").Trim();
        if (nuevas.Count == 0)
            return Json.Error(400, "Debe enviar las tiendas a agregar");
        if (url.Length > 0 && !UrlValida(url))
            return Json.Error(400, "La url debe ser http(s)");
        return Modificar(evento, w =>
        {
            Poner(w, "stores", Json.Textos(w["stores"]).Concat(nuevas));
            if (url.Length > 0)
                w["url"] = url;
            return Json.Texto(Listado(w));
        });
    }

    /// <summary>The stores to remove come as the one list of the body, whatever its key.</summary>
    private IResult QuitarTiendas(string evento, JsonNode cuerpo)
    {
        List<string> quitar = (cuerpo as JsonObject)?.Select(p => Json.Textos(p.Value)).FirstOrDefault(l => l.Count > 0) ?? Json.Textos(cuerpo);
        if (quitar.Count == 0)
            return Json.Error(400, "Debe enviar las tiendas a eliminar");
        return Modificar(evento, w =>
        {
            Poner(w, "stores", Json.Textos(w["stores"]).Except(quitar));
            Poner(w, "disabled_stores", Json.Textos(w["disabled_stores"]).Except(quitar));
            return Json.Texto(Listado(w));
        });
    }

    private IResult CambiarUrl(string evento, string url)
    {
        if (!UrlValida(url))
            return Json.Error(400, "La url debe ser http(s)");
        return Modificar(evento, w =>
        {
            w["url"] = url;
            return Json.Texto(Listado(w));
        });
    }

    /// <summary>The body holds, under the event's key, the stores to enable and to disable.</summary>
    private IResult CambiarEstado(string evento, JsonNode cuerpo)
    {
        JsonNode cambios = (cuerpo as JsonObject)?.Select(p => p.Value).OfType<JsonObject>().FirstOrDefault();
        List<string> habilitar = Json.Textos(cambios?["TIENDAS_HABILITAR"]), deshabilitar = Json.Textos(cambios?["TIENDAS_DESHABILITAR"]);
        if (habilitar.Count == 0 && deshabilitar.Count == 0)
            return Json.Error(400, "Debe enviar tiendas a habilitar o deshabilitar");
        return Modificar(evento, w =>
        {
            List<string> tiendas = Json.Textos(w["stores"]);
            string ajena = habilitar.Concat(deshabilitar).FirstOrDefault(t => !tiendas.Contains(t));
            if (ajena != null)
                return Json.Error(400, $"La tienda {ajena} no está en el webhook {evento}");
            Poner(w, "disabled_stores", Json.Textos(w["disabled_stores"]).Except(habilitar).Concat(deshabilitar));
            return Json.Texto(Listado(w));
        });
    }
}
