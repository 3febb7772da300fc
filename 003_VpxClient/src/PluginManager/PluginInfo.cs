/*
 * Plain data holders that describe plugin-contributed UI elements. PluginElementDescription takes
 * parent, URL, title and icon in its constructor; Display, CustomAttribute and TreeStyle start as
 * null and are filled only through their setters. CustomAttributeInfoImpl is the mutable
 * name/value pair that implements CustomAttributeInfo, the type held by
 * PluginElementDescription.CustomAttribute.
 */
namespace VpxClient.PluginManager
{
   using VirtualInfrastructure;
   using EvteTo.VIClient.Plugins;
   
   /// <summary>
   /// Every property wraps a settable field with no checks, so null or empty strings pass through
   /// unchanged.
   /// </summary>
   internal class PluginElementDescription
   {
      public PluginElementDescription(string parent,
                                      string url,
                                      string title,
                                      string icon)
      {
         mParent = parent;
         mUrl = url;
         mTitle = title;
         mIcon = icon;
      }

      public string Parent
      {
         get
         {
            return mParent;
         }
         set
         {
            mParent = value;
         }
      }

      public string Url
      {
         get
         {
            return mUrl;
         }
         set
         {
            mUrl = value;
         }
      }

      public string Title
      {
         get
         {
            return mTitle;
         }
         set
         {
            mTitle = value;
         }
      }

      public string Icon
      {
         get
         {
            return mIcon;
         }
         set
         {
            mIcon = value;
         }
      }

      public string Display
      {
         get
         {
            return mDisplay;
         }
         set
         {
            mDisplay = value;
         }
      }

      public CustomAttributeInfo CustomAttribute
      {
         get
         {
            return mCustomAttribute;
         }
         set
         {
            mCustomAttribute = value;
         }
      }

      /// <summary>
      /// Held as raw text here; nothing in this class parses or restricts it to a TreeStyles name.
      /// </summary>
      public string TreeStyle
      {
         get
         {
            return mTreeStyle;
         }
         set
         {
            mTreeStyle = value;
         }
      }

      private string mParent, mUrl, mTitle, mIcon;
      private CustomAttributeInfo mCustomAttribute;
      private string mTreeStyle;
      private string mDisplay;
   }

   /// <summary>
   /// Both fields stay null until assigned.
   /// </summary>
   internal class CustomAttributeInfoImpl : CustomAttributeInfo
   {
      public string Name
      {
         get
         {
            return mName;
         }
         set
         {
            mName = value;
         }
      }

      public string Value
      {
         get
         {
            return mValue;
         }
         set
         {
            mValue = value;
         }
      }

      private string mName;
      private string mValue;
   }
}
