// Stand-in for the servers the program calls that can't be had here: the SOAP services of
// src/WSImportar, src/WSCorreo, src/WSMIG (and the paths of src/WSribi and the bonus service) and
// the web APIs for terms, images, web reports, consumption balances and SIIGO, and the mail
// server (SMTP), all on 127.0.0.1.
// Usage: Services [port (7120)] [data folder (run/services)] [SMTP port (7125)]. The data folder
// holds almacen.json (what was sent), correo/ (mail as .eml files) and imagenes/ (uploaded images).
using Services;

int puerto = args.Length > 0 ? int.Parse(args[0]) : 7120;
string carpeta = args.Length > 1 ? args[1] : Path.Combine("run", "services");
int puertoSmtp = args.Length > 2 ? int.Parse(args[2]) : 7125;

var builder = WebApplication.CreateSlimBuilder();
builder.WebHost.ConfigureKestrel(k => k.Listen(System.Net.IPAddress.Loopback, puerto));
builder.Logging.ClearProviders();
// The program reads the JSON answers with the property names as written (ReporteID, Mensaje, ...).
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var almacen = new Almacen(carpeta);
var soap = new ServiciosSoap(almacen);
foreach (string ruta in new[]
{
    "/RibiService/RibiService.asmx",
    "/SELRAZOEnviarCorreo/RibiService.asmx",
    "/MIGEMPRESAS/RibiService.asmx",
    "/WSMIGIMPORTAR/RibiService.asmx",
    "/RibiService.asmx",
    "/MIGREGISTROEMPRESAS/RibiService.asmx",
})
    app.MapPost(ruta, (HttpContext contexto) => Soap.Atender(contexto, soap));
new ApisWeb(almacen).Registrar(app);
_ = new Smtp(Path.Combine(almacen.Carpeta, "correo")).Escuchar(puertoSmtp);

Console.WriteLine($"Servicios en http://127.0.0.1:{puerto}/ y SMTP en 127.0.0.1:{puertoSmtp} (datos en {almacen.Carpeta})");
app.Run();
