namespace CallaBex.S50.Addons
{
    /// <summary>
    /// Datos de los complementos.
    /// </summary>
    internal class AddonData
    {
        #region propiedades

        /// <summary>
        /// Devuelve o establece la ruta al servidor del archivo.
        /// </summary>
        public string PathServerLib { get; set; }

        /// <summary>
        /// Devuelve o establece el módulo al que pertenece el complemento.
        /// </summary>
        public string LibreriaModulo { get; set; }

        /// <summary>
        /// Devuelve o establece la librería del complemento.
        /// </summary>
        public string Libreria { get; set; }

        /// <summary>
        /// Devuelve o establece la clase.
        /// </summary>
        public string Clase { get; set; }

        /// <summary>
        /// Devuelve o establece el nombre del complemento.
        /// </summary>
        public string Nombre { get; set; }

        /// <summary>
        /// Devuelve o establece el checksum del complemento.
        /// </summary>
        public string Checksum { get; set; }

        /// <summary>
        /// Devuelve o establece el nombre de la instancia.
        /// </summary>
        public string Nombre2 { get; set; }

        /// <summary>
        /// Devuelve o establece el nombre de la conexión.
        /// </summary>
        public string NombreConex { get; set; }

        /// <summary>
        /// Devuelve o establece el tipo de complemento.
        /// </summary>
        public int Tipo { get; set; }
        #endregion
    }
}
