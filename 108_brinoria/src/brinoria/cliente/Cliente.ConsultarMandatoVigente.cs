/*
 * Looks up a client's current mandate by delegating to consultarMandatoVigente, returning either a
 * code or a table; the sales-document overload can also let the user enter a mandate by hand when
 * none is in force.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System.Data;
using System.Windows.Forms;

namespace brinoria.cliente
{
	public partial class Cliente : ewMante, IDirecciones , ITelefonos , IVacaciones , IDatosContacto , ISageReportsFilterProvider
	{
		public string _Consultar_Mandato_Vigente(dynamic toDocVenta)
		{
			bool lbSugerirNuevo = false;
			string lsMandato = "";
			if (toDocVenta != null)
				{
					lsMandato = consultarMandatoVigente(toDocVenta, ref lbSugerirNuevo);

					// The question is asked only when the lookup flagged a suggestion and found no
					// code; on Yes, the mandate form opens and its result is read back from the
					// document header.
					if (lbSugerirNuevo && string.IsNullOrEmpty(lsMandato) && 
					    toDocVenta._MessageBox("Actualmente no hay mandatos vigentes por defecto para este cliente." + 
					                          "\n\r¿Desea introducir de forma manual el código de mandato?",
					                          MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					                          MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
					{
						_Show_Mandato(toDocVenta);
						lsMandato = toDocVenta._Cabecera._Mandato;
					}
				}
			
			return lsMandato;
		}
		
		public string _Consultar_Mandato_Vigente(int tnBancCli, ref bool tlAvisarDefecto)
		{
			return consultarMandatoVigente(tnBancCli, ref tlAvisarDefecto);
		}

		/// <summary>
		/// Both default values pass straight through to consultarMandatoVigente.
		/// </summary>
		public DataTable _Consultar_Mandato_Vigente(int tnBancCli = -1, int tnVigencia = 0)
		{
			return consultarMandatoVigente(tnBancCli, tnVigencia);
		}

		
	}
}
