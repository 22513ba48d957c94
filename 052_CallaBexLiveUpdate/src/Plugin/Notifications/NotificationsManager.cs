using System;
using CallaBex.AutoUpdateClient.Interfaces.Plugins;
using CallaBex.LiveUpdate.Plugin.ResolveEntity;
using CallaBex.AutoUpdateClient.Enums.Notifications;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums;
using System.IO;

namespace CallaBex.LiveUpdate.Plugin.Notifications
{
    /// <summary>
    /// Of the notifications received, only NewUpdateAvailable does any work. The others are
    /// accepted and ignored. KnowHowToHandle decides which products this plugin answers for.
    /// </summary>
    public class NotificationsManager : INotificable, IKnowHowToHandle 
    {
        #region Implementación de INotificable

        /// <summary>
        /// Este método será llamado por el plugin_manager cuando haya una nueva noticia para el feed del producto
        /// </summary>
        /// <param name="notificationDateTime">Fecha de la notificación (la del sistema)</param>  
        /// <param name="productId">Product ID</param>      
        /// <param name="keyFile">Fichero clave para el producto</param>
        /// <param name="feedKey">Clave que identifica el feed modificado</param>
        /// <param name="feedText">Texto de la noticia añadida al feed</param>
        public void NewFeed(string productId, string keyFile, DateTime notificationDateTime, string feedKey, string feedText)
        {
        }

        /// <summary>
        /// Este metodo será llamado por el plugin manager cada vez que un producto notifique que hay una actualización disponible para su descarga
        /// </summary>
        /// <param name="productId">Product ID</param>
        /// <param name="keyFile">Fichero clave de LiveUpdate para el producto</param>
        /// <param name="notificationDateTime">Fecha de la notificación (la del sistema)</param>
        /// <param name="updateType">Tipo de actualización: UPDATE o PATCH</param>
        /// <param name="friendlyName">Descripción humanamente entendible de la actualización</param>
        /// <param name="version">Versión de la actualización</param>
        /// <param name="description">Descripción más detallada de la actualización</param>
        /// <param name="size">Tamaño de la actualización</param>
        /// <param name="installMode">Si la actualización es SILENTUPDATE o NOTIFY</param>
        /// <param name="installTime">La hora del día en que se producirá la instalación (para instalaciones NOTIFY)</param>
        public void NewUpdateAvailable(
            string productId,
            string keyFile,
            DateTime notificationDateTime,
            UpdateType updateType,
            string friendlyName,
            string version,
            string description,
            long size,
            UpdateModes installMode,
            AtTimeOfDay installTime)
        {
            // The array order must match the parameter order of AddNofity in the general module,
            // because reflection binds arguments by position. A count or type mismatch makes
            // Invoke throw.
            object[] Parametros = { productId, keyFile, notificationDateTime, updateType, friendlyName, version, description, size, installMode, installTime };
            // The file, type and method names must match the general module exactly. Type lookup
            // and GetMethod are case-sensitive, so any spelling change here must be made in that
            // module too.
            this.CargarDLL("CallaBex.LiveUpdateS50.General.dll", "CallaBex.LiveUpdate.General.Manager", "AddNofity", Parametros);
        }


        /// <summary>
        /// Este metodo será llamado por el plugin manager cada vez que un producto notifique que antes de descargar un paquete
        /// </summary>
        /// <param name="productId">Product ID</param>
        /// <param name="keyFile">Fichero clave de LiveUpdate para el producto</param>
        /// <param name="notificationDateTime">Fecha de la notificación (la del sistema)</param>
        /// <param name="updateType">Tipo de actualización: UPDATE o PATCH</param>
        /// <param name="friendlyName">Descripción humanamente entendible de la actualización</param>
        /// <param name="version">Versión de la actualización</param>
        /// <param name="description">Descripción más detallada de la actualización</param>
        public void NewUpdateInstalled(string productId,
            string keyFile,
            DateTime notificationDateTime,
            UpdateType updateType,
            string friendlyName,
            string version,
            string description)
        {
        }

        /// <summary>
        /// Este metodo será llamado por el plugin manager cada vez que un producto notifique de la creación de una entidad.
        /// </summary>
        /// <param name="notificationDateTime">Fecha de la notificación (la del sistema)</param>
        /// <param name="productId">Product ID</param>
        /// <param name="keyFile">Fichero clave de LiveUpdate para el producto</param>
        /// <param name="version">Versión del producto</param>
        /// <param name="serialNumber">Número de serie del producto</param>
        /// <param name="checkForUpdateMode">Modo de comprobación de actualizaciones</param>
        /// <param name="downloadMode">Modo de descarga de actualizaciones</param>
        /// <param name="installMode">Modo de instalación de actualizaciones</param>
        /// <param name="checkForUpdateTime">Hora del día en que se hará la comprobación</param>
        /// <param name="downloadTime">Hora del día en que se hará la descarga</param>
        /// <param name="installTime">Hora del día en que se hará la instalación</param>
        /// <param name="useWarnings">Indica si se lanzará el gestor de notificaciones</param>
        public void NewEntityCreated(DateTime notificationDateTime,
            string productId,
            string keyFile,
            string version,
            string serialNumber,
            UpdateModes checkForUpdateMode,
            UpdateModes downloadMode,
            UpdateModes installMode,
            AtTimeOfDay checkForUpdateTime,
            AtTimeOfDay downloadTime,
            AtTimeOfDay installTime,
            bool useWarnings)
        {
        }
        #endregion

        #region Implementación IKnowHowToHandle
        /// <summary>
        /// Este metodo será llamado por el plugin manager cuando tenga que saber que plugin maneja un producto
        /// </summary>
        /// <param name="productId">Product ID</param>      
        /// <param name="keyFile">Fichero clave para el producto</param>
        /// <returns>Devuelve True, si el plugin tiene que responder a las llamadas de PluginManager</returns>
        public bool KnowHowToHandle(string productId, string keyFile)
        {
            // Product ownership is decided entirely by ResolveEntity. A false result keeps the
            // plugin manager from sending this plugin any notifications for that product.
            return ResolveEntity.ResolveEntity.IsThisOurs(productId, keyFile);
        }
        #endregion


        /// <summary>
        /// Este metodo llama al proceso que gestiona las notificaciones.
        /// </summary>
        private void CargarDLL(string tcLibreria, string tcClase, string tcMetodo, object[] taParam)
        {
            string lcLibreria = tcLibreria;
            // The library is resolved against the host application domain's base directory. It
            // does not depend on the current working directory or on where this plugin DLL lives.
            // For example, a base of C:\App\ gives C:\App\CallaBex.LiveUpdateS50.General.dll.
            lcLibreria = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tcLibreria); //CORRECCION PARA MOD. CARPETA

            // If the library is absent, the notification is dropped silently, with no error and no
            // log entry.
            if (File.Exists(lcLibreria))
            {
                // LoadFile loads from this exact path, so a copy of the module elsewhere in the
                // probing path is not used.
                System.Reflection.Assembly aDLL = System.Reflection.Assembly.LoadFile(lcLibreria);
                if (aDLL != null)
                {
                    // tcClase must be the full type name including its namespace. When the type is
                    // not found, nothing is invoked and the call returns quietly.
                    System.Type oClase = aDLL.GetType(tcClase);
                    // A method called with parameters is invoked with a null target, so AddNofity
                    // must be static on that type.
                    if (oClase != null)
                    {
                        // No estoy seguro que haya retorno
                        System.Object vResult = null;

                        // Obtenemos el metodo
                        System.Reflection.MethodInfo oMetodo = oClase.GetMethod(tcMetodo);

                        // Comprobamos si el metodo tiene parametros
                        System.Reflection.ParameterInfo[] oParametros = oMetodo.GetParameters();

                        // Si esta vacio
                        if (oParametros.Length == 0)
                            // Lanzamos el metodo sin parametros
                            vResult = oMetodo.Invoke(oClase, null);
                        else
                            // Lanzamos el metodo con sus parametros
                            vResult = oMetodo.Invoke(null, taParam); // Lanzamos el metodo con sus parametros

                    }
                }
            }
        }
    }
}
