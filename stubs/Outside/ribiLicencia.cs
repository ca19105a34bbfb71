// Stand-in for ribiLicencia (ribilic), the product licence check. No licence can be had here, so
// valida refuses every licence; muestra derives the request code that the program sends to ask for
// one from the company's NIT.
using System;
using System.Security.Cryptography;
using System.Text;

namespace ribiLicencia
{
    public static class ribilic
    {
        /// <summary>Checks the licence of the company with this NIT. Every licence is refused.</summary>
        public static bool valida(string nit)
        {
            return false;
        }

        /// <summary>
        /// The request code for the company with this NIT: its digits hashed with SHA-256, shown as
        /// four groups of four hexadecimal characters.
        /// </summary>
        public static string muestra(string nit)
        {
            StringBuilder digitos = new StringBuilder();
            foreach (char c in nit ?? "")
                if (char.IsDigit(c)) digitos.Append(c);
            if (digitos.Length == 0) throw new ArgumentException("El NIT no tiene dígitos.", "nit");

            byte[] hash;
            using (SHA256 sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(digitos.ToString()));

            string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            return string.Join("-", hex.Substring(0, 4), hex.Substring(4, 4), hex.Substring(8, 4), hex.Substring(12, 4));
        }
    }
}
