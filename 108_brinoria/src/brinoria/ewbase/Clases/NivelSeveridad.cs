namespace brinoria.ewbase.Clases
{
    /// <summary>
    ///  Enumeración que indica los valores de severidad de una traza en funcion del error producido 
    /// </summary>
    public enum NivelSeveridad
    {
      /// <summary>
      /// The values are Informacion=0, Advertencia=1 and Error=2, so the default is Informacion.
      /// </summary>
      Informacion,Advertencia,Error
    }
}
