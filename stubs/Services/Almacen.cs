// Stand-in for the databases of the central servers: what the program sends to the stand-in
// services is kept in one JSON file (almacen.json in the data folder), and the queries are
// answered from it.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Services;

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
        ruta = Path.Combine(Carpeta, "almacen.json");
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

    public static string Texto(JsonNode registro, string campo) => registro?[campo] is JsonValue valor ? valor.ToString() : "";
}
