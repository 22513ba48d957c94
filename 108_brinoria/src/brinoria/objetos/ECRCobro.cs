namespace brinoria.objetos
{
  public class ECRCobro : EtiquetaContabilidadRatio
  {
    public ECRCobro()
    {
      
      base._Titulo = "Ratio de cobro";
      // Por motivos de seguridad y contabilidad debemos tomar en cuenta todas las cuentas de insolvencias comerciales, efectos comerciales y ventas por divisas, mediante esta fórmula lo conseguimos
      // En caso de no tener implementado el módulo de Multidivisa, no hay riesgo de error, ya que hemos estado usando cuentas sin operaciones anteriormente, no han generado error
      base.Formula = "(([430]+[431])/([70]+[477]))*365";
      base._Comentario = "Número medio de días que se tarda en cobrar de los clientes.";
    }
  }
}
