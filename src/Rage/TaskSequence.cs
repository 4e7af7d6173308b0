using System;
using Rage.Native;
using Rage.Exceptions;

namespace Rage
{
	/// <summary>
	/// Used for task sequences, previously known as 'AI taks'.
	/// </summary>
	public sealed class TaskSequence : IDisposable
	{
		private uint m_handle;
		private Ped m_ped;
		private bool m_allowTasks;
		private uint m_allowFrame;
		private TaskInvoker m_invoker;
		private int m_currentTask;

		/// <summary>
		/// Initialize a new task sequence
		/// </summary>
		/// <param name="ped">Ped that gets the task on execution</param>
		/// <exception cref="ArgumentNullException"><paramref name="ped"/> can't be null.</exception>
		/// <exception cref="InvalidHandleableException"><paramref name="ped"/> is no longer valid.</exception>
		public TaskSequence(Ped ped)
		{
			if (ped == null)
				throw new ArgumentNullException("ped");
			if (!ped.IsValid)
				throw new InvalidHandleableException(ped);

			m_ped = ped;
		}

		/// <summary>
        /// Destructor.
        /// </summary>
		~TaskSequence()
		{		   
			Cleanup();
		}

		/// <summary>
		/// The ped that executes the task sequence
		/// </summary>
		public Ped Ped
		{
			get => m_ped;
			private set => m_ped = value;
		}

		/// <summary>
		/// The task invoker for this sequence
		/// </summary>
		public TaskInvoker Tasks
		{
			get
			{
				// uint.MaxValue marks a sequence that has already been executed; Execute sets it
				// after clearing the native sequence, so the invoker can no longer add tasks to a
				// handle that is gone.
				if (m_handle == uint.MaxValue)
					throw new InvalidOperationException("This task sequence was already executed. Open a new sequence instead.");

				// The native sequence is opened lazily on first access, so a sequence whose Tasks
				// property is never read never opens a native handle.
				if (!m_allowTasks)
				{
					m_allowTasks = true;
					unsafe
					{
						uint seqid = 0;
						NativeFunctions.OpenSequenceTask(&seqid);
						m_handle = seqid;
					}
					// The frame of opening is recorded because Execute throws if the frame count
					// has changed by the time the sequence is closed.
					m_allowFrame = Game.FrameCount; // I don't think any tick would take more than one frame
					m_invoker = new TaskInvoker(m_ped, this);
				}

				return m_invoker;
			}
		}

		internal int TaskIndex
		{
			get => m_currentTask;
			set => m_currentTask = value;
		}

		/// <summary>
		/// Dispose this task sequence.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
			GC.SuppressFinalize(this); // This object has been disposed, destructor doesn't have to be called
		}

		/// <summary>
		/// Execute this task sequence.
		/// </summary>
		/// <exception cref="InvalidOperationException">This task sequence was already executed.</exception>
		/// <exception cref="InvalidHandleableException"><see cref="Ped"/> is no longer valid</exception>
		/// <returns>The newest instance of SequencePedTask if any task was added. If not, it will return <c>null</c>.</returns>
		public SequencePedTask Execute()
		{
			return Execute(false);
		}

		/// <summary>
		/// Execute this task sequence.
		/// </summary>
		/// <param name="repeat">if set to true the gameworld will execute the tasks until task sequence will be cleared</param>
		/// <exception cref="InvalidOperationException">This task sequence was already executed.</exception>
		/// <exception cref="InvalidHandleableException"><see cref="Ped"/> is no longer valid</exception>
		/// <returns>The newest instance of SequencePedTask if any task was added. If not, it will return <c>null</c>.</returns>
		public SequencePedTask Execute(bool repeat)
		{
			if (m_handle == uint.MaxValue)
				throw new InvalidOperationException("This task sequence was already executed. Build a new sequence instead.");
			if (m_ped == null || !m_ped.IsValid)
				throw new InvalidHandleableException(m_ped);

			SequencePedTask newSpt = null;

			unsafe
			{
				if (!m_allowTasks)
					return null;
				NativeFunctions.SetSequenceToRepeat(m_handle, repeat);
				// The repeat flag is set before the sequence is closed. After closing, the frame
				// check runs and may throw, leaving the handle closed but not cleared; Cleanup
				// then clears it.
				NativeFunctions.CloseSequenceTask(m_handle);

				// Just to be paranoid, throw an exception if we took longer than a frame to tick natives; a true paranoid would suspend/resume a thread to check, lol
				if (Game.FrameCount != m_allowFrame)
					throw new InvalidOperationException("Sequence tick took took longer than allowed (more than one frame)");

				// The returned task is built from a fixed hash and no sequence, so it keeps index
				// -1 and its Status comes from the script task status query, not from sequence
				// progress.
				newSpt = new SequencePedTask(m_ped, 242628503u);
				NativeFunctions.TaskPerformSequence((uint)m_ped.Handle, m_handle);
				uint seq = m_handle;
				NativeFunctions.ClearSequenceTask(&seq);
				// Clearing the native sequence and setting the sentinel makes every later Execute
				// or Tasks call throw, and Cleanup skips it.
				m_handle = uint.MaxValue;
			}

			return newSpt;
		}

		/// <summary>
		/// Execute this task sequence.
		/// /// </summary>
		/// <param name="repeat">if set to true the gameworld will execute the tasks until task sequence will be cleared</param>
		/// <param name="startTaskIndex">used to start the task sequence from your selected task index instead of the first one</param>
		/// <exception cref="InvalidOperationException">This task sequence was already executed.</exception>
		/// <exception cref="InvalidHandleableException"><see cref="Ped"/> is no longer valid</exception>
		/// <returns>The newest instance of SequencePedTask if any task was added. If not, it will return <c>null</c></returns>
		public SequencePedTask Execute(bool repeat, int startTaskIndex)
		{
			if (m_handle == uint.MaxValue)
				throw new InvalidOperationException("This task sequence was already executed. Build a new sequence instead.");
			if (m_ped == null || !m_ped.IsValid)
				throw new InvalidHandleableException(m_ped);

			SequencePedTask newSpt = null;

			unsafe
			{
				if (!m_allowTasks)
					return null;
				NativeFunctions.SetSequenceToRepeat(m_handle, repeat);
				NativeFunctions.CloseSequenceTask(m_handle);

				// Just to be paranoid, throw an exception if we took longer than a frame to tick natives; a true paranoid would suspend/resume a thread to check, lol
				if (Game.FrameCount != m_allowFrame)
					throw new InvalidOperationException("Sequence tick took took longer than allowed (more than one frame)");
				// The buffer only supplies a native handle for the returned task's type and is
				// disposed right after the native call.
				using (TaskInvoker.NativeTaskBuffer args = new TaskInvoker.NativeTaskBuffer())
				{
					newSpt = new SequencePedTask(m_ped, args);
					// startTaskIndex is passed through unchecked; it is meant to match the
					// TaskIndex values handed to tasks added through this sequence, which count
					// from 0.
					NativeFunctions.ApplyUintUintIntLong((uint)m_ped.Handle, m_handle, startTaskIndex, 0L);
				}

				uint seq = m_handle;
				NativeFunctions.ClearSequenceTask(&seq);
				m_handle = uint.MaxValue;
			}

			return newSpt;
		}

		/// <summary>
		/// This runs from both Dispose and the finalizer. It is skipped once the handle is the
		/// sentinel, so an executed sequence is not cleared twice. A sequence that was never opened
		/// is skipped as well.
		/// </summary>
		private void Cleanup()
		{
			uint seq = m_handle;
			if (m_allowTasks && seq != uint.MaxValue)
			{
				unsafe
				{
					NativeFunctions.CloseSequenceTask(seq);
					NativeFunctions.ClearSequenceTask(&seq);
				}
			}
		}
	}
}
