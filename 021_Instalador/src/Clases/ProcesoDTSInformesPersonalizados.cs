/*
 * Warns that additional reports will be deactivated in the target product. A report counts as
 * additional when its row in the common BARRAS table has standard = 2. Any such row produces one
 * warning result, and the method then returns false.
 */
using System;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSInformesPersonalizados : ProcesoDTSValidacionBase
    {
        public override string _Proceso => "Validación de informes adicionales(personalizados)";

        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Modificaciones;

        public override bool _Validate()
        {
            string lcSql = string.Empty;
            DataTable ldatosInformes = new DataTable();
            bool lbValidado = true;

            lcSql = "SELECT texto, standard " + Environment.NewLine +
            " FROM " + DB.SQLDatabase("COMUNES", "BARRAS") + Environment.NewLine +
            " WHERE standard = 2";
            // A failed query or a null table leaves lbValidado true, so the check passes silently.
            if (DB.SQLExec(lcSql, ref ldatosInformes) && ldatosInformes != null)
            {
                lbValidado = ldatosInformes.Rows.Count == 0;
                if (!lbValidado)
                {
                    _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "Se han detectado informes personalizados. Estos informes quedarán desactivados en " + Params._NombreProducto + "."));
                }
            }
            Functions._DisposeDatatable(ldatosInformes);
            return lbValidado;
        }
        public ProcesoDTSInformesPersonalizados(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        {
        }
    }
}
