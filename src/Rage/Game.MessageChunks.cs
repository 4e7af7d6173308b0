/*
 * Splits a message into pieces of at most 96 characters, and yields text of 96 or fewer characters
 * whole. A piece holding an odd number of '~' is extended through the following characters up to
 * and including the next '~', so a tilde-delimited code is not cut between pieces. If no later '~'
 * exists, the piece stays at 96 characters. GetEnumerator copies source into text, so source must
 * be set before enumerating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Rage
{
	public static partial class Game
	{
		private sealed class MessageChunkEnumerator : IEnumerable<string>, IEnumerable, IEnumerator<string>, IEnumerator, IDisposable
		{
			private int state;
			private string current;
			private readonly int initialThreadId;
			private string text;
			internal string source;
			private System.Text.StringBuilder builder;
			private int position;
			private string chunk;

			[DebuggerHidden]
			public MessageChunkEnumerator(int state)
			{
				this.state = state;
				initialThreadId = Environment.CurrentManagedThreadId;
			}

			string IEnumerator<string>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			void IDisposable.Dispose()
			{
			}

			bool IEnumerator.MoveNext()
			{
				switch (state)
				{
				case 0:
					state = -1;
					if (text.Length <= 96)
					{
						current = text;
						state = 1;
						return true;
					}
					builder = null;
					position = 0;
					break;
				case 1:
					state = -1;
					return false;
				case 2:
					state = -1;
					// Advancing by the yielded piece's length, not by 96, keeps an extended
					// piece's extra characters from being emitted twice.
					position += chunk.Length;
					chunk = null;
					break;
				default:
					return false;
				}
				if (position >= text.Length)
				{
					return false;
				}
				int length = Math.Min(96, text.Length - position);
				chunk = text.Substring(position, Math.Min(length, text.Length - position));
				int tildeCount = 0;
				for (int i = 0; i < chunk.Length; i++)
				{
					if (chunk[i] == '~')
					{
						tildeCount++;
					}
				}
				if (tildeCount % 2 != 0)
				{
					if (builder == null)
					{
						builder = new System.Text.StringBuilder();
					}
					builder.Append(chunk);
					// Example: with a '~' at index 90 and the next at 100, the piece grows from 96
					// to 101 characters and the next piece starts at 101.
					for (int i = 0; i < text.Length - position - length; i++)
					{
						char c = text[position + length + i];
						builder.Append(c);
						if (c == '~')
						{
							chunk = builder.ToString();
							builder.Clear();
							break;
						}
					}
				}
				current = chunk;
				state = 2;
				return true;
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			[DebuggerHidden]
			IEnumerator<string> IEnumerable<string>.GetEnumerator()
			{
				MessageChunkEnumerator enumerator;
				// Reuses this object only when state is -2 and the call is on the creating thread;
				// otherwise it returns a fresh enumerator starting at state 0, so each enumeration
				// runs independently.
				if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
				{
					state = 0;
					enumerator = this;
				}
				else
				{
					enumerator = new MessageChunkEnumerator(0);
				}
				enumerator.text = source;
				return enumerator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<string>)this).GetEnumerator();
			}
		}
	}
}
