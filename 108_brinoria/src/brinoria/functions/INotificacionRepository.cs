namespace brinoria.functions
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Representación gráfica de clase INotificacionRepository
    /// </summary>
    public interface INotificacionRepository
    {
        #region Métodos

        /// <summary>
        /// Añade una notificación a la BBDD, sólo si no está duplicada.
        /// </summary>
        /// <param name="nuevaNotificacion">Notificación a añadir</param>
        /// <returns>Verdadero si se añade correctamente y falso en caso contrario.</returns>
        bool Add(Notificacion nuevaNotificacion);

        /// <summary>
        /// Obtiene todas las notificaciones de la BD.
        /// </summary>
        /// <returns>Colección de notificaciones</returns>
        IEnumerable<Notificacion> GetAll();

        /// <summary>
        /// Obtiene todas las notificaciones de una categoría de la BD.
        /// </summary>
        /// <param name="categoria">Categoría</param>
        /// <returns>Colección de notificaciones</returns>
        IEnumerable<Notificacion> GetByCategoria(string categoria);

        /// <summary>
        /// Obtiene una notificación por su identificador.
        /// </summary>
        /// <param name="idNotificacion">Identificador de la notificación</param>
        /// <returns>Notificación buscada</returns>
        Notificacion GetById(int idNotificacion);

        /// <summary>
        /// Actualiza un registro de Notificacion en BBDD, sólo si ha sido modificada (comparando en código).
        /// </summary>
        /// <param name="idNotificacion">Identificador de la notificación a actualizar</param>
        /// <param name="notificacion">Notificación actualizada</param>
        /// <returns>Verdadero si se actualiza correctamente y falso en caso contrario (esto incluye cuando no es necesario porque no hay cambios)</returns>
        bool UpdateNotificacion(int idNotificacion, Notificacion notificacion);

        /// <summary>
        /// Actualiza los registros indicados (reutiliza el prcedimiento de actualización unitaria 'UpdateNotificacion')
        /// </summary>
        /// <param name="notificacionesActualizadas">Notificaciones actualizadas</param>
        /// <returns>Verdadero si se actualizan correctamente y falso en caso contrario (esto incluye cuando no es necesario porque no hay cambios)</returns>
        bool UpdateNotificaciones(IEnumerable<Notificacion> notificacionesActualizadas);

        /// <summary>
        /// Elimina la notificación indicada.
        /// </summary>
        /// <param name="id">Identificador de la notificación</param>
        /// <returns>Verdadero si se elimina correctamente y falso en caso contrario.</returns>
        bool Delete(int id);

        /// <summary>
        /// Elimina las notificaciones según los días indicados.
        /// </summary>
        /// <param name="dias">Días respecto a la fecha actual</param>
        /// <returns>Verdadero si se eliminan correctamente y falso en caso contrario.</returns>
        bool DeleteAll(int dias = -30);

        /// <summary>
        /// Obtiene las notificaciones pendientes de marcar como leídas en el envío de emails de notificación.
        /// </summary>
        /// <returns>Tabla con notificaciones pendientes</returns>
        DataTable GetNotificacionesPendientes();

        /// <summary>
        /// Obtiene las notificaciones pendientes de marcar como leídas en el envío de emails de notificación, en el terminal indicado.
        /// </summary>
        /// <returns>Tabla con notificaciones pendientes del terminal</returns>
        DataTable GetNotificacionesPendientesTerminal(string terminal, int idNotifica);

        /// <summary>
        /// Guarda que a través del envío de emails se ha leído la notificación indicada.
        /// </summary>
        /// <param name="terminal">Identificador del terminal.</param>
        /// <param name="id">Identificador de la notificación.</param>
        void GuardarLecturaNotificacion(int id, string terminal);

        /// <summary>
        /// Guarda que a través del envío de emails se ha leído la notificación indicada.
        /// </summary>
        /// <param name="terminal">Identificador del terminal.</param>
        /// <param name="id">Identificador de la notificación.</param>
        /// <param name="mostrarnotificacion">Muestra notificación.</param>
        void GuardarLecturaNotificacion(int id, string terminal, bool mostrarnotificacion);

        /// <summary>
        /// Marca como vistas todas las notificaciones ya mostradas en el control.
        /// </summary>
        void UpdateAllVisto();
        #endregion
    }
}
