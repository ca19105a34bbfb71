/*
 * Declares an empty class with no fields or methods; nothing here runs.
 */
using SELRAZO.AccesoDatos;


namespace SELRAZO.ReglasNegocio    
{
    class ConsumosEstudiante
    {
    }
}
