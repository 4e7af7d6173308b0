/*
 * Collects patrol nodes and their links in managed lists and builds the matching native graph
 * lazily, the first time Name is read. EnsureNativeGraph registers a generated name, sends every
 * node with its index, then sends every link as a pair of indices, and then closes the definition.
 * Node or link changes made after that are not sent unless Delete clears the name and Name is read
 * again. The static GlobalPatrolGraphs set holds every registered name so that ReleaseAllNames can
 * release them all together.
 */
using System;
using System.Collections.Generic;
using Rage.Native;

namespace Rage
{
    public class PatrolGraph : IDeletable
    {
        /// <summary>
        /// This counter is shared by every graph in the app domain and is only ever incremented, so
        /// each generated name gets a new suffix.
        /// </summary>
        private static int sm_nRandomPatrolGraph;
        private static HashSet<string> GlobalPatrolGraphs;

        static PatrolGraph()
        {
            GlobalPatrolGraphs = new HashSet<string>();
        }

        public PatrolGraph()
        {
            nodes = new List<PatrolNode>();
            readOnlyNodes = nodes;
        }

        private string name;
        public string Name
        {
            get
            {
                // Reading Name is what builds the native graph, so callers get a registered name
                // rather than null.
                EnsureNativeGraph();
                return name;
            }
            private set
            {
                name = value;
            }
        }

        private List<PatrolNode> nodes;
        private IReadOnlyCollection<PatrolNode> readOnlyNodes;
        public IReadOnlyCollection<PatrolNode> Nodes => readOnlyNodes;

        public PatrolNode CreateNode(string scenarioName, Vector3 position, Vector3 lookAtPosition, int duration)
        {
            var node = new PatrolNode(this, scenarioName, position, lookAtPosition, duration);
            nodes.Add(node);
            return node;
        }

        public PatrolNode CreateNode(string scenarioName, Vector3 position, int duration)
        {
            var node = new PatrolNode(this, scenarioName, position, null, duration);
            nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Every node is linked one way to every other node. Because Link throws past four links,
        /// six or more nodes make this method throw, and an empty list throws at nodes[0].
        /// </summary>
        public void LinkAll()
        {
            foreach (var node in nodes)
            {
                node.ClearLinks();
            }
            var firstNode = nodes[0];
            for (int i1 = 0; i1 < nodes.Count; i1++)
            {
                var n1 = nodes[i1];
                for (int i2 = 0; i2 < nodes.Count; i2++)
                {
                    if (i2 != i1)
                    {
                        var n2 = nodes[i2];
                        n1.Link(n2);
                    }
                }
            }
        }

        /// <summary>
        /// Each node links to the next one and the last links back to the first, so nodes A, B, C
        /// give A→B, B→C and C→A. A single node links to itself.
        /// </summary>
        public void LinkCircularly()
        {
            foreach (var node in nodes)
            {
                node.ClearLinks();
            }
            var firstNode = nodes[0];
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                var nextNode = i < nodes.Count - 1 ? nodes[i + 1] : firstNode;
                node.Link(nextNode);
            }
        }

        public void Delete()
        {
            // A graph whose native side was never built, or was already deleted, has no name, so
            // there is nothing to release.
            if (name == null)
            {
                return;
            }
            NativeFunctions.ApplyNamedString(name);
            GlobalPatrolGraphs.Remove(name);
            name = null;
        }

        internal void EnsureNativeGraph()
        {
            if (name != null)
            {
                return;
            }
            var uniqueName = GenerateRandomName();
            name = uniqueName;
            GlobalPatrolGraphs.Add(uniqueName);
            NativeFunctions.ApplyNamedString(uniqueName);
            NativeFunctions.ApplyString(uniqueName);
            // The index starts at -1 and is incremented before use, so the first node is sent as
            // 0. The link pass below relies on the same numbering through IndexOf.
            var ind1 = -1;
            foreach (var node in nodes)
            {
                ind1++;
                var vec = node.Position;
                var lookAt = node.LookAtPosition ?? vec;
                NativeFunctions.ApplyIntStringFloatsInt(ind1, (node.ScenarioName ?? string.Empty), vec.X, vec.Y, vec.Z, lookAt.X, lookAt.Y, lookAt.Z, node.Duration);
            }
            // Links are sent only after all nodes, because each link names its two nodes by their
            // indices.
            ind1 = -1;
            foreach (var node in nodes)
            {
                ind1++;
                foreach (var linkedNode in node.Links)
                {
                    var ind2 = nodes.IndexOf(linkedNode);
                    NativeFunctions.ApplyIntInt(ind1, ind2);
                }
            }
            NativeFunctions.ApplyNoArgs();
            NativeFunctions.ApplyEmpty();
        }

        internal static void ReleaseAllNames()
        {
            foreach (var graphName in GlobalPatrolGraphs)
            {
                NativeFunctions.ApplyNamedString(graphName);
            }
            GlobalPatrolGraphs.Clear();
        }

        /// <summary>
        /// The app domain id and a static counter make names unique across domains and within one;
        /// for example domain 1 with counter 3 gives "pRPH_1_3".
        /// </summary>
        private static string GenerateRandomName(Ped owningPed = null)
        {
            var domainId = AppDomain.CurrentDomain.Id;
            string name;
            if (owningPed)
            {
                name = "RPH_" + domainId + "_" + owningPed.Handle.Value.ToString("X8") + "_" + (sm_nRandomPatrolGraph++);
            }
            else
            {
                name = "RPH_" + domainId + "_" + (sm_nRandomPatrolGraph++);
            }
            name = "p" + name;
            return name;
        }
    }
}
