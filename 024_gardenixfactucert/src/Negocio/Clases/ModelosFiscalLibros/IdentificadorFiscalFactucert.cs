using System;
using System.Collections.Generic;

using brinoria.functions;

using gardenix.factucert.Negocio.ModelosFiscalLibros;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.S50.Modelos.Interficies;

namespace gardenix.factucert.Negocio.Clases.ModelosFiscalLibros
{
	public class IdentificadorFiscalFactucert :IDisposable
	{
		
		private ILibro _oLibro;		
		/// <summary>
		/// Built on first use from _oLibro and cached afterwards. It stays null while no book is
		/// set, so the foreign branch needs a book.
		/// </summary>
		private LibroFactucertBase _oLibroFactuCert 
        { 
            get 
            { 
                if (loLibroFactuCert == null && _oLibro != null)
                {
                    loLibroFactuCert = new LibroFactucertBase(_oLibro);
                }
                return loLibroFactuCert;
            }
        }      
        private string _cItem_Nif = String.Empty;
        public string _Item_Nif { get{return _cItem_Nif;}}
		
        private IDOtroCom _oIDOtroCom;
        public IDOtroCom _IDOtroCom { get { return _oIDOtroCom; } }
        
		private String _cNIF = String.Empty;
        private String  _cLetraPais = String.Empty;
		
        private LibroFactucertBase loLibroFactuCert=null;
		private bool _lNacional;
		private int _nTipoIdentificacion;
		
		/// <summary>
		/// Identifier types reported as a plain tax number when the party is domestic. Anything
		/// else, or a non-domestic party, gets an identifier block.
		/// </summary>
		private System.Collections.Generic.List<int> _lstNif = new System.Collections.Generic.List<int>{0 /*Nacional*/, 1 /*DNI*/ , 7 /*NIF-IVA*/};
			
		public IdentificadorFiscalFactucert(ILibro toLibro, ILibroFila toLibroFila)
		{
			IdentificadorFiscal(toLibro, toLibroFila);
			// Only one of the two outputs is set. For a domestic number _IDOtroCom stays null;
			// otherwise _Item_Nif stays empty.
			if (_lstNif.Contains(_nTipoIdentificacion) && _lNacional)
			{
				//Si el nif es const.espanola (0or)-Nacional,DNI(1 or)-NifIVA(7), solo guardamos el nif.
				_cItem_Nif = _cNIF;
			}
			else
			{
				var TipoDocumentoIdentificativo = _oLibroFactuCert._TipoDocumentoIdentificativo(_nTipoIdentificacion);
                // ID is the trimmed number, already prefixed with the country when the type is 2.
                // A blank country letter leaves CodigoPaisSpecified false.
                _oIDOtroCom = new IDOtroCom() { CodigoPais = _oLibroFactuCert._Country(_cLetraPais), CodigoPaisSpecified = !String.IsNullOrWhiteSpace(_cLetraPais), IDType = TipoDocumentoIdentificativo, ID = _cNIF }; //Si el nif no es nacional, pintamos el IDOtro
			}
		}
		
        /// <summary>
        /// The ref argument is written only in the identifier-block branch. For a domestic number
        /// the caller's value is left as passed and _Item_Nif holds the number. _IDOtroCom is never
        /// set here.
        /// </summary>
        public IdentificadorFiscalFactucert(ILibro toLibro, ILibroFila toLibroFila, ref IIDOtroCom toIIDOtroCom)
        {
            IdentificadorFiscal(toLibro, toLibroFila);
            if (_lstNif.Contains(_nTipoIdentificacion) && _lNacional)
            {
                //Si el nif es const.espanola (0or)-Nacional,DNI(1 or)-NifIVA(7), solo guardamos el nif.
                _cItem_Nif = _cNIF;
            }
            else
            {
                var TipoDocumentoIdentificativo = _oLibroFactuCert._TipoDocumentoIdentificativo(_nTipoIdentificacion);
                
                toIIDOtroCom = new IDOtroCom() { CodigoPais = _oLibroFactuCert._Country(_cLetraPais), CodigoPaisSpecified = !String.IsNullOrWhiteSpace(_cLetraPais), IDType = TipoDocumentoIdentificativo, ID = _cNIF }; //Si el nif no es nacional, pintamos el IDOtro
            }
        }

        /// <summary>
        /// Same rules as the previous overload, building the 140 model of the identifier block.
        /// </summary>
        public IdentificadorFiscalFactucert(ILibro toLibro, ILibroFila toLibroFila, ref CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IIDOtroCom toIIDOtroCom)
        {
            IdentificadorFiscal(toLibro, toLibroFila);
            if (_lstNif.Contains(_nTipoIdentificacion) && _lNacional)
            {
                //Si el nif es const.espanola (0or)-Nacional,DNI(1 or)-NifIVA(7), solo guardamos el nif.
                _cItem_Nif = _cNIF;
            }
            else
            {
                var TipoDocumentoIdentificativo = _oLibroFactuCert._TipoDocumentoIdentificativo(_nTipoIdentificacion);

                toIIDOtroCom = new CallaBex.Batuz.Entities.ComModel._140.Common.IDOtroCom() { CodigoPais = _oLibroFactuCert._Country(_cLetraPais), CodigoPaisSpecified = !String.IsNullOrWhiteSpace(_cLetraPais), IDType = TipoDocumentoIdentificativo, ID = _cNIF }; //Si el nif no es nacional, pintamos el IDOtro
            }
        }

        /// <summary>
        /// Fills the type, nationality, number and country fields that the constructors read, so it
        /// must run before their branch.
        /// </summary>
        private void IdentificadorFiscal(ILibro toLibro, ILibroFila toLibroFila)
		{
			_oLibro = toLibro;			
			ILibroFila oWLF =toLibroFila;
			IDatosIVA oLibroFila = (IDatosIVA)oWLF;					
			// A null type converts to 0 and is treated as a domestic tax number; non-numeric or
			// out-of-range text throws.
			_nTipoIdentificacion = System.Convert.ToInt32(oWLF._TipoIdentificacion);
			//Asignación variable  si es nacional o no y tipo de TipoIdentificacion correcta
            if (_nTipoIdentificacion != 0
            && _nTipoIdentificacion != 1
            && _nTipoIdentificacion != 7)
			{
				// Miramos si el proveedor o cliente es nacional
				_lNacional = oLibroFila._ComunitarioCliente <= 1 || oLibroFila._ComunitarioProveedor > 1;				

				// Si el tipo de identificación es 0 o 1 pero no es nacional, se pasa a tipo id 2 o 6 según sea comunitario o no.
                if (_nTipoIdentificacion <= 1 && !_lNacional)
				{
					// Comunitario, se asume que será NIF-IVA (ID=02)
                    if (oLibroFila._ComunitarioCliente == 2 ||
                        oLibroFila._ComunitarioProveedor == 2)
                    {
                        _nTipoIdentificacion = 2;
                    }
                    else
                    { // El resto, se asume que ID ha de ser otro (ID=06)
                        _nTipoIdentificacion = 6;
                    }

				}
			}
			else
			{
				//Si es nacional (0,1) o NIF-IVA (7)
				_lNacional = true;
			}			
            //Añado el país al nif si es comunitario
            _cNIF = _nTipoIdentificacion == 2 ? FUNCTIONS.IncorporarPaisAlNif(oLibroFila._LetraPais.Trim(), toLibroFila._NIF.Trim()) : toLibroFila._NIF.Trim();
            // Stored untrimmed. Only the prefix added to the number uses the trimmed letter.
            _cLetraPais = oLibroFila._LetraPais;
        }

        #region IDisposable Members

        /// <summary>
        /// Only the book reference is dropped. A LibroFactucertBase already cached in
        /// loLibroFactuCert is kept and still returned.
        /// </summary>
        public void Dispose()
        {
            _oLibro = null;                        
        }

        #endregion
    }
}
