/*
 * Plain settable data holder with no logic or validation; each property keeps its type's default
 * (null, zero, false, Bit) until assigned.
 */
using System;

namespace SELRAZO
{
    public class clsTabla
    {
        #region Enum
        /// <summary>
        /// Members take the values 0 to 10 in declaration order, so reordering them changes their
        /// numeric values.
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
        #endregion

        public string nombrecampo { get; set; }
        public TipoDatos ptipodato { get; set; }
        public int plongitud { get; set; }
        public int pprecision { get; set; }
        public bool ppermitenull { get; set; }
        public string pvalorpredeterminado { get; set; }
        public bool pprimarykey { get; set; }

    }
}
