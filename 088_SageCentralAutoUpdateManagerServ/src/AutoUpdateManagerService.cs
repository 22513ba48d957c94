/*
 * Runs as a Windows service that starts the update manager singleton and exposes remote operations
 * over a .NET remoting TCP channel. OnStart first asks CustomCanRunService whether an optional
 * XML-configured plug-in allows the run. If it does, OnStart sets the TLS protocols, starts the
 * manager and builds a TcpChannel on the configured port: IPv4 on all addresses, or bound to one
 * link-local IPv6 address. It then publishes the service object itself plus one SingleCall URI per
 * remote operation. The channel field is the shared state: OnStart builds it only when null, and
 * OnStop tears it down in order and nulls it. Pause and continue only stop and restart the
 * manager, leaving the channel up.
 */
using System;
using System.Collections.Generic;
using CallaBex.AutoUpdateClient.ConnectionService;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Threading;
using Sage.Central.AutoUpdateManager;
using System.ServiceProcess;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using CallaBex.AutoUpdateClient.RemotableObject;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Security.Principal;
using System.Runtime.Remoting.Lifetime;

namespace Sage.Central.AutoUpdateManager.Service
{
    public class AutoUpdateManagerService : ServiceBase
    {
        /// <summary>
        /// Null until OnStart builds it and again after OnStop. The null check in OnStart relies on
        /// this so the channel, the marshaled instance and the URI registrations are not created
        /// twice.
        /// </summary>
        TcpChannel channel;        

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only applies the service flags and name. All listening and manager start-up wait for
        /// OnStart.
        /// </summary>
        public AutoUpdateManagerService()
        {
            InitializeComponent();
        }

        #region Métodos Usados Internamente

        /// <summary>
        /// Returns normally even when the permission check refuses or start-up throws, because both
        /// cases are only logged, so the service control manager treats the service as running. An
        /// exception from CustomCanRunService itself, such as malformed XML, is raised before the
        /// try and does escape, failing the start.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            if (this.CustomCanRunService())
            {
                base.OnStart(args);
                try
                {
                    AutoUpdateManagerLogger.Rolling();
                    AutoUpdateManagerESLogger.Rolling();                  
                    // Asks for TLS 1.1 and 1.2 as well. If the runtime rejects that combination,
                    // the catch falls back to SSL3 and TLS 1.0 only. ServicePointManager is
                    // static, so the setting applies to the whole process.
                    try
                    {
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    }
                    catch
                    {
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;
                    }                   
                    // Two-second pause before the manager starts; the remoting channel is only
                    // created after the manager's Start returns.
                    Thread.Sleep(2000);
                    // The manager is started before any channel exists. If channel setup below
                    // throws, the manager keeps running with no remote endpoint.
                    AutoUpdateManager.Instance.Start();
                    // Port and address family are read once here and used both for the log lines
                    // and for building the channel.
                    int port = CallaBex.AutoUpdateClient.ConnectionService.ConnectionService.Port;
                    bool useIPv6 = CallaBex.AutoUpdateClient.ConnectionService.ConnectionService.UseIPv6;
                    string versionService = this.GetVersionService();
                    AutoUpdateManagerLogger.WriteToLog(string.Format("OnStart Autoupdate Service ( {0} ). Assembly Version: {1} Machine: {2} Port: {3} UseIPv6: {4}", AutoUpdateManagerSettings.Instance.ServiceUrl, versionService, Environment.MachineName, port, useIPv6.ToString()));
                    AutoUpdateManagerESLogger.WriteToLog(string.Format("Start Autoupdate Manager Service ( {0} ). Assembly Version: {1} Machine: {2} Port: {3} UseIPv6: {4}", AutoUpdateManagerSettings.Instance.ServiceUrl, versionService, Environment.MachineName, port, useIPv6.ToString()));
                    if (channel == null)
                    {
                        // Together these make remoting send full exception details to every
                        // caller, local or remote, instead of a generic error.
                        RemotingConfiguration.CustomErrorsEnabled(false);
                        RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;
                        if (useIPv6)
                        {
                            IPAddress[] ipAddresses = Dns.GetHostAddresses(Environment.MachineName);
                            string sIPv6 = "";
                            string sIPList = "";
                            foreach (IPAddress ip in ipAddresses)
                            {
                                sIPList += (sIPList.Length > 0 ? ", " : "") + ip.ToString();
                                if (ip.IsIPv6LinkLocal)
                                {
                                    sIPv6 = ip.ToString();
                                    break;
                                }
                            }
                            // With no link-local IPv6 address the throw lands in the outer catch.
                            // Only a log line records it, and the channel stays null.
                            if (string.IsNullOrEmpty(sIPv6))
                                throw new Exception(string.Format("No se puede activar el servicio Auto Update con el protocolo IPv6 porque no está activo en el equipo. ({0})", sIPList));
                            // The channel gets the port, useIpAddress so published URLs carry the
                            // address rather than the machine name, and bindTo with the IPv6
                            // literal in brackets. The null client sink provider keeps the default
                            // client chain; the server side uses the binary formatter.
                            System.Collections.IDictionary propSet = new System.Collections.Hashtable();
                            propSet["port"] = port;
                            propSet["useIpAddress"] = "true";
                            propSet["bindTo"] = "[" + sIPv6 + "]";
                            this.channel = new TcpChannel(propSet, null, new BinaryServerFormatterSinkProvider());
                        }
                        else
                            this.channel = new TcpChannel(port);

                        // Registration makes the channel serve the marshaled instance and
                        // well-known URIs below; OnStop reverses it with UnregisterChannel.
                        ChannelServices.RegisterChannel(this.channel, false);
                        // The channel listens from its creation on; a second StartListening makes
                        // Mono's TCP channel swap in a listener that nothing accepts on.
                        AutoUpdateManagerLogger.WriteToLog(string.Format("OnStart Autoupdate Service: Marshal"));
                        // Publishes this service instance itself under a generated URI, which
                        // OnStop's Disconnect(this) removes. ServiceBase derives from
                        // MarshalByRefObject through Component, which is what lets it be
                        // marshaled.
                        RemotingServices.Marshal(this);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetDefaultConfigurationWizard",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetDefaultConfiguration",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "SetDefaultConfiguration",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetEntities",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetVersionService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "StartService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "StopService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "PauseService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "ResumeService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetStateService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "SetEntities",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetLogService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "CreateEntity",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "CreateEntities",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "UpdateEntities",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "DeleteEntity",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetAllPlugInVersion",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "CheckUpdatesForEntities",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "RegisterPlugIn",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "UnRegisterPlugIn",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "WriteToLogService",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "CheckForUpdates",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "CheckAndDownload",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "ManualCheckAndDownload",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "Install",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "ManualInstall",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetInfoEntity",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetUpdatesPending",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetProxyConfig",
                            WellKnownObjectMode.SingleCall);
                        
                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "SetProxyConfig",
                            WellKnownObjectMode.SingleCall);
                        
                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "FileExists",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "IsKeyFileInUse",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "SetMarkWizard",
                            WellKnownObjectMode.SingleCall);

                        RemotingConfiguration.RegisterWellKnownServiceType(
                            typeof(CallaBex.AutoUpdateClient.RemotableObject.RemotableObject),
                            "GetMarkWizard",
                            WellKnownObjectMode.SingleCall);

                    }
                }
                catch (Exception ex)
                {
                    // Logs any setup failure, including the IPv6 check, without rethrowing.
                    // Whatever was already started above, such as the manager, keeps running.
                    AutoUpdateManagerLogger.WriteToLog("OnStart: " + ex.ToString());
                }
            }
            else
            {
                // The custom check refused: nothing is started, and the refusal goes both to the
                // log file and to the event log as an error.
                AutoUpdateManagerLogger.WriteToLog("No dispone de permisos suficientes para ejecutar el servicio de Live Update. Póngase en contacto con Sage.");
                AutoUpdateManagerESLogger.WriteToEventLog("No dispone de permisos suficientes para ejecutar el servicio de Live Update. Póngase en contacto con Sage.", EventLogEntryType.Error); 
            }
        }     

        /// <summary>
        /// Tears down roughly in reverse of OnStart: stop listening, wait two seconds, disconnect
        /// the marshaled instance, unregister and null the channel, then stop the manager. Nulling
        /// the channel lets a later OnStart rebuild it. A failure at any step skips the remaining
        /// ones, including the manager stop, and is only logged.
        /// </summary>
        protected override void OnStop()
        {

            base.OnStop();
            try
            {
                AutoUpdateManagerLogger.WriteToLog("OnStop Autoupdate Service");
                AutoUpdateManagerESLogger.WriteToLog("Stop Autoupdate Manager Service");

                if (channel != null)
                {
                    AutoUpdateManagerLogger.WriteToLog(string.Format("OnStop Autoupdate Service: StopListening"));
                    this.channel.StopListening(null);
                    Thread.Sleep(2000);
                    AutoUpdateManagerLogger.WriteToLog(string.Format("OnStop Autoupdate Service: Disconnect"));
                    RemotingServices.Disconnect(this);
                    AutoUpdateManagerLogger.WriteToLog(string.Format("OnStop Autoupdate Service: UnregisterChannel"));
                    ChannelServices.UnregisterChannel(channel);
                    channel = null;
                }
                else
                    AutoUpdateManagerLogger.WriteToLog(string.Format("OnStop Autoupdate Service: this.channel is null"));

                // The manager is stopped whether or not a channel existed.
                if (AutoUpdateManager.Instance != null)
                    AutoUpdateManager.Instance.Stop();                
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("OnStop: "+ex.ToString());
            }
        }       

        /// <summary>
        /// Only stops the manager. The channel and all remote URIs stay registered, so remote calls
        /// still arrive while the service is paused.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            try
            {
                AutoUpdateManagerLogger.WriteToLog("OnPause Autoupdate Service");
                AutoUpdateManagerESLogger.WriteToLog("Pause Autoupdate service");
                AutoUpdateManager.Instance.Stop();             
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("OnPause: " + ex.ToString());
            }
        }

        /// <summary>
        /// Restarts the manager stopped by OnPause. The channel was never torn down, so nothing
        /// else is rebuilt.
        /// </summary>
        protected override void OnContinue()
        {
            base.OnContinue();
            try
            {
                AutoUpdateManagerLogger.WriteToLog("OnContinue Autoupdate Service");
                AutoUpdateManagerESLogger.WriteToLog("Continue Autoupdate Service");
                AutoUpdateManager.Instance.Start();
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("OnContinue: " + ex.ToString());
            }
        }

        /// <summary>
        /// Only forwards to the base, so a system shutdown runs none of the teardown in OnStop.
        /// </summary>
        protected override void OnShutdown()
        {
            base.OnShutdown();
        }        

        protected override void OnCustomCommand(int command)
        {
            base.OnCustomCommand(command);
        }

        /// <summary>
        /// These overrides receive events only because InitializeComponent enables power and
        /// session-change handling, but they just forward to the base.
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            return base.OnPowerEvent(powerStatus);
        }

        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            base.OnSessionChange(changeDescription);
        }

        #endregion

        #region CustomCanRunService

        /// <summary>
        /// Returns true unless a plug-in named in CustomRunService.xml, in the entry assembly's
        /// folder, says otherwise; without the file the answer is true. Each Assembly/Command
        /// node's Expression is split on backslashes into assembly, namespace and class. For
        /// example, Foo\Bar\Baz loads Foo.dll from that folder, creates Bar.Baz with its
        /// parameterless constructor and calls its parameterless CanRunService, whose bool becomes
        /// ret.
        /// </summary>
        private bool CustomCanRunService()
        {
            bool ret = true;
            string dirApp = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            string file = Path.Combine(dirApp, "CustomRunService.xml");

            if (File.Exists(file))
            {
                AutoUpdateManagerLogger.WriteToLog(string.Format("AutoUpdateManagerService.CustomRunService path xml: {0}", file));
                XmlDocument xdoc = new XmlDocument();
                // Load is outside the try, so an unreadable or malformed file throws out of this
                // method and out of OnStart.
                xdoc.Load(file);
                XmlNodeList xnl = xdoc.SelectNodes("Assembly/Command");
                try
                {
                    if (xnl != null && xnl.Count > 0)
                    {                        
                        // Every command overwrites ret, so with several commands the last one
                        // whose DLL exists decides. Commands whose DLL is missing leave ret
                        // unchanged.
                        foreach (XmlNode xn in xnl)
                        {
                            // A missing Expression attribute, or fewer than three
                            // backslash-separated parts, throws here and ends the whole loop
                            // through the catch.
                            string expression = xn.Attributes["Expression"].Value;
                            string[] arrayExpression = expression.Split(new char[] { '\\' });
                            string assemblyFile = Path.Combine(dirApp, arrayExpression[0] + ".dll");
                            string spaceName = arrayExpression[1];
                            string className = arrayExpression[2];                            
                            AutoUpdateManagerLogger.WriteToLog(string.Format("AutoUpdateManagerService.CustomRunService: assemblyFile: {0}", assemblyFile));
                            AutoUpdateManagerLogger.WriteToLog(string.Format("AutoUpdateManagerService.CustomRunService: spaceName: {0}", spaceName));
                            AutoUpdateManagerLogger.WriteToLog(string.Format("AutoUpdateManagerService.CustomRunService: className: {0}", className));
                            if (File.Exists(assemblyFile))
                            {
                                Assembly assembly = Assembly.LoadFrom(assemblyFile);
                                // GetType returns null for an unknown type name, and
                                // CreateInstance then throws; the catch logs it.
                                Type type = assembly.GetType(spaceName + "." + className);
                                object instance = Activator.CreateInstance(type);
                                if (instance != null)
                                {
                                    // A missing CanRunService method, or one that returns a
                                    // non-bool, throws at Invoke or at the cast and is handled the
                                    // same way.
                                    ret = (bool)type.GetMethod("CanRunService").Invoke(instance, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged, not rethrown. ret keeps the last value assigned, which is
                    // true if no plug-in answered before the failure.
                    AutoUpdateManagerLogger.WriteToLog(string.Format("Could not read proccess custom run service config: {0} : {1}", file, ex.ToString()));
                }
            }
            AutoUpdateManagerLogger.WriteToLog(string.Format("AutoUpdateManagerService: CustomRunService return value: {0}", ret.ToString()));
            return ret;            
        }

        #endregion            

        #region Miembros de Debajo

        /// <summary>
        /// Reads the Win32 file version resource of the executing assembly's file, which can differ
        /// from its assembly version. Here it feeds only the start-up log lines.
        /// </summary>
        protected string GetVersionService()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            return fvi.FileVersion;
        }

        #endregion

        /// <summary>
        /// Disposes the container only on an explicit Dispose, not from a finalizer, then lets
        /// ServiceBase release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Can* flags tell the service control manager which requests to send; pause, continue,
        /// shutdown, power and session events reach the overrides above only because of them.
        /// ServiceName must match the installer's, and both take it from Common.
        /// </summary>
        private void InitializeComponent()
        {
            this.CanHandlePowerEvent = true;
            this.CanHandleSessionChangeEvent = true;
            this.CanPauseAndContinue = true;
            this.CanShutdown = true;
            this.ServiceName = Common.ServiceName;
        }
    }
}
