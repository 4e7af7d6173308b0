/*
 * Adds an extension that returns true only for a non-null validatable whose IsValid is true; a
 * null reference yields false without throwing.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage( "ReSharper", "InconsistentNaming" )]
public static class EntityExtensions
{
	[MethodImpl( MethodImplOptions.AggressiveInlining )]
	public static bool Exists( this Rage.IValidatable validatable )
	{
		return ( validatable != null && validatable.IsValid );
	}
}
