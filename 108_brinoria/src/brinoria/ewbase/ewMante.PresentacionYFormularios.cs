/*
 * Part of the maintenance entity ewMante: it ties the current record key to its field values and
 * to the attached maintenance form. _Presentar_Registro reacts to a new key by choosing, from the
 * current _Estado, whether to show an existing record, create one through _Save and the New
 * add-ons, or reset to waiting for a code, and it moves the navigator with Navegacion._GoTo.
 * _CrearCampos fills the shared _lisCampos dictionary from the table's information schema. _Campo
 * reads from that dictionary, filling missing entries through DB.SQLValor with the key columns and
 * their values. The remaining methods adjust export fields and pass toolbar actions on to the
 * attached FormMante.
 */
namespace brinoria.ewbase
{
    using System;
    using System.Data;
    using System.Linq;
    using brinoria.db;
    using brinoria.formul.Forms;
    using brinoria.interficies;
    using brinoria.formul;
    using System.Windows.Forms;
    using System.Data.SqlTypes;

    /// <summary>
    /// clase que sirve para el mantenimiento.
    /// </summary>
    /// 
    public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
    {

        #region Métodos Privados

        /// <summary>
        /// Refresca los datos cuando cambia la clave.
        /// </summary>
        /// 
        private void _Presentar_Registro()
        { 
            // When _lTodos is false the record is not resolved here: data is refreshed unless a
            // new entry or an edit is in progress, then the navigator is moved to the current key.
            if (!_lTodos)
            {
                if (_Estado != _EstadosMantenimiento.EntrandoNuevo && _Estado != _EstadosMantenimiento.EditandoRegistro)
                {
                    _DescargarDatos();
                }

                Navegacion._GoTo(_cCodigo);
            }
            else
            {
                // A blank code skips the state handling entirely and only calls _Load_Mante, in
                // the else branch below.
                if (!string.IsNullOrWhiteSpace(_Codigo))
                {
                    switch (_Estado)
                    {
                        case _EstadosMantenimiento.EsperandoCodigo:
                            // A null result from the navigator lookup is treated as "record not
                            // found", which leads either to a read-only reset or to an attempt to
                            // create the record.
                            if (Navegacion._GoTo(_cCodigo, false) == null)
                            {
                                // Read-only maintenances never create: they report the miss, blank
                                // the code and stay in EsperandoCodigo.
                                if (_ReadOnly)
                                {
                                    Informar_resultado_busqueda(false);
                                    _Codigo = "";
                                    _Estado = _EstadosMantenimiento.EsperandoCodigo;
                                }
                                else
                                {
                                    // Creation is only attempted with a linked form; without one
                                    // nothing changes here and the state stays EsperandoCodigo
                                    // with the code kept.
                                    if (_LinkForm)
                                    {
                                        if (_FormMante != null)
                                        {
                                            // Any access level other than Completo blocks
                                            // creation, and the return also skips the final
                                            // navigation after the switch.
                                            if (((FormBase)_FormMante)._NivelAcceso != _TiposAccesosPantalla.Completo)
                                            {
                                                ((FormBase)_FormMante)._MessageBox("Acceso de sólo lectura, imposible crear un registro nuevo.",
                                                                                   MessageBoxButtons.OK,
                                                                                   MessageBoxIcon.Error,
                                                                                   MessageBoxDefaultButton.Button1,
                                                                                   DialogResult.None);
                                                _Codigo = "";
                                                _Estado = _EstadosMantenimiento.EsperandoCodigo;

                                                return;
                                            }
                                        }

                                        // Two gates run in order: the overridable hook first, then
                                        // the Before add-ons only if the hook allowed it, so
                                        // add-ons never run when the hook refuses.
                                        var ttlsePermiteCrearRegistro = SePermiteCrearRegistrosNuevos();

                                        if (ttlsePermiteCrearRegistro)
                                        {
                                            ttlsePermiteCrearRegistro =  _Addons_New(TipoExecute.Before, _Codigo);
                                        }

                                        if (!ttlsePermiteCrearRegistro)
                                        {
                                            string vcMensaje = "No se puede crear un registro nuevo.";

                                            // A message left in _Error_Message, for example by an
                                            // add-on, replaces the generic text in the error box.
                                            if (!string.IsNullOrWhiteSpace(_Error_Message))
                                            {
                                                vcMensaje = _Error_Message;
                                            }

                                            if (_FormMante != null)
                                            {
                                                ((FormBase)_FormMante)._MessageBox(vcMensaje,
                                                                                   MessageBoxButtons.OK,
                                                                                   MessageBoxIcon.Error,
                                                                                   MessageBoxDefaultButton.Button1,
                                                                                   DialogResult.None);
                                            }
                                            _Codigo = "";
                                            _Estado = _EstadosMantenimiento.EsperandoCodigo;


                                            return;
                                        }
                                        else
                                        {
                                            // The record is saved first; only if _Save returns
                                            // true does the state become EntrandoNuevo, followed
                                            // by the After add-ons and the load. If the save
                                            // fails, the state stays EsperandoCodigo and the code
                                            // is kept.
                                            if (_Save())
                                            {
                                               _Estado = _EstadosMantenimiento.EntrandoNuevo;

                                                _Addons_New(TipoExecute.After, _Codigo);

                                                _Load_Mante();
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Found: the read-only error on the principal control is cleared
                                // and the record is shown.
                                Informar_resultado_busqueda(true);
                                _Estado = _EstadosMantenimiento.MostrandoRegistro;
                            }
                            break;
                        case _EstadosMantenimiento.EntrandoNuevo:
                            // For a record that does not exist yet, the same two gates apply, but
                            // a refusal only stores a message in _Error_Message (the generic one
                            // if empty) instead of showing a box. On success only the After
                            // add-ons run and the state stays EntrandoNuevo.
                            if ((!_Existe_Registro()))
                            {
                                bool ttlsePermiteCrearRegistro = SePermiteCrearRegistrosNuevos();

                                if (ttlsePermiteCrearRegistro)
                                {
                                    ttlsePermiteCrearRegistro = _Addons_New(TipoExecute.Before, _Codigo);
                                }

                                if (!ttlsePermiteCrearRegistro)
                                {
                                    string vcMensaje = "No se puede crear un registro nuevo.";

                                    if (string.IsNullOrWhiteSpace(_Error_Message))
                                    {
                                        _Error_Message = vcMensaje;
                                    }

                                    _Codigo = "";
                                    _Estado = _EstadosMantenimiento.EsperandoCodigo;

                                    return;
                                }
                                else
                                {
                                    _Addons_New(TipoExecute.After, _Codigo);
                                }
                            }
                            else
                            {
                                // The key already exists, so entry turns into display of that
                                // record.
                                _Estado = _EstadosMantenimiento.MostrandoRegistro;
                                _Load_Mante();
                            }
                            break;

                        case _EstadosMantenimiento.EditandoRegistro:

                            // Editing and every other state end the same way: the record is shown
                            // and reloaded.
                            _Estado = _EstadosMantenimiento.MostrandoRegistro;
                            _Load_Mante();

                            break;
                        default:
                            _Estado = _EstadosMantenimiento.MostrandoRegistro;
                            _Load_Mante();
                            break;
                    }

                    // Reached only when no branch returned early, so refused or blocked creations
                    // leave the navigator where it was.
                    if (_LinkForm)
                    {
                        Navegacion._GoTo(_cCodigo);
                    }
                }
                else
                {
                    _Load_Mante();
                }
            }
        }


        /// <summary>
        /// Hook that derived maintenances can override to forbid creating records; both creation
        /// paths consult it before the Before add-ons.
        /// </summary>
        protected virtual bool SePermiteCrearRegistrosNuevos()
        {
            return true;
        }

        private void Informar_resultado_busqueda(bool tlEncontrado)
        {
            // Only read-only maintenances report. Found passes an empty message and not found
            // passes _cMensaje_no_encontrado, both to the principal control; forms that are not a
            // FormMante are ignored.
            if (_ReadOnly)
            {
                var vcMensaje = string.Empty;
                if (tlEncontrado)
                {
                    vcMensaje = "";
                }
                else
                {
                    vcMensaje = _cMensaje_no_encontrado;
                }

                if (_FormMante != null && _FormMante is FormMante)
                {
                    ((FormMante)_FormMante)._SetError_OnPrincipalControl(vcMensaje);
                }
            }
        }


        ///  Obtiene el campo de la tabla.
        ///  
        public override Object _Campo(String tcNombreCampo)
        {
            // Returns null when no field name is given or when no key is defined in _cClave.
            if (string.IsNullOrWhiteSpace(tcNombreCampo) || string.IsNullOrWhiteSpace(_cClave))
                return null;

            // Dictionary keys are upper case, as _CrearCampos stores them, so callers may pass any
            // casing.
            tcNombreCampo = tcNombreCampo.ToUpper();

            // A cached field wins, including a pending edit held in _NewVal, and no query is made.
            if (this._lisCampos.ContainsKey(tcNombreCampo))
                return this._lisCampos[tcNombreCampo]._NewVal;

            // With no current key values there is nothing to query: null is returned and nothing
            // is cached.
            if (this._cCodigo.Count == 0)
            {
                return null;
            }

            // Key values are collected as strings in _aCamposClave order. For keys {EMPRESA,
            // CODIGO} with current values 1 and "A", the array is ["1", "A"].
            String[] lcCodigo = new String[this._aCamposClave.Length];
            for (int lnCont = 0; lnCont < this._aCamposClave.Length; lnCont++)
            {
                lcCodigo[lnCont] = Convert.ToString(this._cCodigo[this._aCamposClave[lnCont]]);
            }

            var ttlvalue = DB.SQLValor(this._Tabla, this._aCamposClave, lcCodigo, tcNombreCampo, this._DataBase);

            // The fetched value is cached with equal old and new values, so the field starts
            // unmodified and later calls for the same name return from the dictionary without a
            // query.
            var vlCampoValue = new ewCampo();
            vlCampoValue._NewVal = ttlvalue;
            vlCampoValue._OldVal = ttlvalue;
            this._lisCampos.Add(tcNombreCampo, vlCampoValue);

            return ttlvalue;
        }


        /// <summary>
        /// Crea los campos en nuestro diccionario de campos
        /// </summary>
        protected void _CrearCampos(bool llDescargarDatos = true, bool tlCampos_Delete = false)
        {
            // Without a table or a database nothing is built and no data is downloaded.
            if (string.IsNullOrWhiteSpace(this._Tabla) || string.IsNullOrWhiteSpace(this._DataBase))
            {
                return;
            }
            // When the source table changes, the columns of the previous one are dropped first.
            if (tlCampos_Delete)
            {
                this._lisCampos.Clear();
            }
            // The schema table has one row per column of _Tabla, and each row becomes one ewCampo.
            DataTable dataTable = _dataAccess.TablesInformationSchema(this._DataBase, this._Tabla).GetInformationSchema();

            foreach (DataRow row in dataTable.Rows)
            {
                var vlCampo = new ewCampo();
                {
                    Object lvTipo = null;
                    lvTipo = row["DATA_TYPE"];
                    if ((lvTipo != null))
                    {
                        vlCampo._Tipo = lvTipo.ToString().ToLower();
                    }
                    // Only text, ntext and char take a character length, and int takes its numeric
                    // precision; all other types get -1.
                    if ((vlCampo._Tipo == "text" || vlCampo._Tipo == "ntext" || vlCampo._Tipo == "char"))
                    {
                        lvTipo = row["CHARACTER_MAXIMUM_LENGTH"];
                        if ((lvTipo != null))
                        {
                            vlCampo._MaxLength = Convert.ToInt32(lvTipo);
                        }
                    }
                    else if ((vlCampo._Tipo == "int"))
                    {
                        lvTipo = row["NUMERIC_PRECISION"];
                        if ((lvTipo != null))
                        {
                            vlCampo._MaxLength = Convert.ToInt32(lvTipo);
                        }
                    }
                    else
                    {
                        vlCampo._MaxLength = -1;
                    }

                    lvTipo = row["COLUMN_DEFAULT"];

                    if ((lvTipo != null))
                    {
                        String lcDefaul = lvTipo.ToString().Trim();


                        // Up to two layers of enclosing parentheses are removed by dropping the
                        // first and last character. For example, "((0))" becomes "(0)" and then
                        // "0", and "('N')" becomes "'N'".
                        if ((!string.IsNullOrWhiteSpace(lcDefaul)))
                        {
                            if (lcDefaul.Substring(0, 1) == "(")
                            {
                                lcDefaul = lcDefaul.Substring(1, lcDefaul.Length - 2);
                            }
                            if (lcDefaul.Substring(0, 1) == "(")
                            {
                                lcDefaul = lcDefaul.Substring(1, lcDefaul.Length - 2);
                            }

                        }
                        // A literal NULL default, in any casing, leaves _DefaultValue unset.
                        if (lcDefaul.ToUpper() != "NULL")
                        {
                            vlCampo._DefaultValue = lcDefaul;
                        }
                    }

                    // The column name is upper-cased so it matches the lookups done in _Campo.
                    vlCampo._Key = row["COLUMN_NAME"].ToString().ToUpper();

                    // Existing entries are kept, so values cached earlier survive unless
                    // tlCampos_Delete cleared the dictionary.
                    if (!this._lisCampos.ContainsKey(vlCampo._Key))
                    {
                        this._lisCampos.Add(vlCampo._Key, vlCampo);
                    }

                   // For composite keys, setting any key column's value raises an event that runs
                   // Comprobar_Multiclave_Establecida.
                   if (this._lMultiClave && this._aCamposClave.Contains(vlCampo._Key))
                    {
                        this._lisCampos[vlCampo._Key]._NewVal_Establecido += new ewCampo._NewVal_Establecido_Handler(Evento_Campo_MultiClave_Establecido);
                    }
                }
            }

            // Data is downloaded only after every field exists to receive it.
            if (llDescargarDatos)
            {
                _DescargarDatos();
            }
        }

        void Evento_Campo_MultiClave_Establecido(object sender)
        {
            Comprobar_Multiclave_Establecida();
        }

        protected override void _Exportar_Null()
        {
            // The EXPORTAR field, when present, is cleared.
            if (this._lisCampos.ContainsKey("EXPORTAR"))
            {
                this._lisCampos["EXPORTAR"]._NewVal = null;
            }

            // A COM_ESTADO whose original value is 1 becomes 2, with COM_FECHA set to now. Any
            // other original value, including null (which Convert.ToInt32 turns into 0), is left
            // unchanged.
            if (this._lisCampos.ContainsKey("COM_ESTADO") &&
                Convert.ToInt32(this._lisCampos["COM_ESTADO"]._OldVal) == 1)
            {
                this._lisCampos["COM_ESTADO"]._NewVal = 2;
                if (this._lisCampos.ContainsKey("COM_FECHA"))
                {
                    this._lisCampos["COM_FECHA"]._NewVal = DateTime.Now;
                }
            }
        }
        #endregion


        #region Métodos Públicos

        #region Eventos O Toolbar

        /// <summary>
        /// Forwards the toolbar action to the attached form, cast to FormMante; nothing happens
        /// when no form is attached.
        /// </summary>
        public void NuevoForm()
        {
            if (_FormMante != null)
            {
                ((FormMante)_FormMante).Nuevo();
            }
        }

        /// <summary>
        /// Same forwarding as NuevoForm, for editing.
        /// </summary>
        public void EditarForm()
        {
            if (_FormMante != null)
            {
                ((FormMante)_FormMante).Editar();
            }
        }

        /// <summary>
        /// Same forwarding as NuevoForm, for cancelling.
        /// </summary>
        public void CancelarForm()
        {
            if (_FormMante != null)
            {
                ((FormMante)_FormMante).Cancelar();
            }
        }
        #endregion

        #endregion
    }
}
