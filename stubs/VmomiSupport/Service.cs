// Stand-in for the outside client framework's connection to the management server
// (VmomiSupport.VcService and its helpers). The server itself commands other machines and is not
// rebuilt: StandInServer (beside this file) answers in-process from the inventory in
// stubs/Server/inventory.xml. Written from the callers; called members only.
using System;
using System.Collections.Generic;
using System.Threading;
using VirtualInfrastructure;
using VirtualInfrastructure.Exceptions;
using VirtualInfrastructure.Utils;

namespace VirtualInfrastructure
{
   /// <summary>The user name and password a login is made with.</summary>
   public partial class LoginSpec
   {
      public LoginSpec(string userName, string password)
      {
         UserName = userName;
         Password = password;
      }

      public string UserName { get; private set; }
      public string Password { get; private set; }
   }

   public partial class ConnectionErrorArgs : ErrorArgs
   {
      public ConnectionErrorArgs(Exception error) : base(error) { }
   }

   public delegate void ConnectionErrorHandler(ConnectionErrorArgs args);
}

namespace VmomiSupport
{

   public partial class ConnectionInfo
   {
      public ConnectionInfo(Uri url) { Url = url; }
      public Uri Url { get; private set; }
   }

   public partial class SSLSettings
   {
      public bool IgnoreCertificates { get; set; }
   }

   public partial class EmptyInventoryException : Exception
   {
      public EmptyInventoryException(string message) : base(message) { }
   }

   /// <summary>
   /// A connection to one server. Results of asynchronous calls and change notifications are
   /// handed to the synchronization context of the thread that made the service (the UI thread),
   /// or run on the calling thread when it had none.
   /// </summary>
   public partial class BaseService : IManagedObjectHost
   {
      private readonly SynchronizationContext mContext;
      private readonly Dictionary<MethodName, int> mMethodTimeouts = new Dictionary<MethodName, int>();
      private StandInServer mServer;

      public BaseService(string serverName)
      {
         mContext = SynchronizationContext.Current;
         ServiceName = serverName;
         // A name that can't be a host has no URL: the login then finds no server that answers.
         Uri url;
         Uri.TryCreate("https://" + serverName + "/sdk", UriKind.Absolute, out url);
         ConnectionInfo = new ConnectionInfo(url);
         SSLSettings = new SSLSettings();
         DefaultTimeoutSecs = 180;
      }

      public event ErrorHandler ConnectionLost;
      public event ErrorHandler SessionInvalid;
      public event ErrorHandler UnhandledCallbackError;
      public event ErrorHandler InternalError;
      public event ConnectionErrorHandler ConnectionRestored;

      public string ServiceName { get; private set; }
      public Diagnostics VIDebug { get { return Diagnostics.Unknown; } }
      public ConnectionInfo ConnectionInfo { get; private set; }
      public SSLSettings SSLSettings { get; private set; }
      public int? TimeoutSecs { get; set; }
      public int DefaultTimeoutSecs { get; private set; }
      public int AuthDPort { get; set; }
      public IDictionary<MethodName, int> MethodTimeouts { get { return mMethodTimeouts; } }

      internal StandInServer Server { get { return mServer; } }

      public Vmomi.ServiceInstance ServiceInstance { get; private set; }
      public Vmomi.ServiceInstanceContent ServiceInstanceContent { get; private set; }
      public Vmomi.UserSession CurrentSession { get; private set; }
      public InventoryData Inventory { get; private set; }
      public UpdatesManager UpdatesManager { get; private set; }
      public PermissionsManager PermissionsManager { get; private set; }

      /// <summary>
      /// Connects and logs in. A server name the settings do not name can't be reached; a user or
      /// password the server does not hold is refused with an InvalidLogin fault.
      /// </summary>
      public void Login(LoginSpec spec)
      {
         StandInServer server = StandInServer.Connect(this, ServiceName);
         server.CheckCertificate();
         Vmomi.UserSession session = server.Login(spec.UserName, spec.Password);
         mServer = server;
         CurrentSession = session;
         ServiceInstance = server.ServiceInstance;
         ServiceInstanceContent = server.Content;
         UpdatesManager = new UpdatesManager(this);
         PermissionsManager = new PermissionsManager(this);
         Inventory = new InventoryData(this);
      }

      /// <summary>
      /// The managed objects by server-unique id ("Type:id") or by type and id; null for an
      /// object the server does not hold.
      /// </summary>
      public ManagedObjectIndex ManagedObjectIdentifiedBy
      {
         get { return new ManagedObjectIndex(this); }
      }

      internal ManagedObject FindObject(string typeName, string id)
      {
         return mServer == null ? null : mServer.Find(typeName, id);
      }

      internal void Post(Action action)
      {
         if (mContext != null)
         {
            mContext.Post(delegate { Run(action); }, null);
         }
         else
         {
            Run(action);
         }
      }

      private void Run(Action action)
      {
         try
         {
            action();
         }
         catch (Exception ex)
         {
            if (UnhandledCallbackError != null)
            {
               UnhandledCallbackError(new ErrorArgs(ex));
            }
            else
            {
               VirtualInfrastructure.Utils.Log.Trace(ex);
            }
         }
      }

      internal void RaiseInternalError(Exception error)
      {
         if (InternalError != null) InternalError(new ErrorArgs(error));
      }

      void IManagedObjectHost.PropertyChanged(ManagedObject mo, string name)
      {
         if (mServer != null) mServer.PropertyChanged(mo, name);
         if (UpdatesManager != null) UpdatesManager.PropertyChanged(mo, name);
         if (Inventory != null) Inventory.PropertyChanged(mo, name);
      }

      void IManagedObjectHost.Invoke(ManagedObject target, MethodName method, Func<object> call,
                                     MethodInvocationReturnHandler handler)
      {
         object result = null;
         Exception error = null;
         VirtualInfrastructure.Events.ServerRequest.Request request = VirtualInfrastructure.Events.ServerRequest.Begin(method.ToString());
         try
         {
            result = call();
         }
         catch (Exception ex)
         {
            error = ex;
         }
         VirtualInfrastructure.Events.ServerRequest.End(request);
         if (handler != null)
         {
            MethodInvocation mi = new MethodInvocation(target, method, result, error);
            Post(delegate { handler(mi); });
         }
      }

      void IManagedObjectHost.Read(ManagedObject target, PropertyPath path, Func<object> read,
                                   PropertyInvocationReturnHandler handler)
      {
         object result = null;
         Exception error = null;
         VirtualInfrastructure.Events.ServerRequest.Request request = VirtualInfrastructure.Events.ServerRequest.Begin("PropertyCollector.RetrieveProperties " + path);
         try
         {
            result = read();
         }
         catch (Exception ex)
         {
            error = ex;
         }
         VirtualInfrastructure.Events.ServerRequest.End(request);
         if (handler != null)
         {
            PropertyInvocation pi = new PropertyInvocation(target, path, result, error);
            Post(delegate { handler(pi); });
         }
      }
   }

   public partial class Service : BaseService
   {
      public Service(string serverName) : base(serverName) { }
   }

   /// <summary>The connection to a management server.</summary>
   public partial class VcService : Service
   {
      public VcService(string serverName) : base(serverName) { }
   }
}
