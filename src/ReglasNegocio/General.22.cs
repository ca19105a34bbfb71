namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        /// <summary>
        /// Database column data types; Varchar and VarcharMax are separate members.
        /// </summary>
        public enum TipoDatos
        {
            Bit,
            Date,
            DateTime,
            Time,
            Int,
            Float,
            Numeric,
            Varchar,
            VarcharMax,
            Text,
            VarbinaryMax
        }
    }
}
