/*
 * Groups the standing pins into clusters of touching positions, using a fixed ten-cell neighbour
 * table where cells are numbered from 1 and stored at index number minus 1. Clusterize walks the
 * cells in order. It attaches each pin to a neighbouring group or starts a new one, and merges any
 * other groups the pin touches, so every connected cluster ends as one Group. The groups are then
 * sorted largest first, which GetLargestGroup relies on. Pins keeps the caller's array by
 * reference, so changes the caller makes show up on the next Clusterize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Arrangement
{
    /// <summary>
    /// Entry i holds cell i+1 and the 1-based numbers of the cells touching it. The table is
    /// symmetric, so a merge is found from whichever side is visited later.
    /// </summary>
    private Adjucent[] _adjacentCells = { new Adjucent(1, 2, 3), new Adjucent(2, 1, 3, 4, 5), new Adjucent(3, 1, 2, 5, 6), new Adjucent(4, 2, 5, 7, 8), new Adjucent(5, 2, 3, 4, 6, 8, 9), new Adjucent(6, 3, 5, 9, 10), new Adjucent(7, 4, 8), new Adjucent(8, 4, 5, 7, 9), new Adjucent(9, 5, 6, 8, 10), new Adjucent(10, 6, 9) };
    /// <summary>
    /// Per-cell group lookup, indexed by cell number minus 1; null means no pin in that cell has
    /// been visited yet.
    /// </summary>
    private Group[] _adjucentData = new Group[10];
    private List<Group> _groups = new List<Group>();

    public Arrangement(Pin[] pins)
    {
        this.Pins = pins;
    }    

    public int GroupsCount
    {
        get
        {
            return this._groups.Count;
        }
    }

    public Pin[] Pins { get; private set; }

    public IList<Pin> GetLargestGroup()
    {
        // Valid only after Clusterize has found at least one pin; with no groups the [0] index
        // throws.
        return this._groups[0].pins;
    }

    public void Clusterize()
    {
        this._groups.Clear();
        Array.Clear(this._adjucentData, 0, this._adjucentData.Length);
        // Reads Pins at indexes 0 to 9, so Pins needs at least ten entries.
        for (int i = 0; i < this._adjacentCells.Length; i++)
        {
            if (this.Pins[i] != null)
            {
                // A pin joins the first already-grouped neighbour's group; the other groups it
                // touches join that group.
                Group group = this.GetGroup(i);
                if (group == null)
                {
                    group = new Group {
                        index = this._groups.Count
                    };
                    this._groups.Add(group);
                }
                group.pins.Add(this.Pins[i]);
                this._adjucentData[i] = group;
                foreach (int cell in this._adjacentCells[i].Cells)
                {
                    // Example with pins at 4, 6, 8 and 9: cell 4 starts group A, cell 6 touches
                    // nothing grouped and starts B, and cell 8 joins A through 4. Cell 9 joins B
                    // through 6, its first grouped neighbour, and its scan then finds 8 in A. A's
                    // pins move into B, A is removed, and every lookup entry for A is redirected
                    // to B.
                    Group other = this._adjucentData[cell - 1];
                    if (other != null && other != group)
                    {
                        group.pins.AddRange(other.pins);
                        this._groups.Remove(other);
                        for (int j = 0; j < this._adjucentData.Length; j++)
                        {
                            if (this._adjucentData[j] == other)
                            {
                                this._adjucentData[j] = group;
                            }
                        }
                    }
                }
            }
        }
        // Descending by pin count; List.Sort is not stable, so the order among equal-sized groups
        // is unspecified.
        this._groups.Sort( (x, y) => { return -x.pins.Count.CompareTo(y.pins.Count); });
    }

    /// <summary>
    /// Returns the group of the first neighbour, in table order, that has already been visited and
    /// holds a pin, or null if there is none.
    /// </summary>
    private Group GetGroup(int index)
    {
        int[] cells = this._adjacentCells[index].Cells;
        for (int i = 0; i < cells.Length; i++)
        {
            int neighbour = cells[i] - 1;
            if (this._adjucentData[neighbour] != null)
            {
                return this._adjucentData[neighbour];
            }
        }
        return null;
    }

    public class Adjucent
    {
        public Adjucent(int number, params int[] cells)
        {
            this.Number = number;
            this.Cells = cells;
        }

        public int[] Cells { get; private set; }

        public int Number { get; private set; }
    }

    public class Group
    {
        public int index;
        public List<Pin> pins = new List<Pin>();
        public int size;
    }
}
