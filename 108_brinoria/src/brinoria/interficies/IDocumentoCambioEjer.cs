namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para las cargas de las referencias a otros documentos.
    /// </summary>
    public interface IDocumentoCambioEjer
    {

        /// <summary>
        /// Carga los valores necesarios dependiendo de los parametros respectivos.
        /// </summary>
        /// <param name="tcEmpresa">Empresa del documento a cargar.</param>
        /// <param name="tcNumero">Número del documento a cargar.</param>
        /// <param name="tcLetra">Letra del documento a cargar.</param>
        /// <param name="tcEjercicio">Especial: Ejercicio del documento a cargar, sirve para buscar un documento que no tiene el mismo ejercicio que esta abierto.</param>
        /// <returns>True: Si ha ido bien la operación. False: Si ha ido mal la operación.</returns>
        bool _Load(string tcEmpresa,string tcNumero, string tcLetra="", string tcEjercicio="");

    }
}
