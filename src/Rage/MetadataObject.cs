using System;
using System.Collections.Generic;
using System.Dynamic;

namespace Rage
{
	/// <summary>
	/// Custom class that allows for dynamic metadata values to be returned.
	/// 
	/// Check <see cref="Contains(String)"/> to check for a key first, and handle both instances.
	/// </summary>
	public sealed class MetadataObject : DynamicObject
	{
		// Allow internal instance creation
		internal MetadataObject()
		{
			// Keys are compared with the default ordinal, case-sensitive string comparer, so
			// member names that differ only in case are stored separately.
			this._metadata = new Dictionary<String, Object>();
		}

		/// <summary>
		/// Checks if the given name is supported by this item.
		/// </summary>
		/// <param name="name">Key of metadata member.</param>
		/// <returns>True if <paramref name="name"/> is present; otherwise false.</returns>
		public bool Contains(String name)
		{
			return this._metadata.ContainsKey(name);
		}

		// Try get member value
		public override Boolean TryGetMember(GetMemberBinder binder, out Object result)
		{
			// A missing key is not an error here: the getter succeeds and yields null, so callers
			// must use Contains to tell an absent key from a stored null.
			var name = binder.Name;

			// Check that we have this member
			if (this._metadata.ContainsKey(name))
			{
				var data = this._metadata[name];

				// Try to change type
				try
				{
					// Convert.ChangeType needs the value to implement IConvertible; other stored
					// objects fall through to the catch and are returned unconverted.
					result = Convert.ChangeType(data, binder.ReturnType);
					return true;
				}
				catch (Exception)
				{
					// Conversion failed, send back as object
					try
					{
						result = data;
						return true;
					}
					catch (Exception)
					{
						// Failed
					}
				}

				result = null;
				return false;
			}
			else
			{
				// Does not exist, null
				result = null;
				// Returning true keeps the dynamic binder from throwing RuntimeBinderException for
				// unknown members.
				return true;
			}
		}

		// Try set member value
		public override Boolean TrySetMember(SetMemberBinder binder, Object value)
		{
			// The indexer adds or overwrites, so setting an existing name replaces its value and
			// never throws on duplicates.
			this._metadata[binder.Name] = value;
			return true;
		}

		// Metadata
		private readonly Dictionary<String, Object> _metadata;
	}
}
