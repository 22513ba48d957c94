using System;
using System.Collections.Generic;

namespace brinoria.functions
{
    public static class DateTimeExtensions
    {
        public static IEnumerable<DateTime> EachDay(DateTime tdFrom, DateTime tdThru)
        {
            // Both ends are included and the times are ignored. If tdFrom is after tdThru, nothing
            // is yielded.
            for (var day = tdFrom.Date; day.Date <= tdThru.Date; day = day.AddDays(1))
                yield return day;
        }

        /// <summary>
        /// Calcula el primer dia de la setmana indicat
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="startOfWeek"></param>
        /// <returns></returns>
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            // Example: for a Wednesday with startOfWeek Monday, diff is 2, so the result is that
            // Monday at midnight.
            int diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }

            return dt.AddDays(-1 * diff).Date;
        }

        /// <summary>
        /// Comprueba si la fecha ocurre en la misma semana que una fecha de referencia.
        /// Utiliza la CultureInfo del sistema para definir que día es el inicio de la semana entre el domingo y el lunes.
        /// </summary>
        /// <param name="checkDate">Fecha a validar si se encuentra en la misma semana que la fecha de referencia.</param>
        /// <param name="referenceDate">Fecha de referencia.</param>
        /// <returns>True si ocurre dentro de la misma semana.</returns>
        public static bool DateInsideOneWeek(DateTime checkDate, DateTime referenceDate)
        {
            // Determinem quin es el primer dia de la setmana segons la cultura del sistema
            DayOfWeek eFirstDayOfWeek = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            // Restem dies a la data de referencia fins que el primer dia de la setmana coincideixi.
            DateTime dDiffDays = referenceDate.Date;
            // Steps back at most 6 days to the culture's first day of the week.
            while (dDiffDays.DayOfWeek != eFirstDayOfWeek)
            {
                dDiffDays = dDiffDays.AddDays(-1);
            }

            // L'últim dia de la setmana és sis dies després del primer.
            DateTime dDiffDays2 = dDiffDays.AddDays(6);

            // The bounds are at midnight and checkDate is compared by its date only, so any time
            // on the last day still falls inside.
            return (checkDate.Date >= dDiffDays && checkDate.Date <= dDiffDays2);
        }

        public static bool IsOcurrenceDayOf(this DateTime CurDate, int Occurrence, DayOfWeek Day)
        {
            DateTime firstOfMonth = new DateTime(CurDate.Year, CurDate.Month, 1);
            // The occurrence's weekday may fall before the 1st. In that case the week count is
            // shifted by one to stay within the month.
            DateTime NewDate = (firstOfMonth.DayOfWeek == Day) ? firstOfMonth : firstOfMonth.AddDays(Day - firstOfMonth.DayOfWeek);

            if (NewDate < firstOfMonth)
                Occurrence += 1;

            if (NewDate.AddDays(7 * (Occurrence - 1)).Equals(CurDate.Date))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si la fecha es la última del mes que cae en el día de la semana indicado.
        /// </summary>
        /// <param name="toDateTime">Fecha a comprobar</param>
        /// <param name="toDayOfWeek">Dia de la semana</param>
        /// <returns>True si cumple</returns>
        public static bool IsLastDayOf(this DateTime toDateTime, DayOfWeek toDayOfWeek)
        {
            if (toDateTime.DayOfWeek != toDayOfWeek)
                return false;

            // It is the last such weekday exactly when the same weekday a week later falls in
            // another month.
            return toDateTime.AddDays(7).Month != toDateTime.Month;
        }
    }
}
