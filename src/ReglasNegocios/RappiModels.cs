using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELRAZO.ReglasNegocios
{
    // Modelo para la solicitud de token
    public class TokenRequest
    {
        /// <summary>
        /// The JsonProperty names fix the wire format. Renaming a C# property is safe, but changing
        /// one of these strings changes the JSON sent.
        /// </summary>
        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("client_secret")]
        public string ClientSecret { get; set; }

        [JsonProperty("audience")]
        public string Audience { get; set; }

        [JsonProperty("grant_type")]
        public string GrantType { get; set; }
    }

    // Modelo para la solicitud del menú
    public class MenuRequest
    {
        /// <summary>
        /// Serialized as "storeId". Newtonsoft writes null for unset strings unless the serializer
        /// settings say otherwise.
        /// </summary>
        [JsonProperty("storeId")]
        public string StoreId { get; set; }

        /// <summary>
        /// A null list is serialized as JSON null, not as an empty array.
        /// </summary>
        [JsonProperty("items")]
        public List<MenuItem> Items { get; set; }
    }

    // Modelo para un item del menú
    public class MenuItem
    {
        /// <summary>
        /// Each item carries its own Category object, so items in the same category repeat the
        /// category data.
        /// </summary>
        [JsonProperty("category")]
        public Category Category { get; set; }

        /// <summary>
        /// The lower-case C# name does not matter on the wire, because the attribute fixes the key
        /// as "imageUrl".
        /// </summary>
        [JsonProperty("imageUrl")]
        public string imageUrl { get; set; }

        [JsonProperty("children")]
        public List<MenuChild> Children { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// A decimal is written as a JSON number. Rounding or scale is kept exactly as the value
        /// holds it.
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("sku")]
        public string Sku { get; set; }

        /// <summary>
        /// An int that is never set is serialized as 0, which is indistinguishable from an explicit
        /// first position.
        /// </summary>
        [JsonProperty("sortingPosition")]
        public int SortingPosition { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// A bool that is never set is serialized as false.
        /// </summary>
        [JsonProperty("combo")]
        public bool Combo { get; set; }
    }

    // Modelo para la categoría
    public class Category
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Unset quantities are serialized as 0, so MinQty and MaxQty must both be filled in
        /// whenever a category limits selection.
        /// </summary>
        [JsonProperty("maxQty")]
        public int MaxQty { get; set; }

        [JsonProperty("minQty")]
        public int MinQty { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("sortingPosition")]
        public int SortingPosition { get; set; }
    }

    // Modelo para los hijos del menú
    public class MenuChild
    {
        [JsonProperty("category")]
        public Category Category { get; set; }

        /// <summary>
        /// Typed as object, so nested children round-trip as whatever the serializer builds for
        /// untyped JSON, not as MenuChild.
        /// </summary>
        [JsonProperty("children")]
        public List<object> Children { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("sku")]
        public string Sku { get; set; }

        [JsonProperty("sortingPosition")]
        public int SortingPosition { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Like the other ints, this is sent as 0 when it is not assigned.
        /// </summary>
        [JsonProperty("maxLimit")]
        public int MaxLimit { get; set; }
    }

    // Modelo base para las órdenes
    public class OrdenRappi
    {
        /// <summary>
        /// Plain order shape used for display. Nothing here is tied to a JSON key.
        /// </summary>
        public string OrderId { get; set; }
        public string CustomerName { get; set; }
        public decimal Total { get; set; }
        public DateTime OrderDate { get; set; }
        public string Status { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentMethodDisplay { get; set; }
        public decimal ShippingCost { get; set; }
        public decimal ServiceFee { get; set; }
        public int ItemsCount { get; set; }
        public int CookingTime { get; set; }
        public string PriorityLevel { get; set; }

        // What the orders screen reads besides the display fields: the customer, the platform's
        // state and the order's full JSON with its items.
        public ClienteOrdenRappi Customer { get; set; }
        public long Id { get; set; }
        public string StatusName { get; set; }
        public bool IsCancelled { get; set; }
        public string PaymentMethodId { get; set; }
        public DateTime OrderTime { get; set; }
        public string Source { get; set; }
        public int IdTipoEnvio { get; set; }
        public string OrderDetails { get; set; }
        public List<JToken> Items { get; set; }

        public string GetRappiOrderId()
        {
            return OrderId;
        }

        /// <summary>
        /// The order id with its delivery type in front, as the orders screen shows it (2_27756).
        /// </summary>
        public string GetRappiFormatedOrderId()
        {
            return $"{IdTipoEnvio}_{OrderId}";
        }

        /// <summary>
        /// Fills Items and ItemsCount from the items of the order's JSON.
        /// </summary>
        public void SyncCounts()
        {
            JToken detalle = JObject.Parse(OrderDetails)["order_detail"];
            Items = (detalle?["items"] as JArray)?.ToList() ?? new List<JToken>();
            ItemsCount = Items.Count;
        }
    }

    // Cliente de una orden
    public class ClienteOrdenRappi
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Comments { get; set; }

        public string FullName
        {
            get { return $"{FirstName} {LastName}".Trim(); }
        }

        public string NombreCompleto
        {
            get { return FullName; }
        }
    }

    // Modelo extendido para las órdenes con información adicional
    public class OrdenRappiExtendida : OrdenRappi
    {
        // Payment method display, shipping cost, item count and priority are the base members, so
        // a value set through an OrdenRappiExtendida reference is seen when the same object is
        // read as OrdenRappi, and the reverse also holds.
    }

    // Franja horaria con hora de inicio y fin
    public class FranjaHoraria
    {
        public string HoraInicio { get; set; }
        public string HoraFin { get; set; }

        /// <summary>
        /// The times are stored as strings exactly as given. Nothing checks their format or that
        /// the start comes before the end.
        /// </summary>
        public FranjaHoraria(string horaInicio, string horaFin)
        {
            HoraInicio = horaInicio;
            HoraFin = horaFin;
        }
    }
}
