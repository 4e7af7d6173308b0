/*
 * Represents a ped's task sequence and reports which step of it has been reached.
 */
namespace Rage
{
	public sealed class SequencePedTask : PedTask
	{
		internal SequencePedTask(Ped ped, TaskInvoker.NativeTaskBuffer buffer) : base(ped, buffer, null)
		{
		}

		internal SequencePedTask(Ped ped, uint hash) : base(ped, hash, null)
		{
		}

		public int CurrentTaskIndex
		{
			get
			{
				HandleValidator.Validate(this);
				// Progress is read through the ped's handle rather than through the task itself.
				return NativeFunctions.GetSequenceProgress((uint)Ped.Handle);
			}
		}
	}
}
