namespace brinoria.objetos
{
  public class ECRGastosFinancieros : EtiquetaContabilidadRatio
  {
    public ECRGastosFinancieros()
    {
      
      base._Titulo = "Ratio de gastos financieros sobre venta";
      base.IdBalance = "N1|B";
      // Por motivos de seguridad y contabilidad debemos tomar en cuenta todas las cuentas de gastos por divisas, mediante esta fórmula lo conseguimos
      // En caso de no tener implementado el módulo de Multidivisa, no hay riesgo de error, ya que hemos estado usando cuentas sin operaciones anteriormente, no han generado error
      base.Formula = "([660]+[661]+[662]+[664]+[665]+[669])/[70]";
      base._Comentario = "Se calcula dividiendo los Gastos Financieros por la cifra de ventas.";
      // Se puede establecer un análisis preestablecido de resultados al instanciar la clase, pero se puede modificar mediante el display de las propiedades
      var dtRango = base.AnalisisResultadosDataTable;
      // Rows are not in numeric order; only insertion order settles overlaps. So exactly 0,025
      // matches this row first and reads as excessive. A value between 0,014 and 0,015 matches no
      // row.
      dtRango.Rows.Add(new object[] { "0,025", "9999999,99", "Indicio de gastos financieros excesivos.", "Coral" });
      dtRango.Rows.Add(new object[] { "-9999999,99", "0,014", "Indicador con valores dentro de la normalidad.", "#ff41a940" });
      dtRango.Rows.Add(new object[] { "0,015", "0,025", "Indicios de gatos financieros superiores a lo recomendable.", "#ffffcc33" });
      base.AnalisisResultadosDataTable = dtRango;
    }
  }
}
