using System;

namespace SELRAZO.Utilidades
{
    public static class DateUtils
    {
        /// <summary>
        /// The local date and time the screens stamp their records with.
        /// </summary>
        public static DateTime Now()
        {
            return DateTime.Now;
        }
    }
}
