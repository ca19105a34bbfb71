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

        /// <summary>
        /// The end of a report's date range: an end at midnight, as a day picked from the calendar
        /// gives, stands for the whole of that day; any other end time is kept as chosen.
        /// </summary>
        public static DateTime FinDeRango(DateTime fin)
        {
            return fin.TimeOfDay == TimeSpan.Zero ? fin.AddDays(1).AddSeconds(-1) : fin;
        }
    }
}
