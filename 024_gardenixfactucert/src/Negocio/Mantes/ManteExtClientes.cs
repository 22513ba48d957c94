#region Referencias
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.ewbase.Attributes;
using brinoria.formul.Forms;
using brinoria.cliente;
using brinoria.db;

using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.UserControls;
using brinoria.ewbase.UserControls;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
#endregion

namespace gardenix.factucert.Negocio.Mantes
{

	#region ManteExtClientes
	/// <summary>
	/// Extension of the customer maintenance that keeps two default series per customer in the
	/// fcclientes table of the factucert database, one row per customer keyed by Cliente.
	/// </summary>
	public class ManteExtClientes : _ExtensionMante
	{

		#region Variables privadas
		private ewMante mantePrincipal;
		private FormMante formMante;
		private string _privateCliente = string.Empty;
		#endregion
		#region manteBase
		public FactuCertClientes usercontrolTabManteBase;
		#endregion

		#region Propiedades

		/// <summary>
		/// Nombre campo                    - CLIENTE
		/// Desbloqueo                      - NO
		/// Valor por defecto:              - 
		/// Tipo Datos                      - Texto
		/// Tamaño                          - 0
		/// Grupo                           - 
		/// Acepta vacios                   - 
		/// Valor por defecto               - 
		/// Enlaces                         - Ninguno
		/// Obligatorio                     - 
		/// Incluído en sql                 - SI
		/// Compuesto con codigo empresa    - 
		/// Panel Visual                    - Ninguno
		/// Grid Visual                     - No visible.  
		/// Posición visual (Grid)          - none
		/// A.expresión                     - 
		/// Etiqueta                        - CLIENTE
		/// </summary>
		[FieldName("Cliente"), DisplayName("CLIENTE"), DefaultValue(""), DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Cliente
		{
			get => this._privateCliente;
			set => this._privateCliente = value;
		}

        private string _privateSerieDefVenc = "";

		/// <summary>
		/// Nombre campo                    - LETDEFVENC
		/// Desbloqueo                      - NO
		/// Valor por defecto:              - ""
		/// Tipo Datos                      - Texto
		/// Tamaño                          - 0
		/// Grupo                           - MANTEBASECLASE
		/// Acepta vacios                   - 
		/// Valor por defecto               - 
		/// Enlaces                         - Ninguno
		/// Obligatorio                     - 
		/// Incluído en sql                 - SI
		/// Compuesto con codigo empresa    - 
		/// Panel Visual                    - Ninguno
		/// Grid Visual                     - No visible.  
		/// Posición visual (Grid)          - none
		/// A.expresión                     - 
		/// Etiqueta                        - LETDEFVENC
		/// </summary>
        [FieldName("LetDefVenc"), DisplayName("Serie defecto para ventas no certificables")]
		public string _SerieDefVenc
		{
			get { return this._privateSerieDefVenc; }
            set { this._privateSerieDefVenc = value; }
		}

        private string _privateSerieDefRenc = "";

		/// <summary>
		/// Nombre campo                    - LETDEFRENC
		/// Desbloqueo                      - NO
		/// Valor por defecto:              - ""
		/// Tipo Datos                      - Texto
		/// Tamaño                          - 0
		/// Grupo                           - MANTEBASECLASE
		/// Acepta vacios                   - 
		/// Valor por defecto               - 
		/// Enlaces                         - Ninguno
		/// Obligatorio                     - 
		/// Incluído en sql                 - SI
		/// Compuesto con codigo empresa    - 
		/// Panel Visual                    - Ninguno
		/// Grid Visual                     - No visible.  
		/// Posición visual (Grid)          - none
		/// A.expresión                     - 
		/// Etiqueta                        - LETDEFRENC
		/// </summary>
        [FieldName("LetDefRenc"), DisplayName("Serie defecto para rectificativas no certificables")]
		public string _SerieDefRenc
		{
			get { return this._privateSerieDefRenc; }
            set { this._privateSerieDefRenc = value; }
		}
		#endregion

		#region Constructores
		public ManteExtClientes(IMante _mantePrincipal) : this() { _Mante = _mantePrincipal; }
		public ManteExtClientes()
		{
			_DataBase = "factucert";
			_Tabla = "fcclientes";
			_Clave = "Cliente";
		}

		public ManteExtClientes(FormMante toForm) : this()
		{
			this.formMante = toForm;
			this.mantePrincipal = toForm._ewMante;
		}
		#endregion

		public override bool _Load()
		{
			bool lOk = base._Load();
			// The extension is called before and after the main maintenance; the extra row is read
			// only after, once the key of the main record is known.
			if (lOk && this._eBeforeAfter == TipoExecute.After)
			{
				// Reset first so that a customer with no fcclientes row shows empty series and not
				// the values of the previously loaded customer.
				_SerieDefVenc = "";
				_SerieDefRenc = "";
				string lsWhere = GetWhereClause();

				string sql = "Select Cliente, LetDefVenc, LetDefRenc From " + DB.SQLDatabase(_DataBase, _Tabla) + " " + lsWhere;

				DataTable lotable = new DataTable();
				lOk = DB.SQLExec(sql, ref lotable);
				if (lOk && lotable.Rows.Count > 0)
				{
					_Cliente = Convert.ToString(lotable.Rows[0]["cliente"]);
					_SerieDefVenc = Convert.ToString(lotable.Rows[0]["LetDefVenc"]);
					_SerieDefRenc = Convert.ToString(lotable.Rows[0]["LetDefRenc"]);
                    // Only the first row is used; with no row the fields stay empty.
                    this.rowexist = true;
				} else {
                    this.rowexist = false;
                }

                // The user control is bound only when the form extension has attached it; without
                // a form this stays null.
                if(usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                }
            }
			return lOk;
		}
        public override string GetWhereClause()
        {
            return base.GetWhereClause();
        }

        public override bool _New(string tcCodigo = "")
        {
            bool lOk = base._New(tcCodigo);

            if (lOk && this._eBeforeAfter == TipoExecute.After)
            {
                // A new customer starts with both series empty, and the tab is unlocked so they
                // can be typed.
                _SerieDefVenc = "";
                _SerieDefRenc = "";
                 if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                    usercontrolTabManteBase._BloquearControles(false);
                }
            }
            return lOk;
        }

        public override bool _Save()
        {
            string wc_empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            bool lCert = false;

            // The warning runs only before the base save and only when an existing customer is
            // modified, so the reverted values are the ones saved.
            if (this._eBeforeAfter == TipoExecute.Before && ((ewMante)this._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                Cliente _cliAñadido = (Cliente)this._Mante;
                // Checked only when the customer already has delivery notes and the company has
                // certified records; lCert is set by the second call and widens the check to
                // address and postal code.
                if (_cliAñadido._Existen_Registros("C_ALBVEN", "CLIENTE", _Cliente, "GESTION") == true &&
                    FunctionsFactuCert._HayRegistrosCertificados(wc_empresa, 2, ref lCert))
                {
                    // Built from the stored code, this object holds the values still saved in the
                    // database, to compare with the edited ones.
                    Cliente _cliActual = new Cliente(_Cliente);
                    if (_cliActual._Nombre != _cliAñadido._Nombre ||
                        _cliActual._NIF != _cliAñadido._NIF ||
                        _cliActual._TipoIdentificacionFiscal != _cliAñadido._TipoIdentificacionFiscal ||
                        _cliActual._RazonComercial != _cliAñadido._RazonComercial ||
                        (lCert && (_cliActual._Direccion != _cliAñadido._Direccion || _cliActual._CodPost != _cliAñadido._CodPost)) ||
                        _cliActual._Pais != _cliAñadido._Pais)
                    {

                        // The question is asked only when a form is linked; without a form the
                        // changes are saved without asking.
                        if (_cliAñadido._LinkForm)
                        {
                            string msg = "Se han modificado los siguientes datos utilizados en documentos certificados:" + Environment.NewLine +
                                (_cliActual._Nombre != _cliAñadido._Nombre ? "- Nombre" + Environment.NewLine : "") +
                                (_cliActual._NIF != _cliAñadido._NIF ? "- CIF" + Environment.NewLine : "") +
                                (_cliActual._TipoIdentificacionFiscal != _cliAñadido._TipoIdentificacionFiscal ? "- Tipo identificación fiscal" + Environment.NewLine : "") +
                                (_cliActual._RazonComercial != _cliAñadido._RazonComercial ? "- Razón comercial" + Environment.NewLine : "") +
                                (lCert && _cliActual._Direccion != _cliAñadido._Direccion ? "- Dirección" + Environment.NewLine : "") +
                                (lCert && _cliActual._CodPost != _cliAñadido._CodPost ? "- Código Postal" + Environment.NewLine : "") +
                                (_cliActual._Pais != _cliAñadido._Pais ? "- País" + Environment.NewLine : "") + Environment.NewLine +
                                "Los registros de certificación ya generados no se alteran, si es necesario genere rectificativas." + Environment.NewLine +
                                "Los cambios se verán reflejados si nuevamente se imprime o se exporta a PDF el documento. " + Environment.NewLine + Environment.NewLine +
                                "¿Desea mantener la modificación de estos campos?";

                            // Answering No copies the stored values back over the edited ones;
                            // address and postal code are restored only when lCert is set,
                            // matching the fields listed in the message.
                            if (DialogResult.No == this._FormMante._MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                            {
                                _cliAñadido._Nombre = _cliActual._Nombre;
                                _cliAñadido._NIF = _cliActual._NIF;
                                _cliAñadido._TipoIdentificacionFiscal = _cliActual._TipoIdentificacionFiscal;
                                _cliAñadido._RazonComercial = _cliActual._RazonComercial;
                                _cliAñadido._Direccion = (lCert ? _cliActual._Direccion : _cliAñadido._Direccion);
                                _cliAñadido._CodPost = (lCert ? _cliActual._CodPost : _cliAñadido._CodPost);
                                _cliAñadido._Pais = _cliActual._Pais;
                                _cliAñadido._FormMante._Refresh();
                            }
                        }
                    }
                }
            }

            // The base save must run first so the customer exists before its fcclientes row is
            // written.
            bool lOk = base._Save();
            if (lOk && this._eBeforeAfter == TipoExecute.After)
            {
                string lsWhere = GetWhereClause();

                string sql = @"
                            Update " + DB.SQLDatabase(_DataBase, _Tabla) + @"
                            Set 
                            LetDefVenc = " + DB.SQLString(_SerieDefVenc) + @", 
                            LetDefRenc = " + DB.SQLString(_SerieDefRenc) + @"
                            " + lsWhere;

                int liReg = 0;
                lOk = DB.SQLExec(sql, out liReg);

                // An update that touched no row means the customer has no fcclientes row yet, so
                // one is inserted; this makes the save an upsert.
                if (liReg == 0)
                {
                    lOk = DB.SQLExec(@"
                            Insert Into " + DB.SQLDatabase(_DataBase, _Tabla) + @"
                            (Cliente, LetDefVenc, LetDefRenc) 
                            Values (" + DB.SQLString(_Cliente) + ", " + DB.SQLString(_SerieDefVenc) + ", " + DB.SQLString(_SerieDefRenc) + ")");
                }
            }
            return lOk;
        }

        public override bool _Delete()
        {
            //Es imprescindible que lo primero que se haga sea llamar a nuestro padre, ya que en el padre se obtiene los datos de la clave del registro que se quiere borrar.          
            //De no efectuarlo de esta forma, nuestro client no podra recabar el whereClause necearia en lso borrados de otras tablas 
            //que no sean la tabla del mantenimiento, ya que el registro se borrara previo a que se ejecuten nuestros comandos.
            bool lOk = true;

            lOk = base._Delete();

            if (lOk && this._eBeforeAfter == TipoExecute.After)
            {
                string lsWhere = GetWhereClause();
                // Runs after the base delete, relying on the where clause already built from the
                // deleted record's key.
                lOk = DB.SQLExec("Delete From " + DB.SQLDatabase(_DataBase, _Tabla) + " " + lsWhere);
            }
            return lOk;
        }

        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (this.usercontrolTabManteBase != null) usercontrolTabManteBase._BloquearControles(tlReadOnly);
        }

		
	}
    #endregion

    #region FormManteExtClientes
    public class FormManteExtClientes : _ExtensionFormMante
	{
		#region Variables privadas
		ManteExtClientes extensionMante;
		#endregion

		#region Constructores
		/// <summary>
		/// Creates the tab user control, links it to the extension so load and lock calls reach it,
		/// loads the series and adds the tab to the form.
		/// </summary>
		public FormManteExtClientes(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
		{
			//Para poder acceder a los datos propios del mantenimiento este objetos es necesario realizar una conversion
			this.extensionMante = (ManteExtClientes)this._ExtensionMante;

			//En caso de fallo no controlado esto es necesario para que no genere error lógico
			if (extensionMante == null) { return; }

			/* En este Caso mi extensión tiene un usercontrol que si me debe interesar colocar en el .Det
				 si es una ficha con varios registros agregados, tendre que tenerlo agregado como columna en el grid.
			 */
            FactuCertClientes _miUsercontrol = new FactuCertClientes(extensionMante);
			// Must be assigned before the load below, or the load has no control to bind.
			extensionMante.usercontrolTabManteBase = _miUsercontrol;
			/* Como siempre preparare los datos de mi usercontrol para pintarlos. Este usercontrol fue agregado en el objeto de negocio
			 y sera accesible en el formulario mediante la conversión efectuada antes. */
			this.extensionMante._Load();

			//finalmente agrego el usercontrol a la circunferencia de mi formulario.
			this._AgregarTabAddon(_miUsercontrol);
        }
		#endregion
	}
    #endregion

}
