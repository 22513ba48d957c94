/*
 * Sets up maintenance of note texts stored in the Defpres table of the Gestion database, keyed by
 * Codigo. The second constructor applies the setup, sets the code and then loads that record.
 */
using brinoria.ewbase;

namespace brinoria.tpv
{
	public class DefNota : ewMante
	{
		public DefNota()
		{
			init();
		}

		public DefNota(string lcCodigo)
		{
			init();
			_Codigo = lcCodigo;
			_Load();
		}

		private void init()
		{
			_Clave = "Codigo";
			_DataBase = "Gestion";
			_Tabla = "Defpres";
			_TituloMantenimiento = "Mantenimiento de notas";
			_FormManteBaseType = typeof(formul.Forms.frmDefinicionNotas);
			_Nombre_Multiline = true;
			this._Pantalla = "DEFPRES";
			// The browser list shows TEXTO cast to char(200), so at most its first 200 characters
			// appear there.
			_Browser_Campos = "codigo,cast(TEXTO As char(200)) as TEXTO";
			_Campo_Nombre = "TEXTO";
			_Browser_Campo_Predet = "CODIGO";
			_Browser_Condicion = " ";
		}


	}
}
