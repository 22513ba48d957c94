namespace brinoria.interficies
{
    /// <summary>
    /// Enumera las propiedades que algunos componentes tienen en ewTabCash. 
    /// Con las propiedades se puede cambiar la lógica del comportamiento del form que contiene el ewTabCash y ewTabOpcionesCash. 
    /// Se usa en los métodos _DatosEntrada y _DatosSalida.
    /// </summary>
    public enum eCash_NombrePropiedad
    {
        /// <summary>
        /// Values after none are numbered implicitly from 1. Reordering them changes what stored or
        /// exchanged values mean.
        /// </summary>
        none = 0, // Indica que no se pude hacer nada con la propiedad, simplemente se guarda en la clase a la que pertenece lo que la componente le envía.
        formacobro,
        imprimirdocumento,

        /// <summary>
        /// Each Visible_ flag has a matching Permitir_ flag for the same operation.
        /// </summary>
        Visible_CobrosCaja,
        Visible_CobrosFacturas,
        Visible_CobrosVarios,
        Visible_PagosVarios,
        Visible_Reposiciones,
        Visible_Retiros,

        Permitir_CobrosCaja,
        Permitir_CobrosFacturas,
        Permitir_CobrosVarios,
        Permitir_PagosVarios,
        Permitir_Reposiciones,
        Permitir_Retiros
    }
}
