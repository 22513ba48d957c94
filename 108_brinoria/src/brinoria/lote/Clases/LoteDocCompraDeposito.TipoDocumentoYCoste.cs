/*
 * Supplies the base Lote class with lot details for one deposit purchase document line, namely the
 * entry flag, return detection, article name and lot cost rows.
 */
namespace brinoria.lote.Clases;

using velnetor.Clases;
using brinoria.db;
using brinoria.interficies;
using System.Data;
public partial class LoteDocCompraDeposito : brinoria.lote.Clases.Lote, brinoria.interficies.IComprasExtendidas, brinoria.lote.ILinVenDetOperable
{
    #region Overrides

    protected override bool _Es_Documento_Entrada()
    {
        return _lDocEntrada;
    }

    protected override bool _Es_Documento_Devolucion_Deposito()
    {
        // A negative unit count marks a deposit return, while zero units is not one.
        return (_oDocLin._Unidades < 0);
    }

    protected override string _Obtener_Nombre_Articulo()
    {
        return _oDocLin._Definicion;
    }

    protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
    {
        DataTable ldDatos = new DataTable();

        // lcConsulta is inserted right after ARTICULO,LOTE, so any extra columns must start with a
        // comma; rows with an empty lot are excluded.
        DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta + " FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) + " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal) + " AND LOTE!='' ", ref ldDatos);

        return ldDatos;
    }

    #endregion Overrides
}
