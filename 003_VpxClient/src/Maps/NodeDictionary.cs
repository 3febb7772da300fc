/*
 * Maps each managed object to its graph node through a Hashtable. Reading a missing key returns
 * null, Add throws on a key already present, and the indexer setter replaces any existing entry.
 */
using System;
using System.Collections;
using VirtualInfrastructure;

namespace VpxClient.Maps
{
	public class NodeDictionary : DictionaryBase
	{
		public GraphNode this[ManagedObject key] 
		{
			get { return ((GraphNode) (Dictionary[key])); }
			set { Dictionary[key] = value; }
		}

		public ICollection Keys
		{
			get { return (Dictionary.Keys); }
		}

		public ICollection Values
		{
			get { return (Dictionary.Values); }
		}

		public void Add(ManagedObject key, GraphNode value)
		{
			Dictionary.Add(key, value);
		}

		public bool Contains(ManagedObject key)
		{
			return Dictionary.Contains(key);
		}

		public void Remove(ManagedObject key)
		{
			Dictionary.Remove(key);
		}

	}
}
