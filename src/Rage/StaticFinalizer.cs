using System;

namespace Rage
{
    /// <summary>
    /// <para>Encapsulates a resource whose disposal needs to be done at the end of the application lifetime.</para>
    /// </summary>
    /// <remarks>You also call call Dispose method explicitly to dispose the resource manually.</remarks>
    public sealed class StaticFinalizer : IDisposable
    {
        private Action finalizeAction;

        /// <summary>
        /// Constrcuts the instance.
        /// </summary>
        /// <param name="finalizeAction">A delegate to finalize the resource.</param>
        /// <exception cref="ArgumentNullException"><paramref name="finalizeAction"/> is null.</exception>
        public StaticFinalizer(Action finalizeAction)
        {
            if (finalizeAction == null)
            {
                throw new ArgumentNullException(nameof(finalizeAction));
            }

            // Reading the declaring type now forces the callback's type to load while the process
            // is still fully running.
            this.finalizeAction = finalizeAction;
            //making a reference to ensure caller's type is loaded
            var _ = finalizeAction.Method.DeclaringType;
        }

        void InternalFinalize()
        {
            if (finalizeAction != null)
            {
                try
                {
                    //making a reference to ensure caller's type is loaded
                    var _ = finalizeAction.Method.DeclaringType;

                    finalizeAction();
                }
                catch (Exception ex)
                {
                    Logger.Log(ResourceFlags.Flag1, "An exception of type " + ex.GetType().FullName + " was thrown during finalization: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Finalizes the resource manually.
        /// </summary>
        public void Dispose()
        {
            InternalFinalize();
            // Suppressing finalization after a manual dispose stops the action running a second
            // time from the finalizer.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizes the resource.
        /// </summary>
        ~StaticFinalizer()
        {
            InternalFinalize();
        }
    }
}
