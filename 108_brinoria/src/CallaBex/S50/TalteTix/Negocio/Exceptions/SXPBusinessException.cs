/*
 * Business error for SXP that keeps a message meant for the user apart from technical detail, and
 * can also carry the company code, the user's email and whether an access was being removed. Each
 * constructor passes the user message to the base Exception, so Message and UserFriendlyMessage
 * hold the same text.
 */
using System;

namespace CallaBex.S50.TalteTix.Negocio.Exceptions
{
    public class SXPBusinessException : Exception
    {
        /// <summary>
        /// Same text as Message, because each constructor passes it to base.
        /// </summary>
        public string UserFriendlyMessage { get; private set; }
        public string TechnicalInfo { get; private set; }
        public string CodigoEmpresa { get; private set; }
        public string UsuarioEmail { get; private set; }
        /// <summary>
        /// True only when the third constructor is called with true; the other two always set
        /// false.
        /// </summary>
        public bool IsRemovingAccess { get; private set; }

        /// <summary>
        /// Leaves CodigoEmpresa and UsuarioEmail null.
        /// </summary>
        public SXPBusinessException(string userFriendlyMessage, string technicalInfo, Exception innerException = null) : base(userFriendlyMessage, innerException)
        {
            UserFriendlyMessage = userFriendlyMessage;
            TechnicalInfo = technicalInfo;
            IsRemovingAccess = false;
        }
        
        public SXPBusinessException(string userFriendlyMessage, string technicalInfo, string codigoEmpresa, string usuarioEmail, Exception innerException = null) : base(userFriendlyMessage, innerException)
        {
            UserFriendlyMessage = userFriendlyMessage;
            TechnicalInfo = technicalInfo;
            CodigoEmpresa = codigoEmpresa;
            UsuarioEmail = usuarioEmail;
            IsRemovingAccess = false;
        }
        
        public SXPBusinessException(string userFriendlyMessage, string technicalInfo, string codigoEmpresa, string usuarioEmail, bool isRemovingAccess, Exception innerException = null) : base(userFriendlyMessage, innerException)
        {
            UserFriendlyMessage = userFriendlyMessage;
            TechnicalInfo = technicalInfo;
            CodigoEmpresa = codigoEmpresa;
            UsuarioEmail = usuarioEmail;
            IsRemovingAccess = isRemovingAccess;
            
        }
    }
}
