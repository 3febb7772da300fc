/*
 * Turns a virtual machine's datastore paths into URLs. getDatastoreToUrlMap asks the property
 * collector for the summary of every datastore the VM references and maps each name to its URL.
 * DsPathToNfcPath uses such a map to rewrite a "[name] folder/file" path as that datastore's URL
 * followed by the file part.
 */
using System;
using System.Collections.Generic;
using Vmomi;
using static Vmomi.Core.PropertyCollector;
using VpxClient.Common;

namespace VpxClient.Ovf
{
   public class OvfUtils
   {
      public static Dictionary<string, string> getDatastoreToUrlMap(VirtualMachine moVm)
      {
         // The filter starts at the VM object, follows its datastore property to the datastores
         // and collects only the summary property of each one.
         FilterSpec spec = FilterSpec.NewInstance();
         FilterSpecArray specArray = new FilterSpecArray();
         specArray.Append(spec);

         PropertySpec propertySpec = PropertySpec.NewInstance();
         propertySpec.Type = typeof(Vmomi.Datastore);
         propertySpec.All = false;
         propertySpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.Datastore.PropertyPath.Summary_);
         spec.PropSet.Append(propertySpec);

         ObjectSpec objectSpec = ObjectSpec.NewInstance();
         objectSpec.Obj = moVm;
         spec.ObjectSet.Append(objectSpec);

         TraversalSpec ts = TraversalSpec.NewInstance();
         ts.Type = typeof(Vmomi.VirtualMachine);
         ts.Path = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore;
         objectSpec.SelectSet.Append(ts);

         ObjectContentArray results = Globals.Vmomi.ServiceContent.PropertyCollector.RetrieveContents(specArray);
         Dictionary<string, string> dsMap = new Dictionary<string, string>();
         foreach (ObjectContent content in results)
         {
            // Only Summary is requested, so it is the first property of each result. Datastores
            // sharing a name leave the last URL in the map.
            DynamicProperty property = content.PropSet[0];
            Vmomi.Datastore.Summary dsSummary = property.Val as Vmomi.Datastore.Summary;
            dsMap[dsSummary.Name] = dsSummary.Url;
         }

         return dsMap;
      }

      public static string DsPathToNfcPath(Dictionary<string, string> dsMap, string dsPath)
      {
         // In "[ds1] vm/disk.vmdk", ']' is at index 4. An index below 2 means there is no ']' at
         // all (-1) or the name is empty, as in "[]".
         int index = dsPath.IndexOf(']');
         if (index < 2)
         {
            throw new Exception("Malformed datastore path");
         }

         // Takes the characters between the first character and ']'. A name absent from the map
         // makes the indexer throw KeyNotFoundException.
         string dsName = dsPath.Substring(1, index-1).Trim();
         string dsUrl = dsMap[dsName];
         if (dsUrl.Length == 0)
         {
            throw new Exception("Unable to locate datastore");
         }

         // With URL U for ds1, "[ds1] /vm/disk.vmdk" gives U/vm/disk.vmdk: the URL is made to end
         // in one slash and one leading slash is dropped from the file name.
         if (!dsUrl.EndsWith("/"))
         {
            dsUrl += "/";
         }

         string fileName = dsPath.Substring(index+1).Trim();
         if (fileName.StartsWith("/"))
         {
            fileName = fileName.Substring(1);
         }

         return dsUrl + fileName;
      }
   }
}
