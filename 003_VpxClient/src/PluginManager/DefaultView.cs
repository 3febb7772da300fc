/*
 * Models plugin views as a tree. Each ViewImpl keeps a type, name, image, control, optional
 * toolbar and a ViewListImpl of sub-views, and Add creates a child that inherits the parent's
 * type. ViewListImpl blocks its own Add, so entries go through AddView. LoadControl raises the
 * base class activation notice and then its context-change notice, and setting Visible raises
 * VisibilityChanged for listeners.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   internal class ViewListImpl : List<EvteTo.VIClient.Plugins.View>, IList<EvteTo.VIClient.Plugins.View>
   {
      #region IViewArray Members

      /// <summary>
      /// Calls made through ViewListImpl throw; AddView is the way in.
      /// </summary>
      public void Add(EvteTo.VIClient.Plugins.View val)
      {
         throw new Exception("This operation is not permitted");
      }

      public void AddView(EvteTo.VIClient.Plugins.View val)
      {
         base.Add(val);
      }

      #endregion

   }

   internal class ViewImpl : ExtensionInternalImpl, EvteTo.VIClient.Plugins.View
   {        
      private string mType;
      private String mName;      
      private String mTreeStyle = "";
      private UserControl mViewControl;
      private System.Drawing.Image mBitmap;
      private Toolbar mToolbar;
      private ViewListImpl mViewList;
      private EvteTo.VIClient.Plugins.VIApp mVIApp;  
      private bool mVisible = true;
      private string mAdditionalContext;
      /// <summary>
      /// -1 is the starting value until a caller assigns an Id.
      /// </summary>
      private int mId = -1;

      public EvteTo.VIClient.Plugins.Toolbar Toolbar
      {
         get
         {
            // Created on first read, so the getter never returns null; a toolbar set to a
            // non-ToolbarImpl value is stored as null and replaced here on the next read.
            if (mToolbar == null)
            {
               mToolbar = new ToolbarImpl();
            }
            return mToolbar;
         }
         set
         {
            mToolbar = value as ToolbarImpl;
         }
      }

      public ViewImpl(string type, string name)
      {
         mType = type;
         mName = name;
         mViewList = new ViewListImpl();
      }
      public string Type {
         get { return mType; }
      }

      public String Name
      {
         get { return mName; }
         set { mName = value; }
      }

      public String TreeStyle
      {
         get { return mTreeStyle; }
         set { mTreeStyle = value; }
      }

      public bool Visible
      {
         get { return mVisible; }
         // The event fires on every assignment, even when the value does not change.
         set
         {
            mVisible = value;
            if (VisibilityChanged != null)
            {
               VisibilityChanged(this);
            }
         }
      }

      public UserControl Control
      {
         get { return mViewControl; }
         set { mViewControl = value; }
      }
      public int Id
      {
         get { return mId; }
         set { mId = value; }
      }
      public System.Drawing.Image Image
      {
         get { return mBitmap; }
         set { mBitmap = value; }
      }
      public void LoadControl()
      {
         // NotifyActivation fires at most once per view; NotifyContextChange does nothing here
         // unless NotifyActivationOnContextChange has been set true, since its default is false.
         NotifyActivation();         
         NotifyContextChange();
      }

      public void AddToolbar(Toolbar toolbar)
      {
         // Same cast as the Toolbar setter: anything other than a ToolbarImpl leaves the field
         // null.
         mToolbar = toolbar as ToolbarImpl;
      }

      public IList<EvteTo.VIClient.Plugins.View> SubViews
      {
         get { return mViewList; }
         // A list that is not a ViewListImpl is copied into a new ViewListImpl.
         set
         {
            // A ViewListImpl, or null, is stored as given; any other list has its items copied in
            // order, so later changes to the passed list are not seen here.
            ViewListImpl list = value as ViewListImpl;
            if (list == null && value != null)
            {
               list = new ViewListImpl();
               foreach (EvteTo.VIClient.Plugins.View v in value)
               {
                  list.AddView(v);
               }
            }
            mViewList = list;
         }
      }

      public EvteTo.VIClient.Plugins.View Add(String name)
      {
         // Example: calling Add("Detail") on a view of type T yields a sub-view of type T named
         // Detail, appended to this view's SubViews.
         ViewImpl view = new ViewImpl(this.Type, name);
         mViewList.AddView(view);
         return view;
      }

      public EvteTo.VIClient.Plugins.VIApp VIApp
      {
         get { return mVIApp; }
         set { mVIApp = value; }
      }

      public delegate void ViewInternalEventHandler(ViewImpl view);
      public event ViewInternalEventHandler VisibilityChanged;
      public string AdditionalContext
      {
         get
         {
            return mAdditionalContext;
         }
         set
         {
            mAdditionalContext = value;
         }
      }

   }
}
