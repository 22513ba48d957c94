namespace brinoria.objetos
{
  public class ECRPago : EtiquetaContabilidadRatio
  {
    public ECRPago()
    {
      
      base._Titulo = "Ratio de pago";
      // Por motivos de seguridad y contabilidad debemos tomar en cuenta todas las cuentas de pasivo y venta comercial, mediante esta fórmula lo conseguimos
      // En caso de no tener implementado el módulo de Multidivisa, no hay riesgo de error, ya que hemos estado usando cuentas sin operaciones anteriormente, no han generado error
      base.Formula = "(([400]+[410])/([600]+[472]))*365";
      base._Comentario = "Número de días promedio que se tarda en pagar a los proveedores.";
    }
  }
}
