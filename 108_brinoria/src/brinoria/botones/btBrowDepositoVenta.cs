using System.Windows.Forms;
using DB = brinoria.db.DB;

namespace brinoria.botones {
	/// <summary>
	/// Clase que crea la consulta Depositos de venta
	/// </summary>
	public class btBrowDepositoVenta : btBrowDocsVenta {
		// Crear el método sobreescrible
		protected internal override void _PopulateBrowser() {		
			// Especificar el tipo de documento
			_TipoDocumento = docsven.eTipoDocumento.DepositoVenta;
			
			// Heredar los valores base heredados de btBrowDoc
			base._PopulateBrowser();
			
			// Especificar el Título de la consulta
            _Titulo = "Depósitos de venta";
			
			// Especificar la tabla en la cual las columnas deben ser devueltas.

            _Tabla = "C_ALBDEP as a INNER JOIN " + DB.SQLDatabase("clientes") + " as b ON a.CLIENTE=b.CODIGO ";
            // Each extra join is appended directly after the previous ON clause, so the text must
            // keep its spacing; the "c.Tipo=4" piece ends with a space before the next "Left Join"
            // piece.
            _Tabla = _Tabla + "Left Join " + DB.SQLDatabase("gestion", "contado") + " as c ON " +
                              "a.empresa = c.empresa and " +
                              "a.numero = c.numero and " +
                              "a.letra = c.letra and " +
                              "c.Tipo=4 ";
            // Only the default phone row per customer is joined, so each customer gets at most
            // that phone; without a default the phone column comes back empty.
            _Tabla = _Tabla + "Left Join " + DB.SQLDatabase("gestion", "contlf_cli") + " as t "
                + "on b.codigo = t.cliente and t.predet=" + DB.SQLTrue();

            if (llObra)
				_Tabla += lcTablaObra;
			if (llDivisaVenta)
				_Tabla += lcTablMoneda;
			
			// Aqui se indican las columnas a devolver.
			_Campos = "a.IMPRESO,";
			_Campos = _Campos + "a.LETRA as SERIE, a.NUMERO as DOCUMENTO, " + lcFecha;
            _Campos += ", a.TRASPASADO";
            _Campos = _Campos + ", Max(a.CLIENTE) As CLIENTE, " + lcNombreCliente;
			// Base is the amount less the prompt-payment percentage, e.g. IMPORTE 200 with PRONTO
			// 5 gives 200 - 10 = 190.
			string lcSumImporte = "Max( a.IMPORTE - (a.IMPORTE * a.PRONTO / 100) )"; // Para calcular la base
			_Campos = _Campos + ", Max(a.TOTALDOC) As TOTALDOC, " + lcSumImporte + " As IMPORTE";
			
			if (llDivisaVenta)
				_Campos += lcCamposMoneda;
				
			_Campos = _Campos + ", Max(b.email) as email, Max(" + DB.SQLNvl("t.telefono", "''") + ") as telefono";
			
			if (llObra)
				_Campos += lcCamposObra;

			// The notes are cast to 50 characters so Max() can aggregate them under the GROUP BY;
			// longer text is truncated.
			_Campos += ", Max(Cast(a.observacio as char(50))) as observacio";

			// Poner los Títulos que identifican las columnas devueltas.
			_Titulos_Campos = "Impreso, Serie, Documento, Fecha";
			_Titulos_Campos += ", Traspasado";
			_Titulos_Campos += ", Cliente, Nombre cliente";
			_Titulos_Campos += ",Total documento, Base";
			
			if (llDivisaVenta)
				_Titulos_Campos += lcTitulosMoneda;
				
			_Titulos_Campos += ", Email, Teléfono";

			if (llObra)
				_Titulos_Campos += lcTitulosObra;
			
			_Titulos_Campos +=",Observaciones" ;
			
			// Es obligatorio cuando se comporta la consulta a nivel de cabecera, incluir el GROUP BY a nivel de todas las
			// columnas numericas retornadas, que no cambian en el detalle del documento, y son obtenidas como funciones Max() que 
			// son mañosas para el SQL Server
			_GroupBy = "a.NUMERO, a.LETRA, a.TRASPASADO, a.IMPRESO";
		}
		
		/// <summary>
		/// When the number or customer is blank, or the document is empty, the check is skipped and
		/// the result is true.
		/// </summary>
		protected internal override bool _Validar_Documento()
        {
	        bool llResultado = true;
	        if (!string.IsNullOrWhiteSpace(_Documento._Numero) &&
	            !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) &&
	            !_Documento._Documento_Vacio())
	        {
		        llResultado = base._Validar_Documento();
	        }

	        return llResultado;
        }
	}
}
