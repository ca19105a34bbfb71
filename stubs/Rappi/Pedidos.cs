// Stand-in for the orders of the Rappi API: the orders a store has to answer, the orders it took,
// taking (with a cooking time), rejecting (with a reason), marking ready for pick-up and the events
// each order went through. Orders come in through the simulator door, as the platform sends them
// to a store: POST /simulador/pedidos/{storeId} with the order ({"order_detail": {...}}).
using System.Text.Json.Nodes;

namespace Rappi;

sealed class Pedidos
{
    private const string Api = "/api/v2/restaurants-integrations-public-api";
    private readonly Almacen almacen;

    public Pedidos(Almacen almacen) => this.almacen = almacen;

    public void Registrar(WebApplication app)
    {
        app.MapPost("/simulador/pedidos/{storeId}", async (string storeId, HttpRequest r) => Recibir(storeId, await Json.Leer(r)));
        app.MapGet("/simulador/pedidos/{orderId}", (string orderId) => Estado(orderId));

        app.MapGet(Api + "/orders", (string storeId) => Listar(storeId, "NEW"));
        app.MapGet(Api + "/orders/status/sent", (string storeId) => Listar(storeId, "TAKEN", "READY_FOR_PICKUP"));
        app.MapPut(Api + "/orders/{orderId}/take/{cookingTime}", (string orderId, int cookingTime) =>
            Cambiar(orderId, "NEW", "TAKEN", "taken_visible_order", new JsonObject { ["cooking_time"] = cookingTime }));
        app.MapPut(Api + "/orders/{orderId}/reject", async (string orderId, HttpRequest r) =>
            Cambiar(orderId, "NEW", "REJECTED", "cancel_by_application_user", new JsonObject { ["reason"] = Almacen.Texto(await Json.Leer(r), "reason") }));
        app.MapPost(Api + "/orders/{orderId}/ready-for-pickup", (string orderId) =>
            Cambiar(orderId, "TAKEN", "READY_FOR_PICKUP", "ready_for_pick_up", new JsonObject()));
        app.MapGet(Api + "/orders/{orderId}/events", (string orderId) => Eventos(orderId));
    }

    private IResult Recibir(string storeId, JsonNode pedido)
    {
        string orderId = Almacen.Texto(pedido?["order_detail"], "order_id");
        if (orderId.Length == 0)
            return Json.Error(400, "El pedido debe traer order_detail.order_id");
        if (pedido["order_detail"]["items"] is not JsonArray items || items.Count == 0)
            return Json.Error(400, "El pedido debe traer al menos un item");
        return almacen.Usar(d =>
        {
            JsonArray pedidos = Almacen.Lista(d, "pedidos");
            if (pedidos.Any(p => Almacen.Texto(p, "order_id") == orderId))
                return Json.Error(409, $"Ya existe el pedido {orderId}");
            pedidos.Add(new JsonObject
            {
                ["order_id"] = orderId,
                ["store_id"] = storeId,
                ["state"] = "NEW",
                ["received_at"] = Almacen.Ahora(),
                ["order"] = pedido.DeepClone(),
                ["events"] = new JsonArray(),
            });
            return Results.Json(new { order_id = orderId, state = "NEW" }, statusCode: 201);
        });
    }

    /// <summary>The order as the platform serves it, with its current state.</summary>
    private static JsonNode Servido(JsonNode registro)
    {
        JsonNode pedido = registro["order"].DeepClone();
        pedido["state"] = Almacen.Texto(registro, "state");
        return pedido;
    }

    private IResult Listar(string storeId, params string[] estados) => almacen.Usar(d =>
    {
        var lista = new JsonArray();
        foreach (JsonNode registro in Almacen.Lista(d, "pedidos"))
            if ((string.IsNullOrEmpty(storeId) || Almacen.Texto(registro, "store_id") == storeId)
                && estados.Contains(Almacen.Texto(registro, "state")))
                lista.Add(Servido(registro));
        return Json.Texto(lista);
    });

    /// <summary>Moves an order from one state to the next and records the event, or refuses.</summary>
    private IResult Cambiar(string orderId, string desde, string hacia, string evento, JsonObject informacion) => almacen.Usar(d =>
    {
        JsonNode registro = Almacen.Lista(d, "pedidos").FirstOrDefault(p => Almacen.Texto(p, "order_id") == orderId);
        if (registro == null)
            return Json.Error(404, $"E_STORE_ORDER_DOES_NOT_EXIST: {orderId}");
        string estado = Almacen.Texto(registro, "state");
        if (estado != desde)
            return Json.Error(409, $"La orden {orderId} está en estado {estado}");
        registro["state"] = hacia;
        foreach (var campo in informacion)
            registro[campo.Key] = campo.Value?.DeepClone();
        registro["events"].AsArray().Add(new JsonObject
        {
            ["event"] = evento,
            ["event_time"] = Almacen.Ahora(),
            ["additional_information"] = informacion.DeepClone(),
        });
        return Results.Json(new { order_id = orderId, state = hacia });
    });

    private IResult Eventos(string orderId) => almacen.Usar(d =>
    {
        JsonNode registro = Almacen.Lista(d, "pedidos").FirstOrDefault(p => Almacen.Texto(p, "order_id") == orderId);
        return registro == null ? Json.Error(404, $"E_STORE_ORDER_DOES_NOT_EXIST: {orderId}") : Json.Texto(registro["events"]);
    });

    private IResult Estado(string orderId) => almacen.Usar(d =>
    {
        JsonNode registro = Almacen.Lista(d, "pedidos").FirstOrDefault(p => Almacen.Texto(p, "order_id") == orderId);
        return registro == null ? Json.Error(404, $"No existe el pedido {orderId}") : Json.Texto(registro);
    });
}
