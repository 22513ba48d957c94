namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
		public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin
		{
			/// <summary>
			/// Returns false and shows a message when the line has a principal line with a
			/// definition, so dependent lines can only be moved together through that line.
			/// </summary>
			public virtual bool _EsLineaMovible()
			{
				//******************************************************************************************************************************
				//AJUSTE PARA NO PERMITIR MOVIMIENTO DE LINIAS DEPENDIENTES
				//******************************************************************************************************************************
				brinoria.interficies.IDocCompraLin loDocCompraLIn = ((dynamic)_oDocumentoRef)._LineaPrincipal(_Escandal, _Linea);
				if (loDocCompraLIn != null && !string.IsNullOrWhiteSpace(loDocCompraLIn._Definicion))
				{
					((dynamic)_oDocumentoRef)._MessageBox("No es posible desplazar la línea que has seleccionado por depender de otra/s línea/s del documento." + System.Environment.NewLine + System.Environment.NewLine + "Seleccionando la línea '" + loDocCompraLIn._Definicion.Trim() + "' se moverá junto con el resto de líneas asociadas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
					return false;
				}

				return true;
			}

			/// <summary>
			/// The account is always assigned, while default units are only set when the line has
			/// no definition yet.
			/// </summary>
			public void _AsignarValoresArticulosSinCodificar(string tcTipoIVA, string tcCuenta)
			{
				//Si hemos definido un tipo IVA, asiganr el nuevo valor
				_Tipo_Iva_Linia(_Proveedor, _Empresa, tcTipoIVA);

				//Obligatoriamente debemos asignar la cuenta
				_Cuenta = tcCuenta;

				//Solo si la línea está vacía asignaremos los valores por defecto
				if (string.IsNullOrWhiteSpace(_Definicion))
				{
					Asignar_Unidades_Por_Defecto_TipoIva();
				}
			}

			/// <summary>
			/// Gestiona unidades Servidas en doc relacionado.
			/// </summary>
			/// <param name="tlDelete"></param>
			protected virtual bool _Gestion_Servidas(bool tlDelete = false)
			{
				string tcTablaCabecera = "";
				string tcTablaDetalle = "";
				bool Ok = false;

				//Si no tenemos TipoIva ni definición no realizar el update
				if (string.IsNullOrWhiteSpace(_TipoIva)
					&& string.IsNullOrWhiteSpace(_Definicion))
					return true;

				// The After hook runs only when the Before hook returned true. If Before returns
				// false, nothing is updated and the method returns false.
				if (_AddonsGestionarServidas(brinoria.interficies.TipoExecute.Before, tlDelete))
				{
					Ok = _Gestion_Servidas_ObtenerTablas(out tcTablaCabecera, out tcTablaDetalle);
					//Actualziamos Unidades
					if (Ok)
						Ok = Ok && _Gestion_Servidas_UpdateUnidades(tcTablaCabecera, tcTablaDetalle);

					//Actualizamos cabecera
					if (Ok)
						Ok = Ok && _Gestion_Servidas_UpdateDocumento(tcTablaCabecera, tcTablaDetalle);

					_AddonsGestionarServidas(brinoria.interficies.TipoExecute.After, tlDelete);
				}

				return Ok;
			}

			/// <summary>
			/// Define las tablas a modificar antes de guardar.
			/// </summary>
			/// <param name="tcTablaCabecera">Por referencia devuelve la tabla a utilizar en la actualización de la cabecera del doc.</param>
			/// <param name="tcTablaDetalle">Por referencia devuelve la tabla a utilizar en la actualización del detalle del doc.</param>
			/// <returns>Sí hay opción a actualizarse.</returns>
			protected virtual bool _Gestion_Servidas_ObtenerTablas(out string tcTablaCabecera, out string tcTablaDetalle)
			{
				bool Ok = false;
				tcTablaCabecera = "";
				tcTablaDetalle = "";

				// Any _Doc value other than 1, 2 or 3 returns false with empty table names, and
				// _Gestion_Servidas then skips both updates.
				switch (_Doc)
				{
					case 1:
						tcTablaCabecera = "c_pedico";
						tcTablaDetalle = "d_pedico";
						Ok = true;
						break;
					case 2:
						tcTablaCabecera = "c_precom";
						tcTablaDetalle = "d_precom";
						Ok = true;
						break;
					case 3:
						tcTablaCabecera = "c_depcom";
						tcTablaDetalle = "d_depcom";
						Ok = true;
						break;
				}

				return Ok;
			}

			/// <summary>
			/// Actualiza las Unidades del detalle del documento
			/// </summary>
			/// <param name="tcTablaCabecera"></param>
			/// <param name="tcTablaDetalle"></param>
			private bool _Gestion_Servidas_UpdateUnidades(string tcTablaCabecera, string tcTablaDetalle)
			{
				bool Ok = false;

				if (!string.IsNullOrWhiteSpace(_Doc_Num))
				{
					// Subtracts the difference between the units recorded at load and the current
					// units. For example, 10 loaded and 6 now gives servidas - 4, so served units
					// go down by what this line no longer takes. Boxes follow the same rule with
					// _Doc_Caja and _Cajas.
					string tcSQL = "Update " + brinoria.db.DB.SQLDatabase("gestion", tcTablaDetalle) +
						" set servidas = servidas - " + brinoria.db.DB.SQLString(_Doc_Unid - _Unidades) +
						", cajaserv = cajaserv - " + brinoria.db.DB.SQLString(_Doc_Caja - _Cajas) +
						" where empresa=" + brinoria.db.DB.SQLString(((dynamic)_oDocumentoRef)._Empresa) +
						" and numero=" + brinoria.db.DB.SQLString(_Doc_Num.Substring(0, 10)) +
						" and linia=" + brinoria.db.DB.SQLString(_Doc_Lin);
					// The header's change date is only updated when this update succeeds. A
					// failure leaves Ok false and _Doc_Unid unchanged.
					Ok = brinoria.db.DB.SQLExec(tcSQL);

					if (Ok)
					{
						//Realiza  a actualización del depósito
						if (tcTablaDetalle.ToLower().Trim() == "d_depcom")
							Actualizar_Deposito();

						// Equivalent to setting _Doc_Unid to _Unidades, and _Doc_Caja to _Cajas, so
						// a repeated save finds a zero difference and does not subtract the same
						// units or boxes twice from the source line.
						_Doc_Unid -= (_Doc_Unid - _Unidades);
						_Doc_Caja -= (_Doc_Caja - _Cajas);

						//Realizamos actualización de modificación en el documento
						tcSQL = "Update " + brinoria.db.DB.SQLDatabase("gestion", tcTablaCabecera) +
						" set modified = " + brinoria.db.DB.SQLString(System.DateTime.Now) +
						" where empresa=" + brinoria.db.DB.SQLString(((dynamic)_oDocumentoRef)._Empresa) +
						" and " + "numero=" + brinoria.db.DB.SQLString(_Doc_Num.Substring(0, 10));
						Ok = brinoria.db.DB.SQLExec(tcSQL);
					}
				}

				return Ok;
			}
		}
	}
}
