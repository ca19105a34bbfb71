// Stand-in for BarcodeLib (Barcode, TYPE, SaveTypes), the barcode image library. The bars are
// encoded and drawn through the served ZXing.Net, in the size and colours the callers ask for.
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.OneD;
using ZXing.Rendering;

namespace BarcodeLib
{
    /// <summary>The symbologies the program draws.</summary>
    public enum TYPE
    {
        CODE128,
        CODE128B
    }

    /// <summary>The image formats a barcode is saved in.</summary>
    public enum SaveTypes
    {
        GIF
    }

    public class Barcode
    {
        private Image imagen;

        /// <summary>
        /// Draws the data as a barcode of the given type, width and height in pixels. The image is
        /// kept for SaveImage.
        /// </summary>
        public Image Encode(TYPE iType, string StringToEncode, Color ForeColor, Color BackColor, int Width, int Height)
        {
            imagen = Dibujar(iType, StringToEncode, false, ForeColor, BackColor, Width, Height);
            return imagen;
        }

        /// <summary>
        /// Draws the data as a barcode; with IncludeLabel the data is printed under the bars.
        /// </summary>
        public static Image DoEncode(TYPE iType, string Data, bool IncludeLabel, Color DrawColor, Color BackColor, int Width, int Height)
        {
            return Dibujar(iType, Data, IncludeLabel, DrawColor, BackColor, Width, Height);
        }

        /// <summary>Saves the image of the last Encode to a file.</summary>
        public void SaveImage(string Filename, SaveTypes FileType)
        {
            if (imagen == null) throw new InvalidOperationException("No hay un código de barras codificado para guardar.");
            // Through a stream, so that MONO_IOMAP maps the path as it does for the program's files.
            using (var archivo = new FileStream(Filename, FileMode.Create)) imagen.Save(archivo, ImageFormat.Gif);
        }

        private static Image Dibujar(TYPE tipo, string datos, bool conTexto, Color colorBarras, Color colorFondo, int ancho, int alto)
        {
            if (string.IsNullOrEmpty(datos)) throw new ArgumentException("No hay datos para codificar.", "datos");

            Code128EncodingOptions opciones = new Code128EncodingOptions
            {
                Width = ancho,
                Height = alto,
                Margin = 0,
                PureBarcode = !conTexto,
                ForceCodesetB = tipo == TYPE.CODE128B
            };
            BarcodeWriter escritor = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = opciones,
                Renderer = new BitmapRenderer { Foreground = colorBarras, Background = colorFondo }
            };
            return escritor.Write(datos);
        }
    }
}
