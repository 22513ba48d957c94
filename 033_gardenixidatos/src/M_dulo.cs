using System;
using System.Data;

using Sage.Zip;
using CallaBex.S50.Addons;

using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.nortatro;
using brinoria.@global.DependencyInjection;

using gardenix.idatos.DataAccess.Interfaz;
using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Visual.UserControls;


namespace gardenix.idatos
{
	public static class IDATOS
	{
		#region ATRIBUTES


        public static String _NombreAddOn = "IDATOS";
		#endregion
        #region METODOS
        /// <summary>
        /// Obtener el objeto IDATOS del AddonsManager
        /// </summary>
        /// <returns>Objeto IDATOS</returns>
        public static idatos _Get_Objeto_iDatos()
        {
            idatos _moduloIDATOS = null;

            // Returns null when the manager has no add-on registered under _NombreAddOn; the cast
            // below only runs on a non-null result.
            object _moduloTemp = AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);
            if (_moduloTemp != null)
            {
                _moduloIDATOS = (idatos)(_moduloTemp);
            }
            return _moduloIDATOS;
        }
        #endregion
    }

	public class idatos : Modulo
	{
		public override string Firma { get; set; }

		public idatos()
		{
			//Asignamos el tipo al control de usuario de la config
			this.UserControlConfigType = typeof(UserControlConfig); // the other version's own page is not in the tree: 108's plain page
			this.ModuloConfigType = typeof(Negocio.Clases.idatosConfig);

			this._UrlAyudaAddon = "https://ayuda.example/help50c/Content/ADDONS/Intercambio-de-datos/guia-uso-addon-intercambio-de-datos.htm";
		}

		public override object _Extension(string _key, IMante _mantePrincipal)
		{
			object _result = base._Extension(_key, _mantePrincipal);
			_key = _key.ToLower().Trim();
			return _result;
		}

		public override object _ExtensionManteTRel(string _key, IManteTRel _manteTRelPrincipal, int _ordenAddon)
		{
			_key = _key.ToLower().Trim();
			return null;
		}

		public override void _BindForm(string _nombreForm, IFormBase _formBase)
		{
			base._BindForm(_nombreForm, _formBase);
			_nombreForm = _nombreForm.ToLower().Trim();

			if (_nombreForm == "formmante")
			{
				_nombreForm = _formBase._Pantalla.ToLower().Trim();
			}
		}

		/// <summary>
		/// tnCopiaRestauracion 1 makes a copy and 2 restores; any other value does nothing and
		/// returns true.
		/// </summary>
		public override bool _CopiaSeguridad(int tnCopiaRestauracion, string tcRutaLocalCopia)
		{
			bool _continua = true;
			gardenix.idatos.Negocio.Clases.CopiaSeguridad oIdatosCopiaSeguridad = new Negocio.Clases.CopiaSeguridad(tcRutaLocalCopia);
			switch (tnCopiaRestauracion)
			{
				case 1:
					_continua = oIdatosCopiaSeguridad.Copia();
					break;
				case 2:
					_continua = oIdatosCopiaSeguridad.Restauracion();
					break;
				default:
					break;
			}

			return _continua;
		}

		public override bool _Load()
		{
			//Len de nuestra clave
			// The key is an account code (the balancing account of the balance import, shown in an
			// account box by inforadiSaldo), so its length is the account code's, wn_digitos.
			int _len = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos);

			string _codEmpresa = "0";
			// The key is "555", the company code zero-padded to _len - 7 digits, then "9999". For
			// example, with _len 12 the result is "555" + "00000" + "9999", which is 12
			// characters, so the padding fills the key to the field length.
			EW_GLOBAL.ValorEnClave_VarGlob("wc_parpend", "555" + _codEmpresa.PadLeft(_len - 7, '0') + "9999");

			return base._Load();
		}

		public override bool _Unload()
		{
			return base._Unload();
		}

		/// <summary>
		/// Metodo que alberga todas las acciones que se ejecutaran cuando se instala una actualización del addon
		/// </summary>
		/// <returns></returns>
		public override bool _Update()
		{
			// Empty relation ids are filled first, in both line tables, before the field cleanup
			// below.
			UpdatePLinterDIdRela("PLINTER_D");
			UpdatePLinterDIdRela("PLINTER_D1");
			UpdateLtcprod();
			DeleteCamposVirtuales();
			// Lines pointing at fields 50005 and 1378 get idtabla and idcampo set to 0, because
			// those fields can no longer be imported.
			UpdatePlinterDNoImportable(50005);
			UpdatePlinterDNoImportable(1378);

			return base._Update();
		}

		public override bool _UpdateRelease()
		{
			return base._UpdateRelease();
		}


		/// <summary>
		/// Realizar las lineas en la tabla plinterd con idtabla = 0 iidcampo = 1378
		/// Esto se realiza ya que el campo de tipoIva ya no es importable y que por tanto los ficheros creados con este campo aseguran error
		/// el w01
		/// </summary>
		private bool UpdatePlinterDNoImportable(int tnCampo)
		{

			string _cSwc = string.Empty;
			bool _result;

			//Update a las lineas existentes pqw
			_cSwc = " UPDATE " + DB.SQLDatabase("IDATOS", "PLINTER_D") + 
				 " SET idtabla = 0, idcampo = 0 " + 
				 " WHERE idcampo = " + DB.SQLString(tnCampo);
			// Reassigning every matching row is idempotent, so running the update again changes
			// nothing new.
			_result = DB.SQLExec(_cSwc);



			return _result;
		}

		private bool DeleteCamposVirtuales()
		{

			string _cSwc = string.Empty;

			// Only virtual fields with ORDEN 0 and REGBASE50 0 are removed.
			_cSwc = " DELETE FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") +
				 " WHERE ORDEN = 0 AND REGBASE50 = 0 ";

			return DB.SQLExec(_cSwc);
		}

		private bool UpdatePLinterDIdRela(string tcTable)
		{
			string _cSwc = string.Empty;
			bool _result;

			//Update a las lineas existentes pqw
			_cSwc = " UPDATE " + DB.SQLDatabase("IDATOS", tcTable) +
				 " SET id_rela = guid_id " +
				 " WHERE id_rela = '' ";
			_result = DB.SQLExec(_cSwc);



			return _result;
		}

		private void UpdateLtcprod()
		{
			// Lot periods are only recalculated when the wl_parti variable is true.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")))
			{

				string _cSwc = string.Empty;

				//Update a las lineas existentes pqw
				DataTable _dtLTCPROD = new DataTable();
				_cSwc = "SELECT periodo, empresa, numero, lote, ubica, talla, color, fecha FROM " + DB.SQLDatabase(DBIDATOS.DataBaseLOTES, DBIDATOS.TablaLTCPROD.Tabla);
				DB.SQLExec(_cSwc, ref _dtLTCPROD, 0, false);
				DataTable _dtEJERCI = new DataTable();
				_cSwc = "SELECT [any], periodoini, periodofin FROM " + DB.SQLDatabase(DBIDATOS.DataBaseCOMUNES, DBIDATOS.TablaEJERCICI.Tabla);
				DB.SQLExec(_cSwc, ref _dtEJERCI, 0, false);

				foreach (DataRow _row in _dtLTCPROD.Rows)
				{
					// Picks the fiscal years whose periodoini..periodofin range contains the lot
					// date. When none matches, the row keeps its period; when several match, the
					// first one wins.
					DataRow[] _selectEjercicio = _dtEJERCI.Select("periodoini <= " + DB.SQLString(_row.Field<DateTime>(DBIDATOS.TablaLTCPROD.CAMPO_FECHA)) + " and periodofin >= " + DB.SQLString(_row.Field<DateTime>(DBIDATOS.TablaLTCPROD.CAMPO_FECHA)));

					if(_selectEjercicio.Length > 0)
					{
						// The WHERE matches on the row's old period plus empresa, numero, lote,
						// ubica, talla and color, so every row sharing that key gets the year from
						// the "any" column.
						_cSwc = "UPDATE " + DB.SQLDatabase(DBIDATOS.DataBaseLOTES, DBIDATOS.TablaLTCPROD.Tabla) + " SET PERIODO = " + DB.SQLString(_selectEjercicio[0]["any"]) +
							" WHERE PERIODO = " + DB.SQLString(_row.Field<string>(DBIDATOS.TablaLTCPROD.CAMPO_PERIODO)) + 
							" AND EMPRESA = " + DB.SQLString(_row.Field<string>(DBIDATOS.TablaLTCPROD.CAMPO_EMPRESA)) +
							" AND NUMERO = " + DB.SQLString(_row.Field<string>(DBIDATOS.TablaLTCPROD.CAMPO_NUMERO)) +
							" AND LOTE = " + DB.SQLString(_row.Field<string>(DBIDATOS.TablaLTCPROD.CAMPO_LOTE)) +
							" AND UBICA = " + DB.SQLString(_row.Field<string>(DBIDATOS.TablaLTCPROD.CAMPO_UBICA)) +
							" AND TALLA = " + DB.SQLString(_row.Field<string>(DBIDATOS.TablaLTCPROD.CAMPO_TALLA)) +
							" AND COLOR = " + DB.SQLString(_row.Field<string>(DBIDATOS.TablaLTCPROD.CAMPO_COLOR));

						DB.SQLExec(_cSwc);
					}
				}
			}
		}

		public override bool _Desinstalar(TipoExecute tcExecute)
		{
			return base._Desinstalar(tcExecute);
		}

		public override bool _Instalar(TipoExecute tcExecute)
		{
			return base._Instalar(tcExecute);
		}

		public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
		{
			return base._Apertura(tcEjerAnt, tcEjerActual);
		}
	}
}
