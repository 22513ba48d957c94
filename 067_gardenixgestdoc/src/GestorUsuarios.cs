/*
 * Loads every user code from the USUARIOS table of the COMUNES database and then gives full
 * GestDoc access to each code the GestDoc object does not yet list as a user. The constructor
 * stores the ObjetoGestDoc and runs the load at once, so the code list is filled before
 * _AddUsuariosAccesoCompleto reads it. The list is also exposed through a settable property, so a
 * caller can replace it before adding users.
 */
using System;
using System.Collections.Generic;
using brinoria.functions;
using brinoria.objetos;
using brinoria.db;
using gardenix.gestdoc.Negocio.Interfices;
using gardenix.gestdoc.Negocio.Clases;
using System.Linq;

namespace gardenix.gestdoc
{
  internal class GestorUsuarios
  {
    #region "atributos"
    ObjetoGestDoc _oObjetoGestDoc;
    List<string> _lisCodigosDeUsuario = new List<string>();
    #endregion

    #region "Propiedades"
    /// <summary>
    /// Contiene la List de los Códigos de usuarios
    /// </summary>
    public List<string> _CodigosDeUsuario
    {
      get
      {
        return _lisCodigosDeUsuario;
      }
      set
      {
        _lisCodigosDeUsuario = value;
      }
    }
    #endregion

    #region "Constructores"
    public GestorUsuarios(ObjetoGestDoc ToObejtoGestDoc)
    {
      _oObjetoGestDoc = ToObejtoGestDoc;
      _Load();
    }
    #endregion

    #region "Métodos Privados"

    #region " _Load()"
    /// <summary>
    /// Obtiene todos los códigos de usuarios
    /// </summary>
    private void _Load()
    {
      System.Data.DataTable loDatos = new System.Data.DataTable();

      // The list is cleared only when the query succeeds and returns rows; on failure or an empty
      // result the previous contents stay. TrimEnd removes trailing padding, e.g. "ANA   " becomes
      // "ANA", so the code can match _Usuario exactly later.
      if (DB.SQLExec(@"SELECT CODIGO FROM " + DB.SQLDatabase("COMUNES", "USUARIOS"), ref loDatos) && loDatos.Rows.Count > 0)
      {
        _lisCodigosDeUsuario.Clear();

        foreach (System.Data.DataRow loRow in loDatos.Rows)
          _lisCodigosDeUsuario.Add(Convert.ToString(loRow["CODIGO"]).TrimEnd());
      }
    }
    #endregion

    #endregion

    #region "Métodos Públicos"

    #region " _AddUsuariosAccesoCompleto()"
    /// <summary>
    /// Interfaz para añadir usuarios en GestDoc que sean usuarios del programa aun cuando no tengan perfíl en GestDoc
    /// </summary>
    public void _AddUsuariosAccesoCompleto()
    {
      _lisCodigosDeUsuario.ForEach(
        delegate (string loCodigoUsuario)
        {
          // A code counts as present only when some existing user has exactly the same _Usuario,
          // which is an ordinal string comparison. Otherwise a new user with the full access level
          // is created and saved right away, so there is one save per missing code.
          if (_oObjetoGestDoc._Usuarios.Where((IUsuario loUser) => loUser._Usuario == loCodigoUsuario).ToList().Count == 0)
          {
            Usuario loUsuario = new Usuario(_oObjetoGestDoc);
            loUsuario._Usuario = loCodigoUsuario;
            loUsuario._Nivel = (int)eTipoAcceso.Completo;
            loUsuario._Save();
          }
        }
      );
    }
    #endregion

    #endregion
  }
}
