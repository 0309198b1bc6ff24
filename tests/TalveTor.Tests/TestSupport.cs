using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DALRONORDongle;
using Xunit;

// The containers file and the shared singletons are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalveTor.Tests
{
    /// <summary>
    /// Stands for the UI thread's dispatcher: what a background worker posts back waits in a queue
    /// until the test runs it on its own thread.
    /// </summary>
    internal sealed class QueueSynchronizationContext : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback, object)> posted = new BlockingCollection<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback callback, object state)
        {
            posted.Add((callback, state));
        }

        /// <summary>
        /// Runs the next posted callback; false when none came within five seconds.
        /// </summary>
        public bool RunNext()
        {
            if (!posted.TryTake(out var item, 5000))
                return false;
            item.Item1(item.Item2);
            return true;
        }
    }

    internal static class Containers
    {
        /// <summary>
        /// Points the dongle stand-in at a new containers file holding the given elements.
        /// </summary>
        public static void Write(string containerElements)
        {
            SiCASDongle.ContainersFile = Path.Combine(Path.GetTempPath(), "TalveTor.Tests." + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(SiCASDongle.ContainersFile, "<Containers>" + containerElements + "</Containers>");
        }
    }

    internal static class Internal
    {
        /// <summary>
        /// Calls an internal method of the program by reflection: Mono cannot read TalveTor.exe's
        /// friend assemblies, since its WPF ThemeInfo attribute does not load here.
        /// </summary>
        public static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null)
                  .Invoke(target, args);
        }
    }
}
