/*
 * Holds one VentasEnConsigna entry: two enums and five nested COM objects. It fits the collection
 * in DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom, whose Dispose calls this Dispose.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
	using System;
	using CallaBex.Batuz.Interfaces.Entities;
	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("4CF7D1A1-968F-4A1E-BAEF-1CFBB4300066")]
    [ProgId("CallaBex_Batuz_240_Invoice.VentaBienEnConsignaPJCom")]
    [ComSourceInterfaces(typeof(IVentaBienEnConsignaPJCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class VentaBienEnConsignaPJCom : IVentaBienEnConsignaPJCom
	{

		public ClaveDeclaranteEnum ClaveDeclarante { get; set; }

		public IIDRegistroDeclaradoCom IdRegistroDeclarado { get; set; }

		public TipoOperacionVentasEnConsignaEnum TipoOperacion { get; set; }

		public IDeclaradoIntracomunitarioCom Declarado { get; set; }

		/// <summary>
		/// Same interface type as Declarado but a separate reference, so setting one does not
		/// affect the other.
		/// </summary>
		public IDeclaradoIntracomunitarioCom SustitutoDestinatarioInicial { get; set; }

		public IDepositoPJCom Deposito { get; set; }

		public IOperacionIntracomunitariaPJCom OperacionIntracomunitaria { get; set; }

        /// <summary>
        /// Clears the five nested references without disposing them, and the two enum properties
        /// keep their values. There is no try block, because only null assignments happen here.
        /// </summary>
        public void Dispose()
        {
            if (IdRegistroDeclarado != null)
            {
                IdRegistroDeclarado = null;
            }
            if (Declarado != null)
            {
                Declarado = null;
            }
            if (SustitutoDestinatarioInicial != null)
            {
                SustitutoDestinatarioInicial = null;
            }
            if (Deposito != null)
            {
                Deposito = null;
            }
            if (OperacionIntracomunitaria != null)
            {
                OperacionIntracomunitaria = null;
            }
        }
    }
}
