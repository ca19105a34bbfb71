// Stand-in for Excel's application objects (Application, Workbooks, Workbook, the worksheets and
// their ranges), which need Excel installed. The workbook is read through the served
// ExcelDataReader into memory, and the interface pieces beside this file serve it as Excel would: cell values
// as Value2 (numbers and dates as double), UsedRange from the first to the last filled cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass : Application
    {
        private readonly WorkbooksClass libros = new WorkbooksClass();

        public Workbooks Workbooks
        {
            get { return libros; }
        }
    }

    public class WorkbooksClass : Workbooks
    {
        private readonly List<WorkbookClass> abiertos = new List<WorkbookClass>();

        /// <summary>By position (from 1) or by file name.</summary>
        public Workbook this[object Index]
        {
            get
            {
                if (Index is string)
                    return abiertos.Find(l => string.Equals(l.Nombre, (string)Index, StringComparison.OrdinalIgnoreCase));
                return abiertos[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>Reads the workbook; text files (.csv, .txt) are read as delimited text.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            WorkbookClass libro = new WorkbookClass(this, Filename);
            abiertos.Add(libro);
            return libro;
        }

        internal void Cerrar(WorkbookClass libro)
        {
            abiertos.Remove(libro);
        }

        public IEnumerator GetEnumerator()
        {
            return abiertos.GetEnumerator();
        }
    }

    public class WorkbookClass : Workbook
    {
        private readonly WorkbooksClass libros;
        private readonly SheetsClass hojas = new SheetsClass();

        internal WorkbookClass(WorkbooksClass libros, string archivo)
        {
            this.libros = libros;
            Nombre = Path.GetFileName(archivo);
            using (FileStream flujo = File.Open(archivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                string extension = Path.GetExtension(archivo).ToLowerInvariant();
                using (IExcelDataReader lector = extension == ".csv" || extension == ".txt"
                    ? ExcelReaderFactory.CreateCsvReader(flujo)
                    : ExcelReaderFactory.CreateReader(flujo))
                {
                    do
                    {
                        List<object[]> filas = new List<object[]>();
                        while (lector.Read())
                        {
                            object[] fila = new object[lector.FieldCount];
                            for (int i = 0; i < fila.Length; i++)
                            {
                                object valor = lector.GetValue(i);
                                fila[i] = valor is DateTime ? ((DateTime)valor).ToOADate() : valor;
                            }
                            filas.Add(fila);
                        }
                        hojas.Agregar(new WorksheetClass(lector.Name, filas));
                    } while (lector.NextResult());
                }
            }
        }

        internal string Nombre { get; private set; }

        public Sheets Worksheets
        {
            get { return hojas; }
        }

        /// <summary>Nothing is written back: the workbook is only let go.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            libros.Cerrar(this);
        }
    }

    public class SheetsClass : Sheets
    {
        private readonly List<WorksheetClass> hojas = new List<WorksheetClass>();

        internal void Agregar(WorksheetClass hoja)
        {
            hojas.Add(hoja);
        }

        /// <summary>By position (from 1) or by sheet name.</summary>
        public dynamic this[object Index]
        {
            get
            {
                if (Index is string)
                    return hojas.Find(h => string.Equals(h.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                return hojas[Convert.ToInt32(Index) - 1];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return hojas.GetEnumerator();
        }
    }

    public class WorksheetClass
    {
        private readonly List<object[]> filas;

        internal WorksheetClass(string nombre, List<object[]> filas)
        {
            Name = nombre;
            this.filas = filas;
        }

        public string Name { get; private set; }

        internal object Valor(int fila, int columna)
        {
            if (fila < 1 || fila > filas.Count || columna < 1 || columna > filas[fila - 1].Length) return null;
            object valor = filas[fila - 1][columna - 1];
            return valor is string && ((string)valor).Length == 0 ? null : valor;
        }

        /// <summary>From the first to the last filled row and column; A1 alone when the sheet is empty.</summary>
        public Range UsedRange
        {
            get
            {
                int fila1 = 0, fila2 = 0, columna1 = 0, columna2 = 0;
                for (int f = 1; f <= filas.Count; f++)
                    for (int c = 1; c <= filas[f - 1].Length; c++)
                    {
                        if (Valor(f, c) == null) continue;
                        if (fila1 == 0) fila1 = f;
                        fila2 = f;
                        if (columna1 == 0 || c < columna1) columna1 = c;
                        if (c > columna2) columna2 = c;
                    }
                if (fila1 == 0) return new RangeClass(this, 1, 1, 1, 1, RangeClass.Tipo.Celdas);
                return new RangeClass(this, fila1, columna1, fila2, columna2, RangeClass.Tipo.Celdas);
            }
        }
    }

    /// <summary>
    /// A block of cells of a sheet, rows fila1..fila2 and columns columna1..columna2 (from 1). Taken
    /// as Rows or Columns it counts and walks rows or columns instead of cells.
    /// </summary>
    public class RangeClass : Range
    {
        internal enum Tipo { Celdas, Filas, Columnas }

        private readonly WorksheetClass hoja;
        private readonly int fila1, columna1, fila2, columna2;
        private readonly Tipo tipo;

        internal RangeClass(WorksheetClass hoja, int fila1, int columna1, int fila2, int columna2, Tipo tipo)
        {
            this.hoja = hoja;
            this.fila1 = fila1;
            this.columna1 = columna1;
            this.fila2 = fila2;
            this.columna2 = columna2;
            this.tipo = tipo;
        }

        private int Filas
        {
            get { return fila2 - fila1 + 1; }
        }

        private int Columnas
        {
            get { return columna2 - columna1 + 1; }
        }

        /// <summary>
        /// With a row and a column, the cell at that offset from the top left (it may lie outside
        /// the block). With one index, the row, column or cell in that place.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (ColumnIndex != null && !(ColumnIndex is System.Reflection.Missing))
                {
                    int f = fila1 + Convert.ToInt32(RowIndex) - 1, c = columna1 + Convert.ToInt32(ColumnIndex) - 1;
                    return new RangeClass(hoja, f, c, f, c, Tipo.Celdas);
                }
                int n = Convert.ToInt32(RowIndex) - 1;
                if (tipo == Tipo.Filas) return Fila(n);
                if (tipo == Tipo.Columnas) return Columna(n);
                return new RangeClass(hoja, fila1 + n / Columnas, columna1 + n % Columnas, fila1 + n / Columnas, columna1 + n % Columnas, Tipo.Celdas);
            }
            set
            {
                throw new NotSupportedException("El libro se abre solo para lectura.");
            }
        }

        private RangeClass Fila(int n)
        {
            return new RangeClass(hoja, fila1 + n, columna1, fila1 + n, columna2, Tipo.Celdas);
        }

        private RangeClass Columna(int n)
        {
            return new RangeClass(hoja, fila1, columna1 + n, fila2, columna1 + n, Tipo.Celdas);
        }

        public Range Cells
        {
            get { return new RangeClass(hoja, fila1, columna1, fila2, columna2, Tipo.Celdas); }
        }

        public Range Rows
        {
            get { return new RangeClass(hoja, fila1, columna1, fila2, columna2, Tipo.Filas); }
        }

        public Range Columns
        {
            get { return new RangeClass(hoja, fila1, columna1, fila2, columna2, Tipo.Columnas); }
        }

        public int Count
        {
            get { return tipo == Tipo.Filas ? Filas : tipo == Tipo.Columnas ? Columnas : Filas * Columnas; }
        }

        /// <summary>The value of a single cell (null when empty); for a block, an array from [1, 1].</summary>
        public object Value2
        {
            get
            {
                if (Filas == 1 && Columnas == 1) return hoja.Valor(fila1, columna1);
                object[,] valores = (object[,])Array.CreateInstance(typeof(object), new[] { Filas, Columnas }, new[] { 1, 1 });
                for (int f = 1; f <= Filas; f++)
                    for (int c = 1; c <= Columnas; c++)
                        valores[f, c] = hoja.Valor(fila1 + f - 1, columna1 + c - 1);
                return valores;
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int n = 0; n < Count; n++)
                yield return this[n + 1, Type.Missing];
        }
    }
}
