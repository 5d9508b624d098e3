/*
 * Two small value types for mesh topology: ETopo names an edge by its start and end vertex
 * indices, and ETopoWithV pairs a vertex index with its edges.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.Geometry
{
    public struct ETopoWithV
    {
        internal ETopoWithV(int v)
        {
            Index = v;
            Edges = new List<ETopo>();
        }

        internal List<ETopo> Edges;
        internal int Index;
    };

    public struct ETopo
    {
        internal ETopo(int p1, int p2)
        {
            StartIndex = p1;
            EndIndex = p2;
        }

        internal int StartIndex, EndIndex;
    };
}
