using brinoria.ewbase;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using System.Data;

using gardenix.rgpd.Negocio.Clases;
using gardenix.rgpd.Negocio.Mantes;
using gardenix.rgpd.Visual.UserControls;

namespace gardenix.rgpd.Negocio.Mantes;

///<summary>
///Descripción:        Clase de mantenimiento para la extensión del mantenimiento de ENTIDADES
///</summary>
public class ManteExtEntidadesrgpd : _ExtensionMante
{
    /// <summary>
    /// Maintenance extension that adds the detail relation entidad_d to the entity maintenance and
    /// binds the processing tab.
    /// </summary>
    private ewMante mantePrincipal;
    private FormMante formMante;

    public rgpdENTIDADES usercontrolTabManteBase;

    public entidad_d ManteTRelentidad_d;
    public ManteExtEntidadesrgpd(brinoria.interficies.IMante _mantePrincipal) : this()
    {
        _Mante       = _mantePrincipal;
        var entidad_d= new entidad_d();
        ManteTRelentidad_d = entidad_d;
        // The detail relation is registered on the main maintenance so it is loaded and saved
        // together with the entity.
        _Mante._AddManteTRel(entidad_d);
    }

    /// <summary>
    ///Nombre del método:  ManteExtEntidadesrgpd
    ///Descripción:        Constructor del mantenimiento de ENTIDADES
    ///</summary> 
    public ManteExtEntidadesrgpd()
    {
        // Inicialización de variables y paráemtros del mantenimiento principal
        this._Tabla      = "";
        this._DataBase   = "";
        this._Clave      = "";
    }
    public ManteExtEntidadesrgpd(FormMante toForm) : this()
    {
        formMante    = toForm;
        mantePrincipal = toForm._ewMante;
        
    }
    public override bool _Load()
    {
        bool lRet = base._Load();

        // Binding happens only in the After phase, once the main maintenance data is loaded.
        if (lRet && _eBeforeAfter == TipoExecute.After)
        {
            //Generar la clausula where para consultas
            GetWhereClause();
            //Ejecutar el select para comprobar si existe la fila
            string SelectSQL = "";
            // The statement is empty, so the existence check is skipped and rowexist keeps its
            // previous value.
            if (!string.IsNullOrWhiteSpace(SelectSQL))
            {
                DataTable dt = new DataTable();
                lRet = DB.SQLExec(SelectSQL, ref dt, 0, false);
                if (lRet && dt.Rows.Count > 0)
                {
                    //Si existe la fila
                    rowexist = true;
                }
                else
                {
                    //Si no existe la fila
                    rowexist = false;
                }
            }
            // Asocia el origen de datos del mantenimiento principal
            // con los controles de la ficha extendida
            if (usercontrolTabManteBase != null)
            {
                // Binds the tab controls to the main maintenance data source.
                usercontrolTabManteBase._Binding();
            }
        }

        return lRet;
    }

    public override bool _New(string tcCodigo = "")
    {
        bool lbRet = base._New(tcCodigo);
        if (lbRet)
        {
            if (this._eBeforeAfter == TipoExecute.After)
            {
                if (usercontrolTabManteBase != null)
                {
                    //Asocia el origen de datos del mantenimiento principal
                    //con los controles de la ficha extendida
                    usercontrolTabManteBase._Binding();
                    // A new record leaves the tab editable.
                    usercontrolTabManteBase._BloquearControles(false);
                }
            }
        }
        return lbRet;
    }

    public override bool _Save()
    {
        // The extension statements run only after a successful base save, in the After phase; lRet
        // then reflects the extension statement.
        bool lRet = base._Save();
        if (lRet)
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                // El save de la extensión del mantenimiento
                string SentenciaSQL = "";
                //Generar la clausula where para consultas
                GetWhereClause();
                if (rowexist)
                {
                    //Update
                    SentenciaSQL = "";
                }
                else
                {
                    //Insert
                    SentenciaSQL = "";
                }
                // With an empty statement nothing runs and the base result is returned.
                if (!string.IsNullOrWhiteSpace(SentenciaSQL))
                {
                    lRet = DB.SQLExec(SentenciaSQL);
                }
            }
        }
        return lRet;
    }

    public override bool _Delete()
    {
        // Same pattern as _Save: extension delete only after a successful base delete.
        bool lRet = base._Delete();
        if (lRet)
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                //El método DELETE de la extensión del mantenimiento
                string SentenciaSQL = "";
                //Generar la clausula where para consultas
                GetWhereClause();
                //Delete
                SentenciaSQL = "";
                if (!string.IsNullOrWhiteSpace(SentenciaSQL))
                {
                    lRet = DB.SQLExec(SentenciaSQL);
                }
            }
        }
        return lRet;
    }

    /// <summary>
    ///Nombre del método:  _Bloquear_Controles
    ///Descripción:        Bloqueo de los elementos del control de usuario en función de su tipo
    ///</summary>  
    public override void _Bloquear_Controles(bool tlReadOnly)
    {
        if (usercontrolTabManteBase != null)
        {
            usercontrolTabManteBase._BloquearControles(tlReadOnly);
        }

    }
}
