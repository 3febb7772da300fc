using System;

namespace VpxClient
{
   /// <summary>
   /// Use this attribute when client version has to be different for different server versions
   /// Specifying ClientVersion says client version has to be always equal to this mentioned version
   /// Specifying PatchVersion says client version has to be always suffixed with a value to this mentioned patch version    
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class ServerSpecificClientVersion : Attribute
   {
      /// <summary>
      /// Assemblies only, at most once each. Because the name lacks the Attribute suffix, it is
      /// applied as [assembly: ServerSpecificClientVersion(...)].
      /// </summary>
      private string mClientVersion;


      /// <summary>
      /// Use to exacty specify the exact client version number to be mentioned in the assembly attribute
      /// </summary>
      public string ClientVersion
      {
         get
         {
            return mClientVersion;
         }

         set
         {
            mClientVersion = value;
         }
      }

      /// <summary>
      /// Specifies the exact client version number.
      /// </summary>
      public ServerSpecificClientVersion(string clientVersion)
      {
         // The value is stored as given, with no parsing or check; null is accepted.
         mClientVersion = clientVersion;
      }

   }

   /// <summary>
    /// Use this attribute when client version has to be different for different server versions
    /// Specifying ClientVersion says client version has to be always equal to this mentioned version
    /// Specifying PatchVersion says client version has to be always suffixed with a value to this mentioned patch version    
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class ServerSpecificPatchVersion : Attribute
   {
      /// <summary>
      /// Same rules as ServerSpecificClientVersion: assemblies only, at most once each.
      /// </summary>
      private string mPatchVersion;

      /// <summary>
      /// Use this attribute to specify the expected patch version. Specify only the first 4 part of the expected version.
      /// For example, if expected version is 2.5.0.44.1.3271, then this attribute should be given as [ServerSpecificPatchVersion("2.5.0.44")]
      /// </summary>
      public string PatchVersion
      {
         get
         {
            return mPatchVersion;
         }

         set
         {
            mPatchVersion = value;
         }
      }


      public ServerSpecificPatchVersion(string patchVersion) 
      {
         // The value is stored unchecked, so a version with more than four parts is kept as is.
         mPatchVersion = patchVersion;
      }
   }
}
