/// <summary>
/// Clase base para la creación de mantenimientos. 
/// </summary>

using brinoria.db;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
    {
        #region PUBLIC FUNCTIONS.       

        /// <summary>
        /// Muestra el mensaje de información al traspasar al Penultimo ejercicio.
        /// </summary>
        public void _ShowMessageValidacionTrapaso(string tcMessage, string tcEjercicio, bool tbIsNew)
        {
            // A FormBase shows the message in a modal box, titled by whether the record is new. In
            // every other case, including a null form, the text goes to the
            // _OnMessageTraspasoPenultimoEjercicio handler with the Informar action. If no handler
            // is subscribed, nothing is shown.
            if (_FormMante is FormBase)
            {
                _FormMante._MessageBox(tcMessage, tbIsNew ? "Nuevo registro" : "Registro modificado", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                _OnMessageTraspasoPenultimoEjercicio?.Invoke(AccionTraspasoUltimoEjercicio.Informar, tbIsNew, tcEjercicio, tcMessage);

            }
        }


        /// <summary>
        /// Muestra el mensaje de información al traspasar al Penultimo ejercicio con una lista de errores.
        /// </summary>
        protected void ShowMessageValidacionTrapaso(List<String> toErrores, string tcEjercicio, bool tbIsNew)
        {     
            // An empty list shows nothing. Otherwise the missing items are built into one sentence
            // in singular or plural form.
            if (toErrores.Count > 0)
            {
                string lcMessage;

                if (toErrores.Count > 1)
                {
                    // For ["cliente A", "cliente B", "cliente C"], the join gives "cliente A,
                    // cliente B, cliente C". Cutting at the last comma and appending " y " plus
                    // the last item gives "cliente A, cliente B y cliente C no existen".
                    lcMessage = string.Join(", ", toErrores);
                    lcMessage = lcMessage.Substring(0, lcMessage.LastIndexOf(",")) + " y " + toErrores.Last();
                    lcMessage += " no existen";
                }
                else
                {
                    lcMessage = toErrores.First();
                    lcMessage += " no existe";                    
                }

                // This capitalises the first character only. The string is never empty here,
                // because a suffix was always appended above.
                lcMessage = char.ToUpper(lcMessage[0]).ToString() + lcMessage.Remove(0, 1);

                // The exercise name and a fixed explanation are added before the public method
                // decides where the message is shown.
                lcMessage = lcMessage + " en el ejercicio " + tcEjercicio + "." + Environment.NewLine + Environment.NewLine + "Esta información no se puede traspasar al siguiente ejercicio. ";

                _ShowMessageValidacionTrapaso(lcMessage, tcEjercicio, tbIsNew);
            } 
        }


        /// <summary>
        /// A modification asks the user unless the configured action is Informar. New records, and
        /// modifications under Informar, get Forzar.
        /// </summary>
        protected virtual AccionTraspasoUltimoEjercicio GetAccionTraspasoSiguienteEjercicio(bool tbIsNew, IManteTRel toManteTRel)
        {
            if (!tbIsNew && _TraspasoUltimoEjercicio != AccionTraspasoUltimoEjercicio.Informar)
            {
                return AccionTraspasoUltimoEjercicio.Preguntar;
            }
          
            return AccionTraspasoUltimoEjercicio.Forzar;
        }
        
        /// <summary>
        /// This runs the whole copy of the current record into the next exercise. It returns
        /// NoTraspasado when any precondition fails, SinRegistro when the target row state does not
        /// match, Cancelado when the user declines, Error when the Before hook refuses, and Ok only
        /// when the generated SQL executes successfully.
        /// </summary>
        private ResultadoTraspasoSiguienteEjercicio TraspasarSiguienteEjercicio(bool tbIsNew, string lcNextEjer)
        {
            string      lcSQL           = "";
            bool        lbDatosEjercicio;
            DataTable   lcDTabla;
            List<KeyValuePair<string, ewCampo>> lisCampos;


            ResultadoTraspasoSiguienteEjercicio _ResultadoTraspasoSiguienteEjercicio = ResultadoTraspasoSiguienteEjercicio.NoTraspasado;


            var camposIncluir = new List<string>
            { 
                "MODIFIED",
                "COM_FECHA",
                "COM_ESTADO"
            };

            // The copy runs only with no form at all, or with a FormBase that is not in the
            // EntrandoNuevo state.
            if (_FormMante == null || (_Estado != _EstadosMantenimiento.EntrandoNuevo && _FormMante is FormBase))
            {
                // All three conditions are required: transfers are not disabled (Nada), the
                // database layer reports the current exercise as the penultimate one, and the
                // database is GESTION (case-insensitive).
                if ((_TraspasoUltimoEjercicio != AccionTraspasoUltimoEjercicio.Nada) && DB._EsPenultimoEjercicio() && _DataBase.ToUpper() == "GESTION")
                {
                    lcDTabla = new DataTable();

                    // The table is read in the next exercise with this entity's own filter. For a
                    // modification, the read is also narrowed to the same GUID_ID.
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(lcNextEjer, _Tabla) + " " + 
                                      _Where() + " " +
                                      (tbIsNew ? "" : "AND GUID_ID = " + DB.SQLString(this._Guid_Id)) + " ", ref lcDTabla);
                                                     
                                                     
                    // A new record must be absent from the next exercise and a modified record
                    // must already exist there. Any other combination yields SinRegistro without
                    // running any hook.
                    lbDatosEjercicio = lcDTabla.Rows.Count > 0;
                   
                    // Asegurarse que hay algo que guardar.                   
                    if (tbIsNew && !lbDatosEjercicio || (!tbIsNew & lbDatosEjercicio))
                    {     
                        // A new record sends every field. A modification sends only changed fields
                        // plus MODIFIED, COM_FECHA and COM_ESTADO, so the audit stamps travel with
                        // the changes.
                        lisCampos = tbIsNew ? _lisCampos.ToList() : _lisCampos.Where(f => f.Value._Changed() || camposIncluir.Contains(f.Key.ToUpper())).ToList();

                        // The copy proceeds if the Before add-on hook returns true or there are
                        // real changes. If neither holds, the result stays NoTraspasado, yet the
                        // After hooks below still run.
                        if (_AddonsTraspasarSiguienteEjercicio(TipoExecute.Before, lcNextEjer, tbIsNew) || _CambiosTraspasoSiguienteEjercicio(tbIsNew))
                        {
                            if (ConsultaTraspaso(tbIsNew, Convert.ToString(lcNextEjer)))
                            {                               
                                if (_TraspasarSiguienteEjercicio(TipoExecute.Before, lcNextEjer, tbIsNew))
                                {

                                    // Configured exclusions are removed here, so they never reach
                                    // the generated INSERT or UPDATE.
                                    lisCampos = lisCampos.Where(f => !_CamposNoIncluidosTraspaso.Contains(f.Key)).ToList();

                                    lcSQL = CreateSQL(tbIsNew, lisCampos, lcNextEjer);
                                    
                                    // An empty field list produces an empty string, which leaves
                                    // the result at NoTraspasado.
                                    if (!string.IsNullOrEmpty(lcSQL))
                                    {
                                        if (DB.SQLExec(lcSQL))
                                        {                                            
                                            _ResultadoTraspasoSiguienteEjercicio = ResultadoTraspasoSiguienteEjercicio.Ok;                                        
                                        }                                                                                                                       
                                    } 
                                }
                                else
                                {
                                    _ResultadoTraspasoSiguienteEjercicio = ResultadoTraspasoSiguienteEjercicio.Error;
                                }                                                                           
                            }
                            else                                
                            {
                                _ResultadoTraspasoSiguienteEjercicio = ResultadoTraspasoSiguienteEjercicio.Cancelado;
                            }                            
                        }

                        // The After hooks run for Ok and for NoTraspasado, but not after Error or
                        // Cancelado.
                        if (_ResultadoTraspasoSiguienteEjercicio == ResultadoTraspasoSiguienteEjercicio.Ok ||
                            _ResultadoTraspasoSiguienteEjercicio == ResultadoTraspasoSiguienteEjercicio.NoTraspasado)
                        {
                            _TraspasarSiguienteEjercicio(TipoExecute.After, lcNextEjer, tbIsNew);
                            _AddonsTraspasarSiguienteEjercicio(TipoExecute.After, lcNextEjer, tbIsNew);
                        }
                    }
                    else
                    {
                        _ResultadoTraspasoSiguienteEjercicio = ResultadoTraspasoSiguienteEjercicio.SinRegistro;
                    }       
                }

            }
            
            return _ResultadoTraspasoSiguienteEjercicio;
        }

        /// <summary>
        /// For new records this always reports changes. For modifications it reports true only when
        /// a field outside the ignore list changed; the list holds MODIFIED, EXPORTAR, VALIDCHECK
        /// and the configured exclusions. Keys are upper-cased before the lookup.
        /// </summary>
        public virtual bool _CambiosTraspasoSiguienteEjercicio(bool tbIsNew)
        {
            if (!tbIsNew)
            {
                var camposIgnorar = new List<string>
                {
                    "MODIFIED",
                    "EXPORTAR",
                    "VALIDCHECK"
                };

                // Agregar a la lista de campos que se ignoran, los campos que estén en la propiedad CamposNoIncluidosTraspaso
                camposIgnorar = camposIgnorar.Union(_CamposNoIncluidosTraspaso).ToList();

                return _lisCampos.Any(f => !camposIgnorar.Contains(f.Key.ToUpper()) && f.Value._Changed());
            }

            return true;
        }


        public bool _HayCambios(string tcCampo)
        {
            // Both the field key and the requested name are compared in upper case, and the
            // requested name is trimmed.
            return _lisCampos.Any(f => f.Key.ToUpper() == tcCampo.ToUpper().Trim() && f.Value._Changed());
        }


        /// <summary>
        /// Each field passes through TratamientoEspecial, which returns its SQL literal and may
        /// also overwrite the field's _NewVal. An insert pairs a column list with a value list,
        /// while an update builds "KEY = value" pairs followed by _Where(). An empty field list
        /// returns an empty string.
        /// </summary>
        private string CreateSQL(bool tbIsNew, List<KeyValuePair<string, ewCampo>> toListCamposModificados, string tcTYear)
        {
            string lcCampo;

            StringBuilder lcSB = new StringBuilder();
            List<string> lcListaCampos = new List<string>();
            List<string> lcListaValores = new List<string>();


            if (toListCamposModificados.Count > 0)
            {
                foreach (KeyValuePair<string, ewCampo> lcCampos in toListCamposModificados)
                {
                    lcCampo = TratamientoEspecial(lcCampos.Value, tbIsNew);

                    if (lcCampo != null)
                    {
                        if (tbIsNew)
                        {
                            lcListaCampos.Add(lcCampos.Key);
                            lcListaValores.Add(lcCampo);
                        }
                        else
                        {
                            lcListaCampos.Add(lcCampos.Key + " = " + (lcCampo));                            
                        }
                    }
                }

                // Only the GESTION database is redirected to the next exercise. Any other database
                // writes to its own name.
                tcTYear = _DataBase.ToUpper() == "GESTION" ? tcTYear : _DataBase;

                if (tbIsNew)
                {
                    // For fields CODIGO and NOMBRE, this yields "INSERT INTO <table> (CODIGO,
                    // NOMBRE) VALUES (<literal>, <literal>);".
                    lcSB.AppendLine(" INSERT INTO " + DB.SQLDatabase(tcTYear, _Tabla) + " (" + string.Join(", ", lcListaCampos) + ") VALUES (" + string.Join(", ", lcListaValores) + ");");
                }
                else
                {
                    lcSB.AppendLine("UPDATE " + DB.SQLDatabase(tcTYear, _Tabla) + " SET " + string.Join(", ", lcListaCampos) + " " + _Where() + ";");
                }
            }
            
            return lcSB.ToString();
        }

        private string TratamientoEspecial(ewCampo toCampo, bool tbIsNew)
        {
            string _ValorEspecial = "";

            string lcKey = toCampo._Key.ToUpper();

            // Timestamp fields are set to the current time on the field itself. CREATED is stamped
            // only on insert, so an update never rewrites it.
            if(lcKey == "MODIFIED" || lcKey == "COM_FECHA" || (tbIsNew && lcKey == "CREATED"))
            {
                toCampo._NewVal = DateTime.Now;
            }

            if(!tbIsNew && lcKey == "COM_ESTADO")
            {
                toCampo._NewVal = 2;  // 2 = Modificado.
                // Instead of a literal, the UPDATE gets a conditional expression: a target row
                // with COM_ESTADO 1 becomes 2, and any other state keeps its existing value.
                _ValorEspecial = DB.SQLIif("COM_ESTADO = 1", "2", "COM_ESTADO");
            }
            else if (lcKey == "GUID_ID" && string.IsNullOrWhiteSpace(Convert.ToString(toCampo._NewVal)))
            {
                // A blank GUID_ID gets a fresh upper-case GUID, which is also stored back into the
                // field.
                toCampo._NewVal = Guid.NewGuid().ToString().ToUpper();
            }
            else if (lcKey == "VALIDCHECK" && toCampo._Tipo.ToLower() == "char")
            {
                // A char VALIDCHECK is always computed on insert, and on update only when it is
                // blank.
                if (tbIsNew || (!tbIsNew && string.IsNullOrWhiteSpace(Convert.ToString(toCampo._NewVal))))
                {                     
                    GetValueValidCheck(toCampo);                   
                }
            }

            // The special expression wins when present. Otherwise the field's current _NewVal,
            // possibly just altered above, is formatted with DB.SQLString.
            return !string.IsNullOrEmpty(_ValorEspecial) ? _ValorEspecial : DB.SQLString(toCampo._NewVal);

        }
        
        /// <summary>
        /// This asks only in Preguntar mode and returns true in every other mode. A FormBase shows
        /// a Yes/No box, and anything else goes to the event handler. If no handler is subscribed,
        /// the null result also counts as true, so the copy goes ahead.
        /// </summary>
        private bool ConsultaTraspaso(bool tbIsNew, string tcNextEjer)
        {
            bool? liValorRetorno = null;

            if (_TraspasoUltimoEjercicio == AccionTraspasoUltimoEjercicio.Preguntar)
            {
                string lcMsg = tbIsNew ? "¿Desea añadir el nuevo registro dado de alta en el ejercicio: " + tcNextEjer + "?" :
                                            "¿Desea modificar el registro en el ejercicio " + tcNextEjer + " con los cambios realizados?";
                if (_FormMante is FormBase)
                {
                    string lcTitle = tbIsNew ? "Nuevo registro" : "Registro modificado";

                    liValorRetorno = _FormMante._MessageBox(lcMsg, lcTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
                }
                else
                {
                    liValorRetorno = _OnMessageTraspasoPenultimoEjercicio?.Invoke(AccionTraspasoUltimoEjercicio.Preguntar, tbIsNew, tcNextEjer, lcMsg);

                }
            }
            
            return liValorRetorno ?? true;
        }

        /// <summary>
        /// This informs only in Informar mode, and only when this entity or any related maintenance
        /// in _ListewManteTRel ended with Ok. It returns true whenever no message is shown or no
        /// handler answers.
        /// </summary>
        private bool InfoTraspaso(bool tbIsNew, string tcNextEjer)
        {
            bool? liValorRetorno = null;

            if (_TraspasoUltimoEjercicio == AccionTraspasoUltimoEjercicio.Informar)
            {
                // A related maintenance reaching Ok is enough to show the message, even if this
                // record itself was not copied.
                if (_ResultadoTraspasoSiguienteEjercicio == ResultadoTraspasoSiguienteEjercicio.Ok || _ListewManteTRel.Any(f => f._ResultadoTraspasoSiguienteEjercicio == ResultadoTraspasoSiguienteEjercicio.Ok))
                {
                    
                    string lcMsg = tbIsNew ? "Este nuevo registro se ha traspasado al ejercicio " + tcNextEjer + "." :
                                             "Este registro se ha actualizado en el ejercicio " + tcNextEjer + ".";

                    if (_FormMante is FormBase)
                    {
                        string lcTitle = tbIsNew ? "Nuevo registro" : "Registro modificado";

                        liValorRetorno = _FormMante._MessageBox(lcMsg, lcTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK;
                    }
                    else
                    {
                        liValorRetorno = _OnMessageTraspasoPenultimoEjercicio?.Invoke(AccionTraspasoUltimoEjercicio.Informar, tbIsNew, tcNextEjer, lcMsg);
                    }
                }
            }
            
            return liValorRetorno ?? true;
        }

        #endregion
    }
}
