// Written from its callers (Params._GestionNotificaciones): the notices the installer leaves for
// the program in each group's COMUNES!NOTIFICA (through main_s50._AddNotificacion), and the news
// it announces during an update, dropped by _EliminarNews before the add-on checks.
using System;
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class GestionNotificaciones
    {
        /// <summary>Noticias pendientes de esta ejecución.</summary>
        public List<Notificacion> _News = new List<Notificacion>();

        public bool _AddNotificacionMensaje(string tcMensaje, string tcResumen, bool tlPermanente, string tcDatos, string tcLibreria, string tcClase, string tcImagen, string tcIcono, string tcComunes)
        {
            Notificacion loNotificacion = new Notificacion
            {
                _Fecha = DateTime.Now,
                _Categoria = "AVISO",
                _Nombre = tcResumen,
                _Descrip = tcMensaje,
                _Datos = tcDatos,
                _Libreria = tcLibreria,
                _Clase = tcClase,
                _Imagen = tcImagen,
                _Icono = tcIcono,
                _Permanente = tlPermanente,
                _Accion = !string.IsNullOrWhiteSpace(tcClase)
            };
            return main_s50._AddNotificacion(loNotificacion, tcComunes);
        }

        public void _EliminarNews()
        {
            _News.Clear();
        }
    }
}
