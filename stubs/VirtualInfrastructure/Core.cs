// Stand-in for the outside client framework of the management server's web-service API
// (namespace VirtualInfrastructure): managed objects, property paths, method names and the
// results of asynchronous calls. Written from its callers; called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace VirtualInfrastructure
{
   /// <summary>A dotted property path such as "runtime.powerState".</summary>
   public partial class PropertyPath : IComparable
   {
      private readonly string mPath;

      public PropertyPath(string path)
      {
         mPath = path ?? "";
      }

      /// <summary>A path of a property of the named managed object or data type.</summary>
      public PropertyPath(string typeName, string path) : this(path)
      {
         TypeName = typeName;
      }

      public string TypeName { get; private set; }
      public string Path { get { return mPath; } }

      public static implicit operator PropertyPath(string path)
      {
         return path == null ? null : new PropertyPath(path);
      }

      public static bool operator ==(PropertyPath a, PropertyPath b)
      {
         if (ReferenceEquals(a, b)) return true;
         if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
         // Paths of two named types differ even where their names are the same, unless one type
         // derives from the other (a datacenter's name is its managed entity's name).
         return a.mPath == b.mPath
            && (a.TypeName == null || b.TypeName == null || a.TypeName == b.TypeName || Related(a.TypeName, b.TypeName));
      }

      private static bool Related(string a, string b)
      {
         Type ta = typeof(PropertyPath).Assembly.GetType("Vmomi." + a);
         Type tb = typeof(PropertyPath).Assembly.GetType("Vmomi." + b);
         return ta != null && tb != null && (ta.IsAssignableFrom(tb) || tb.IsAssignableFrom(ta));
      }

      public static bool operator !=(PropertyPath a, PropertyPath b) { return !(a == b); }
      public override bool Equals(object obj) { return this == (obj as PropertyPath); }
      public override int GetHashCode() { return mPath.GetHashCode(); }
      public override string ToString() { return mPath; }
      public int CompareTo(object obj) { return string.CompareOrdinal(mPath, obj == null ? null : obj.ToString()); }

      /// <summary>True when this path is the other path or lies below it.</summary>
      public bool StartsWith(PropertyPath other)
      {
         return mPath == other.mPath || mPath.StartsWith(other.mPath + ".", StringComparison.Ordinal);
      }
   }

   /// <summary>The name of a method of a managed object type, as "Type.Method".</summary>
   public partial class MethodName
   {
      private readonly string mType;
      private readonly string mName;

      public MethodName(string type, string name)
      {
         mType = type;
         mName = name;
      }

      public string TypeName { get { return mType; } }
      public string Name { get { return mName; } }

      public static bool operator ==(MethodName a, MethodName b)
      {
         if (ReferenceEquals(a, b)) return true;
         if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
         return a.mType == b.mType && a.mName == b.mName;
      }

      public static bool operator !=(MethodName a, MethodName b) { return !(a == b); }
      public override bool Equals(object obj) { return this == (obj as MethodName); }
      public override int GetHashCode() { return (mType + "." + mName).GetHashCode(); }
      public override string ToString() { return mType + "." + mName; }
   }

   public delegate void MethodInvocationReturnHandler(MethodInvocation method);
   public delegate void PropertyInvocationReturnHandler(PropertyInvocation property);

   /// <summary>An asynchronous call on a managed object and its outcome.</summary>
   public partial class Invocation
   {
      public Invocation(ManagedObject target, string actionName, Exception error)
      {
         Target = target;
         ActionName = actionName;
         Error = error;
      }

      public ManagedObject Target { get; private set; }
      public string ActionName { get; private set; }
      public Exception Error { get; private set; }
   }

   /// <summary>The outcome of an asynchronous method call.</summary>
   public partial class MethodInvocation : Invocation
   {
      public MethodInvocation(ManagedObject target, MethodName methodName, object returnValue, Exception error)
         : base(target, methodName == null ? null : methodName.Name, error)
      {
         MethodName = methodName;
         ReturnValue = returnValue;
      }

      public MethodName MethodName { get; private set; }
      public object ReturnValue { get; private set; }
   }

   /// <summary>The outcome of an asynchronous property read.</summary>
   public partial class PropertyInvocation : Invocation
   {
      public PropertyInvocation(ManagedObject target, PropertyPath path, object returnValue, Exception error)
         : base(target, path == null ? null : path.Path, error)
      {
         PropertyPath = path;
         ReturnValue = returnValue;
      }

      public PropertyPath PropertyPath { get; private set; }
      public object ReturnValue { get; private set; }
   }

   public partial class ErrorArgs : EventArgs
   {
      public ErrorArgs(Exception error) { Error = error; }
      public Exception Error { get; private set; }
   }

   public delegate void ErrorHandler(ErrorArgs args);

   /// <summary>
   /// A server-side object known by its type and id. Its properties are held in a table, keyed by
   /// top-level property name; the server stand-in fills and changes them.
   /// </summary>
   public partial class ManagedObject
   {
      private readonly Dictionary<string, object> mProperties = new Dictionary<string, object>();

      public ManagedObject(IManagedObjectHost host, string typeName, string id)
      {
         Host = host;
         TypeName = typeName;
         Id = id;
      }

      public IManagedObjectHost Host { get; private set; }
      public string TypeName { get; private set; }
      public string Id { get; private set; }

      /// <summary>The server-unique id: type and id.</summary>
      public string Suid { get { return TypeName + ":" + Id; } }

      /// <summary>The value of a top-level property, or null where it is unset.</summary>
      public object GetProperty(string name)
      {
         lock (mProperties)
         {
            object value;
            return mProperties.TryGetValue(name, out value) ? value : null;
         }
      }

      /// <summary>Sets a top-level property and tells the host, which raises the change.</summary>
      public void SetProperty(string name, object value)
      {
         lock (mProperties)
         {
            mProperties[name] = value;
         }
         if (Host != null)
         {
            Host.PropertyChanged(this, name);
         }
      }

      /// <summary>Reads a dotted path: the first part from the table, the rest by reflection.</summary>
      public object GetPropertyValue(PropertyPath path)
      {
         string[] parts = path.Path.Split('.');
         object value = GetProperty(parts[0]);
         for (int i = 1; i < parts.Length && value != null; i++)
         {
            string part = char.ToUpperInvariant(parts[i][0]) + parts[i].Substring(1);
            System.Reflection.PropertyInfo pi = value.GetType().GetProperty(part)
               ?? value.GetType().GetProperty(part + "_");
            value = pi == null ? null : pi.GetValue(value, null);
         }
         return value;
      }

      /// <summary>Runs a call on the host's worker and hands its result to the handler.</summary>
      protected void Invoke(MethodName method, Func<object> call, MethodInvocationReturnHandler handler)
      {
         Host.Invoke(this, method, call, handler);
      }

      protected void Read(PropertyPath path, Func<object> read, PropertyInvocationReturnHandler handler)
      {
         Host.Read(this, path, read, handler);
      }

      public override string ToString()
      {
         return TypeName + ":" + Id;
      }
   }

   /// <summary>What a managed object needs from the connection that made it.</summary>
   public interface IManagedObjectHost
   {
      void PropertyChanged(ManagedObject mo, string name);
      void Invoke(ManagedObject target, MethodName method, Func<object> call, MethodInvocationReturnHandler handler);
      void Read(ManagedObject target, PropertyPath path, Func<object> read, PropertyInvocationReturnHandler handler);
   }

   /// <summary>The base of the data objects that calls pass and return.</summary>
   public partial class DataObject
   {
      public DataObject Clone()
      {
         return (DataObject)MemberwiseClone();
      }
   }

   /// <summary>A typed array of data objects or managed objects.</summary>
   public partial class DataArray<T> : IEnumerable<T>, IEnumerable
   {
      private readonly List<T> mItems = new List<T>();

      public DataArray() { }

      public DataArray(IEnumerable<T> items)
      {
         if (items != null) mItems.AddRange(items);
      }

      public int Count { get { return mItems.Count; } }
      public int Length { get { return mItems.Count; } }

      public T this[int index]
      {
         get { return mItems[index]; }
         set { mItems[index] = value; }
      }

      public void Append(T item) { mItems.Add(item); }
      public void Add(T item) { mItems.Add(item); }
      public bool Remove(T item) { return mItems.Remove(item); }
      public bool Contains(T item) { return mItems.Contains(item); }
      public T[] ToArray() { return mItems.ToArray(); }
      public IEnumerator<T> GetEnumerator() { return mItems.GetEnumerator(); }
      IEnumerator IEnumerable.GetEnumerator() { return mItems.GetEnumerator(); }
   }
}
