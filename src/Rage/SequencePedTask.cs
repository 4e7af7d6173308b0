namespace Rage
{
	public sealed class SequencePedTask : PedTask
	{
		internal SequencePedTask(Ped e, TaskInvoker.NativeTaskBuffer f) : base(e, f, null)
		{
		}

		internal SequencePedTask(Ped e, uint f) : base(e, f, null)
		{
		}

		public int CurrentTaskIndex
		{
			get
			{
				// Validate the task before reading native state; progress is looked up by the
				// ped's handle.
				HandleValidator.Validate(this);
				return NativeFunctions.GetSequenceProgress((uint)Ped.Handle);
			}
		}
	}
}
