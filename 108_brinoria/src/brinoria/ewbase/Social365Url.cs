/*
 * Represents one stored link entry (company, type number, URL template, encrypted user and
 * password, menu caption) that can open itself, be wrapped as an operation, or become a menu item.
 * Every way of using the entry goes through GetUrl, which builds the address at call time. GetUrl
 * puts the decrypted, escaped credentials in place of the placeholders. It then appends a licence
 * query parameter unless the caption is in the no-licence list or the template held a user
 * placeholder. Social365NavigationOp holds one entry so that executing the operation navigates to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.functions.Clases;
using System.Security.Cryptography;

namespace brinoria.ewbase
{
    internal class Social365Url : brinoria.interficies.ISocial365Url
    {
        #region. Variables & atributos privados

        /// <summary>
        /// 
        /// </summary>
        private brinoria.functions.Clases.Criptografia _oCriptografia;

	    private const string SAGESUGERENCIAS = "Portal Sage 50 Ideas";
        /// <summary>
        /// Checked with an exact, case-sensitive List.Contains against _Opcionmnu; a caption found
        /// here stops GetUrl from appending the licence parameter.
        /// </summary>
        private List<string> _lstUrlsSinLicencia = new List<string>()
        {
            "Centro de conocimiento", "Community Hub", "Portal Sage 50 Ideas", "Portal My Sage"
        };
        #endregion

        #region. Propiedades privadas

        /// <summary>
        /// Creates the cipher helper only on first use, so entries whose URL has no credential
        /// placeholders never build one; the setter lets another instance be put in its place.
        /// </summary>
        private brinoria.functions.Clases.Criptografia _Criptografia
        {
            get
            {
                if(_oCriptografia==null)
                {
                    _oCriptografia = new brinoria.functions.Clases.Criptografia();
                }
                return _oCriptografia;
            }
            set
            {
                _oCriptografia = value;
            }
        }

        #endregion

        #region. Constructores

        public Social365Url()
        {
        }
        /// <summary>
        /// Values are kept as given; GetUrl decrypts non-blank tcUsr and tcPwd, so they are held
        /// here in encrypted form.
        /// </summary>
        public Social365Url(string tcUrl, string tcOpcionMnu, int tnTipo, string tcEmpresa = "", string tcUsr = "", string tcPwd = "")
        {
            _Url = tcUrl;
            _Tipo = tnTipo;
            _Opcionmnu = tcOpcionMnu;
            _Empresa = tcEmpresa;
            _Usuario = tcUsr;
            _Password = tcPwd;
        }

        /// <summary>
        /// Trailing spaces are trimmed from each text column so that caption lookups and the
        /// no-licence list match exact strings; a missing column or a non-numeric TIPO is logged
        /// and the exception rethrown.
        /// </summary>
        public Social365Url(DataRow toRow)
        {
            try
            {
                _Empresa = Convert.ToString(toRow["EMPRESA"]).TrimEnd();
                _Tipo = Convert.ToInt32(toRow["TIPO"]);
                _Url = Convert.ToString(toRow["URL"]).TrimEnd();
                _Usuario = Convert.ToString(toRow["USUARIO"]).TrimEnd();
                _Password = Convert.ToString(toRow["PASSWORD"]).TrimEnd();
                _Opcionmnu = Convert.ToString(toRow["OPCIONMNU"]).TrimEnd();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                throw;
            }            
        }

        #endregion
        #region. Métodos/funciones públicos

        /// <summary>
        /// 
        /// </summary>
        public string _Empresa { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string _Password { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string _Url { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string _Usuario { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int _Tipo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string _Opcionmnu { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string _GetUrl { get { return GetUrl(); } }

        /// <summary>
        /// Redirección de la aplicación a la URL almacenada en la tabla
        /// </summary>
        /// <returns></returns>
        public bool _Navigate()
        {
            // A failure to start the address is logged and reported as false instead of being
            // thrown to the caller.
            bool llReturn = true;
            string lcURL = GetUrl();
            try
            {
                Process.Start(lcURL);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                llReturn = false;
            }
            return llReturn;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public brinoria.interficies.IOperacion ToOperacion()
        {
            return new Social365NavigationOp(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public ToolStripMenuItem ToToolStripMenuItem()
        {
            // The Tag points back to this entry and Click navigates it, so the item needs no
            // further wiring.
            ToolStripMenuItem menuItem = new ToolStripMenuItem(this._Opcionmnu);
            menuItem.Tag = this;
            menuItem.Click += (this.menuOpcion_Click);
            return menuItem;
        }
        
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuOpcion_Click(object sender, EventArgs e)
        {
            this._Navigate();
        }

        /// <summary>
        /// 
        /// </summary>
        private string GetUrl()
        {
            string lcURL = _Url;
            string lcUsr = _Usuario;
            string lcPwd = _Password;
            // One key serves both user and password decryption.
            string lcKey = brinoria.functions.Clases.Criptografia.GenerateDefaultKey("URL_KEY_PLACEHOLDER");
            bool llLicencia = true;

            if (_lstUrlsSinLicencia.Contains(_Opcionmnu))
            {
                llLicencia = false;
            }

            if (lcURL.Contains("<usuario>"))
            {
                if (!string.IsNullOrWhiteSpace(lcUsr))
                {
                  lcUsr = _Criptografia.DesencriptaSimetricaAES(lcUsr, lcKey);   
                }
                lcURL = lcURL.Replace("<usuario>", Uri.EscapeDataString(lcUsr ?? ""));
                llLicencia = false;
            }
            

            // Unlike the user marker, a password marker leaves the licence flag as it was.
            if (lcURL.Contains("<password>"))
            {
                if (!string.IsNullOrWhiteSpace(lcPwd))
                {
                    lcPwd = _Criptografia.DesencriptaSimetricaAES(lcPwd, lcKey);
                }   
                lcURL = lcURL.Replace("<password>", Uri.EscapeDataString(lcPwd ?? ""));
            }
            if (llLicencia)
            {
                lcURL += "?licencia=" + FUNCTIONS._Codigo_Licencia();
            }
            return lcURL; 

        }
    }

    /// <summary>
    /// 
    /// </summary>
    internal class Social365NavigationOp : brinoria.interficies.IOperacion
    {
        #region. Variables y atributos privados
        private Social365Url _Social365Url;
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="toSocial365url"></param>
        public Social365NavigationOp(Social365Url toSocial365url)
        {
            // The entry is held by reference, so later changes to its fields show up when the
            // operation runs.
            _Social365Url = toSocial365url;
        }
        public bool _Execute()
        {
            return _Social365Url._Navigate();
        }
    }
}
