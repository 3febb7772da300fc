/*
 * Writes an object graph to debug output by reflection, one line per value, indented like a tree.
 * It recurses through the fields each type in the hierarchy declares, and through the elements of
 * reference-type arrays. Strings, value types, enums and direct VIObject subclasses print only
 * their own line.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using VirtualInfrastructure;

namespace VpxClient.Common
{
	using FieldInfo = System.Reflection.FieldInfo;

	internal class DebugUtil
	{
		public DebugUtil()
		{
		}
		
		public static void DumpObject(object obj, string objName)
		{
			// setting this to 20+ can take reeeealllly long to finish
			DumpObject(obj, objName, 20);
		}
		
		public static void DumpObject(object obj, string objName, int maxLevels)
		{
			if (obj == null)
			{
				return;
			}
			
			_Dump(obj, objName, 0, maxLevels);
		}
		
		private static void _Dump(object obj, string objName, int level, int maxLevels)
		{
			if (obj == null)
			{
				return;
			}
				
			// A negative maxLevels removes the limit; otherwise levels 0 through maxLevels - 1 are
			// printed.
			if (maxLevels >= 0 && level >= maxLevels)
			{
				return;
			}
			
			// Level 0 gives one space, level 1 gives "+  ", and level 3 gives "| | +  ".
			string indent = string.Empty;
			for (int i=1; i < level; i++)
			{
				indent += "| ";
			}
			if (level > 0)
			{
				indent += "+ ";
			}
			indent += " ";
			System.Diagnostics.Debug.WriteLine(indent + objName + " = " + obj);

			Type t = obj.GetType();
			if (t == typeof(string))
			{
				return;
			}
			
			Type baseType = t.BaseType;
			if (baseType == typeof(ValueType)
				|| baseType == typeof(System.Enum)
				|| baseType == typeof(VIObject))
			{
				return;
			}

			_DumpType(indent, obj, level, t, maxLevels);

			for( ; baseType != null && baseType != typeof(object); baseType = baseType.BaseType)
			{
				_DumpType(indent, obj, level, baseType, maxLevels);
			}
		}
		
		protected static void _DumpType(string indent, object obj, int level, Type t, int maxLevels)
		{
			if (t == typeof(Delegate))
			{
				return;
			}

			FieldInfo[] fi = t.GetFields(
					BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
			
			foreach (FieldInfo fieldInfo in fi)
			{
				// Fields declared by this exact type only, because _Dump calls this once per type
				// in the hierarchy and inherited fields would otherwise print again.
				if (fieldInfo.DeclaringType == t)
				{
					_Dump(fieldInfo.GetValue(obj), fieldInfo.Name, level + 1, maxLevels);
				}
			}

			{{if (obj is System.Array)
			{
				try
				{
					// The cast succeeds only for arrays of reference types; arrays of value types
					// throw, and the empty catch skips their elements.
					object[] inputs = (object[])obj;
					for (int i = 0; i < inputs.GetLength(0); i++)
					{
						_Dump(inputs[i], "[" + i + "]", level + 1, maxLevels);
					}
				}
				catch (Exception)
				{
				}
			}}}
		}
	}
}
