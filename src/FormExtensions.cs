/*
 * Runs an action on the form's thread through Invoke and discards any exception it throws, access
 * violations included.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

static class FormExtensions
{
    [HandleProcessCorruptedStateExceptions]
    public static void InvokeSafely(this Form form, Action action)
    {
        try
        {
            form.Invoke(action);
        }
        catch (AccessViolationException)
        {
        }
        catch
        {
        }
    }
}
