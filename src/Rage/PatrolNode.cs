/*
 * Holds one patrol stop: a scenario name, a position, an optional look-at point, a wait duration
 * and outgoing links to other nodes of the same graph. PatrolGraph creates these nodes in
 * CreateNode and reads these properties when it builds its native graph.
 */
using System;
using System.Collections.Generic;

namespace Rage
{
    public class PatrolNode
    {
        private PatrolGraph graph;
        private string scenario;
        private Vector3 position;
        private Vector3? lookAtPosition;
        private int waitDuration;
        private List<PatrolNode> links;
        private IReadOnlyCollection<PatrolNode> readOnlyLinks;

        internal PatrolNode(PatrolGraph owningGraph, string scenarioName, Vector3 vec, Vector3? lookAtVec, int duration)
        {
            graph = owningGraph;
            scenario = scenarioName;
            position = vec;
            lookAtPosition = lookAtVec;
            waitDuration = duration;
            links = new List<PatrolNode>();
            readOnlyLinks = links;
        }
        public string ScenarioName
        {
            get
            {
                return scenario;
            }
            private set
            {
                scenario = value;
            }
        }
        public Vector3 Position
        {
            get
            {
                return position;
            }
            private set
            {
                position = value;
            }
        }
        public Vector3? LookAtPosition
        {
            get
            {
                return lookAtPosition;
            }
            private set
            {
                lookAtPosition = value;
            }
        }
        public int Duration
        {
            get
            {
                return waitDuration;
            }
            private set
            {
                waitDuration = value;
            }
        }
        public IReadOnlyCollection<PatrolNode> Links => readOnlyLinks;

        public void ClearLinks()
        {
            links.Clear();
        }

        /// <summary>
        /// Link rejects nodes from another graph, ignores duplicates and allows at most four
        /// outgoing links. With bothWays the reverse call uses the default false, so the recursion
        /// stops after one step. If the other node already has four links, the throw comes after
        /// this node's link has been added.
        /// </summary>
        public void Link(PatrolNode node, bool bothWays = false)
        {
            if (node.graph != graph)
            {
                throw new ArgumentException(Module.ma<string>(2051012296u), Module.ma<string>(3901833105u));
            }
            // Duplicates return quietly, so LinkAll and bothWays may repeat a pair without error.
            if (links.Contains(node))
            {
                return;
            }
            if (links.Count >= 4)
            {
                throw new InvalidOperationException(Module.lz<string>(4186185933u));
            }
            links.Add(node);
            if (bothWays)
            {
                node.Link(this);
            }
        }
    }
}
