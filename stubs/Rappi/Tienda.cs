// Stand-in for the store side of the Rappi API: the menu a store sends (kept and served back), the
// store availability (turned on and off, and asked for), and the store schedule: weekly time slots,
// slots on the platform's holidays, and special days with their slots.
using System.Globalization;
using System.Text.Json.Nodes;

namespace Rappi;

sealed class Tienda
{
    private const string Api = "/api/v2/restaurants-integrations-public-api";
    private const string Horario = "/api/rest-ops-utils/store/schedule/{storeId}";
    private static readonly string[] Dias = { "mon", "tue", "wed", "thu", "fri", "sat", "sun" };

    /// <summary>The national holidays on fixed dates that the platform's calendar holds each year.</summary>
    private static readonly (int Mes, int Dia, string Nombre)[] Festivos =
    {
        (1, 1, "Año Nuevo"), (5, 1, "Día del Trabajo"), (7, 20, "Día de la Independencia"),
        (8, 7, "Batalla de Boyacá"), (12, 8, "Inmaculada Concepción"), (12, 25, "Navidad"),
    };

    private readonly Almacen almacen;

    public Tienda(Almacen almacen) => this.almacen = almacen;

    public void Registrar(WebApplication app)
    {
        app.MapPost(Api + "/menu", async (HttpRequest r) => RecibirMenu(await Json.Leer(r)));
        app.MapGet(Api + "/menu/{storeId}", (string storeId) => almacen.Usar(d =>
            Almacen.Objeto(d, "menus")[storeId] is JsonNode menu ? Json.Texto(menu) : Json.Error(404, $"La tienda {storeId} no tiene menú")));

        app.MapPut(Api + "/availability/stores", async (HttpRequest r) => CambiarDisponibilidad(await Json.Leer(r)));
        app.MapPost(Api + "/availability/stores", async (HttpRequest r) => ConsultarDisponibilidad(await Json.Leer(r)));

        app.MapGet(Horario, (string storeId) => almacen.Usar(d => Json.Texto(HorarioDe(d, storeId)["regular"])));
        app.MapPost(Horario, async (string storeId, HttpRequest r) => CrearFranja(storeId, await Json.Leer(r)));
        app.MapPut(Horario + "/{slotId}", async (string storeId, string slotId, HttpRequest r) => ActualizarFranja(storeId, slotId, await Json.Leer(r)));
        app.MapDelete(Horario + "/{slotId}", (string storeId, string slotId) => EliminarFranja(storeId, slotId));
        app.MapGet(Horario + "/holiday", (string storeId) => DiasFestivos(storeId));
        app.MapPost(Horario + "/holiday/{dayId}", async (string storeId, string dayId, HttpRequest r) => FranjasFestivo(storeId, dayId, await Json.Leer(r)));
        app.MapGet(Horario + "/special", (string storeId) => almacen.Usar(d =>
            Json.Texto(new JsonObject { ["storeSpecialScheduleDays"] = HorarioDe(d, storeId)["special"].DeepClone() })));
        app.MapPost(Horario + "/special", async (string storeId, HttpRequest r) => CrearDiaEspecial(storeId, await Json.Leer(r)));
        app.MapPost(Horario + "/special/{dayId}", async (string storeId, string dayId, HttpRequest r) => FranjasDiaEspecial(storeId, dayId, await Json.Leer(r)));
        app.MapDelete(Horario + "/special/{dayId}", (string storeId, string dayId) => EliminarDiaEspecial(storeId, dayId));
    }

    #region Menú

    private IResult RecibirMenu(JsonNode menu)
    {
        string storeId = Almacen.Texto(menu, "storeId");
        if (storeId.Length == 0)
            return Json.Error(400, "El menú debe traer storeId");
        if (menu["items"] is not JsonArray items || items.Count == 0)
            return Json.Error(400, "El menú debe traer al menos un producto");
        var errores = new List<string>();
        int adicionales = 0;
        foreach (JsonNode item in items)
        {
            string sku = Almacen.Texto(item, "sku");
            if (sku.Length == 0 || Almacen.Texto(item, "name").Length == 0)
                errores.Add("Producto sin sku o sin nombre");
            if (Almacen.Texto(item?["category"], "id").Length == 0)
                errores.Add($"Producto {sku} sin categoría");
            if (!decimal.TryParse(Almacen.Texto(item, "price"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal precio) || precio < 0)
                errores.Add($"Producto {sku} con precio inválido");
            foreach (JsonNode hijo in item?["children"] as JsonArray ?? new JsonArray())
            {
                adicionales++;
                if (Almacen.Texto(hijo, "sku").Length == 0 || Almacen.Texto(hijo, "name").Length == 0)
                    errores.Add($"Adicional sin sku o sin nombre en el producto {sku}");
            }
        }
        if (errores.Count > 0)
            return Results.Json(new { message = "Menú rechazado", errors = errores }, statusCode: 400);
        return almacen.Usar(d =>
        {
            JsonNode guardado = menu.DeepClone();
            guardado["received_at"] = Almacen.Ahora();
            Almacen.Objeto(d, "menus")[storeId] = guardado;
            return Results.Json(new { message = "Menú recibido", storeId, products = items.Count, toppings = adicionales });
        });
    }

    #endregion

    #region Disponibilidad

    private IResult CambiarDisponibilidad(JsonNode cuerpo)
    {
        List<string> encender = Json.Textos(cuerpo?["turn_on"]), apagar = Json.Textos(cuerpo?["turn_off"]);
        if (encender.Count == 0 && apagar.Count == 0)
            return Json.Error(400, "Debe enviar turn_on o turn_off");
        return almacen.Usar(d =>
        {
            JsonObject tiendas = Almacen.Objeto(d, "tiendas");
            foreach (string id in encender) tiendas[id] = new JsonObject { ["enabled"] = true, ["updated_at"] = Almacen.Ahora() };
            foreach (string id in apagar) tiendas[id] = new JsonObject { ["enabled"] = false, ["updated_at"] = Almacen.Ahora() };
            return Results.Json(new { turn_on = encender, turn_off = apagar });
        });
    }

    /// <summary>Each asked store with its state; a store never turned off is on.</summary>
    private IResult ConsultarDisponibilidad(JsonNode cuerpo)
    {
        List<string> ids = Json.Textos(cuerpo);
        if (ids.Count == 0)
            return Json.Error(400, "Debe enviar la lista de tiendas");
        return almacen.Usar(d =>
        {
            JsonObject tiendas = Almacen.Objeto(d, "tiendas"), estado = new JsonObject();
            foreach (string id in ids)
                estado[id] = tiendas[id]?["enabled"]?.GetValue<bool>() ?? true;
            return Json.Texto(estado);
        });
    }

    #endregion

    #region Horarios

    private static JsonObject HorarioDe(JsonObject datos, string storeId)
    {
        JsonObject horarios = Almacen.Objeto(datos, "horarios");
        if (horarios[storeId] is not JsonObject horario)
        {
            horario = new JsonObject { ["regular"] = new JsonArray(), ["holiday"] = new JsonObject(), ["special"] = new JsonArray() };
            horarios[storeId] = horario;
        }
        return horario;
    }

    private static bool Hora(string texto, out TimeSpan hora) =>
        TimeSpan.TryParseExact(texto, new[] { @"hh\:mm\:ss", @"hh\:mm" }, CultureInfo.InvariantCulture, out hora);

    /// <summary>A new slot from a start and an end time, or the reason it is refused.</summary>
    private static JsonObject Franja(JsonObject datos, string inicio, string fin, out string error)
    {
        error = null;
        if (!Hora(inicio, out TimeSpan desde) || !Hora(fin, out TimeSpan hasta))
            error = "Las horas deben tener el formato HH:mm:ss";
        else if (desde >= hasta)
            error = "La hora de inicio debe ser anterior a la hora de fin";
        if (error != null)
            return null;
        return new JsonObject { ["id"] = Almacen.Siguiente(datos, "franjas").ToString(), ["hour_start"] = inicio, ["hour_end"] = fin };
    }

    /// <summary>The slots of a JSON array body ([{hour_start, hour_end}, ...]).</summary>
    private static List<JsonObject> Franjas(JsonObject datos, JsonNode cuerpo, out string error)
    {
        error = null;
        var franjas = new List<JsonObject>();
        if (cuerpo is not JsonArray lista || lista.Count == 0)
        {
            error = "Debe enviar al menos una franja horaria";
            return franjas;
        }
        foreach (JsonNode nodo in lista)
        {
            JsonObject franja = Franja(datos, Almacen.Texto(nodo, "hour_start"), Almacen.Texto(nodo, "hour_end"), out error);
            if (franja == null)
                return franjas;
            franjas.Add(franja);
        }
        return franjas;
    }

    private IResult CrearFranja(string storeId, JsonNode cuerpo) => almacen.Usar(d =>
    {
        string dia = Almacen.Texto(cuerpo, "day").ToLowerInvariant();
        if (!Dias.Contains(dia))
            return Json.Error(400, "Día inválido");
        JsonObject franja = Franja(d, Almacen.Texto(cuerpo, "hour_start"), Almacen.Texto(cuerpo, "hour_end"), out string error);
        if (franja == null)
            return Json.Error(400, error);
        franja["day"] = dia;
        HorarioDe(d, storeId)["regular"].AsArray().Add(franja);
        return Json.Texto(franja);
    });

    /// <summary>Every slot of the store: weekly, on holidays and on special days.</summary>
    private static IEnumerable<(JsonArray Lista, JsonNode Franja)> TodasLasFranjas(JsonObject horario)
    {
        var listas = new List<JsonArray> { horario["regular"].AsArray() };
        listas.AddRange(horario["holiday"].AsObject().Select(f => f.Value.AsArray()));
        listas.AddRange(horario["special"].AsArray().Select(dia => dia["storeSchedules"].AsArray()));
        return listas.SelectMany(lista => lista.Select(franja => (lista, franja))).ToList();
    }

    private IResult ActualizarFranja(string storeId, string slotId, JsonNode cuerpo) => almacen.Usar(d =>
    {
        var (_, franja) = TodasLasFranjas(HorarioDe(d, storeId)).FirstOrDefault(x => Almacen.Texto(x.Franja, "id") == slotId);
        if (franja == null)
            return Json.Error(404, $"No existe la franja {slotId}");
        string inicio = Almacen.Texto(cuerpo, "openingTime"), fin = Almacen.Texto(cuerpo, "closingTime");
        if (!Hora(inicio, out TimeSpan desde) || !Hora(fin, out TimeSpan hasta) || desde >= hasta)
            return Json.Error(400, "Horas inválidas: la apertura debe ser anterior al cierre (HH:mm:ss)");
        franja["hour_start"] = inicio;
        franja["hour_end"] = fin;
        return Json.Texto(franja);
    });

    private IResult EliminarFranja(string storeId, string slotId) => almacen.Usar(d =>
    {
        var (lista, franja) = TodasLasFranjas(HorarioDe(d, storeId)).FirstOrDefault(x => Almacen.Texto(x.Franja, "id") == slotId);
        if (franja == null)
            return Json.Error(404, $"No existe la franja {slotId}");
        lista.Remove(franja);
        return Results.Json(new { deleted = slotId });
    });

    private static JsonObject DiaFestivo(int indice, JsonArray franjas)
    {
        var festivo = Festivos[indice];
        return new JsonObject
        {
            ["id"] = (indice + 1).ToString(),
            ["name"] = festivo.Nombre,
            ["month"] = festivo.Mes,
            ["day"] = festivo.Dia,
            ["cityId"] = null,
            ["storeSchedules"] = franjas?.DeepClone() ?? new JsonArray(),
        };
    }

    private IResult DiasFestivos(string storeId) => almacen.Usar(d =>
    {
        JsonObject franjas = HorarioDe(d, storeId)["holiday"].AsObject();
        var dias = new JsonArray();
        for (int i = 0; i < Festivos.Length; i++)
            dias.Add(DiaFestivo(i, franjas[(i + 1).ToString()] as JsonArray));
        return Json.Texto(new JsonObject { ["storeSpecialScheduleDays"] = dias });
    });

    private IResult FranjasFestivo(string storeId, string dayId, JsonNode cuerpo) => almacen.Usar(d =>
    {
        if (!int.TryParse(dayId, out int numero) || numero < 1 || numero > Festivos.Length)
            return Json.Error(404, $"No existe el día festivo {dayId}");
        List<JsonObject> nuevas = Franjas(d, cuerpo, out string error);
        if (error != null)
            return Json.Error(400, error);
        JsonObject festivos = HorarioDe(d, storeId)["holiday"].AsObject();
        if (festivos[dayId] is not JsonArray franjas)
        {
            franjas = new JsonArray();
            festivos[dayId] = franjas;
        }
        foreach (JsonObject franja in nuevas)
            franjas.Add(franja);
        return Json.Texto(DiaFestivo(numero - 1, franjas));
    });

    private IResult CrearDiaEspecial(string storeId, JsonNode cuerpo) => almacen.Usar(d =>
    {
        int.TryParse(Almacen.Texto(cuerpo, "day"), out int dia);
        int.TryParse(Almacen.Texto(cuerpo, "month"), out int mes);
        string nombre = Almacen.Texto(cuerpo, "name").Trim();
        if (mes < 1 || mes > 12 || dia < 1 || dia > DateTime.DaysInMonth(2024, mes))
            return Json.Error(400, "Fecha inválida");
        if (nombre.Length == 0)
            return Json.Error(400, "El día especial debe tener nombre");
        List<JsonObject> franjas = Franjas(d, cuerpo?["franjas"], out string error);
        if (error != null)
            return Json.Error(400, error);
        var especial = new JsonObject
        {
            ["id"] = Almacen.Siguiente(d, "especiales").ToString(),
            ["name"] = nombre,
            ["month"] = mes,
            ["day"] = dia,
            ["cityId"] = null,
            ["storeSchedules"] = new JsonArray(franjas.ToArray<JsonNode>()),
        };
        HorarioDe(d, storeId)["special"].AsArray().Add(especial);
        return Json.Texto(especial);
    });

    private IResult FranjasDiaEspecial(string storeId, string dayId, JsonNode cuerpo) => almacen.Usar(d =>
    {
        JsonNode especial = HorarioDe(d, storeId)["special"].AsArray().FirstOrDefault(x => Almacen.Texto(x, "id") == dayId);
        if (especial == null)
            return Json.Error(404, $"No existe el día especial {dayId}");
        List<JsonObject> nuevas = Franjas(d, cuerpo, out string error);
        if (error != null)
            return Json.Error(400, error);
        foreach (JsonObject franja in nuevas)
            especial["storeSchedules"].AsArray().Add(franja);
        return Json.Texto(especial);
    });

    private IResult EliminarDiaEspecial(string storeId, string dayId) => almacen.Usar(d =>
    {
        JsonArray especiales = HorarioDe(d, storeId)["special"].AsArray();
        JsonNode especial = especiales.FirstOrDefault(x => Almacen.Texto(x, "id") == dayId);
        if (especial == null)
            return Json.Error(404, $"No existe el día especial {dayId}");
        especiales.Remove(especial);
        return Results.Json(new { deleted = dayId });
    });

    #endregion
}
