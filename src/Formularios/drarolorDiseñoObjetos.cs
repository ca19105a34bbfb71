namespace SELRAZO.Formularios
{
    /// <summary>
    /// Picks the image of a decoration object for the table map, from the map's object images.
    /// </summary>
    public class drarolorDiseñoObjetos : drarolorDiseñoImagenMesas
    {
        public drarolorDiseñoObjetos()
        {
            gCarpeta = @"imagenes_mapamesas\objetos";
            Text = "Imagenes objetos";
        }
    }
}
