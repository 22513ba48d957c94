/*
 * Plain data holders for grouping: FiltroAgrupaClientes is one customer row with a selection flag
 * and currency display data, FiltroVencimientos is one ordered due date with a percentage, and
 * NuevaAgrupacion ties a grouping number to a customer code and name.
 */
using System;

namespace brinoria.contabilidad
{
   #region "Clases de filtro pasado a Crystal"
   public class FiltroAgrupaClientes
   {
      public bool _sel { get; set; }
      public string _codigo { get; set; }
      public string _nombre { get; set; }
      public string _divisa { get; set; }
      public string _divisa_desc { get; set; }
      public string _simbolo { get; set; }
      public Int16 _decimales { get; set; }
   }
   #endregion Clases de filtro pasado a Crystal

   #region "Agrupación de previsiones"
   public class FiltroVencimientos
   {
      public int _orden { get; set; }
      public DateTime _fecha { get; set; }
      public decimal _porcentaje { get; set; }
      public FiltroVencimientos(int tnOrden, DateTime ldFecha, decimal tnPorcentaje)
      {
         _orden = tnOrden;
         _fecha = ldFecha;
         _porcentaje = tnPorcentaje;
      }
      /// <summary>
      /// Leaves _porcentaje at its default of 0.
      /// </summary>
      public FiltroVencimientos(int tnOrden, DateTime ldFecha)
      {
         _orden = tnOrden;
         _fecha = ldFecha;
      }
      /// <summary>
      /// Uses DateTime.Now, so _fecha carries the current time of day and not just today's date;
      /// _porcentaje stays 0.
      /// </summary>
      public FiltroVencimientos(int tnOrden)
      {
         _orden = tnOrden;
         _fecha = DateTime.Now;
      }
   } //FiltroVencimientos
   public class NuevaAgrupacion
   {
      public string _numero { get; set; }
      public string _cliente { get; set; }
      public string _nombre { get; set; }
      public NuevaAgrupacion(string tcNumero, string tcCliente, string tcNombre)
      {
         _numero = tcNumero;
         _cliente = tcCliente;
         _nombre = tcNombre;
      }
   } //NuevaAgrupacion

   #endregion Agrupación de previsiones
}
