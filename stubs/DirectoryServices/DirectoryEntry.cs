// Stand-in for the IIS metabase behind ADSI (System.DirectoryServices), which only Windows with IIS has.
// It keeps one in-memory tree for the process, keyed by path, with the members that SiteBackup calls and no others.
// Changes take effect at once; Invoke has no IIS to run a method on and does nothing.
using System.Collections;

namespace System.DirectoryServices
{
	public class DirectoryEntry
	{
		// Every entry opened at a path shares the node kept for that path.
		private static readonly Hashtable nodes = new Hashtable();

		internal readonly string Path;
		internal readonly Node Entry;

		public DirectoryEntry(string path)
		{
			Path = path;
			lock (nodes)
			{
				if (nodes[path] == null)
				{
					nodes[path] = new Node();
				}
				Entry = (Node)nodes[path];
			}
		}

		public string Name
		{
			get { return Path.Substring(Path.LastIndexOf('/') + 1); }
		}

		public string SchemaClassName
		{
			get { return Entry.SchemaClassName; }
		}

		public DirectoryEntries Children
		{
			get { return new DirectoryEntries(this); }
		}

		public PropertyCollection Properties
		{
			get { return new PropertyCollection(Entry.Properties); }
		}

		public void CommitChanges()
		{
		}

		public object Invoke(string methodName, params object[] args)
		{
			return null;
		}

		internal static void Delete(string path)
		{
			lock (nodes)
			{
				nodes.Remove(path);
			}
		}

		internal class Node
		{
			public string SchemaClassName = "";
			public readonly Hashtable Properties = new Hashtable();
			public readonly ArrayList ChildNames = new ArrayList();
		}
	}

	public class DirectoryEntries : IEnumerable
	{
		private readonly DirectoryEntry parent;

		internal DirectoryEntries(DirectoryEntry parent)
		{
			this.parent = parent;
		}

		public DirectoryEntry Add(string name, string schemaClassName)
		{
			string path = parent.Path + "/" + name;
			DirectoryEntry.Delete(path);
			DirectoryEntry child = new DirectoryEntry(path);
			child.Entry.SchemaClassName = schemaClassName;
			if (!parent.Entry.ChildNames.Contains(name))
			{
				parent.Entry.ChildNames.Add(name);
			}
			return child;
		}

		public void Remove(DirectoryEntry entry)
		{
			parent.Entry.ChildNames.Remove(entry.Name);
			DirectoryEntry.Delete(entry.Path);
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList children = new ArrayList();
			foreach (string name in parent.Entry.ChildNames)
			{
				children.Add(new DirectoryEntry(parent.Path + "/" + name));
			}
			return children.GetEnumerator();
		}
	}

	public class PropertyCollection
	{
		private readonly Hashtable properties;

		internal PropertyCollection(Hashtable properties)
		{
			this.properties = properties;
		}

		public PropertyValueCollection this[string propertyName]
		{
			get
			{
				if (properties[propertyName] == null)
				{
					properties[propertyName] = new ArrayList();
				}
				return new PropertyValueCollection((ArrayList)properties[propertyName]);
			}
		}
	}

	public class PropertyValueCollection
	{
		private readonly ArrayList values;

		internal PropertyValueCollection(ArrayList values)
		{
			this.values = values;
		}

		// null for no value, the value for one, an array for more.
		public object Value
		{
			get
			{
				if (values.Count == 0) return null;
				if (values.Count == 1) return values[0];
				return values.ToArray();
			}
			set
			{
				values.Clear();
				if (value != null) values.Add(value);
			}
		}

		// IIS has a value for every property of its schema: setting the one past the end adds it.
		public object this[int index]
		{
			get { return values[index]; }
			set
			{
				if (index == values.Count) values.Add(value);
				else values[index] = value;
			}
		}

		public int Count
		{
			get { return values.Count; }
		}

		public void Insert(int index, object value)
		{
			values.Insert(index, value);
		}

		public void Clear()
		{
			values.Clear();
		}

		public void RemoveAt(int index)
		{
			values.RemoveAt(index);
		}
	}
}
