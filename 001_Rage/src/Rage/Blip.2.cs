using Rage;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rage
{
	/// <summary>
	/// Represents the blip displayed on the minimap/radar following its visibility.
	/// </summary>
	[Serializable]
	public sealed partial class Blip : IHandleable, IDeletable, IValidatable, ISpatial, IAddressable, IEquatable<IHandleable>
	{
	    private partial class BlipStyleCollection : IBlipStyleCollection
		{
			/// <summary>
			/// Count and version are read once, then re-checked on each step, so any change to the
			/// collection during enumeration throws rather than yielding stale or shifted styles.
			/// </summary>
			public IEnumerator<BlipStyle> GetEnumerator()
			{
				ConsoleInitializer.crw(this);
				var count = s1eFtT31utA5x88SGxx94GaKyym5RWpXrR_9M5lxCjicAzyr_FvvYapYHt_bNXgZcw(this);
				var version = this.ayc;
				int i = 0;
				while (i < count)
				{
					ConsoleInitializer.crw(this);
					// The version check alone would miss a count change made without a version
					// bump, so both are compared.
					if (this.ayc != version || s1eFtT31utA5x88SGxx94GaKyym5RWpXrR_9M5lxCjicAzyr_FvvYapYHt_bNXgZcw(this) != count)
					{
						throw new InvalidOperationException(Module.lz<string>(1302368591u));
					}
					yield return (BlipStyle)ayd(this, i);
					i++;
				}
				yield break;
			}
		}

		private partial class BlipReadOnlyCollection : IReadOnlyCollection<BlipEntry>, IEnumerable<BlipEntry>, IEnumerable, IValidatable, IEntryCollection
		{
			/// <summary>
			/// Same snapshot rule as the style enumerator: any change in version or count between
			/// steps throws InvalidOperationException.
			/// </summary>
			public IEnumerator<BlipEntry> GetEnumerator()
			{
				ConsoleInitializer.crw(this);
				var count = ayh(this);
				var version = this.ayf;
				int i = 0;
				while (i < count)
				{
					ConsoleInitializer.crw(this);
					// A mismatch in either value means the entry at index i may no longer be the
					// one expected.
					if (this.ayf != version || ayh(this) != count)
					{
						throw new InvalidOperationException(Module.lz<string>(1302368591u));
					}
					yield return T6WW3SzqvCR2urc3bxarDnkh32JuMWniLWIxAaa3v4395OquJ2YBbSbCi8oJmoxgBQ(this, i);
					i++;
				}
				yield break;
			}
		}
	}
}
