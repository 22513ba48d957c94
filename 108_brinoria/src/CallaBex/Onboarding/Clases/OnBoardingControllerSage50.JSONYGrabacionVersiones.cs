/*
 * Turns a contextual-help object's node details, news and properties into JSON strings and saves
 * the user's help state in the COMUNES USRHELP table. Onboarding versions, domain variables and
 * categories are written to the ONBORDVAR and ONBORDCAT tables, keyed by the domain held in
 * _lnDominio. Every save follows the same pattern: run an UPDATE, and run the INSERT only if the
 * update succeeded but changed no row. SaveUsrHelp builds the detail and properties JSON first and
 * then binds them as parameters. The update, the insert and a combined statement passed on to
 * _GruposEmpFuncs all share those parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using brinoria.db;
using brinoria.ewbase.Clases;
using Newtonsoft;
using System.Web.Script.Serialization;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Controller del Onboarding
    /// </summary>
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {
        /// <summary>
        /// Obtenemos el Json del detalle a partir de la lista que nos llega.
        /// </summary>
        private string ObtenerJSONDetalle(Interfaces.IAyudaContextual toAyudaContextual, ref List<DetalleUsrHelp> tlstDetallUsrHelp)
        {
            // Each node goes through DetalleNodoVisto, which receives the caller's list by ref, so
            // entries already in the list when the call starts stay in it and are serialized too.
            string lcJSON = string.Empty;
            foreach (Interfaces.ICategoria loCategoria in toAyudaContextual._Categorias)
            {
                foreach(Interfaces.INodo loNodo in loCategoria._Nodos)
                {
                    DetalleNodoVisto(loNodo, ref tlstDetallUsrHelp);
                }
            }
            // An empty list yields an empty string rather than "[]", and that empty string is what
            // SaveUsrHelp stores in DETALLE.
            if (tlstDetallUsrHelp.Count > 0)
            {
                lcJSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(tlstDetallUsrHelp);
            }
            return lcJSON;
        }

        private string ObtenerJSONNoticias(Interfaces.IAyudaContextual toAyudaContextual, ref List<NoticiasUsrHelp> tlstNoticiasUsrHelp, ref List<Interfaces.INoticia> tlstNotRememberPantalla0)
        {
            string lcJSON = string.Empty;
            // After trimming, every screen except "PANTALLA0" gets the remember/archive handling
            // below.
            bool lbNoticiaNoPantalla0 = (toAyudaContextual._PantallaNoticias.Trim() != "PANTALLA0");
            // A screen with no entry in _dicNoticias adds nothing to either list and returns an
            // empty string.
            if (_dicNoticias.ContainsKey(toAyudaContextual._PantallaNoticias.Trim()))
            {
                foreach (Interfaces.INoticia loNoticia in _dicNoticias[toAyudaContextual._PantallaNoticias.Trim()])
                {
                    // Only news the user has acted on are recorded, meaning news that have a read
                    // date, a like or a dislike; untouched news are skipped.
                    if (loNoticia._FechaLeida != null || loNoticia._Like || loNoticia._Dislike)
                    {
                        // A remembered item is reset and also added to tlstNotRememberPantalla0.
                        // Remember stays true only while the item is unread, and Archivada becomes
                        // true once it is read. Example: an item read on "VENTAS" ends with
                        // Remember false and Archivada true, while a liked but unread item keeps
                        // Remember true and gets Archivada false.
                        if (lbNoticiaNoPantalla0 && loNoticia._Remember)
                        {
                            loNoticia._Remember = loNoticia._FechaLeida != null ? false : true;
                            loNoticia._Archivada = loNoticia._FechaLeida != null ? true : false;
                            tlstNotRememberPantalla0.Add(loNoticia);
                        }

                        // Each recorded item produces exactly one entry holding its id, read date,
                        // like and dislike, whether or not it also went to the PANTALLA0 list.
                        NoticiasUsrHelp loUsrHelp = new NoticiasUsrHelp(loNoticia._Id, loNoticia._FechaLeida, loNoticia._Like, loNoticia._Dislike);
                        tlstNoticiasUsrHelp.Add(loUsrHelp);
                    }
                }
                // The count covers the whole list, so entries the caller added beforehand also
                // cause serialization.
                if (tlstNoticiasUsrHelp.Count > 0)
                {
                    lcJSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(tlstNoticiasUsrHelp);
                }
            }
            return lcJSON;
        }

        private string ObtenerJSONConfiguracionUsuario(Interfaces.IAyudaContextual toAyudaContextual)
        {
            string lcJSON = string.Empty;
            // This method always returns serialized JSON, never an empty string, because it
            // serializes a newly built object.
            PropiedadesUsuario propUsuario = new PropiedadesUsuario(toAyudaContextual, true);
            lcJSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(propUsuario);
            return lcJSON;
        }

        /// <summary>
        /// Json de las propiedades.
        /// </summary>
        private string ObtenerJSONPropiedades(Interfaces.IAyudaContextual toAyudaContextual)
        {
            PropiedadesUsrHelp loPropiedades = new PropiedadesUsrHelp(toAyudaContextual);
            // Serialization goes through JavaScriptSerializer_UsrHelp instead of a new default
            // serializer, so its settings apply only to the properties JSON.
            return JavaScriptSerializer_UsrHelp().Serialize(loPropiedades);
        }

        /// <summary>
        /// Cuando se produce un evento se llama a este metodo para que guarde en la tabla del Grupos correspondiente
        /// </summary>
        private bool SaveUsrHelp(Interfaces.IAyudaContextual toAyudaContextual)
        {
            // The screen name becomes the row key IDKEY. Without one, nothing is written and the
            // error message explains why.
            if (string.IsNullOrWhiteSpace(toAyudaContextual._Pantalla))
            {
                _Mensaje_Error = "Es necesario un nombre de pantalla.";
                return false;
            }
            List<DetalleUsrHelp> tlstDetallUsrHelp = new List<DetalleUsrHelp>();
            string lcDetalle = ObtenerJSONDetalle(toAyudaContextual, ref tlstDetallUsrHelp);
            string lcPropiedades = ObtenerJSONPropiedades(toAyudaContextual);
            // The update, the insert and the group statement all reuse this one parameter list, so
            // the parameter names must match in all three.
            List<brinoria.db.DB.QueryParams> tlParams = new List<DB.QueryParams>();

            tlParams.Add(new brinoria.db.DB.QueryParams("@propied", lcPropiedades, SqlDbType.NVarChar));
            tlParams.Add(new brinoria.db.DB.QueryParams("@detalle", lcDetalle, SqlDbType.NVarChar));
            // The screen name is upper-cased, and the update compares it against UPPER(IDKEY). For
            // example, "Ventas" is sent as "VENTAS" and still matches a stored "ventas", while the
            // insert stores the upper-case form.
            tlParams.Add(new brinoria.db.DB.QueryParams("@idkey", toAyudaContextual._Pantalla.ToUpper(), SqlDbType.Char));
            tlParams.Add(new brinoria.db.DB.QueryParams("@usuario", _Usuario, SqlDbType.Char));

            // VISIBLE is written as a literal, not a parameter: false when presentation is No,
            // otherwise true.
            string lcFrase = "UPDATE " + brinoria.db.DB.SQLDatabase("COMUNES", "USRHELP") + @"
                                SET VISIBLE = " + (toAyudaContextual._PresentacionAyuda == Presentacion.No ? brinoria.db.DB.SQLFalse() : brinoria.db.DB.SQLTrue()) + @", 
                                    PROPIED = @propied, 
                                    DETALLE = @detalle,
                                    MODIFIED = GETDATE()    
                                WHERE UPPER(IDKEY) = @idkey 
                                   AND USUARIO = @usuario";
            bool lbGrabado;
            int lnRowsAfected;
            lbGrabado = brinoria.db.DB.SQLExecParams(lcFrase, out lnRowsAfected, tlParams);
            string lcInsert = "Insert Into " + brinoria.db.DB.SQLDatabase("COMUNES", "USRHELP") + @"
                                    (idkey, usuario, visible, propied, detalle) 
                                    Values(
                                        @idkey,
                                        @usuario, 
                                        " + (toAyudaContextual._PresentacionAyuda == Presentacion.No ? brinoria.db.DB.SQLFalse() : brinoria.db.DB.SQLTrue()) + @",
                                        @propied,
                                        @detalle
                                        )";
            // The insert runs only when the update succeeded but matched no row. If the update
            // itself fails, nothing is inserted and the method returns false.
            if (lbGrabado && lnRowsAfected == 0)
            {
                lbGrabado = brinoria.db.DB.SQLExecParams(lcInsert, tlParams);
            }

            // After a successful save with presentation set to No, the web service is sent
            // "no_mostrar" for that screen.
            if (lbGrabado && toAyudaContextual._PresentacionAyuda == Presentacion.No)
            {
                _WebService("no_mostrar", toAyudaContextual._Pantalla, "");
            }

            if (lbGrabado)
            {
                //si existe marcamos el grupo para que se vuelva a obtener en cada entrada
                lcFrase = @"IF EXISTS(
                             SELECT idkey FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "USRHELP") + @"
                                   WHERE idkey = @idkey and usuario = @usuario)
                                  " + lcFrase + @"
                                   ELSE
                                  " + lcInsert + @"
                                  ";
                // The wrapped text repeats the same update and insert, so _UpdateGrupos receives
                // SQL plus the shared parameters and the user, not the result of this save.
                _GruposEmpFuncs._UpdateGrupos(lcFrase, tlParams, _Usuario);
            }

            return lbGrabado;
        }
        /// <summary>
        /// Hacemos el insert o el update a la tabla vars de las versiones
        /// </summary>
        private void InsertUpdateVersiones(List<Interfaces.IVersion> tlVersiones)
        {
            string lcJson = String.Empty;
            // An empty version list writes nothing, so any stored VERSIONES value stays as it is.
            // Newtonsoft serializes the list here, not JavaScriptSerializer.
            if (tlVersiones.Count > 0)
            {
                lcJson = Newtonsoft.Json.JsonConvert.SerializeObject(tlVersiones);
                InsertUpdateOnbordVar(lcJson, "VERSIONES");
            }
        }
        /// <summary>
        /// Hacemos el insert o el update a la tabla onbordvar
        /// </summary>
        private void InsertUpdateOnbordVar(object toValor, string tcVariable)
        {
            // The row is keyed by domain and variable name, and the value is formatted by
            // DB.SQLString as an object. The insert's result is ignored.
            if (DB.SQLExec("UPDATE " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDVAR") + "  SET VALOR = " + DB.SQLString(toValor) + " WHERE DOMINIO = " + DB.SQLString(_lnDominio) + " and VARIABLE = " + DB.SQLString(tcVariable) + " ", out int lnRowsAffected) && lnRowsAffected == 0)
            {
                DB.SQLExec("Insert Into " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDVAR") + "(dominio, variable, valor) Values(" + DB.SQLString(_lnDominio) + ", " + DB.SQLString(tcVariable) + ", " + DB.SQLString(toValor) + ")");
            }
        }
        private bool DeleteOnbordVar()
        {
            // Only the FECHACONSULTA and FECHAONBOARDING variables of the current domain are
            // removed. The result reflects whether the statement ran; the affected-row count is
            // discarded, so deleting nothing still returns success.
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDVAR") + "   WHERE DOMINIO = " + DB.SQLString(_lnDominio)  + " AND ( VARIABLE = 'FECHACONSULTA' OR VARIABLE = 'FECHAONBOARDING') ", out int lnRowsAffected);
        }
        /// <summary>
        /// Insertamos o realizamos el update para las categorias
        /// </summary>
        private void InsertUpdateCategoria(Interfaces.ICategoria toCategoria)
        {
            // The category row is keyed by domain and category id. Its description, maximum node
            // count, order, visibility and MODIFIED (taken from _FechaUpdate) are all overwritten,
            // and every value goes through DB.SQLString. The insert runs only if the update
            // succeeded but touched no row.
            if (DB.SQLExec("UPDATE " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAT") + "  SET DESCRIP = " + DB.SQLString(toCategoria._Descripcion) + ", MAXNODOS = " + DB.SQLString(toCategoria._MaxNodos) + ", ORDEN = " + DB.SQLString(toCategoria._Orden) + ", VISIBLE = " + DB.SQLString(toCategoria._Visible) + ", MODIFIED = " + DB.SQLString(toCategoria._FechaUpdate) + "  WHERE DOMINIO = " + DB.SQLString(_lnDominio) + " and ID = " + DB.SQLString(toCategoria._Id), out int lnRowsAffected) && lnRowsAffected == 0)
            {
                DB.SQLExec("Insert Into " + DB.SQLDatabase("ZALLAVIASYS",  "ONBORDCAT") + "(dominio, id, descrip, maxnodos, orden, visible, modified) " + "Values(" + DB.SQLString(_lnDominio) + ", " + DB.SQLString(toCategoria._Id) + ", " + DB.SQLString(toCategoria._Descripcion) + ", " + DB.SQLString(toCategoria._MaxNodos) + ", " + DB.SQLString(toCategoria._Orden) + ", " + DB.SQLString(toCategoria._Visible) + ", " + DB.SQLString(toCategoria._FechaUpdate) + " )");
            }
        }
    }
}
