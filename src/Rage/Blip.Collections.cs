/*
 * Enumerates a blip's styles and entries lazily, reading each item by index through StyleAt or
 * EntityAt. At the start each enumerator records the item count and a field value. Before every
 * item it revalidates the handle and throws InvalidOperationException if either value has changed,
 * so a collection altered mid-loop stops instead of yielding shifted items.
 */
using Rage;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rage
{
	/// <summary>
	/// Represents the blip displayed on the minimap/radar following its visibility.
	/// </summary>
	public sealed partial class Blip : IHandleable, IDeletable, IValidatable, ISpatial, IAddressable, IEquatable<IHandleable>
	{
	    private partial class BlipStyleCollection : IBlipStyleCollection
		{
			public IEnumerator<BlipStyle> GetEnumerator()
			{
				HandleValidator.Validate(this);
				var count = CountStyles(this);
				// The field count serves as the change marker here, while the local count holds
				// the number of styles.
				var version = this.count;
				int i = 0;
				while (i < count)
				{
					HandleValidator.Validate(this);
					if (this.count != version || CountStyles(this) != count)
					{
						throw new InvalidOperationException(Module.lz<string>(1302368591u));
					}
					yield return (BlipStyle)StyleAt(this, i);
					i++;
				}
				yield break;
			}
		}

		private partial class BlipReadOnlyCollection : IReadOnlyCollection<BlipEntry>, IEnumerable<BlipEntry>, IEnumerable, IValidatable, IEntryCollection
		{
			public IEnumerator<BlipEntry> GetEnumerator()
			{
				HandleValidator.Validate(this);
				var count = CountEntities(this);
				// Here the field index is the change marker, checked on every step.
				var version = this.index;
				int i = 0;
				while (i < count)
				{
					HandleValidator.Validate(this);
					if (this.index != version || CountEntities(this) != count)
					{
						throw new InvalidOperationException(Module.lz<string>(1302368591u));
					}
					yield return EntityAt(this, i);
					i++;
				}
				yield break;
			}
		}
	}
}
