/*
 * Builds an invoice identifier by joining invoice, tax, party and key fields in a fixed order and
 * hashing the UTF-8 bytes of that string with SHA-384, returned as lowercase hexadecimal.
 */
using System.Linq;
using System.Text;

namespace SELRAZO.ReglasNegocio
{
    class clsFE
    {
        /// <summary>
        /// The values are joined with no separators, so their order and their exact text formatting
        /// decide the hash, and any change in a field's format changes the result.
        /// </summary>
        public static string GenerarCUFE(string NumFac, string FecFac, string HoraFac, string ValFac, string CodImp1, string ValImp1, string CodImp2, string ValImp2, string CodImp3, string ValImp3, string ValImp, string NitOFE, string TipAdq, string NumAdq, string ClTec, string tipoambiente)
        {
            string strFinal = NumFac;
            strFinal += FecFac;
            strFinal += HoraFac;
            strFinal += ValFac;
            strFinal += CodImp1;
            strFinal += ValImp1;
            strFinal += CodImp2;
            strFinal += ValImp2;
            strFinal += CodImp3;
            strFinal += ValImp3;
            strFinal += ValImp;
            strFinal += NitOFE;
            strFinal += NumAdq;
            strFinal += ClTec;
            strFinal += tipoambiente;

            return SHA2HashStringForUTF8String(strFinal);
        }

        public static string SHA2HashStringForUTF8String(string ss)
        {

            byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(ss);

            // SHA-384 produces 48 bytes, so the returned string is always 96 characters long.
            var sha2 = System.Security.Cryptography.SHA384.Create();

            byte[] hashBytes = sha2.ComputeHash(utf8Bytes);

            return HexStringFromBytes(hashBytes);
        }

        public static string HexStringFromBytes(byte[] bytes)
        {
            var sb = new System.Text.StringBuilder();
            // Each byte becomes two lowercase hex digits with any leading zero kept, so 10 becomes
            // 0a and 255 becomes ff.
            foreach (byte b in bytes)
            {
                var hex = b.ToString("x2");
                sb.Append(hex);
            }
            return sb.ToString();
        }
    }
}
