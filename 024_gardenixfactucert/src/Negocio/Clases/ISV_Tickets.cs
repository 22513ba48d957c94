namespace gardenix.factucert.Negocio.Clases
{
#region "Imports"
    using System.Collections.Generic;

#endregion
#region "Definición de la clase 'ISV_Tickets'"
    /// <summary>
    /// Clase para gestionar la información de la validación de los tickets contra la factura indicada.
    /// </summary>
    public class ISV_Tickets : System.IDisposable
    {
#region "Atributos de entorno"
        // Campos privados para preservar los datos aportados por el usuario al crear una nueva instancia de la clase.
        private string _cFichero = string.Empty; // Fichero a cargar
        /// <summary>
        /// Starts empty rather than null, so _AddTicket can be called on a new instance; assigning
        /// null through _Tickets would make the next add throw.
        /// </summary>
        private List<string> _lstTickets = new List<string>(); // Lista de tickets
#endregion
#region "Propiedades"
        public string _Fichero
        {
            get { return _cFichero; }
            set { _cFichero = value; }
        }
        public List<string> _Tickets
        {
            get { return _lstTickets; }
            set { _lstTickets = value; }
        }
#endregion
#region "Métodos"
        /// <summary>
        /// Añade un ticket a la lista de tickets
        /// </summary>
        /// <param name="tcFichero">Nombre del fichero de tickets</param>
        /// <param name="lcTicket">Linea del ticket a añadir</param> 
        /// <returns>True si se ha añadido correctamente</returns>
        public bool _AddTicket(string tcFichero, string lcTicket)
        {
            // Every call overwrites the file name, so after several calls only the last file
            // passed is kept while the lines of all calls stay in the list.
            _cFichero = tcFichero;
            _lstTickets.Add(lcTicket);
            // Always returns true; a failure to add surfaces as an exception, not as false.
            return true;
        }

        // Método para liberar memoria de forma específica
        public void Dispose()
        {
            _cFichero = string.Empty;
            // The null check lets Dispose be called twice; afterwards _Tickets returns null and
            // _AddTicket throws.
            _lstTickets?.Clear();
            _lstTickets = null;
        }
#endregion
    }

#endregion

}
