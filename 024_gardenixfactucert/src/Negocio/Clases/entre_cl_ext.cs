/*
 * Extends a relation maintenance over the entre_cl_ext table of the FACTUCERT database, keyed by
 * company, customer and line. Its main job is a delete hook: before a delivery line is deleted,
 * the additional data of the linked invoice is loaded and, if that invoice was certified, the
 * delete is refused with a message. Clave marks how the key fields are used, and Linia holds the
 * row values.
 */
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public class entre_cl_ext: _ExtensionManteTRel<entre_cl_ext.Linia, entre_cl_ext.Clave>
    {
        public entre_cl_ext()
        {
            CrearEstructura();
        }
		/// <summary>
		/// Used when attached to a parent maintenance: OrdenAddon and ManteTRelPrincipal are set
		/// before the structure is built, and _DeleteItem reads ManteTRelPrincipal to reach the
		/// form.
		/// </summary>
		public entre_cl_ext(IManteTRel _manteTRelPrincipal, int _ordenAddon)
        { 
            this.OrdenAddon = _ordenAddon;
            ManteTRelPrincipal = _manteTRelPrincipal;
            CrearEstructura();
        }
        /// <summary>
        /// Binds the extension to its table and registers the three key columns as text grid
        /// columns.
        /// </summary>
        private void CrearEstructura()
        {
            _DataBase = "FACTUCERT";
			_Tabla = "entre_cl_ext";
            _Condicion = "";
            _Titulo_Browser = "Buscar entre_cl_ext";
            _AddCampoTRel("_Empresa_entre_cl_ext", "Empresa", false, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Cliente_entre_cl_ext", "Cliente", false, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Linia_entre_cl_ext", "Linia", false, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
            
        }

        /// <summary>
        /// Returning false stops the delete. The base delete runs only while certified invoicing is
        /// configured and active; otherwise this returns true without calling it.
        /// </summary>
        public override bool _DeleteItem(ILinTRel linprincipal)
        {
            var result = true;
            if (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Activar)
            {
                // The certified-invoice check runs only in the Before phase, so the After phase
                // goes straight to the base delete.
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    // The principal line is cast to an Entrega, so any other line type makes this
                    // cast throw.
                    var entrega = (brinoria.ewbase.EntregasFactura.Entrega)linprincipal;
                    // A delivery without an invoice returns true at once, skipping the base
                    // delete.
                    if (string.IsNullOrWhiteSpace(entrega._Factura))
                        return true;
                    var datosAdicionalesFacturarAlbaran = new DatosAdicionalesFacturarAlbaran();
                    datosAdicionalesFacturarAlbaran._Load(entrega._Empresa, entrega._Factura, "");
                    if (datosAdicionalesFacturarAlbaran._TipoCert == Negocio.Enums.TipoDocCrearFactura.Certificada)
                    {
                        // The message is shown only when a form is linked; without one, the delete
                        // is still refused but silently.
                        if (ManteTRelPrincipal._ewMantePrincipal._LinkForm)
                        {
                            ManteTRelPrincipal._ewMantePrincipal._FormMante._MessageBox("Factura certificada. No se puede borrar la factura, para realizar cualquier cambio deberá crear un abono y/o factura rectificativa.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        result = false;
                    }
                }
                if (result)
                {
                    result = base._DeleteItem(linprincipal);
                }
            }
            return result;
        }



        public class Clave:IClaves
        {
            public ClaveTRel _Empresa_entre_cl_ext { get; set; }
            public ClaveTRel _Cliente_entre_cl_ext { get; set; }
            public ClaveTRel _Linia_entre_cl_ext { get; set; }
            /// <summary>
            /// Company and customer act as filters, while the line number is the line field.
            /// </summary>
            public Clave()
            {
                _Empresa_entre_cl_ext = new ClaveTRel();
                _Empresa_entre_cl_ext._EsFiltro=true; 
                _Cliente_entre_cl_ext = new ClaveTRel();
                _Cliente_entre_cl_ext._EsFiltro = true; 
                _Linia_entre_cl_ext = new ClaveTRel();
                _Linia_entre_cl_ext._EsCampoLinea = true; 
            }
        }
	    public class Linia:LinTRelBase
        {
	        string _privateEmpresa="";
			public string _Empresa_entre_cl_ext 
			{
			    get { return this._privateEmpresa; }
		        set {_SetValue(ref _privateEmpresa ,value,"_Empresa_entre_cl_ext");}
			}
			string _privateCliente="";
			public string _Cliente_entre_cl_ext 
			{
			    get { return this._privateCliente; }
		        set {_SetValue(ref _privateCliente ,value,"_Cliente_entre_cl_ext");}
			}
			
			int _privateLinia;
			public int _Linia_entre_cl_ext 
			{
			    get { return this._privateLinia; }
		        set {_SetValue(ref _privateLinia ,value,"_Linia_entre_cl_ext");}
			}


		
			object loParent;
			public object _Parent 
			{
			    get { return this.loParent; }
		        set { this.loParent = value; }
			}

			public Linia()
            {
            }

             /// <summary>
             /// Every row counts as full, whatever its values.
             /// </summary>
             public override bool Fila_Plena()
            {
                return true;
            }
        }
        public delegate void _Error_Validar_entre_cl_ext_Handler(string tcErrorMessage);
    }
}
