using System;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.cliente;

namespace brinoria.txtbox.UserControls
{
    public class txtObraVentas : txtObraBase
    {

        private string _cTextoIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        private string _cObras = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();

        private bool _lRefrescando;
        private string _cCliente = string.Empty;
        public string _Cliente
        {
            // With a document attached the header customer wins and the value set here is ignored.
            get
            {
                if ( _oDocumento == null )
                {
                    return _cCliente;
                }
                else
                {
                    return _oDocumento._Cabecera._Cliente;
                }
            }
            set { _cCliente = value; }
        }

        // Carga las propiedades específicas de este objeto
        protected override void _Cargar_Propiedades()
        {
            bool lbSinClienteObra = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_nocliobra" ));

            base._Cargar_Propiedades();

            _Mensaje_No_Existe = "El código de obra no existe";

            //Si el conensol lo indica a FALSO (por defecto a TRUE)	
            if ( lbSinClienteObra )
            {
                _Browser_Condicion = "";
            }
            else
            {
                // The filter is built when properties load, from whatever customer exists then;
                // the browser button rebuilds it on each click and clears it afterwards.
                _Browser_Condicion = string.IsNullOrWhiteSpace( _Cliente ) ? "" : "Cliente = " + DB.SQLString( _Cliente );
            }

            _Codigo_Cambiado_Before_Extended += TxtObraVentas__Codigo_Cambiado_Before_Extended;
        }

        /// <summary>
        /// Runs before a new code is accepted; setting tlOk to false rejects the candidate. Skipped
        /// while _Refresh is running, so reloading the control never prompts, saves a job or
        /// rejects a value.
        /// </summary>
        private void TxtObraVentas__Codigo_Cambiado_Before_Extended( object sender, string tcValorCandidato, ref bool tlOk )
        {
            //Evitar que cambie en Refresco, par la ISP
            if ( _lRefrescando ) return;

            //Si el conensol lo indica a FALSO (por defecto a TRUE)	
            if ( !Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_nocliobra" )))
            {
                tlOk = _ValidarCodigo( tcValorCandidato );
            }
        }

        protected override void btBrowser__Click_Before( ref bool tlOk )
        {
            base.btBrowser__Click_Before( ref tlOk );

            // Applied after the base handler so the filter matches the document's current customer
            // when the list opens.
            _Browser_Condicion = string.IsNullOrWhiteSpace( _Cliente ) ? "" : "Cliente = " + DB.SQLString( _Cliente );
        }

        protected override void btBrowser__Click_After( bool tlAceptar )
        {
            base.btBrowser__Click_After( tlAceptar );

            // Cleared after every browse, accepted or not, so no customer filter stays behind on
            // the control.
            _Browser_Condicion = "";
        }

        protected override void txtObra__Codigo_Cambiado()
        {
            //---------------------------------------------------------------------------------------------------------
            // INI - Validaciones para advertir cuando se esta cambiando la obra a un obra cuyo IVA es de tipo ISP
            //       y el IVA utilizado se distinto al que se introducido.

            // Se comprueba que hay un documento nuevo (no guardado ya en base de datos) y que no esta vacio
            if ( _oDocumento != null && !_oDocumento._Cabecera._CarregantDocGuardat && !_oDocumento._Documento_Vacio() )
            {
                string lcTipoIVANuevaObra = string.Empty;

                // Comprueba si esta informada la obra del documento
                if ( !string.IsNullOrWhiteSpace( _oDocumento._Cabecera._Obra ) )
                {
                    // Reuses the header's loaded job only when its code matches the header code,
                    // so a stale object cannot supply the VAT type; otherwise the job is loaded
                    // just to read the type.
                    if ( _oDocumento._Cabecera._oObra != null && _oDocumento._Cabecera._oObra._Codigo == _oDocumento._Cabecera._Obra )
                        lcTipoIVANuevaObra = _oDocumento._Cabecera._oObra._TipoIVA;
                    else
                    {
                        using ( Obra loObra = new Obra( _oDocumento._Cabecera._Obra ) )
                        {
                            lcTipoIVANuevaObra = loObra._TipoIVA;
                        }
                    }
                }

                string lcTipoIVAActualObra = string.Empty;

                // this._Codigo holds the code being entered, while the header still holds the
                // document's current job. When either side is blank its VAT type stays empty, so
                // setting or clearing a job whose type is not empty also triggers the warning.
                if ( string.IsNullOrWhiteSpace( this._Codigo ) == false )
                {
                    using ( Obra loObra = new Obra( this._Codigo ) )
                    {
                        lcTipoIVAActualObra = loObra._TipoIVA;
                    }
                }

                // se comprueba si el anterior IVA y el nuevo son distintos
                if ( lcTipoIVANuevaObra != lcTipoIVAActualObra )
                {
                    this._oDocumento._MessageBox( $"El cambio de {this._cObras} implica un tipo de {this._cTextoIVA} ISP distinto. {Environment.NewLine}{Environment.NewLine}" +
                                        $"Para revisar los tipos de {this._cTextoIVA} debe acceder a la comprobación de {this._cTextoIVA} desde el botón de opciones.",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1,
                                        DialogResult.None );
                }
            }

            // FIN - Validaciones para advertir cuando se esta cambiando la obra a un obra cuyo IVA es de tipo ISP
            //---------------------------------------------------------------------------------------------------------
        }

        private bool _ValidarCodigo( string tcCodigo )
        {
            // Validation passes whenever there is no customer or no code, so blank entries are
            // never rejected.
            if ( !string.IsNullOrEmpty( _Cliente ) && !string.IsNullOrEmpty( tcCodigo ) )
            {
                string lcCliente;

                DataTable ldt = new DataTable();
                // Si tenemos tabla base que no sea obra, hay que cogerlo de la base de parámetros correspondionte al a base de datos
                // a la que pertenece el desarrollo de obra
                if ( DB.SQLExec( $"SELECT CODIGO, CLIENTE FROM {DB.SQLDatabase( "COMUNES", "OBRA" )}" +
                                 $" WHERE CODIGO = {DB.SQLString( tcCodigo )}", ref ldt ) && ldt.Rows.Count > 0 )
                {
                    // The stored customer is trimmed but _Cliente is not, so a customer code with
                    // trailing spaces will not match and the job is rejected.
                    lcCliente = Convert.ToString( ldt.Rows[0]["CLIENTE"] ).Trim();

                    // Se da la posibilidad de añadir a la obra el cliente actual si esta vacia
                    if ( string.IsNullOrWhiteSpace( lcCliente ) )
                    {
                        // The default button is No, so pressing Enter leaves the job without a
                        // customer; either answer still accepts the code.
                        if ( FUNCTIONS._MessageBox(
                            $"Esta obra no tiene ningún cliente asignado." + Environment.NewLine + $"¿Desea asignar a esta obra el cliente {this._Cliente.Trim()}?",
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question,
                            System.Windows.Forms.MessageBoxDefaultButton.Button2,
                            System.Windows.Forms.DialogResult.No,
                            true ) == DialogResult.Yes )
                        {
                            // Saves a new Obra built only from the code and customer, straight
                            // from inside the validation event.
                            new Obra
                            {
                                _Codigo = tcCodigo,
                                _Cliente = _Cliente
                            }._Save();
                        }
                    }
                    else if ( lcCliente != _Cliente )
                    {
                        FUNCTIONS._MessageBox(
                            $"El código de obra introducido no corresponde al cliente {this._Cliente}",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop
                            );

                        return false;
                    }
                }
            }

            return true;
        }

        public override void _Refresh()
        {
            // The flag is only cleared if base._Refresh returns normally; an exception there
            // leaves it set and silences validation in the handler until the next refresh.
            this._lRefrescando = true;
            base._Refresh();
            this._lRefrescando = false;
        }
    }
}
