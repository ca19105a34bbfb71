namespace SELRAZO.Formularios
{
    /// <summary>
    /// Picks the floor image of a room of the table map, from the map's floor images.
    /// </summary>
    public class drarolorDiseñoPisosMesas : drarolorDiseñoImagenMesas
    {
        public drarolorDiseñoPisosMesas()
        {
            gCarpeta = @"imagenes_mapamesas\pisos";
            Text = "Imagenes pisos";
        }
    }
}
