using VpxClientCommon;

namespace VpxClient.Maps
{
   /// <summary>
   /// The base of the maps: a view with a title, shown on the map and in the map chooser, and the
   /// kinds of connection the map draws.
   /// </summary>
   public class MapView : ViewData
   {
      #region Fields

      /// <summary>The map's name; each map sets it in its constructor.</summary>
      protected string mTitle = "";

      /// <summary>Which objects and connections the map shows.</summary>
      protected ConnectionType mCustomConnections;

      #endregion

      #region Properties

      public string Title
      {
         get { return mTitle; }
      }

      public ConnectionType Connections
      {
         get { return mCustomConnections; }
      }

      #endregion

      #region Classes

      /// <summary>
      /// The kinds of connection a map draws, and whether hosts or virtual machines are shown
      /// without any connection. The constructor takes them in the order of the properties below.
      /// </summary>
      public class ConnectionType
      {
         private bool mHostToVM;
         private bool mHostToDatastore;
         private bool mHostToNetwork;
         private bool mVMtoDatastore;
         private bool mVMtoNetwork;
         private bool mShowAllHosts;
         private bool mShowAllVMs;

         public ConnectionType(bool hostToVM, bool hostToDatastore, bool hostToNetwork,
                               bool vmToDatastore, bool vmToNetwork, bool showAllHosts, bool showAllVMs)
         {
            mHostToVM = hostToVM;
            mHostToDatastore = hostToDatastore;
            mHostToNetwork = hostToNetwork;
            mVMtoDatastore = vmToDatastore;
            mVMtoNetwork = vmToNetwork;
            mShowAllHosts = showAllHosts;
            mShowAllVMs = showAllVMs;
         }

         /// <summary>A host is joined to the virtual machines that run on it.</summary>
         public bool HostToVM
         {
            get { return mHostToVM; }
         }

         public bool HostToDatastore
         {
            get { return mHostToDatastore; }
         }

         public bool HostToNetwork
         {
            get { return mHostToNetwork; }
         }

         public bool VMtoDatastore
         {
            get { return mVMtoDatastore; }
         }

         public bool VMtoNetwork
         {
            get { return mVMtoNetwork; }
         }

         /// <summary>Hosts are shown even when no connection of the map reaches them.</summary>
         public bool ShowAllHosts
         {
            get { return mShowAllHosts; }
         }

         /// <summary>Virtual machines are shown even when no connection of the map reaches them.</summary>
         public bool ShowAllVMs
         {
            get { return mShowAllVMs; }
         }
      }

      #endregion
   }
}
