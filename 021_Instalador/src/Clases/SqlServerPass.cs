/*
 * Decides during an install whether to replace the SQL Server password of the application's login,
 * then carries out the change later. _CheckPasswordSql must run first. It reads the current
 * connection credentials, fills in the licence if needed, and stops for a missing or demo licence,
 * another login, Windows authentication, the Zallavia update type, an unrecognised password, or a
 * main-group count other than one. Otherwise it obtains a working sa password into
 * Params._PasswordUsuarioSA and sets _ChangePass. _ChangePasswordSql then alters the login,
 * rewrites the encrypted password in cfgclisrv.xml and deletes cfgclisrv.DBF, restoring the old
 * login password if the config step fails.
 */
using Instalador.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace Instalador.Clases
{
	public class SqlServerPass
	{
		/// <summary>
		/// Set only by _CheckPasswordSql; without it _ChangePasswordSql returns false, so the check
		/// must come first.
		/// </summary>
		private bool _ChangePass;
		/// <summary>
		/// Outcome of the last ChangePassword call; _ChangePasswordSql uses it both to choose the
		/// reconnect credentials and as its return value.
		/// </summary>
		private bool _Changed;
		private string _MsgError = String.Empty;
		private string _PasswordNew = String.Empty;
		private string _PasswordSql = String.Empty;
		private string _UsuarioSql = String.Empty;
		/// <summary>
		/// Advice text shown in the cancel message box and used as the notification body whenever
		/// the change is not made.
		/// </summary>
		private string _Msg = "Recomendamos encarecidamente, por motivos de seguridad y para que sus datos estén protegidos, cambiar la contraseña accediendo a la aplicación con el usuario SUPERVISOR. Pulsando sobre el nombre 'SUPERVISOR' en la parte superior derecha, " +
									"seleccionando 'Consola de administración', botón 'SQL Server' en la parte inferior izquierda, opción 'Contraseña usuario SQL Server 'Sage50' 'Cambiar'.";
		
		//Metodos públicos
		public SqlServerPass()
		{
		}
        
        //Prerequisitos y comprueba el nombre del usuario y contraseña de sql
        public void _CheckPasswordSql()
        {
	        string tcAviso = "No se cambiará la contraseña, ";	        
	        _ChangePass = false;
			_UsuarioSql = String.Empty;
			_PasswordSql = String.Empty;    
	        // These credentials are used later to reconnect after each sa session and as the
	        // password to restore if the config update fails.
	        DB.DatosConexionActual( out _UsuarioSql, out _PasswordSql );			
			
	        GetLicencia();
	        if ( String.IsNullOrWhiteSpace( Params._Licencia ) )
	        {
				Functions._SaveLog( Params._LogFile, tcAviso + "no existe licencia.", false, true );
				return;
			}

	        if ( Params._IsLicenciaDemo("") )
	        {
				Functions._SaveLog( Params._LogFile, tcAviso + "la licencia es DEMO.", false, true );
				return;
			}

	        // Only the Sage50 login with SQL authentication qualifies, and never for the Zallavia
	        // update type.
	        if ( main_s50._UsuarioSql.ToLower().Trim() != "sage50" || main_s50._AutWin || Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia )
		    {
				Functions._SaveLog( Params._LogFile, tcAviso + "usuario diferente de Sage50 o conexión por autentificación de Windows.", false, true );
				return;
		    }            

	        // Only a password that _IsPasswordOld recognises is eligible for replacement.
	        if ( ! Params._IsPasswordOld( main_s50._SqlPassword ) )
	        {
				Functions._SaveLog( Params._LogFile, tcAviso + "la contraseña no es conocida.", false, true );
				return;
			}

	        if ( ExistenOtrasInstalaciones() )
	        {
				Functions._SaveLog( Params._LogFile, tcAviso + "existen otras instalaciones.", false, true );
				return;
			}

            // CheckPasswordUserSa also reconnects with the current login before it returns.
            _ChangePass = CheckPasswordUserSa();
            if ( _ChangePass )
            {
				Functions._SaveLog( Params._LogFile, "Se cambiará la contraseña de SQL SERVER.", false, true );
			}
            else
            {
				Functions._SaveLog( Params._LogFile, "No se cambiará la contraseña de SQL SERVER.", false, true );
			}
        }
        
        //Después de aplicar las modificaciones en tablas y campos
        public bool _ChangePasswordSql()
        {
	        if ( ! _ChangePass )
	        {
		        return false;
	        }
	        
	        if ( String.IsNullOrWhiteSpace( Params._PasswordUsuarioSA ) )
	        {
		        return false;
	        }

	        // The new password comes from Params._ObtenerPasswordSql; a blank result aborts before
	        // anything is altered.
	        _PasswordNew = Params._ObtenerPasswordSql( "" );
	        if ( String.IsNullOrWhiteSpace( _PasswordNew ) )
	        {
		        return false;
	        }

	        // The return value is ignored; _Changed carries the outcome instead.
	        ChangePassword();

			if ( _Changed )
			{
				Functions._SaveLog( Params._LogFile, "Se ha cambiado la contraseña de SQL SERVER.", false, true );
				// Reconnects with the new password on success or the original one on failure, so
				// the connection is never left as sa.
				DB.ConectarUsuarioSA( _UsuarioSql, _PasswordNew );
			}
			else
			{
				DB.ConectarUsuarioSA( _UsuarioSql, _PasswordSql );
			}

	        return _Changed;
        }

        //Metodos privados
		private bool ExistenOtrasInstalaciones()
		{
			// Counts GRUPOSEMP rows with pripal = 1. The method returns true for 0 or for more
			// than 1, so only exactly one such row lets the change go ahead.
			int lnGrupos = 0;
			DataTable ldResult = new DataTable();

			List<DB.QueryParams>query = new List<DB.QueryParams>();
			query.Add(new DB.QueryParams("@pripal", "1", System.Data.SqlDbType.Int));
			DB.SQLExecParams( "SELECT count(*) as contador FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + "\r\n" +
			                          "                              WHERE pripal = @pripal", ref ldResult, query, 0, false );

			if ( ldResult != null && ldResult.Rows.Count > 0 )
			{
				lnGrupos = Convert.ToInt16( ldResult.Rows[ 0 ][ "contador" ] );
			}

			Functions._DisposeDatatable( ldResult );

			if ( lnGrupos == 0 || lnGrupos > 1)
			{
				return true;
			}
			
			return false;
		}
		
        /// <summary>
        /// Tries the known sa passwords first. If none work, a LiveUpdate run only adds a
        /// notification, while an interactive run prompts the user. In both failing paths the
        /// result stays false. The final reconnect undoes the sa connection left by the attempts.
        /// </summary>
        private bool CheckPasswordUserSa()
        {
	        bool lbOk;
	        lbOk = ConnectPasswordUsuarioSA();

			if ( ! lbOk )
			{
				if ( Functions._ActualizacionLiveUpdate() )
				{
					CrearNotificacion();
				}
				else
				{
					lbOk = AskPasswordUsuarioSA();    
		
					if ( ! lbOk )
					{
						string tcMensaje = "No se realizará el cambio al haber cancelado." + Environment.NewLine + Environment.NewLine + _Msg;
						System.Windows.Forms.MessageBox.Show( tcMensaje, "Contraseña SQL Server", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning ); 
						lbOk = false;
						Functions._SaveLog( Params._LogFile, tcMensaje, false, true );
						CrearNotificacion();
					}
				}
			}

	        DB.ConectarUsuarioSA( _UsuarioSql, _PasswordSql );

	        return lbOk;
        }
        
        private void CrearNotificacion()
        {
	        string tcResumen = "No se ha cambiado la contraseña del usuario SQL Server 'Sage50'";
	        string ccNamespace = "sage._50.Clases";
			string ccView = "ConsolaAdmin";
	        Params._GestionNotificaciones._AddNotificacionMensaje( _Msg, tcResumen, true, "", ccNamespace, ccView, "", "warning", "" );
			Functions._SaveLog( Params._LogFile, tcResumen, false, true );
        }

        /// <summary>
        /// Shows the password dialog on the thread of the open frmActuaAsistente form through
        /// Invoke, which waits for the delegate, so lbOk is set before the return. If that form is
        /// not open, nothing is shown and false is returned.
        /// </summary>
        private bool AskPasswordUsuarioSA()
        {
	        bool lbOk = false;

	        System.Windows.Forms.Form loForm = System.Windows.Forms.Application.OpenForms["frmActuaAsistente"];
            loForm?.Invoke( new System.Windows.Forms.MethodInvoker( ( ) =>
			{
				using ( frmPassword lofrmPassword = new frmPassword() )
				{
					lofrmPassword.BringToFront();
					lofrmPassword.TopMost = true;
					lofrmPassword.ShowDialog();

					// Each wrong password shows a warning and reopens the dialog. The loop ends on
					// OK with a password that connects as sa, or when the dialog closes any other
					// way.
					while ( lofrmPassword.DialogResult == System.Windows.Forms.DialogResult.OK )
					{
						lbOk = DB.ConectarUsuarioSA( "sa", lofrmPassword._Password );
						if ( ! lbOk )
						{
							System.Windows.Forms.MessageBox.Show( "Contraseña incorrecta", "Contraseña SQL Server", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning ); 							
							lofrmPassword.BringToFront();
							lofrmPassword.TopMost = true;
							lofrmPassword.ShowDialog();
						}
						else
						{
							// Stores the accepted password for ChangePassword to use.
							Params._PasswordUsuarioSA = lofrmPassword._Password;
							break;
						}
					}

					// Checks the assistant form's DialogResult, not the password dialog's, and
					// forces false when it is Cancel.
					if ( loForm.DialogResult == System.Windows.Forms.DialogResult.Cancel )
					{
						lbOk = false;
					}
				}
			} ) );

	        return lbOk;
        }

        /// <summary>
        /// Tries the current login password first, then two fixed candidates, skipping any that
        /// equal the current one. The first password that connects as sa is stored. A connecting
        /// password that is blank or whitespace is still treated as not found.
        /// </summary>
        private bool ConnectPasswordUsuarioSA()
        {
	        string lcPassword = String.Empty;
	        List<string> passwords = new List<string>();

	        passwords.Add( _PasswordSql );       
	        if ( _PasswordSql != "<SA_PASSWORD_1>" )
	        {
				passwords.Add("<SA_PASSWORD_1>" );
	        }
	        
	        if (_PasswordSql != "<SA_PASSWORD_2>")
			{
				passwords.Add("<SA_PASSWORD_2>" );
			}
	        
	        foreach ( string password in passwords )
	        {
		        if ( DB.ConectarUsuarioSA( "sa", password ) )
		        {
			        lcPassword = password;
			        break;
		        }
	        }

			if ( ! String.IsNullOrWhiteSpace( lcPassword ) )
	        {
		        Params._PasswordUsuarioSA = lcPassword;
		        return true;
	        }

	        return false;
        }
        
		/// <summary>
		/// Connects as sa, alters the login and then updates the config files. If the config step
		/// fails, the login gets its original password back and the original connection is
		/// restored. _Changed becomes true only when all three steps succeed.
		/// </summary>
		private bool ChangePassword()
		{
			_Changed = false;
			if (!DB.ConectarUsuarioSA( "sa", Params._PasswordUsuarioSA )) {
				return false;
			}

			if (!ChangePasswordExec( "Sage50", _PasswordNew )) {
				return false;
			}

			if (!ChangePasswordConfig( _PasswordNew )) {
				//Si se produce un error se intenta posicionar como estaba inicialmente
				ChangePasswordExec( "Sage50", _PasswordSql );
				DB.ConectarUsuarioSA( _UsuarioSql, _PasswordSql );
				return false;
			}

			_Changed = true;
			return true;
		}

		private bool ChangePasswordExec( string tcUsuario, string tcPassword )
		{
			string lcSql = String.Empty;
			// Doubling ] keeps the login name inside its bracketed identifier, and doubling '
			// keeps the password inside the N'' literal.
			string lcUsuario = ( tcUsuario ?? "" ).Replace( "]", "]]" );
			string lcPassword = ( tcPassword ?? "" ).Replace( "'", "''" );
			DB.SQLBegin();

			// When the stored sa password is one of the recognised ones, sa is also given the new
			// password; both logins get CHECK_POLICY off and master as the default database.
			if ( Params._IsPasswordOld( Params._PasswordUsuarioSA ) )
			{
				lcSql = "\r\n                          use [master] " +
				       "\r\n                          ALTER LOGIN [sa] WITH DEFAULT_DATABASE=[master], CHECK_POLICY=OFF                               " +
				       "\r\n                          ALTER LOGIN [sa] WITH PASSWORD=N'" + lcPassword + "'" +
				       "\r\n                          ALTER LOGIN[" + lcUsuario + "] WITH DEFAULT_DATABASE =[master], CHECK_POLICY = OFF" +
				       "\r\n                          ALTER LOGIN[" + lcUsuario + "] WITH PASSWORD = N'" + lcPassword + "'";
			}
			else
			{
				lcSql = "\r\n                          use [master] " +
				       "\r\n                          ALTER LOGIN[" + lcUsuario + "] WITH DEFAULT_DATABASE =[master], CHECK_POLICY = OFF" +
				       "\r\n                          ALTER LOGIN[" + lcUsuario + "] WITH PASSWORD = N'" + lcPassword + "'";
			}
			
			// Cleared first so that the logged text describes only this statement's failure.
			DB.Error_Message = "";
			if ( !DB.SQLExec( lcSql ) )
			{
				DB.SQLRollback();
				_MsgError = "No se podido cambiar la contraseña de SQL SERVER: " + DB.Error_Message;
				Functions._SaveLog( Params._LogFile, _MsgError, false, true );				
				return false;
			}

			DB.SQLCommit();
			return true;
		}

		/// <summary>
		/// Writes the new password, padded to 15 characters and encrypted, into every password node
		/// under VFPData after copying the file to a timestamped backup in the temp folder. A child
		/// without a password node marks failure, but the loop continues and the document is still
		/// saved before the backup is copied back. A missing VFPData root throws inside the try and
		/// counts as failure.
		/// </summary>
		private bool ChangePasswordConfig( string tcPassNew )
		{
			bool lbOk = true;
			string lcFileElim = String.Empty;
			string lcPassEncrypted = Functions._Encripta( tcPassNew.PadRight( 15 ), "<CONFIG_ENCRYPTION_KEY>" );

			string lcFile = Path.Combine( Params._Rutaservidor, "cfgclisrv.xml" );
			string lcFileSave = Path.Combine( Path.GetTempPath(), "cfgclisrv" + DateTime.Now.ToString( "yyyyMMdd_HHmmss" ) + ".xml" );
			Functions._CopyFile( lcFile, lcFileSave );

			// Modifica el fichero xml
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load( lcFile );
				foreach ( XmlNode child in xmlDoc[ "VFPData" ].ChildNodes )
				{
					XmlNode node = child.SelectSingleNode( "password" );
					if ( node != null )
					{
						node.InnerText = lcPassEncrypted;
					}
					else
					{
						_MsgError = "El fichero '" + lcFile + "' no tiene el formato correcto.";
						Functions._SaveLog( Params._LogFile, _MsgError, false, true );
						lbOk = false;
					}
				}

				xmlDoc.Save( lcFile );
			}
			catch ( Exception e )
			{
				_MsgError = "No se podido cambiar el password del fichero '" + lcFile + "': " + e.Message;
				Functions._SaveLog( Params._LogFile, _MsgError, false, true );
				lbOk = false;
			}

			// Eliminar el fichero dbf
			if ( lbOk )
			{
				// The DBF is deleted only after the XML was rewritten without error.
				lcFileElim = Path.Combine( Params._Rutaservidor, "cfgclisrv.DBF" );
				lbOk = Functions._EliminarFichero( lcFileElim );
			
				if ( !lbOk )
				{
					_MsgError = "No se ha podido eliminar el fichero " + lcFileElim;
					Functions._SaveLog( Params._LogFile, _MsgError, false, true );
					// The previous XML is restored here too, as this return skips the restore below.
					Functions._CopyFile( lcFileSave, lcFile );
					return false;
				}
			}


			if ( !lbOk )
			{
				//Se restaura el fichero xml anterior
				Functions._CopyFile( lcFileSave, lcFile );
			}

			return lbOk;
		}
		
		private void GetLicencia()
		{
			// Loads the licence only when none is set and the main comunes value is known;
			// otherwise Params._Licencia is left unchanged.
			if ( String.IsNullOrWhiteSpace( Params._Licencia ) && !String.IsNullOrWhiteSpace( Params._ComunesPripal ) )
			{
				Params._Licencia = Params._ObtenerLicencia( Params._ComunesPripal );
			}
		}
		
    }
}
