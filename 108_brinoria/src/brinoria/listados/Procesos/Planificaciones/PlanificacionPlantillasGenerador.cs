/*
 * Walks every calendar day from the task's start date to its end date and asks the task whether
 * each day is due. Due days are appended to the task's own list of generated dates. Each check
 * reads the last date in that list, so the order in which days are yielded affects every later
 * result.
 */
using System;
using brinoria.functions;

namespace brinoria.listados.Procesos.Planificaciones
{
    public class PlanificacionPlantillasGenerador
    {
        /// <summary>
        /// Created eagerly and recreated by the getter if it was set to null.
        /// </summary>
        private PlanificacionPlantillasTarea _oTarea = new PlanificacionPlantillasTarea();
        public PlanificacionPlantillasTarea loTarea
        {
            get
            {
                if (_oTarea == null)
                {
                    _oTarea = new PlanificacionPlantillasTarea();
                }
                return _oTarea;
            }
            set
            {
                _oTarea = value;
            }
        }


        public PlanificacionPlantillasGenerador()
        {

        }

        /// <summary>
        /// Returns true when the task's generated list is non-empty. The list is not cleared here,
        /// so dates left from an earlier run also count and become the reference for the first
        /// check.
        /// </summary>
        public bool _ProcesarPlanificacionesAutomaticas()
        {
            DateTime dFechaInicio = _oTarea._FechaIni.Date;
            DateTime dFechaFin = _oTarea._FechaFin.Date;

            foreach (DateTime day in DateTimeExtensions.EachDay(dFechaInicio, dFechaFin))
            {
                _ProcesarTarea(day);
            }

            if (this.loTarea._PlanificacionesGeneradas.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The task both decides and stores, so the next day's check sees this day's result.
        /// </summary>
        private void _ProcesarTarea(DateTime toDateTime)
        {
            if (loTarea._CheckProcesarTarea(toDateTime))
            {
                loTarea._PlanificacionesGeneradas.Add(toDateTime);
            }
        }
    }
}
