// Written from its callers: no file of the first commit held this control.
using System;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Months of a split fiscal year (wl_parti): the codes are the fiscal positions 01 to 12 and
    /// each shows the calendar month it stands for, starting at the month the period begins in
    /// (wd_periodoini). The reports add the shift back to get the calendar month.
    /// </summary>
    public class txtMesesPartido : txtMeses
    {
        public txtMesesPartido()
        {
        }

        protected override void _Preparar_Datatable()
        {
            base._Preparar_Datatable();

            int lnDesplazamiento = 0;
            object loInicio = EW_GLOBAL._GetVariable("wd_periodoini", null);
            if (loInicio is DateTime)
                lnDesplazamiento = ((DateTime)loInicio).Month - 1;

            _dtMeses.Rows.Clear();
            for (int i = 0; i < MESES.Length; i++)
                _dtMeses.Rows.Add((i + 1).ToString("00"), MESES[(i + lnDesplazamiento) % MESES.Length][1]);
        }
    }
}
