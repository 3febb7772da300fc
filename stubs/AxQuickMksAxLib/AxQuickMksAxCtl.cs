// Stand-in for the ActiveX wrapper of the virtual machine console control (namespace
// AxQuickMksAxLib): the control that shows a machine's screen and attaches the client's floppy
// and CD/DVD drives to a remote machine. The control is a COM device that can't be had: under
// Mono an ActiveX control cannot show a window (AxHost.CreateHandle throws), and no console or
// device is ever attached. So its methods answer as a control with no console attached would:
// a connect or attach is refused (false), a console connect with the fatal message of a console
// that can't be reached, no device is connected and the screen has no size. Written from its
// callers (the console view and the client device console); called members only.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxQuickMksAxLib
{
   #region Event arguments and handlers

   /// <summary>A client device was connected to or disconnected from a remote machine.</summary>
   public class _IQuickMksAxCtlEvents_OnDeviceConnectionStateChangeEvent
   {
      public bool connected;
      public string vmCfgPath;
      public string localDevicePath;

      public _IQuickMksAxCtlEvents_OnDeviceConnectionStateChangeEvent(bool connected, string vmCfgPath, string localDevicePath)
      {
         this.connected = connected;
         this.vmCfgPath = vmCfgPath;
         this.localDevicePath = localDevicePath;
      }
   }

   public delegate void _IQuickMksAxCtlEvents_OnDeviceConnectionStateChangeEventHandler(object sender, _IQuickMksAxCtlEvents_OnDeviceConnectionStateChangeEvent e);

   /// <summary>The console was connected to or disconnected from its machine.</summary>
   public class _IQuickMksAxCtlEvents_OnConnectionStateChangeEvent
   {
      public bool connected;

      public _IQuickMksAxCtlEvents_OnConnectionStateChangeEvent(bool connected)
      {
         this.connected = connected;
      }
   }

   public delegate void _IQuickMksAxCtlEvents_OnConnectionStateChangeEventHandler(object sender, _IQuickMksAxCtlEvents_OnConnectionStateChangeEvent e);

   /// <summary>A message of the console for the user.</summary>
   public class _IQuickMksAxCtlEvents_OnMessageEvent
   {
      public QuickMksAxLib.MessageType msgType;
      public string message;

      public _IQuickMksAxCtlEvents_OnMessageEvent(QuickMksAxLib.MessageType msgType, string message)
      {
         this.msgType = msgType;
         this.message = message;
      }
   }

   public delegate void _IQuickMksAxCtlEvents_OnMessageEventHandler(object sender, _IQuickMksAxCtlEvents_OnMessageEvent e);

   /// <summary>The console took or released the keyboard and mouse.</summary>
   public class _IQuickMksAxCtlEvents_OnGrabStateChangeEvent
   {
      public QuickMksAxLib.GrabState grabState;

      public _IQuickMksAxCtlEvents_OnGrabStateChangeEvent(QuickMksAxLib.GrabState grabState)
      {
         this.grabState = grabState;
      }
   }

   public delegate void _IQuickMksAxCtlEvents_OnGrabStateChangeEventHandler(object sender, _IQuickMksAxCtlEvents_OnGrabStateChangeEvent e);

   /// <summary>The console's window went to or left full screen.</summary>
   public class _IQuickMksAxCtlEvents_OnWindowStatechangeEvent
   {
      public QuickMksAxLib.WindowState windowState;

      public _IQuickMksAxCtlEvents_OnWindowStatechangeEvent(QuickMksAxLib.WindowState windowState)
      {
         this.windowState = windowState;
      }
   }

   public delegate void _IQuickMksAxCtlEvents_OnWindowStatechangeEventHandler(object sender, _IQuickMksAxCtlEvents_OnWindowStatechangeEvent e);

   #endregion

   /// <summary>
   /// The console control. No console is attached here: every connect and attach is refused, a
   /// console connect with a fatal message.
   /// </summary>
   [AxHost.Clsid("{5b1c8e0a-3d6f-4a2e-9c7b-0e4f1d2a6b93}")]
   [DesignTimeVisible(true)]
   public class AxQuickMksAxCtl : AxHost
   {
      private bool mVerifySSLCertificates = true;

      public AxQuickMksAxCtl() : base("5b1c8e0a-3d6f-4a2e-9c7b-0e4f1d2a6b93")
      {
      }

      /// <summary>
      /// The control gets no window where an ActiveX control can't make one (Mono): it stays a
      /// control without a window, as a control with no console attached.
      /// </summary>
      protected override void CreateHandle()
      {
         try
         {
            base.CreateHandle();
         }
         catch (NotSupportedException)
         {
         }
      }

      /// <summary>The form the control sits in; kept, as no ActiveX site is made for it.</summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new ContainerControl ContainingControl { get; set; }

      #region Events

      public event _IQuickMksAxCtlEvents_OnDeviceConnectionStateChangeEventHandler OnDeviceConnectionStateChange;
      public event _IQuickMksAxCtlEvents_OnConnectionStateChangeEventHandler OnConnectionStateChange;
      public event _IQuickMksAxCtlEvents_OnMessageEventHandler OnMessage;
      public event _IQuickMksAxCtlEvents_OnGrabStateChangeEventHandler OnGrabStateChange;
      public event _IQuickMksAxCtlEvents_OnWindowStatechangeEventHandler OnWindowStatechange;
      public event EventHandler OnSizeChange;

      #endregion

      #region Properties

      /// <summary>Whether the server's certificate is checked when a connection is made.</summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual bool VerifySSLCertificates
      {
         get { return mVerifySSLCertificates; }
         set { mVerifySSLCertificates = value; }
      }

      /// <summary>The width of the machine's screen: none is shown.</summary>
      [Browsable(false)]
      public virtual int VMScreenWidth
      {
         get { return 0; }
      }

      /// <summary>The height of the machine's screen: none is shown.</summary>
      [Browsable(false)]
      public virtual int VMScreenHeight
      {
         get { return 0; }
      }

      #endregion

      #region Console

      /// <summary>Starts a connection to the machine's console: no console can be attached.</summary>
      public virtual bool Connect2(string host, int port, string sslThumbprint, string cfgFile, string ticket, string ticket2)
      {
         return Refuse(host, port);
      }

      /// <summary>Connects again to a console that moved: no console can be attached.</summary>
      public virtual bool Reconnect2(string host, int port, string sslThumbprint, string cfgFile, string ticket, string ticket2)
      {
         return Refuse(host, port);
      }

      /// <summary>Tells, as a fatal message, that the console at host and port can't be reached.</summary>
      private bool Refuse(string host, int port)
      {
         _IQuickMksAxCtlEvents_OnMessageEventHandler handler = OnMessage;
         if (handler != null)
         {
            handler(this, new _IQuickMksAxCtlEvents_OnMessageEvent(QuickMksAxLib.MessageType.MessageType_Fatal,
               string.Format("Unable to connect to the console at {0}:{1}: no console can be shown here.", host, port)));
         }
         return false;
      }

      public virtual void Disconnect()
      {
      }

      public virtual void SetAttemptReconnect(bool attemptReconnect)
      {
      }

      public virtual void SetInputRelease(bool release)
      {
      }

      public virtual void SetFullScreen(bool fullScreen)
      {
      }

      /// <summary>Sends Ctrl+Alt+Del to the machine: there is none attached.</summary>
      public virtual void SendCAD()
      {
      }

      #endregion

      #region Client devices

      /// <summary>Attaches a local floppy drive or image to the machine: refused, no device.</summary>
      public virtual bool AttachRemoteFloppy2(string host, int port, string sslThumbprint, string cfgFile,
                                              string ticket, string ticket2, string vNode, string backingType,
                                              int floppyNumber, string floppyPath)
      {
         return false;
      }

      /// <summary>Attaches a local CD/DVD drive or image to the machine: refused, no device.</summary>
      public virtual bool AttachRemoteCDROM2(string host, int port, string sslThumbprint, string cfgFile,
                                             string ticket, string ticket2, string vNode, bool rawDevice,
                                             bool legacyCD, bool imageISO, string cdPath)
      {
         return false;
      }

      /// <summary>Detaches a client device: none is attached.</summary>
      public virtual bool DetachRemoteDevice(string localDevicePath, string vmCfgPath)
      {
         return false;
      }

      /// <summary>Whether the local device is attached to a remote machine: none is.</summary>
      public virtual bool IsRemoteDeviceConnected(string localDevicePath)
      {
         return false;
      }

      #endregion
   }
}
