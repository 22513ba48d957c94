using brinoria.ewbase;
using brinoria.interficies;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.listados.Clases
{
    public class Procesos : Listados, IProcesos
    {
        [ExcludeFromCodeCoverage]
        public virtual bool InformesConfigurables { get; set; }

        public Procesos()
        {
        }

        public Procesos(object[] toObjects)
        {
        }
        #region Notificación
        /// <summary>
        /// Notifica al usuario con los datos de proceso que recibe
        /// </summary>
        /// <param name="teIcono">Icono que se mostrará en la notificación</param>
        /// <param name="tcDescripcion">Mensaje que se mostrará en la notificación</param>
        /// <param name="tdResultados">Datatable con los datos resultado del proceso</param>
        /// <param name="tcCategoria">Categoria a la  que va a ir vinculada la notificación</param>
        /// <param name="tlVisibleRestoUsuarios">TRUE, las notificaciones son visibles para todos los usuarios.
        /// FALSE, las notificaciones son visibles para el usuario actual</param>
        public void NotificarResultadoProceso(functions.NotificaIconos teIcono, string tcDescripcion, DataTable tdResultados = null, string tcCategoria = "Resultado proceso", bool tlVisibleRestoUsuarios = false)
        {
            // The notification is built fully before _Add, so it is registered in its final state.
            functions.Notificacion loNewNotifica = new functions.Notificacion();
            loNewNotifica._Categoria = tcCategoria;
            loNewNotifica._Nombre = _Nombre;
            loNewNotifica._Descrip = tcDescripcion;
            loNewNotifica._Icono = teIcono.ToString();

            ConfigurarAccionRelacionadaAlDatatable(tdResultados, ref loNewNotifica);

            loNewNotifica._Permanente = false;
            loNewNotifica._Visto = false;
            // An empty user code makes the notification visible to every user. Otherwise only the
            // current user sees it.
            if (tlVisibleRestoUsuarios)
            {
                loNewNotifica._Usuario = "";
            }
            else
            {
                loNewNotifica._Usuario = usuario.Usuario._This._Codigo;
            }

            functions.Notifica._This._Add(loNewNotifica);
        }

        //Si se encarga de comprobar el datatable recibido para asignar el datadource o false y no mostrarlo.
        private void ConfigurarAccionRelacionadaAlDatatable(DataTable tdResultados, ref functions.Notificacion loNotificacion)
        {
            // A results viewer is attached only when there is at least one row. Otherwise all
            // action fields are cleared, so the notification shows no link.
            if (HayDataTableAsociadoValido(tdResultados))
            {
                loNotificacion._Datos = datatableToXMLStringWithSchema(tdResultados);
                loNotificacion._Libreria = "brinoria.functions";
                loNotificacion._Clase = "VisualizadorResultadoProceso";
                loNotificacion._Accion = true;
                loNotificacion._Imagen = "table_grey_16";
                return;
            }

            loNotificacion._Accion = false;
            loNotificacion._Datos = "";
            loNotificacion._Libreria = "";
            loNotificacion._Clase = "";
            loNotificacion._Imagen = "";
        }

        private bool HayDataTableAsociadoValido(DataTable tdResultados)
        {
            return tdResultados != null && tdResultados.Rows.Count > 0;
        }

        private string datatableToXMLStringWithSchema(DataTable tdtDatos)
        {
            // ToTable applies the view's current sort and filter. It also produces a table that
            // belongs to no DataSet, which the Add below requires.
            var dataViewAsDatatable = tdtDatos.DefaultView.ToTable();

            var ds = new DataSet();
            ds.Tables.Add(dataViewAsDatatable);
            var sw = new System.IO.StringWriter();
            // The schema is written with the data so the viewer can rebuild column types from the
            // string.
            ds.WriteXml(sw, XmlWriteMode.WriteSchema);

            return sw.ToString();
        }
        #endregion
    }
}
