using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.lote.Clases
{
public partial class Lote : ewMante, brinoria.interficies.IOperacionesExtendidas, IArticulosExtendidos
{
	#region Métodos Privados
	private bool _Consultar_Asignacion_Entradas()
	{
		// Consulta de selección automática de lotes
		// (se comprueba que el número de líneas seleccionadas es igual a 1)
		if (_lAuto)
		{
			if (_oLinVenDetLotes._lisCodigos.Count(ele => ele._Sel) == 1)
			{
				bool lIgualUnidades = false;
				// A sales deposit line is left unchanged when its document is read-only, or when
				// it has served units and none left to transfer.
				if (_oDocLin is brinoria.docsven.obveVanLinDEPOSITO && (((dynamic)_oDocLin).DocVenta._Solo_Lectura || (((dynamic)_oDocLin)._Servidas != 0 && ((dynamic)_oDocLin)._Traspasar_Unidades == 0)))
				{
					return false;
				}
                if (_oDocLin is brinoria.docscompra.ewDocCompraLinDEPOSITO && (((dynamic)_oDocLin).DocCompra._Solo_Lectura || (((dynamic)_oDocLin)._Servidas != 0 && ((dynamic)_oDocLin)._Traspasar_Unidades == 0)))
                {
                    return false;
                }

                if (_oDocLin is brinoria.docscompra.ewDocCompraLinPEDIDO)
                {
                    // For purchase order lines, the units are compared before they are
                    // overwritten. If they already match, the lot's weight is kept rather than
                    // reset from the line.
                    lIgualUnidades = (_oLinVenDetLotes._lisCodigos[0]._Unidades == _Get_Unidades_Linea());
                }
				// Con cada cambio en las Unidades o Peso de las Líneas
				// cuando hay una sola linea Seleccionada se actualizan las Uds. y el Peso en Destino
				_oLinVenDetLotes._lisCodigos[0]._Unidades = _Get_Unidades_Linea();
				if (!lIgualUnidades)
				{
					_oLinVenDetLotes._lisCodigos[0]._Peso = _Get_Peso_Linea();
				}
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Reassignment is tried before EAN-128 assignment, and the first to succeed ends the query.
	/// Without automatic mode, this always returns false.
	/// </summary>
	private bool _Consultar_Asignacion_Salidas()
	{
		if (_lAuto)
		{
			if (_oLotesConfig._Reasigna)
			{
				if (_Consultar_Asignacion_Reasignar())
				{
					return true;
				}
			}
			
			if (_oLotesConfig._Ean128)
			{
				if (_Consultar_Asignacion_Ean128())
				{
					return true;
				}
			}
		}
		return false;
	}
	#endregion
}

}
