// Stand-in for ExcelDataReader.DataSet (AsDataSet, ExcelDataSetConfiguration,
// ExcelDataTableConfiguration), the extension that loads a whole workbook into a DataSet. It fills
// the DataSet from the served ExcelDataReader: one table per sheet, one row per sheet row.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        /// <summary>Gives the settings of each sheet's table; null takes the defaults.</summary>
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        /// <summary>With true the first row of the sheet names the columns instead of being data.</summary>
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// Reads every sheet from its start into a table named after the sheet. Columns without a
        /// header are named Column1, Column2, ...; a repeated header gets its position added.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader self, ExcelDataSetConfiguration configuration = null)
        {
            DataSet resultado = new DataSet();
            self.Reset();
            do
            {
                ExcelDataTableConfiguration configuracionTabla = null;
                if (configuration != null && configuration.ConfigureDataTable != null)
                    configuracionTabla = configuration.ConfigureDataTable(self);
                bool conEncabezado = configuracionTabla != null && configuracionTabla.UseHeaderRow;

                DataTable tabla = new DataTable(self.Name);
                bool primeraFila = true;
                while (self.Read())
                {
                    while (tabla.Columns.Count < self.FieldCount)
                    {
                        int posicion = tabla.Columns.Count;
                        string nombre = null;
                        if (primeraFila && conEncabezado)
                            nombre = Convert.ToString(self.GetValue(posicion));
                        if (string.IsNullOrEmpty(nombre)) nombre = "Column" + (posicion + 1);
                        if (tabla.Columns.Contains(nombre)) nombre = nombre + "_" + (posicion + 1);
                        tabla.Columns.Add(nombre, typeof(object));
                    }
                    if (primeraFila && conEncabezado)
                    {
                        primeraFila = false;
                        continue;
                    }
                    primeraFila = false;

                    object[] valores = new object[tabla.Columns.Count];
                    for (int i = 0; i < valores.Length; i++)
                        valores[i] = i < self.FieldCount && self.GetValue(i) != null ? self.GetValue(i) : DBNull.Value;
                    tabla.Rows.Add(valores);
                }
                resultado.Tables.Add(tabla);
            } while (self.NextResult());
            return resultado;
        }
    }
}
