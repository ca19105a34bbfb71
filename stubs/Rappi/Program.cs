// Stand-in for the Rappi restaurant integrations API that the program calls through
// src/ReglasNegocio/clsRappiApi (the host is the setting urlrappi): the token, the orders and their
// events, the menu, the store availability, the store schedules with holidays and special days,
// and the webhooks, all on 127.0.0.1. Orders reach it the way they reach a store from the
// platform: a test or a try posts them to /simulador/pedidos/{storeId}.
// Usage: Rappi [port (7130)] [data folder (run/rappi)]. The data folder holds rappi.json.
using Rappi;

int puerto = args.Length > 0 ? int.Parse(args[0]) : 7130;
string carpeta = args.Length > 1 ? args[1] : Path.Combine("run", "rappi");

var builder = WebApplication.CreateSlimBuilder();
builder.WebHost.ConfigureKestrel(k => k.Listen(System.Net.IPAddress.Loopback, puerto));
builder.Logging.ClearProviders();
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var almacen = new Almacen(carpeta);
var tokens = new Tokens();

// Every call but the token request and the simulator needs a token this server gave out.
app.Use(async (contexto, siguiente) =>
{
    string ruta = contexto.Request.Path.Value ?? "";
    if (ruta.StartsWith("/api/") && !tokens.Valido(contexto.Request.Headers["x-authorization"].ToString()))
    {
        contexto.Response.StatusCode = StatusCodes.Status401Unauthorized;
        await contexto.Response.WriteAsJsonAsync(new { message = "Token ausente o inválido" });
        return;
    }
    await siguiente(contexto);
});

app.MapPost("/oauth/token", async (HttpRequest r) => tokens.Emitir(await Json.Leer(r)));
new Pedidos(almacen).Registrar(app);
new Tienda(almacen).Registrar(app);
new Webhooks(almacen).Registrar(app);

Console.WriteLine($"Rappi en http://127.0.0.1:{puerto}/ (datos en {almacen.Carpeta})");
app.Run();
