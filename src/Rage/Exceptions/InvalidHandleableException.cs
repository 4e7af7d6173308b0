using System;
using System.Runtime.Serialization;

namespace Rage.Exceptions
{
	/// <summary>
	/// The exception that is thrown when a member is used on an object of the game that is no longer valid, such as
	/// an entity that has been deleted.
	/// </summary>
	[Serializable]
	public class InvalidHandleableException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidHandleableException"/> class for the specified object.
		/// </summary>
		/// <param name="handleable">The object that is no longer valid.</param>
		public InvalidHandleableException(IHandleable handleable)
			: this((object)handleable)
		{
		}

		internal InvalidHandleableException(object invalidObject)
			: base($"The {invalidObject?.GetType().Name ?? "object"} is no longer valid in the game.")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidHandleableException"/> class with serialized data.
		/// </summary>
		protected InvalidHandleableException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
