// Stand-in for the outside client framework's XML form of the server API's data
// (VirtualInfrastructure.Utils.VmodlToXmlSerializer), which the plug-in manager hands to plug-ins
// instead of the client's own objects: a data object as an element of its type name holding an
// element for each property that is set, an array as the elements of its items, a managed object
// as its type and id. Written from the callers; called members only.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;

namespace VirtualInfrastructure.Utils
{
   public static partial class VmodlToXmlSerializer
   {
      public static string Serialize(VmomiSupport.BaseService service, object value)
      {
         StringBuilder text = new StringBuilder();
         XmlWriterSettings settings = new XmlWriterSettings();
         settings.OmitXmlDeclaration = true;
         using (XmlWriter writer = XmlWriter.Create(text, settings))
         {
            Write(writer, value == null ? "null" : ElementName(value.GetType()), value);
         }
         return text.ToString();
      }

      private static string ElementName(Type type)
      {
         string name = type.Name;
         int tick = name.IndexOf('`');
         return tick < 0 ? name : name.Substring(0, tick);
      }

      private static void Write(XmlWriter writer, string name, object value)
      {
         writer.WriteStartElement(name);
         if (value is ManagedObject)
         {
            ManagedObject mo = (ManagedObject)value;
            writer.WriteAttributeString("type", mo.TypeName);
            writer.WriteString(mo.Id);
         }
         else if (value is string || value == null || value.GetType().IsPrimitive || value is Enum
                  || value is DateTime || value is decimal || value is PropertyPath || value is MethodName)
         {
            writer.WriteString(value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture)
                                                      : Convert.ToString(value));
         }
         else if (value is IEnumerable)
         {
            foreach (object item in (IEnumerable)value)
            {
               Write(writer, item == null ? "null" : ElementName(item.GetType()), item);
            }
         }
         else
         {
            foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
               if (property.GetIndexParameters().Length > 0)
               {
                  continue;
               }
               object v = property.GetValue(value, null);
               if (v != null)
               {
                  Write(writer, char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1).TrimEnd('_'), v);
               }
            }
         }
         writer.WriteEndElement();
      }
   }

   /// <summary>
   /// Names the next file of a numbered sequence of log files: the prefix and the first number
   /// whose file is not there yet, in the client's log folder.
   /// </summary>
   public partial class LogFileSequence
   {
      public string FilePrefix { get; set; }

      public string GenerateNextLogFilename()
      {
         System.IO.Directory.CreateDirectory(Log.LOG_DIRECTORY);
         for (int i = 0; ; i++)
         {
            string file = System.IO.Path.Combine(Log.LOG_DIRECTORY, (FilePrefix ?? "viclient") + "-" + i + ".log");
            if (!System.IO.File.Exists(file))
            {
               return file;
            }
         }
      }
   }
}
