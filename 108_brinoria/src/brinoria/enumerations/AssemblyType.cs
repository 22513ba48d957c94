namespace brinoria.enumerations
{
    /// <summary>
    /// La lista de posibilidades del Assembly Type para el modo de la carga del ensamblado respecto al Form que lo utilizará.
    /// </summary>
    public enum AssemblyType
    {
        /// <summary>
        /// Cuando utilizo el Activator.CreateInstance((Type)assemblyType),
        /// si Type de la forma es la interfaz y el ensamblado se ubica en el mismo dominio.
        /// </summary>
        SameDomain = 0,
        /// <summary>
        /// Cuando utilizo el Activator.CreateInstanceFrom(string assemblyFile, string typeName);
        /// en los otros casos.
        /// </summary>
        FromFile,
        /// <summary>
        /// Cuando realizo la carga del ensamblado en un dominio totalmente independiente al dominio del Formulario que lo invoca,
        /// es decir, desde otro dominio diferente, en otro nuevo y en caso de acabar con éste dominio, le liberaré toda la memoria que ha ocupado.
        /// </summary>
        AnotherDomain,
        /// <summary>
        /// El tipo de AssemblyType que se necesita para casos especiales donde los ensamblados son creados dinamicamente en tiempo de ejecución
        /// </summary>
        ReflectionOnlyLoadFrom
    }
}
