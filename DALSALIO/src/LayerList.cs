/*
 * Holds layers in a list pre-sized to 64 entries, optionally filled from an array in its order,
 * and sorts them by name from Z to A.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Geometry;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

internal class LayerList : List<Layer>
{
    internal LayerList()
    {
        base.Capacity = 64;
    }

    internal LayerList(Layer[] layers)
    {
        base.Capacity = 64;
        for (int i = 0; i < layers.Length; i++)
        {
            base.Add(layers[i]);
        }
    }

    internal void SortByName()
    {
        base.Sort(CompareNamesDescending);
    }

    private static int CompareNamesDescending(Layer left, Layer right)
    {
        // Comparing right to left reverses the usual ascending order.
        return string.Compare(right.Name, left.Name);
    }
}
