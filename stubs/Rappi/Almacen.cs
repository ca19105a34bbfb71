// Stand-in for the Rappi platform's databases: the orders, menus, store states, schedules and
// webhooks that the program and the tests send are kept in one JSON file (rappi.json in the data
// folder), and every answer is read from it.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Rappi;

sealed class Almacen
{
    private readonly string ruta;
    private readonly object cerrojo = new object();
    private readonly JsonObject datos;

    public string Carpeta { get; }

    public Almacen(string carpeta)
    {
        Carpeta = Path.GetFullPath(carpeta);
        Directory.CreateDirectory(Carpeta);
        ruta = Path.Combine(Carpeta, "rappi.json");
        datos = File.Exists(ruta) ? JsonNode.Parse(File.ReadAllText(ruta)).AsObject() : new JsonObject();
    }

    /// <summary>Runs an action on the stored data under one lock and writes the file afterwards.</summary>
    public T Usar<T>(Func<JsonObject, T> accion)
    {
        lock (cerrojo)
        {
            T resultado = accion(datos);
            File.WriteAllText(ruta, datos.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
            return resultado;
        }
    }

    /// <summary>The named collection of records, created on first use.</summary>
    public static JsonArray Lista(JsonObject datos, string nombre)
    {
        if (datos[nombre] is not JsonArray lista)
        {
            lista = new JsonArray();
            datos[nombre] = lista;
        }
        return lista;
    }

    /// <summary>The named object (keyed records), created on first use.</summary>
    public static JsonObject Objeto(JsonObject datos, string nombre)
    {
        if (datos[nombre] is not JsonObject objeto)
        {
            objeto = new JsonObject();
            datos[nombre] = objeto;
        }
        return objeto;
    }

    /// <summary>The next number of the named sequence (1, 2, ...).</summary>
    public static int Siguiente(JsonObject datos, string secuencia)
    {
        JsonObject secuencias = Objeto(datos, "secuencias");
        int valor = (secuencias[secuencia]?.GetValue<int>() ?? 0) + 1;
        secuencias[secuencia] = valor;
        return valor;
    }

    public static string Texto(JsonNode registro, string campo) => registro?[campo] is JsonValue valor ? valor.ToString() : "";

    public static string Ahora() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
}
