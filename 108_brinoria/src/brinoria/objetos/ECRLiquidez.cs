namespace brinoria.objetos
{
  public class ECRLiquidez : EtiquetaContabilidadRatio
  {
    public ECRLiquidez()
    {
      base._Titulo = "Ratio de liquidez";
      base.IdBalance = "N1|B";
      base.Formula = "BG/BAF";
      base._Comentario = "Es igual al Activo corriente dividido por el Pasivo corriente.";
      // Se puede establecer un análisis preestablecido de resultados al instanciar la clase, pero se puede modificar mediante el display de las propiedades
      var dtRango = base.AnalisisResultadosDataTable;
      // Bounds are inclusive and the first matching row wins. Exactly 2 reads as normal, while a
      // value between 1,49 and 1,50 matches no row.
      dtRango.Rows.Add(new object[] { "-9999999,99", "1,49", "Indicio de falta de liquidez por tensiones de tesorería.", "Coral" });
      dtRango.Rows.Add(new object[] { "1,50", "2", "Indicador con valores dentro de la normalidad.", "#ff41a940" });
      dtRango.Rows.Add(new object[] { "2", "9999999,99", "Indicio de pérdida de rentabilidad por activo corriente ocioso.", "#ffffcc33" });
      base.AnalisisResultadosDataTable = dtRango;
    }
  }
}
