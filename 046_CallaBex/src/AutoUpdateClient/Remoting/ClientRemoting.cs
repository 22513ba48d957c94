/*
 * Client-side gateway for calling a remote update service over .NET Remoting TCP. Each public
 * method names one remote operation by a string constant and passes it, with the server name, port
 * and optional payload, to an InvokeRemoteMethod overload. That overload builds a tcp URI ending
 * in the name, gets an IRemotableObject proxy from Activator.GetObject and makes the one matching
 * call. The overloads turn socket failures into readable exceptions, and most public methods then
 * swallow those and return a fallback such as an empty string, false or null. The constructor also
 * sets the process-wide TLS protocols used by web requests.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using CallaBex.AutoUpdateClient.Interfaces;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Net.Sockets;
using System.Xml;
using CallaBex.AutoUpdateClient.Configuration;
using CallaBex.AutoUpdateClient.Remoting;
using System.Reflection;
using System.Net;

namespace CallaBex.AutoUpdateClient.Remoting
{
    public class ClientRemoting : IDisposable
    {
        #region Constants

        /// <summary>
        /// Each constant serves twice: as the switch key that picks the call in InvokeRemoteMethod,
        /// and as the object path at the end of the tcp URI, so changing a value changes which
        /// endpoint is contacted.
        /// </summary>
        private const string GET_DEFAULT_CONFIGURATION_WIZARD = "GetDefaultConfigurationWizard";
        private const string GET_DEFAULT_CONFIGURATION = "GetDefaultConfiguration";
        private const string SET_DEFAULT_CONFIGURATION = "SetDefaultConfiguration";
        private const string GET_ENTITIES = "GetEntities";
        private const string GET_VERSION_SERVICE = "GetVersionService";
        private const string PAUSE_SERVICE = "PauseService";
        private const string RESUME_SERVICE = "ResumeService";
        private const string GET_STATE_SERVICE = "GetStateService";
        private const string SET_ENTITIES = "SetEntities";
        private const string GET_LOG_SERVICE = "GetLogService";
        private const string CREATE_ENTITY = "CreateEntity";
        /// <summary>
        /// Shared by the one-payload switch and the two-payload overload; which remote
        /// CreateEntities overload runs depends on which InvokeRemoteMethod overload receives it.
        /// </summary>
        private const string CREATE_ENTITIES = "CreateEntities";
        private const string UPDATE_ENTITIES = "UpdateEntities";
        private const string DELETE_ENTITY = "DeleteEntity";
        private const string CHECK_UPDATES_FOR_ENTITIES = "CheckUpdatesForEntities";
        private const string REGISTER_PLUG_IN = "RegisterPlugIn";
        private const string UNREGISTER_PLUG_IN = "UnRegisterPlugIn";
        private const string GET_ALL_PLUG_IN_VERSION = "GetAllPlugInVersion";
        private const string WRITE_TO_LOG_SERVICE = "WriteToLogService";
        private const string CHECK_FOR_UPDATES = "CheckForUpdates";
        private const string CHECK_AND_DOWNLOAD = "CheckAndDownload";
        private const string MANUAL_CHECK_AND_DOWNLOAD = "ManualCheckAndDownload";
        private const string INSTALL = "Install";
        private const string MANUAL_INSTALL = "ManualInstall";
        private const string GET_INFO_ENTITY = "GetInfoEntity";
        private const string GET_UPDATES_PENDING = "GetUpdatesPending";
        private const string GET_PROXY_CONFIG = "GetProxyConfig";
        private const string SET_PROXY_CONFIG = "SetProxyConfig";
        private const string FILE_EXISTS = "FileExists";
        private const string IS_KEY_FILE_IN_USE = "IsKeyFileInUse";
        /// <summary>
        /// Handled only by the bool overload of InvokeRemoteMethod; the string overload has no case
        /// for it and would return null without a remote call.
        /// </summary>
        private const string SET_MARK_WIZARD = "SetMarkWizard";
        private const string GET_MARK_WIZARD = "GetMarkWizard";
        #endregion

        #region Attributes

        /// <summary>
        /// Set by the first Dispose; later calls find it true and do nothing.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region Constructor

        /// <summary>
        /// ServicePointManager.SecurityProtocol is a static setting, so creating any instance
        /// changes the allowed protocols for web requests made afterwards anywhere in the process,
        /// not only for this object's calls.
        /// </summary>
        public ClientRemoting()
        {

            //Forcing the use of the right Security protocol for WebRequests.
            try
            {
                //For Tls, Tls11 and Tls12
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;              
            }

            catch
            {
                //Only for Tls, because for .Net 3.5 only Ssl3 and Tls are available
                System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType.Tls);
            }
        }

        /// <summary>
        /// Runs Dispose when the garbage collector reclaims the instance; because Dispose only
        /// flips a flag once, running it again after an explicit call changes nothing.
        /// </summary>
        ~ClientRemoting()
        {
            this.Dispose();
        }

        #endregion



        #region IDisposable Members

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Payload-free entry point that forwards string.Empty as xmlData to the one-payload
        /// overload, so every parameterless remote getter goes through that overload's switch.
        /// </summary>
        private object InvokeRemoteMethod(string methodName, string serverName, int port)
        {
            return InvokeRemoteMethod(methodName, serverName, port, string.Empty);
        }

        /// <summary>
        /// Bool-payload overload: only SET_MARK_WIZARD has a case, and any other name returns null
        /// without contacting the server.
        /// </summary>
        private object InvokeRemoteMethod(string methodName, string serverName, int port, bool value)
        {

            try
            {
                string uri = String.Format("tcp://{0}:{1}/{2}", serverName, port, methodName);

                if (methodName == SET_MARK_WIZARD)
                {
                    // GetObject builds a local proxy, and the connection is made when a member is
                    // called on it, so connection errors surface on the next line, still inside
                    // this try.
                    IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                    obj.SetMarkWizard(value);
                    return null;
                }
                else
                {
                    return null;
                }
            }

            catch (TargetInvocationException twe)
            {
                // The inner exception carries the underlying cause of a failure wrapped in
                // TargetInvocationException.
                Exception e = twe.InnerException;

                // Matches the exact type, so a subclass of SocketException skips the specific
                // messages and is rethrown as is below.
                if (e.GetType() == typeof(SocketException))
                {
                    SocketException se = (SocketException)e;

                    // Host-not-found and connection-refused errors become messages naming the
                    // server, or the port and server. Other socket errors fall through to the
                    // rethrow.
                    if (se.SocketErrorCode == SocketError.HostNotFound)
                    {
                        // An exception thrown inside a catch clause is not caught by the sibling
                        // catch (Exception) below, so this message reaches the caller without the
                        // extra connection-error wrapping.
                        throw new Exception(string.Format("El servidor Auto Update '{0}' no es accesible.", serverName));
                    }
                    else if (se.SocketErrorCode == SocketError.ConnectionRefused)
                    {
                        throw new Exception(string.Format("El puerto {0} del servidor Auto Update '{1}' no es accesible.", port, serverName));
                    }
                }

                if (e != null)
                {
                    // throw e rethrows the inner exception itself, restarting its stack trace
                    // here, so callers see the cause rather than the TargetInvocationException
                    // wrapper.
                    throw e;
                }
                else
                {
                    throw twe;
                }
            }
            catch (Exception excc)
            {
                // Any failure not wrapped in TargetInvocationException, such as a cast or remoting
                // error raised directly, becomes a new Exception whose message joins the server,
                // port and original message. The original is kept only as text.
                throw new Exception(string.Format("Error al conectar con el servidor '{0}':{1}. {2}", serverName, port, excc.Message));
            }
        }

        /// <summary>
        /// Two-payload overload used only by the masked CreateEntities: xmlData1 is the entities
        /// XML and xmlData2 the mask, and any other method name returns null.
        /// </summary>
        private object InvokeRemoteMethod(string methodName, string serverName, int port, string xmlData1, string xmlData2)
        {

            try
            {
                string uri = String.Format("tcp://{0}:{1}/{2}", serverName, port, methodName);

                if (methodName == CREATE_ENTITIES)
                {
                    IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                    obj.CreateEntities(xmlData1, xmlData2);
                    return null;
                }
                else
                {
                    return null;
                }
            }

            catch (TargetInvocationException twe)
            {
                // Same translation of socket failures as the bool overload: specific host and port
                // messages, otherwise the inner exception is rethrown.
                Exception e = twe.InnerException;

                if (e.GetType() == typeof(SocketException))
                {
                    SocketException se = (SocketException)e;

                    if (se.SocketErrorCode == SocketError.HostNotFound)
                    {
                        throw new Exception(string.Format("El servidor Auto Update '{0}' no es accesible.", serverName));
                    }
                    else if (se.SocketErrorCode == SocketError.ConnectionRefused)
                    {
                        throw new Exception(string.Format("El puerto {0} del servidor Auto Update '{1}' no es accesible.", port, serverName));
                    }
                }

                if (e != null)
                {
                    throw e;
                }
                else
                {
                    throw twe;
                }
            }
            catch (Exception excc)
            {
                throw new Exception(string.Format("Error al conectar con el servidor '{0}':{1}. {2}", serverName, port, excc.Message));
            }
        }

        /// <summary>
        /// Main overload with one switch case per remote operation, each creating its own proxy and
        /// making one call. Getters return the remote result boxed as object, and void operations
        /// return null, so callers cast the result only for getters.
        /// </summary>
        private object InvokeRemoteMethod(string methodName, string serverName, int port, string xmlData)
        {

            try
            {
                string uri = String.Format("tcp://{0}:{1}/{2}", serverName, port, methodName);

                switch (methodName)
                {
                    // xmlData goes unused by argument-free getters like this one; the
                    // parameterless overload passes string.Empty here.
                    case GET_DEFAULT_CONFIGURATION_WIZARD:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetDefaultConfigurationWizard();
                        }

                    case GET_DEFAULT_CONFIGURATION:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetDefaultConfiguration();
                        }

                    case SET_DEFAULT_CONFIGURATION:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.SetDefaultConfiguration(xmlData);
                            return null;
                        }

                    case GET_ENTITIES:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetEntities();
                        }

                    case GET_VERSION_SERVICE:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetVersionService();
                        }

                    case PAUSE_SERVICE:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.PauseService();
                            return null;
                        }

                    case RESUME_SERVICE:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.ResumeService();
                            return null;
                        }

                    case GET_STATE_SERVICE:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetStateService();
                        }


                    case SET_ENTITIES:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.SetEntities(xmlData);
                            return null;
                        }

                    case GET_LOG_SERVICE:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetLogService();
                        }

                    case CREATE_ENTITY:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.CreateEntity(xmlData);
                            return null;
                        }

                    // Calls the one-argument CreateEntities; the masked form goes through the
                    // two-payload overload instead.
                    case CREATE_ENTITIES:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.CreateEntities(xmlData);
                            return null;
                        }

                    case UPDATE_ENTITIES:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.UpdateEntities(xmlData);
                            return null;
                        }


                    case DELETE_ENTITY:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.DeleteEntity(xmlData);
                            return null;
                        }

                    // Always forwards xmlData; when reached from CheckForUpdatesEntities, that
                    // value is string.Empty.
                    case CHECK_UPDATES_FOR_ENTITIES:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.CheckUpdatesForEntities(xmlData);
                        }

                    case REGISTER_PLUG_IN:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.RegisterPlugIn(xmlData);
                            return null;
                        }

                    case UNREGISTER_PLUG_IN:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            obj.UnRegisterPlugIn(xmlData);
                            return null;
                        }

                    case GET_ALL_PLUG_IN_VERSION:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);
                            return obj.GetAllPlugInVersion();
                        }

                    case WRITE_TO_LOG_SERVICE:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);
                            obj.WriteToLogService(xmlData);

                            return null;
                        }

                    case CHECK_FOR_UPDATES:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);
                            
                            return obj.CheckForUpdates(xmlData);
                        }

                    // Returns a bool boxed as object; the public wrapper unboxes it with a (bool)
                    // cast.
                    case CHECK_AND_DOWNLOAD:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.CheckAndDownload(xmlData);
                        }

                    case MANUAL_CHECK_AND_DOWNLOAD:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.ManualCheckAndDownload(xmlData);
                        }

                    case INSTALL:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.Install(xmlData);
                        }

                    case MANUAL_INSTALL:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.ManualInstall(xmlData);
                        }

                    case GET_INFO_ENTITY:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetInfoEntity(xmlData);
                        }

                    // The result is a List<string>, the only case here that is not a string, bool
                    // or null.
                    case GET_UPDATES_PENDING:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.GetUpdatesPending();
                        }
                    case FILE_EXISTS:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            // Here xmlData carries a key file path rather than XML.
                            return obj.FileExists(xmlData);
                        }
                    case IS_KEY_FILE_IN_USE:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);

                            return obj.IsKeyFileInUse(xmlData);
                        }
                    case GET_PROXY_CONFIG:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);
                            return obj.GetProxyConfig();
                        }

                    case SET_PROXY_CONFIG:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);
                            obj.SetProxyConfig(xmlData);
                            return null;
                        }

                    case GET_MARK_WIZARD:
                        {
                            IRemotableObject obj = (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), uri);
                            return obj.GetMarkWizard();                            
                        }

                    // Names without a case, including SET_MARK_WIZARD, return null without any
                    // remote call.
                    default:
                        return null;
                }
            }

            catch (TargetInvocationException twe)
            {
                // Same socket-failure translation as the other overloads; the messages thrown here
                // escape the catch (Exception) below unwrapped.
                Exception e = twe.InnerException;

                if (e.GetType() == typeof(SocketException))
                {
                    SocketException se = (SocketException)e;

                    if (se.SocketErrorCode == SocketError.HostNotFound)
                    {
                        throw new Exception(string.Format("El servidor Auto Update '{0}' no es accesible.", serverName));
                    }
                    else if (se.SocketErrorCode == SocketError.ConnectionRefused)
                    {
                        throw new Exception(string.Format("El puerto {0} del servidor Auto Update '{1}' no es accesible.", port, serverName));
                    }
                }

                if (e != null)
                {
                    throw e;
                }
                else
                {
                    throw twe;
                }
            }
            catch (Exception excc)
            {
                throw new Exception(string.Format("Error al conectar con el servidor '{0}':{1}. {2}", serverName, port, excc.Message));
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Return the default configuration wizard.
        /// </summary>
        /// <returns></returns>
        /// 
        public string GetDefaultConfigurationWizard(string serverName, int port)
        {
            try
            {
                string methodName = GET_DEFAULT_CONFIGURATION_WIZARD;
                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
				// An empty string stands for any failure, so an unreachable server and an empty
				// result look the same to the caller.
				return string.Empty;
            }
        }

        /// <summary>
        /// Return the default configuration.
        /// </summary>
        /// <returns></returns>
        /// 
        public string GetDefaultConfiguration(string serverName, int port)
        {
            try
            {
                string methodName = GET_DEFAULT_CONFIGURATION;
                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
				return string.Empty;
            }
        }

        /// <summary>
        /// Return the entities available for auto update.
        /// </summary>
        /// <returns></returns>
        /// 
        public string GetEntities(string serverName, int port)
        {
            try
            {
                string methodName = GET_ENTITIES;
                // The getter case returns the remote string, so this cast only unboxes it; a null
                // from the server passes through as null.
                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
				return string.Empty;
            }
        }

        public string GetVersionService(string serverName, int port)
        {
            try
            {
                string methodName = GET_VERSION_SERVICE;
                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Failures are swallowed, so the caller gets no signal when the pause did not reach the
        /// service.
        /// </summary>
        public void PauseService(string serverName, int port)
        {
            try
            {
                string methodName = PAUSE_SERVICE;
                InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same swallow-all handling as PauseService.
        /// </summary>
        public void ResumeService(string serverName, int port)
        {
            try
            {
                string methodName = RESUME_SERVICE;
                InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
            }
        }

        public string GetStateService(string serverName, int port)
        {
            try
            {
                string methodName = GET_STATE_SERVICE;

                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
                // Unlike the other getters, failure yields the literal "Error" instead of an empty
                // string.
                return "Error";
            }
        }


        /// <summary>
        /// Update the entities available for auto update.
        /// </summary>
        /// <param name="xmlEntities"></param>
        /// 
        public void SetEntities(string serverName, int port, string xmlEntities)
        {
            // Failures are swallowed, so nothing tells the caller whether the entities were
            // stored.
            try
            {
                string methodName = SET_ENTITIES;

                InvokeRemoteMethod(methodName, serverName, port, xmlEntities);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Update the default configuration.
        /// </summary>
        /// <param name="xmlDefaultConfiguration"></param>
        /// 
        public void SetDefaultConfiguration(string serverName, int port ,string xmlDefaultConfiguration)
        {
            // The only public method with no try/catch: failures, including the host and port
            // messages from InvokeRemoteMethod, propagate to the caller.
            string methodName = SET_DEFAULT_CONFIGURATION;

            InvokeRemoteMethod(methodName, serverName, port, xmlDefaultConfiguration); 
        }

        /// <summary>
        /// Return the log service.
        /// </summary>
        /// 
        public string GetLogService(string serverName, int port)
        {
            try
            {
                string methodName = GET_LOG_SERVICE;

                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
				return string.Empty;
            }
        }


        /// <summary>
        /// Create an entity.
        /// </summary>
        /// <param name="xmlEntity"></param>
        /// 
        public bool CreateEntity(string serverName, int port, string xmlEntity)
        {
            // The result is true only when InvokeRemoteMethod returned without throwing, because
            // the remote call itself returns nothing to check.
            bool result = false;
            try
            {
                string methodName = CREATE_ENTITY;

                InvokeRemoteMethod(methodName, serverName, port, xmlEntity);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Create entities.
        /// </summary>
        /// <param name="xmlEntity"></param>
        /// 
        public bool CreateEntities(string serverName, int port, string xmlEntity)
        {
            bool result = false;
            // One-payload form, which reaches the remote CreateEntities(string) through the main
            // switch.
            string methodName = CREATE_ENTITIES;
            try
            {
                InvokeRemoteMethod(methodName, serverName, port, xmlEntity);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public bool CreateEntities(string serverName, int port, string xmlEntity, string mask)
        {
            bool result = false;
            string methodName = CREATE_ENTITIES;
            try
            {
                // Uses the two-payload overload, the only path that calls the remote
                // CreateEntities with a mask.
                InvokeRemoteMethod(methodName, serverName, port, xmlEntity, mask);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Update entities.
        /// </summary>
        /// <param name="xmlEntity"></param>
        /// 
        public bool UpdateEntities(string serverName, int port, string xmlEntity)
        {
            bool result = false;
            try
            {
                string methodName = UPDATE_ENTITIES;

                // Same success rule as CreateEntity: true means no exception was raised.
                InvokeRemoteMethod(methodName, serverName, port, xmlEntity);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Delete and entity.
        /// </summary>
        /// <param name="xmlEntity"></param>
        /// 
        public bool DeleteEntity(string serverName, int port, string xmlEntity)
        {
            bool result = false;
            try
            {
                string methodName = DELETE_ENTITY;

                // A false result covers both a remote error and an unreachable server.
                InvokeRemoteMethod(methodName, serverName, port, xmlEntity);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Check Updates for entities.
        /// </summary>
        /// 
        public string CheckForUpdatesEntities(string serverName, int port)
        {
            try
            {
                string methodName = CHECK_UPDATES_FOR_ENTITIES;

                // Uses the payload-free overload, so the remote CheckUpdatesForEntities receives
                // string.Empty as its argument.
                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Register a plugin for a entity.
        /// </summary>
        /// <param name="xmlPlugIn"></param>
        /// 
        public bool RegisterPlugIn(string serverName, int port, string xmlPlugIn)
        {
            bool result = false;
            try
            {
                string methodName = REGISTER_PLUG_IN;

                // A true result means only that the call completed without an exception.
                InvokeRemoteMethod(methodName, serverName, port, xmlPlugIn);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Unregister a plugin for an entity.
        /// </summary>
        /// <param name="xmlPlugIn"></param>
        /// 
        public bool UnRegisterPlugIn(string serverName, int port, string xmlPlugIn)
        {
            bool result = false;
            try
            {
                string methodName = UNREGISTER_PLUG_IN;
                // Same success rule as RegisterPlugIn.
                InvokeRemoteMethod(methodName, serverName, port, xmlPlugIn);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

       
        /// <summary>
        /// Return all plugins versions.
        /// </summary>
        /// 
        public string GetAllPlugInVersion(string serverName, int port)
        {
            try
            {
                string methodName = GET_ALL_PLUG_IN_VERSION;

                // An empty string on failure, as with the other string getters.
                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// This method must be called by plugins to write in logService.
        /// </summary>
        /// <param name="log"></param>
        /// 
        public void WriteToLogService(string serverName, int port, string log)
        {
            try
            {
                string methodName = WRITE_TO_LOG_SERVICE;

                // The log text travels as the xmlData payload, and any failure is dropped, so
                // writing a log never throws to the plugin.
                InvokeRemoteMethod(methodName, serverName, port, log);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Check for updates.
        /// </summary>
        /// <param name="xmlEntityConfiguration"></param>
        /// 
        public string CheckForUpdates(string serverName, int port, string xmlEntityConfiguration)
        {
            try
            {
                string methodName = CHECK_FOR_UPDATES;


                // The configuration is sent unchanged, and failure returns an empty string.
                return (string)InvokeRemoteMethod(methodName, serverName, port, xmlEntityConfiguration);
            }
            catch
            {
				return string.Empty;
            }
        }

        public bool CheckAndDownload(string serverName, int port, string xmlEntityConfiguration)
        {
            try
            {
                string methodName = CHECK_AND_DOWNLOAD;


                // Unboxes the remote bool. Any failure, including a null result that cannot be
                // unboxed, yields false through the catch.
                return (bool)InvokeRemoteMethod(methodName, serverName, port, xmlEntityConfiguration);
            }
            catch
            {
                return false;
            }
        }


        public bool ManualCheckAndDownload(string serverName, int port, string xmlEntityConfiguration)
        {
            try
            {
                string methodName = MANUAL_CHECK_AND_DOWNLOAD;


                // Sent unchanged, unlike ManualInstall, which adds local machine and user details
                // first.
                return (bool)InvokeRemoteMethod(methodName, serverName, port, xmlEntityConfiguration);
            }
            catch
            {
                return false;
            }
        }

        public bool Install(string serverName, int port, string xmlEntityConfiguration)
        {
            try
            {
                string methodName = INSTALL;


                // Sends the configuration unchanged; only ManualInstall enriches it before
                // sending.
                return (bool)InvokeRemoteMethod(methodName, serverName, port, xmlEntityConfiguration);
            }
            catch
            {
                return false;
            }
        }

        public bool ManualInstall(string serverName, int port, string xmlEntityConfiguration)
        {
            try
            {
                string methodName = MANUAL_INSTALL;

                /* Se inserta información del usuario */
                xmlEntityConfiguration = InsertAdditonalInfo(xmlEntityConfiguration); 
                
                
                // The payload now carries the AdditionalInfo element if the input parsed as XML,
                // and is the original text otherwise.
                return (bool)InvokeRemoteMethod(methodName, serverName, port, xmlEntityConfiguration);
            }
            catch
            {
                return false;
            }
        }


        public string GetInfoEntity(string serverName, int port, string xmlEntity)
        {
            try
            {
                string methodName = GET_INFO_ENTITY;

                // Here the payload is the entity XML, and failure returns an empty string.
                return (string)InvokeRemoteMethod(methodName, serverName, port, xmlEntity);
            }
            catch
            {
				return string.Empty;
            }
        }

        public List<string> GetUpdatesPending(string serverName, int port)
        {
            try
            {
                string methodName = GET_UPDATES_PENDING;

                // On failure the caller gets null rather than an empty list, so callers must check
                // for null before iterating.
                return (List<string>)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
				return null;
            }
        }

        public string GetProxyConfig(string serverName, int port)
        {
            try
            {
                string methodName = GET_PROXY_CONFIG;
                // Payload-free call; failure returns an empty string.
                return (string)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
				return string.Empty;
            }
        }

        public void SetProxyConfig(string serverName, int port, string xmlProxyConfig)
        {
            try
            {
                string methodName = SET_PROXY_CONFIG;
                // Failures are swallowed, so the caller cannot tell whether the proxy settings
                // were stored.
                InvokeRemoteMethod(methodName, serverName, port, xmlProxyConfig);
            }
            catch
            {
            }
        }


        public bool FileExists(string serverName, int port, string keyFile)
        {
            try
            {
                string methodName = FILE_EXISTS;
                // keyFile is sent as the payload, and false stands both for a missing file and for
                // any failure to ask.
                return (bool)InvokeRemoteMethod(methodName, serverName, port, keyFile);
            }
            catch
            {
                return false;
            }
        }

        public bool IsKeyFileInUse(string serverName, int port, string keyFile)
        {
            try
            {
                string methodName = IS_KEY_FILE_IN_USE;
                // As with FileExists, false also covers an unreachable server or a failed call.
                return (bool) InvokeRemoteMethod(methodName, serverName, port, keyFile);
            }
            catch
            {
                return false;
            }
        }


        public void SetMarkWizard(string serverName, int port, bool mark)
        {
            try
            {
                string methodName = SET_MARK_WIZARD;
                // Uses the bool overload, the only one that handles SET_MARK_WIZARD.
                InvokeRemoteMethod(methodName, serverName, port, mark);
            }
            catch
            {
            }
        }


        public bool GetMarkWizard(string serverName, int port)
        {
            try
            {
                string methodName = GET_MARK_WIZARD;
                // The payload-free overload sends string.Empty, which the GET_MARK_WIZARD case
                // ignores before returning the remote bool.
                return (bool)InvokeRemoteMethod(methodName, serverName, port);
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Adds an AdditionalInfo element holding the local machine, domain and user names as the
        /// last child of the root. Example: &lt;Entity&gt;&lt;Id&gt;1&lt;/Id&gt;&lt;/Entity&gt; on
        /// machine M, domain D and user U becomes
        /// &lt;Entity&gt;&lt;Id&gt;1&lt;/Id&gt;&lt;AdditionalInfo&gt;&lt;MachineName&gt;M&lt;/MachineName&gt;&lt;UserDomainName&gt;D&lt;/UserDomainName&gt;&lt;UserName&gt;U&lt;/UserName&gt;&lt;/AdditionalInfo&gt;&lt;/Entity&gt;.
        /// Null or empty input is returned as is.
        /// </summary>
        private string InsertAdditonalInfo(string xmlEntityConfiguration)
        {
            string xml = xmlEntityConfiguration;
            if (!string.IsNullOrEmpty(xmlEntityConfiguration))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, the parser fetches no external DTDs or entities while
                    // loading the payload.
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlEntityConfiguration);

                    // Created with no namespace and filled with three children before being
                    // appended to the document element, so existing content keeps its order and
                    // the new element comes last.
                    XmlNode node = doc.CreateNode(XmlNodeType.Element, "AdditionalInfo", null);
                    XmlNode node1 = doc.CreateElement("MachineName");
                    node1.InnerText = Environment.MachineName;

                    XmlNode node2 = doc.CreateElement("UserDomainName");
                    node2.InnerText = Environment.UserDomainName;

                    XmlNode node3 = doc.CreateElement("UserName");
                    node3.InnerText = Environment.UserName;

                    node.AppendChild(node1);
                    node.AppendChild(node2);
                    node.AppendChild(node3);                    

                    doc.DocumentElement.AppendChild(node);


                    // InnerXml serializes the whole document, including an XML declaration if the
                    // input had one.
                    xml = doc.InnerXml;
                }
                catch
                {
                    // Text that fails to parse, or has no root to append to, is returned
                    // unchanged.
                    xml = xmlEntityConfiguration;
                }

                
            }
            return xml;
        }

        #endregion
    }
}
