/*
 * Links a transformation delivery note (AlbaranTransformacion) to work-part rows in D_PARTES of
 * the GESTION database through a TransformacionPartes relation. The relation is created and
 * registered with the document by the IMante constructor. Load and new bind the tab control once
 * it has been assigned; load locks it when _Acabado or _Traspasado is set, and new always locks
 * it. Delete, in the Before phase, releases every linked part before clearing the relation.
 */
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.Forms;
using CallaBex.S50.Fabricacion.Visual.UserControls;

namespace CallaBex.S50.Fabricacion.Negocio.Mantes
{
    /// <summary>
    /// The load, new and save overrides act only after a successful base call in the After phase;
    /// the delete override acts only in the Before phase.
    /// </summary>
    public class ExtensionTransformacionPartes : ExtensionDocumentoBase
    {
        #region Variables
        private ewMante mantePrincipal;
        private FormMante formMante;
        /// <summary>
        /// Null until assigned from outside, so each use is guarded.
        /// </summary>
        public manteTransformacionPartes usercontrolTabManteBase;
        #endregion

        #region Propiedades
        /// <summary>
        /// Created only by the IMante constructor; the other constructors leave it null.
        /// </summary>
        public TransformacionPartes ManteTReltransformacionPartes;
        #endregion

        #region Constructores
        /// <summary>
        /// Casts the document to AlbaranTransformacion, which throws InvalidCastException for any
        /// other IMante, then registers the new relation through _AddManteTRel.
        /// </summary>
        public ExtensionTransformacionPartes(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;

            //Instancia la clase que tendrá los datos de la relación
            TransformacionPartes tcManteTReltransformacionPartes = new TransformacionPartes();
            ManteTReltransformacionPartes = tcManteTReltransformacionPartes;
            //Asigna la referencia al Mante que será el mismo
            tcManteTReltransformacionPartes._AlbaranTransformacion = (AlbaranTransformacion)_Mante;
            //Instancia la relación con el Mante principal 
            _Mante._AddManteTRel(tcManteTReltransformacionPartes);
        }

        /// <summary>
        /// Constructor de la clase Extensión (valores Predetermiandos)
        /// </summary>
        public ExtensionTransformacionPartes() : base()
        {
            // Table, database and key are left empty; part rows are changed directly in D_PARTES
            // by SQL.
            _Tabla = "";
            _DataBase = "";
            _Clave = "";
        }

        public ExtensionTransformacionPartes(FormMante toForm) : this()
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
        }
        #endregion

        #region Puntos de extensión
        public override bool _Load()
        {
            bool tlOk = base._Load();

            if (tlOk && _eBeforeAfter == TipoExecute.After)
            {
                // rowexist changes only when the query text is non-blank; a failed query or an
                // empty result sets it false.
                GetWhereClause();

                string sqltext = "";
                if (!string.IsNullOrWhiteSpace(sqltext))
                {
                    DataTable ldsTemp = new DataTable();
                    tlOk = DB.SQLExec(sqltext, ref ldsTemp, 0, false);
                    if ((tlOk) && (ldsTemp.Rows.Count > 0))
                    {
                        rowexist = true;
                    }
                    else
                    {
                        rowexist = false;
                    }
                }
                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                    // The tab is locked if either _Acabado or _Traspasado is set, and editable
                    // otherwise.
                    if (ManteTReltransformacionPartes._AlbaranTransformacion._Acabado || ManteTReltransformacionPartes._AlbaranTransformacion._Traspasado)
                    {
                        usercontrolTabManteBase._BloquearControles(true);
                    }
                    else
                    {
                        usercontrolTabManteBase._BloquearControles(false);
                    }

                }
            }

            return tlOk;
        }

        public override bool _New(string tcCodigo = "")
        {
            bool tlOk = base._New(tcCodigo);

            // A new document always gets a bound and locked tab.
            if (tlOk && _eBeforeAfter == TipoExecute.After && usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._Binding();
                usercontrolTabManteBase._BloquearControles(true);
            }

            return tlOk;
        }

        public override bool _Save()
        {
            bool tlOk = base._Save();

            // rowexist picks the statement; a blank statement is skipped and tlOk stays true.
            if (tlOk && _eBeforeAfter == TipoExecute.After)
            {
                string sqlTxt = "";
                GetWhereClause();

                //Comprueba si existe la fila que relaciona los dos documentos.
                if (rowexist)
                {
                    sqlTxt = "";
                }
                else
                {
                    sqlTxt = "";
                }

                if (!string.IsNullOrWhiteSpace(sqlTxt))
                {
                    tlOk = DB.SQLExec(sqlTxt);
                }
            }

            return tlOk;
        }
        public override bool _Delete()
        {
            // Each linked part is reset to tipo_alb '0' with albaran and articulo emptied, keyed
            // by numero, empresa and linea. The relation is then cleared. base._Delete is not
            // called and the result is always true.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                foreach (TransformacionPartes.Linia item in ManteTReltransformacionPartes._Items)
                {
                    DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "D_PARTES") + " SET tipo_alb = '0', albaran = '', articulo = '' WHERE numero = " + DB.SQLString(item._Numero) + " AND empresa = " + DB.SQLString(item._Empresa) + " AND linea = " + DB.SQLString(item._Linea));
                }

                ManteTReltransformacionPartes._Clear();
            }
            return true;
        }

        /// <summary>
        /// Does nothing while the tab control is unassigned.
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
        }
        #endregion

    }
}
