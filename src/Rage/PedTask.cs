using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Represents one task in the global task system (e.g. one animation).
	/// </summary>
    public class PedTask : IValidatable
	{
		/// <summary>
		/// This map is never filled in the code shown, so GetTask always falls through to hashing
		/// the name.
		/// </summary>
		private static Dictionary<string, uint> nativeTaskNameMap = new Dictionary<string, uint>(StringComparer.InvariantCultureIgnoreCase);
		private Ped m_ped;
		private uint m_type;
		private string m_name;

		static PedTask()
        {
			
		}

		internal PedTask(Ped ped, TaskInvoker.NativeTaskBuffer args, TaskSequence sequence) 
        {
			if (ped == null)
				throw new ArgumentNullException("ped");
			if (args == null)
				throw new ArgumentNullException("args");

			m_ped = ped;
			m_type = args.NativeHandle;

			// not sure how to grab the real name anyway else
			StackFrame wrapperInvokeMethod = new StackTrace().GetFrame(1);
			if (wrapperInvokeMethod != null)
				m_name = wrapperInvokeMethod.GetMethod().Name;
			else
				m_name = "Invoke";

			if (sequence != null)
				m_sequenceTask = sequence.TaskIndex++;
		}

		/// <summary>
		/// -1 means the task is not part of a sequence, and Status then queries the script task
		/// status by hash.
		/// </summary>
		private int m_sequenceTask = -1;

		internal PedTask(Ped ped, uint hash, TaskSequence sequence)
		{
			if (ped == null)
				throw new ArgumentNullException("ped");

			m_ped = ped;
			m_type = hash;
			// not sure how to grab the real name anyway else
			StackFrame wrapperInvokeMethod = new StackTrace().GetFrame(1);
			if (wrapperInvokeMethod != null)
				m_name = wrapperInvokeMethod.GetMethod().Name;
			else
				m_name = "Invoke";

			if (sequence != null)
				m_sequenceTask = sequence.TaskIndex++;
		}

		internal uint TaskHash => m_type;

		/// <summary>
		/// The ped that the task will be executed on.
		/// </summary>
		public Ped Ped => m_ped;

		/// <summary>
		/// Name of the task.
		/// </summary>
		public string Name => m_name;

		/// <summary>
		/// Whether this task is visible and executed at the moment.
		/// </summary>
		public bool IsActive
		{
			get
			{
				HandleValidator.Validate(this);
				TaskStatus status = Status;
				return status != TaskStatus.None && status != TaskStatus.Unknown;
			}
		}

		/// <summary>
		/// Gets task status.
		/// </summary>
		public unsafe TaskStatus Status
		{
			get
			{
				HandleValidator.Validate(this);
				// A type of 0 never reports activity, so IsActive is false and any wait for
				// completion returns at once.
				if (m_type == 0) // obsolete RPH only task type
					return TaskStatus.None;

				TaskStatus status = TaskStatus.Preparing;
				if (m_sequenceTask > -1)
				{
					// if peds task sequence does not match this tasks's sequence nothing was done here yet.
					if (NativeFunctions.GetSequenceProgress((uint)m_ped.Handle) == m_sequenceTask)
					{
						// for tasks with AI::TASK2, checking if the following TASK2 native has been executed is the best way I found
						FrameBlock* es = m_ped.GetBlockAt256();
						if (es != null)
							status = (TaskStatus)(int)es->Marker;
						else
							status = TaskStatus.None;
					}
					else
						status = TaskStatus.None; // TASK2 after this did previously not execute yet as the seq counter did not reach this point yet
				}
				else // use IS_TASK_ACTIVE for tasks without AI::TASK2
					status = (TaskStatus)NativeFunctions.GetScriptTaskStatus((uint)m_ped.Handle, m_type, true);


				// Very_New is folded into None, so a task that has only just been issued counts as
				// not active.
				if (status == TaskStatus.Very_New)
					status = TaskStatus.None;

				return status;
			}
		}

		/// <summary>
		/// Whether the task is still valid and exists.
		/// </summary>
		public bool IsValid => Ped.IsValid;

		/// <summary>
		/// Gets the currently executed ped task by it's native name.
		/// </summary>
		/// <param name="ped">Ped to get the current task from</param>
		/// <param name="nativeName">"Human" friendly name of the task to access</param>
		/// <returns>An interface to access the task or <c>null</c> if either nativeName was not found or that task is not executed at that time by the peds taskManager</returns>
		/// <exception cref="ArgumentNullException"><paramref name="ped"/> can't be null.</exception>
		/// <exception cref="InvalidHandleableException"><paramref name="ped"/> is no longer valid.</exception>
		/// <exception cref="ArgumentException">Invalid native name</exception>
		[Obsolete("No longer functional and no longer needed. Use TaskInvoker.Native() instead.", false)]
		public static PedTask GetTask(Ped ped, string nativeName)
		{
			HandleValidator.Validate(ped);
			if (nativeName == null)
				throw new ArgumentNullException("nativeName");
			if (!nativeName.StartsWith("TASK_"))
				throw new ArgumentException("Could not get native name", "nativeName");

			uint task = 0;
			// Lookup is case-insensitive, but only names starting with "TASK_" in exact upper case
			// pass the check above.
			if (nativeTaskNameMap.ContainsKey(nativeName))
				task = nativeTaskNameMap[nativeName];
			else
				task = Game.GetHashKey("GET_SCRIPT_TASK_STATUS_" + nativeName.ToUpper());

			if (task > 0)
				return new PedTask(ped, task, null);

			return null;
		}

		/// <summary>
		/// Wait until this task is completed.
		/// </summary>
		/// <exception cref="InvalidHandleableException"><see cref="Ped"/> is no longer valid.</exception>
		public void WaitForCompletion()
		{
			WaitForCompletion(-1);
		}

		/// <summary>
		/// Wait until this task is completed or a timeout occurs.
		/// </summary>
		/// <param name="timeout">The timeout in milliseconds.</param>
		/// /// <exception cref="InvalidHandleableException"><see cref="Ped"/> is no longer valid.</exception>
		public void WaitForCompletion(int timeout)
		{
			WaitForStatus(TaskStatus.None, timeout);
		}

		/// <summary>
		/// Wait until the task is visibly in the given status.
		/// </summary>
		/// <param name="status">Status to wait for</param>
		/// <exception cref="InvalidHandleableException"><see cref="Ped"/> is no longer valid.</exception>
		public void WaitForStatus(TaskStatus status)
		{
			WaitForStatus(status, -1);
		}

		/// <summary>
		/// Wait until the task is visibly in the given status or a timeout occurs.
		/// </summary>
		/// <param name="status">Status to wait for</param>
		/// <param name="timeout">The timeout in milliseconds.</param>
		/// <returns>Whether the task is in the given status before the timout.</returns>
		public virtual bool WaitForStatus(TaskStatus status, int timeout)
		{
			HandleValidator.Validate(this);
			// The end time is computed in unsigned arithmetic so that the comparison still works
			// after TickCount turns negative. Example: a TickCount of -100 with timeout 500 gives
			// 400. A timeout of -1 disables the check entirely.
			uint endTime = (uint)(Environment.TickCount + timeout);
			// If the ped becomes invalid while waiting, the loop ends and the method returns true,
			// even though the status was never reached.
			while (IsValid)
			{
				if (Status == status)
					return true;
				if (timeout > -1 && (uint)Environment.TickCount >= endTime)
					return false;

				GameFiber.Wait(0);
			}

			return true; // ped vanished, return true here I guess
		}
		
		/// <summary>
		/// Throws an exception if this class's native type isn't supported. 
		/// </summary>
		/// <remarks>
		/// Only to be used internally by RPH methods that need a valid native type to continue.
		/// </remarks>
		/// <exception cref="NotSupportedException">Task type not supported.</exception>
		[Obsolete("Do not use!", true)]
		protected void ThrowExceptionIfNonSupportedTask()
		{
			if (m_type == 0)
				throw new NotSupportedException("Current task is not supported.");
		}

		/// <summary>
		/// Waits until <b>any</b> of the tasks completes.
		/// </summary>
		/// <param name="tasks">Sequence of tasks to wait for <b>any</b> one of them to complete.</param>
		/// <returns>Array of uncompleted tasks if any of the tasks completes, otherwise <c>null</c> when there aren't any uncompleted tasks.</returns>
		public static PedTask[] WaitForAnyTask(IEnumerable<PedTask> tasks)
		{
			// Tasks that are already inactive are dropped first. If none are active, the method
			// returns null without waiting.
			IEnumerable<PedTask> _tasks = tasks.Where(task => task.IsActive);
			PedTask[] _taskArray = _tasks as PedTask[] ?? _tasks.ToArray();

			if (_taskArray.Length != 0)
			{
				while (true)
				{
					foreach (PedTask task in _taskArray)
					{
						if (!task.IsActive)
						{
							// The active tasks are rebuilt at the moment of return, so the result
							// excludes every task that finished, not only the first one found.
							List<PedTask> _runningTasks =
								new List<PedTask>(_taskArray.Length);
							foreach (PedTask _task in _taskArray)
								if (_task.IsActive) _runningTasks.Add(_task);
							
							return _runningTasks.ToArray();
						}
					}
					GameFiber.Yield();
				}
			}

			return null;
		}

		/// <summary>
		/// Waits until all of the tasks completes.
		/// </summary>
		/// <param name="tasks">Sequence of tasks to wait for all of them to complete.</param>
		public static void WaitForAllTasks(IEnumerable<PedTask> tasks)
		{
			// Tasks are waited on one after another with no timeout, so a single task that never
			// finishes blocks the whole call.
			foreach (PedTask task in tasks)
			{
				if (task.IsActive) 
					task.WaitForCompletion();
				GameFiber.Yield();
			}
		}
	}
}
