namespace brinoria.objetos
{
  public class ECRTesoreria : EtiquetaContabilidadRatio
  {
    public ECRTesoreria()
    {
      base._Titulo = "Ratio de tesorería";
      base.IdBalance = "N1|B";
      base.Formula = "(BG-EJ)/BAF";
      base._Comentario = "Corresponde al Realizable más el Disponible dividido por el Pasivo Corriente.";
      // Se puede establecer un análisis preestablecido de resultados al instanciar la clase, pero se puede modificar mediante el display de las propiedades
      var dtRango = base.AnalisisResultadosDataTable;
      // Bounds are inclusive and the first match wins. Exactly 1 reads as normal and anything
      // above 1 as excess. A value between 0,99 and 1 matches no row.
      dtRango.Rows.Add(new object[] { "-9999999,99", "0,99", "Indicio de falta de liquidez por insuficiencia de activos líquidos.", "Coral" });
      dtRango.Rows.Add(new object[] { "1", "1", "Indicador con valores dentro de la normalidad.", "#ff41a940" });
      dtRango.Rows.Add(new object[] { "1", "9999999,99", "Indicio de pérdida de rentabilidad por exceso de activos líquidos.", "#ffffcc33" });
      base.AnalisisResultadosDataTable = dtRango;
    }
  }
}
