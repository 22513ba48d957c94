/*
 * Looks up a level code in one of four level tables, chosen by how many characters the code has,
 * and returns the record's name when that record exists.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.botones;
using brinoria.contabilidad.Form;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.@global;
using brinoria.interficies;
using brinoria.tpv;

namespace brinoria.contabilidad
{
	public partial class ContabilidadPresupuestaria : ewMante, IGridPlanesAnaliticos
	{
		public partial class ContabilidadPresupuestariaCuentas : ewManteTRel<ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta, ContabilidadPresupuestariaCuentas.Clave>
			{
				public partial class ContabilidadPresupuestariaCuenta: ILinTRel
				{
                    /// <summary>
                    /// Returns true and the loaded _Nombre only when a record for tcNivel exists in
                    /// the table for its length; otherwise it returns false and tcNombre stays
                    /// empty.
                    /// </summary>
                    private bool ValidarNivel1234(string tcNivel, out string tcNombre)
                    {
                        bool retorno=false;
                        // The out parameter is assigned before the switch so every path leaves it
                        // set, including lengths that match no case.
                        tcNombre = String.Empty;
                        
                        // The length picks the table: "7" goes to Nivel1, "72" to Nivel2, and so
                        // on up to four characters. Any other length, an empty string included,
                        // matches no case and returns false. A null tcNivel throws on Length.
                        switch (tcNivel.Length)
                        {
                            case 1:
                                Nivel1 oNivel1 = new Nivel1(tcNivel);
                                // _Load and the name read run only after _Existe_Registro has
                                // found the record.
                                if (oNivel1._Existe_Registro())
                                {
                                    oNivel1._Load();
                                    tcNombre = oNivel1._Nombre;
                                    retorno=true;
                                }
                                break;
                            case 2:
                                var oNivel2 = new Nivel2(tcNivel);
                                if (oNivel2._Existe_Registro())
                                {
                                    oNivel2._Load();
                                    tcNombre = oNivel2._Nombre;
                                    retorno = true;
                                }
                                break;
                            case 3:
                                var oNivel3 = new Nivel3(tcNivel);
                                if (oNivel3._Existe_Registro())
                                {
                                    oNivel3._Load();
                                    tcNombre = oNivel3._Nombre;
                                    retorno = true;
                                }
                                break;
                            case 4:
                                var oNivel4 = new Nivel4(tcNivel);
                                if (oNivel4._Existe_Registro())
                                {
                                    oNivel4._Load();
                                    tcNombre = oNivel4._Nombre;
                                    retorno = true;
                                }
                                break;
                        }

                        return retorno;
                    }
                }
			}
	}
}
