// Stand-in for the Rappi API: reading the JSON bodies that the program sends and checking the
// access tokens that the stand-in's token endpoint gave out.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Rappi;

static class Json
{
    public static async Task<JsonNode> Leer(HttpRequest peticion)
    {
        using var lector = new StreamReader(peticion.Body, Encoding.UTF8);
        string texto = await lector.ReadToEndAsync();
        if (string.IsNullOrWhiteSpace(texto))
            return null;
        try { return JsonNode.Parse(texto); }
        catch (System.Text.Json.JsonException) { return null; }
    }

    /// <summary>The strings of a JSON array (numbers are taken as their text).</summary>
    public static List<string> Textos(JsonNode nodo) =>
        nodo is JsonArray lista ? lista.Where(x => x != null).Select(x => x.ToString()).ToList() : new List<string>();

    public static IResult Error(int estado, string mensaje) => Results.Json(new { message = mensaje }, statusCode: estado);

    public static IResult Texto(JsonNode nodo) => Results.Content(nodo?.ToJsonString() ?? "null", "application/json");
}

/// <summary>The OAuth client-credentials token endpoint and the tokens it gave out.</summary>
sealed class Tokens
{
    private readonly ConcurrentDictionary<string, string> emitidos = new ConcurrentDictionary<string, string>();

    public IResult Emitir(JsonNode solicitud)
    {
        string cliente = Almacen.Texto(solicitud, "client_id").Trim();
        string secreto = Almacen.Texto(solicitud, "client_secret").Trim();
        if (cliente.Length == 0 || secreto.Length == 0)
            return Results.Json(new { error = "access_denied", error_description = "Faltan client_id o client_secret" }, statusCode: 401);
        if (Almacen.Texto(solicitud, "grant_type") != "client_credentials")
            return Results.Json(new { error = "unsupported_grant_type" }, statusCode: 403);
        string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        emitidos[token] = cliente;
        return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 86400 });
    }

    public bool Valido(string cabecera)
    {
        const string prefijo = "Bearer ";
        return cabecera.StartsWith(prefijo) && emitidos.ContainsKey(cabecera.Substring(prefijo.Length).Trim());
    }
}
