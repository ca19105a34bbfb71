using System;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Data.SqlClient;
using SELRAZO.Configuracion;
using System.Web;

namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        public void GuardarPedidoEnBaseDatos(dynamic orderData)
        {
            try
            {
                // Obtener el ID del pedido
                string orderId;
                try 
                {
                    orderId = orderData.order_detail?.order_id?.ToString();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Error al obtener el ID del pedido: {ex.Message}");
                    return;
                }
                
                if (string.IsNullOrEmpty(orderId))
                {
                    Console.WriteLine("Error: No se pudo obtener el ID del pedido");
                    return;
                }
                
                // Convertir el objeto JSON a string
                string jsonCompleto = JsonConvert.SerializeObject(orderData);
                
                // Conexión a la base de datos
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                {
                    conn.Open();
                    
                    // Verificar que la tabla exista antes de insertar
                    SqlCommand checkTableCmd = new SqlCommand(
                        "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'RappiPedidos'", conn);
                    int tableExists = Convert.ToInt32(checkTableCmd.ExecuteScalar());
                    
                    if (tableExists == 0)
                    {
                        // Crear la tabla si no existe
                        SqlCommand createTableCmd = new SqlCommand(
                            @"CREATE TABLE RappiPedidos (
                Id INT IDENTITY(1,1) PRIMARY KEY,
                OrderId VARCHAR(50) NOT NULL,
                FechaRecepcion DATETIME NOT NULL DEFAULT GETDATE(),
                JsonCompleto NVARCHAR(MAX) NOT NULL,
                Estado VARCHAR(20) DEFAULT 'Pendiente',
                FechaRespuesta DATETIME NULL,
                MesaAsignada VARCHAR(50) NULL
            )", conn);
                        createTableCmd.ExecuteNonQuery();
                        
                        // Crear también la tabla de items
                        SqlCommand createItemsTableCmd = new SqlCommand(
                            @"CREATE TABLE RappiPedidosItems (
                Id INT IDENTITY(1,1) PRIMARY KEY,
                OrderId VARCHAR(50) NOT NULL,
                Sku VARCHAR(50) NOT NULL,
                Nombre VARCHAR(255) NOT NULL,
                Cantidad DECIMAL(18,2) NOT NULL,
                PrecioUnitario DECIMAL(18,2) NOT NULL,
                JsonItem NVARCHAR(MAX) NOT NULL,
                TipoItem VARCHAR(20) NOT NULL DEFAULT 'product',
                ItemPadreId INT NULL,
                ToppingId VARCHAR(50) NULL,
                ToppingCategoryId VARCHAR(50) NULL,
                Comentarios VARCHAR(500) NULL
            )", conn);
                        createItemsTableCmd.ExecuteNonQuery();
                    }
                    
                    // Verificar si el pedido ya existe
                    SqlCommand checkCmd = new SqlCommand("SELECT COUNT(*) FROM RappiPedidos WHERE OrderId = @orderId", conn);
                    checkCmd.Parameters.AddWithValue("@orderId", orderId);
                    int exists = Convert.ToInt32(checkCmd.ExecuteScalar());
                    
                    if (exists == 0)
                    {
                        // Insertar el pedido en la tabla
                        SqlCommand cmd = new SqlCommand(
                            @"INSERT INTO RappiPedidos (OrderId, FechaRecepcion, JsonCompleto, Estado)
            VALUES (@orderId, @fechaRecepcion, @jsonCompleto, 'Pendiente')", conn);
                            
                        cmd.Parameters.AddWithValue("@orderId", orderId);
                        cmd.Parameters.AddWithValue("@fechaRecepcion", DateTime.Now);
                        cmd.Parameters.AddWithValue("@jsonCompleto", jsonCompleto);
                        
                        cmd.ExecuteNonQuery();
                        
                        // Procesar cada item del pedido (productos, subproductos, toppings)
                        try
                        {
                            dynamic orderDetail = orderData.order_detail;
                            dynamic items = orderDetail?.items;
                            
                            if (items != null)
                            {
                                foreach (var item in items)
                                {
                                    // Procesar cada item (producto principal)
                                    int itemId = ProcesarItemPedido(conn, orderId, item, null);
                                    
                                    // Procesar subitems si existen
                                    dynamic subitems = item.subitems;
                                    if (subitems != null)
                                    {
                                        foreach (dynamic subitem in subitems)
                                        {
                                            ProcesarItemPedido(conn, orderId, subitem, itemId);
                                            
                                            // Procesar subitems anidados si existen
                                            dynamic nestedSubitems = subitem.subitems;
                                            if (nestedSubitems != null)
                                            {
                                                foreach (dynamic nestedSubitem in nestedSubitems)
                                                {
                                                    ProcesarItemPedido(conn, orderId, nestedSubitem, itemId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"Error al insertar items del pedido: {ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al guardar pedido en base de datos: {ex.Message}");
            }
        }
    }
}
