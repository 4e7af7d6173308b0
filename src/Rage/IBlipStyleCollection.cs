using System.Collections.Generic;

namespace Rage
{
	/// <summary>
	/// Represents a collection of the BlipStyle values that can be applied to a Rage.Blip object.
	/// </summary>
	public interface IBlipStyleCollection : ICollection<BlipStyle>, IEnumerable<BlipStyle>, System.Collections.IEnumerable, IValidatable
	{
		/// <summary>
		/// Read-only indexer; the index is a position within this collection.
		/// </summary>
		BlipStyle this[int index] { get; }
	}
}
