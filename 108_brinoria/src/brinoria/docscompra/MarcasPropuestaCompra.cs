/*
 * Supplies the status marks of a purchase proposal and, when the transferred or cancelled mark
 * changes, appends a pre-transfer check that sees both marks' values together.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;


using brinoria.ewbase;
using brinoria.interficies;


namespace brinoria.docscompra
{
	public class MarcasPropuestaCompra:MarcasDocumentosBase
	{
		#region Métodos protegidos

		protected override List<IDocumentoMarca> _GetMarcasDocumento()
		{
			List<IDocumentoMarca> loMarcas = new List<IDocumentoMarca>();

			// Each mark is built over the same document, so the three marks share it.
			loMarcas.Add(new DocumentoMarcaCancelado(_Documento));
			loMarcas.Add(new DocumentoMarcaTraspasado(_Documento));
			loMarcas.Add(new DocumentoMarcaImpreso(_Documento));

			return loMarcas;
		}

		#endregion

		#region Métodos públicos

		public override List<IValidacionesCambioMarca> _GetValidaciones(IDocumentoMarca toDocumentoMarca)
		{
			List<IValidacionesCambioMarca> loValidaciones = base._GetValidaciones(toDocumentoMarca);

			// Whichever of the two marks changes, the other is fetched from _Marcas, so the check
			// always gets the transferred value first and the cancelled value second; the printed
			// mark keeps only the base validations.
			if (toDocumentoMarca is DocumentoMarcaTraspasado)
			{
				var oMarcaCancelada = _Marcas.Where(loMarca => loMarca is DocumentoMarcaCancelado).FirstOrDefault();

				loValidaciones.Add(new ValidacionesPropuestaPedidoTraspasoValidacionesPrevias(toDocumentoMarca._Valor, oMarcaCancelada._Valor, _Documento));
			}else if (toDocumentoMarca is DocumentoMarcaCancelado)
			{
				var oMarcaCancelada = _Marcas.Where(loMarca => loMarca is DocumentoMarcaTraspasado).FirstOrDefault();
				loValidaciones.Add(new ValidacionesPropuestaPedidoTraspasoValidacionesPrevias(oMarcaCancelada._Valor, toDocumentoMarca._Valor, _Documento));
			}

			return loValidaciones;
		}

		#endregion

		public MarcasPropuestaCompra(ewDocCompraPROPUESTA toDoc):base(toDoc)
		{
		}
	}
}
