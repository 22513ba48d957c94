namespace brinoria.contabilidad
{
    /// <summary>
    /// La lista de los tipos de cuentas de ajuste de IVA que se pueden utilizar en el ListadoIVA
    /// </summary>
    public enum eTipoCtasAjuste
    {
        /// <summary>
        /// Todos las cuentas de ajuste (todos los casos)
        /// </summary>
        Todas = 0,
        /// <summary>
        /// Los registros que tienen un ajuste asignado
        /// </summary>
        Asignada,
        /// <summary>
        /// Los registros que no tienen un ajuste asignado
        /// </summary>        
        NoAsignadas,
        /// <summary>
        /// Los registros que NO entran en el caso de Ajuste de IVA (sin prorrata)
        /// </summary>
        SinAjuste
    }
}
