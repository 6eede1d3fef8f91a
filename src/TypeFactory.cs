/*
 * Finds and instantiates at run time the backend implementation of a proxy interface. Create
 * resolves the active version folder from current-version.json, falling back to baseVersion. It
 * loads the first integration assembly in that folder's integration-dll subfolder whose major
 * version equals the caller's, and caches it per folder. It then creates the first type there that
 * can be assigned to T, putting the installation first among the constructor arguments. Type-load
 * failures are rethrown with every loader exception listed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Dalnerix.BI.sPrint.Integration
{
    internal static class TypeFactory
    {
        private const string AssemblyPrefix = "Dalnerix.BI.Sprint.Integration";
        private const string IntegrationDllFolder = "integration-dll";

        /// <summary>
        /// Keyed by version folder path, so each folder's assembly is resolved once per process.
        /// After the path in current-version.json changes, the next lookup loads from the new
        /// folder, and the old entry stays in the cache.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Assembly> AssemblyCache =
            new ConcurrentDictionary<string, Assembly>();

        /// <summary>
        /// Only ReflectionTypeLoadException is wrapped. A missing file or folder,
        /// MissingMethodException or a throwing backend constructor propagates as is.
        /// </summary>
        public static T Create<T>(Version version, SPrintInstallation sPrintInstallation, params object[] args)
        {
            try
            {
                Assembly assembly = LoadAssembly(version, sPrintInstallation);

                Type requestedType = typeof(T);

                // Only the first match in DefinedTypes order is used, so an assembly with two
                // implementations of T yields whichever one the runtime lists first.
                var matchingTypes = assembly
                    .DefinedTypes
                    .Where(
                        x => requestedType.IsAssignableFrom(x)
                    ).ToList();

                if (!matchingTypes.Any())
                {
                    throw new Exception(requestedType.FullName + " not found in assembly:" + assembly.FullName +
                                        " in path: " + assembly.CodeBase);
                }

                // Every backend constructor must take the installation as its first parameter,
                // followed by the proxy's own arguments in order.
                args = args.Prepend(sPrintInstallation).ToArray();

                // The constructor is chosen by the runtime types of args. A null argument fits any
                // reference-type parameter, and a missing match throws MissingMethodException.
                var instance = Activator.CreateInstance(matchingTypes[0], args);

                return (T) instance;
            }
            catch (ReflectionTypeLoadException e)
            {
                // Each loader exception is joined with a newline and "=>", so the real cause of
                // the failed load appears in the message.
                var errorMessage =
                    "\n\nReflectionTypeLoadException was thrown:" +
                    "\nLoaderExceptions:" +
                    "\n" +
                    string.Join(Environment.NewLine + "=>", e.LoaderExceptions.Select(x => x.ToString()).ToArray()) +
                    "\n";

                throw new Exception(errorMessage, e);
            }
        }

        private static Assembly LoadAssembly(Version version, SPrintInstallation sPrintInstallation)
        {
            string currentVersionPath = GetCurrentVersionPath(sPrintInstallation);

            // GetOrAdd may run the factory more than once under contention but stores a single
            // result. A factory that throws stores nothing, so a later call searches again.
            return AssemblyCache.GetOrAdd(currentVersionPath, key =>
            {
                string integrationDllFolderPath = Path.Combine(currentVersionPath, IntegrationDllFolder);

                return GetCompatibleAssembly(version, integrationDllFolderPath);
            });
        }

        private static Assembly GetCompatibleAssembly(Version version, string integrationDllFolderPath)
        {
            var foundAssemblies = new List<string>();
            Assembly targetAssembly = null;

            var candidatesAssembliesPaths = GetCandidatesAssembliesPaths(integrationDllFolderPath);
            foreach (string candidateAssemblyPath in candidatesAssembliesPaths)
            {
                // Each candidate is loaded into the process even when it is rejected.
                Assembly candidateAssembly = Assembly.LoadFrom(candidateAssemblyPath);

                Version v = candidateAssembly.GetName().Version;

                // Only the major number must match, so a 3.1 library accepts a 3.0 or 3.7 backend.
                // The first match in GetFiles order, which is unsorted, wins.
                if (v.Major == version.Major)
                {
                    targetAssembly = candidateAssembly;
                    break;
                }

                // Rejected candidates are recorded only for the error message below.
                foundAssemblies.Add($"{v} | {candidateAssemblyPath}");
            }

            if (targetAssembly == null)
            {
                string message = $"Could not found compatible version of target assembly." +
                                 $"{Environment.NewLine} " +
                                 $"Requesting version is: {version}" +
                                 $"{Environment.NewLine} " +
                                 $"Found assemblies:" +
                                 $"{Environment.NewLine}" +
                                 $"{String.Join(Environment.NewLine, foundAssemblies)}";

                throw new FileNotFoundException(message);
            }

            return targetAssembly;
        }

        private static IEnumerable<string> GetCandidatesAssembliesPaths(
            string integrationDllFolderPath)
        {
            return Directory
                .GetFiles(integrationDllFolderPath).Where(x =>
                {
                    FileInfo info = new FileInfo(x);
                    // The prefix check ignores case, while the extension must be exactly lowercase
                    // ".dll".
                    return info.Name.ToLower().StartsWith(AssemblyPrefix.ToLower()) &&
                           info.Extension == ".dll";
                });
        }

        private static string GetCurrentVersionPath(SPrintInstallation sPrintInstallation)
        {
            string currentVersionFilePath = Path.Combine(sPrintInstallation.ApplicationInstallationPath, "current-version.json");

            // A missing file throws right away. Only a file that yields no path falls back to
            // baseVersion.
            if (!File.Exists(currentVersionFilePath))
            {
                throw new FileNotFoundException(currentVersionFilePath + " not found");
            }

            var provider = new CurrentVersionDataProvider(File.ReadAllText(currentVersionFilePath));

            string result = provider.GetCurrentVersionPath();
            // An empty result, for example from a file without a currentVersionPath key, selects
            // the baseVersion folder under the installation root.
            if (String.IsNullOrEmpty(result))
            {
                result = Path.Combine(sPrintInstallation.ApplicationInstallationPath, "baseVersion");
            }

            return result;
        }
    }
}
