/*
 * Builds the backend target of type T lazily through the subclass's GetTargetCore and caches it
 * per proxy instance. Subclasses pass quick queries straight through GetTarget. They wrap long
 * operations in PerformMainAction or PerformMainActionWithRetry, which clear the cached target
 * afterwards so the next call builds a fresh one. The protected fields hold what GetTargetCore
 * hands to the factory.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.sPrint.Integration
{
    public abstract class ProxyBase<T>
    {
        /// <summary>
        /// Static, so one lock is shared by every proxy with the same T, and creating targets for
        /// different proxies of that type happens one at a time.
        /// </summary>
        private static object LockHandle { get; } = new object();
        protected readonly ClientInfo ClientInfo;
        protected readonly Dictionary<string, object> CustomData;
        protected readonly SPrintInstallation Installation;
        protected readonly ILogger Logger;
        protected readonly Dictionary<string, object> Options;

        /// <summary>
        /// Cached target; default(T) means none has been built yet or it was reset.
        /// </summary>
        private T _target;

        /// <summary>
        /// Version of the assembly holding this code. TypeFactory accepts only backend assemblies
        /// with the same major number.
        /// </summary>
        protected Version Version => Assembly.GetExecutingAssembly().GetName().Version;

        internal ProxyBase(SPrintInstallation installation,
            ClientInfo clientInfo,
            ILogger logger = null,
            Dictionary<string, object> options = null,
            Dictionary<string, object> customData = null)
        {
            Installation = installation;
            ClientInfo = clientInfo;
            Logger = logger;
            Options = options;
            CustomData = customData;
        }

        protected T GetTarget()
        {
            // GetTargetCore runs inside the lock. If it throws, _target stays unset and the next
            // call tries again.
            lock (LockHandle)
            {
                if (_target != null)
                {
                    return _target;
                }

                _target = GetTargetCore();
                return _target;
            }
        }

        private void Reset()
        {
            lock (LockHandle)
            {
                _target = default(T);
            }
        }

        protected abstract T GetTargetCore();

        protected async Task<OperationResult> PerformMainAction(Func<T, Task<OperationResult>> func)
        {
            try
            {
                return await func.Invoke(GetTarget());
            }
            finally
            {
                // Also when func throws, so an exited backend is not reused.
                Reset();
            }
        }

        /// <summary>
        /// If the backend exits, it retries once on a fresh target from GetTarget; a second exit
        /// becomes a failed result instead of an exception.
        /// </summary>
        protected async Task<OperationResult> PerformMainActionWithRetry(Func<T, Task<OperationResult>> func)
        {
            OperationResult result;
            try
            {
                // A BackendExitedException from this first try is caught below; any other
                // exception propagates to the caller.
                result = await func.Invoke(GetTarget());
            }
            catch (BackendExitedException e)
            {
                Logger?.LogWarning($"sPrint exited: {e}. It may by by design.(Application Updated).");

                // The exited target is dropped, so the retry builds a new one, for example from
                // the folder that an update wrote to current-version.json.
                Reset();
                try
                {
                    result = await func.Invoke(GetTarget());
                }
                catch (BackendExitedException e2)
                {

                    string warningMessage = $"sPrint exited. Child process pipe connection to sPrint could not be established. {e2}";
                    Logger?.LogWarning(warningMessage);
                    result = new OperationResult(false, warningMessage);
                }
            }

            // Reached only when no other exception escaped. An exception of any other type skips
            // this Reset and leaves the target cached.
            Reset();
            return result;
        }
    }
}
