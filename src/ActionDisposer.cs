/*
 * Runs the wrapped action on Dispose, or from the finalizer if Dispose is never called.
 */
using System;

internal class ActionDisposer : IDisposable {
	private Action _action;

	public ActionDisposer(Action action)
	{
		_action = action;
	}

	~ActionDisposer()
	{
		ExecuteAction();
	}

	private void ExecuteAction()
	{
		_action();
	}

	public void Dispose()
	{
		ExecuteAction();
		GC.SuppressFinalize(this);
	}
}
