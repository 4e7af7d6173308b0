/*
 * Exposes BlipEntry items as a read-only, validatable collection with a typed Find.
 */
using System.Collections;
using System.Collections.Generic;

internal interface IEntryCollection : IReadOnlyCollection<BlipEntry>, IEnumerable<BlipEntry>, IEnumerable, Rage.IValidatable
{
    T Find<T>() where T : BlipEntry;
}
