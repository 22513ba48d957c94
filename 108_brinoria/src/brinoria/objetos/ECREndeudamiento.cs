namespace brinoria.objetos
{
  public class ECREndeudamiento : EtiquetaContabilidadRatio
  {
    public ECREndeudamiento()
    {
      base._Titulo = "Ratio de endeudamiento";
      base.IdBalance = "N1|B";
      base.Formula = "(BAF+BJC)/HH";
      base._Comentario = "Es igual al total de las deudas dividido entre el total pasivo.";
      // Se puede establecer un análisis preestablecido de resultados al instanciar la clase, pero se puede modificar mediante el display de las propiedades
      var dtRango = base.AnalisisResultadosDataTable;
      // Bounds are inclusive and the first match wins. Exactly 0,6 reads as normal, and a value
      // between 0,39 and 0,4 matches no row and keeps the default colour.
      dtRango.Rows.Add(new object[] { "-9999999,99", "0,39", "Indicio de exceso de capitales propios.", "Coral" });
      dtRango.Rows.Add(new object[] { "0,4", "0,6", "Indicador con valores dentro de la normalidad.", "#ff41a940" });
      dtRango.Rows.Add(new object[] { "0,6", "9999999,99", "Indicio de pérdida de autonomía financiera por volumen excesivo de deudas.", "#ffffcc33" });
      base.AnalisisResultadosDataTable = dtRango;
    }
  }
}
