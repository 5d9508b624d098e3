/*
 * Stores IStructObj items in an array indexed directly by each item's ID, so slot 0 is never
 * filled and IDs run from 1 to upperBound, with the array always one longer than upperBound. Add
 * places an item at its ID and grows the array when the ID is past the end; lookups by ID, by name
 * and by free slot all index or scan that same array. The cache field keeps the last object found
 * by name and is cleared when that object is removed and on Clear, so repeated lookups of one name
 * skip the scan.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.Structure;

internal class StructCollection<T0> : IEnumerable<T0>
                  , IEnumerable where T0 : class, IStructObj, IDisposable, new() {
    private int upperBound;
    private int cacheIndex;
    private T0[] items = new T0[0];
    private T0 cache = default(T0);

    /// <summary>
    /// A negative maxId is treated as 0, giving a one-slot array that holds nothing until Add grows
    /// it.
    /// </summary>
    public StructCollection(int maxId) {
        this.upperBound = Math.Max(0, maxId);

        this.items = new T0[this.upperBound + 1];
    }

    public T0 this[int index]  {
        get { return this.GetAt(index); }
        set { this.Add(value); }
    }

    public T0 FindByName(string name) {
        int withId = 1;
        while ( withId <= this.upperBound ) {
            T0 ob = this.items[withId];
            if ( ob != null ) {
                if ( string.Compare(ob.Name, name, true) == 0 ) {
                    return ob;
                }
            }

            ++withId;
        }

        return null;
    }

    public void FillEmptySlots(string name, T0 value) {
        int withId = 1;
        while ( withId < this.upperBound ) {
            T0 ob = this.items[withId];
            if ( ob != null &&
                 string.Compare(ob.Name, null, true) == 0 ) {
                this.Add(value);
            }

            ++withId;
        }
    }

    /// <summary>
    /// Only grows: a value not above upperBound returns false and leaves the array as is.
    /// </summary>
    public bool Resize(int value) {
        int ls = this.upperBound;
        if ( value <= ls ) {
            return false;
        }

        T0[] array = new T0[value + 1];
        // The copy is skipped when every slot is empty, since the new array already holds only
        // nulls.
        if ( this.LastIndex > 0 ) {
            Array.Copy(this.items, array, this.upperBound + 1);
        }
        this.items = array;
        this.upperBound = value;
        return true;
    }

    /// <summary>
    /// Index 0 is in range but always holds null, as Add rejects IDs below 1.
    /// </summary>
    public T0 GetAt(int a) {
        int ls = this.upperBound;
        if ( a > ls || a < 0 ) {
            return null;
        }

        return this.items[a];
    }

    /// <summary>
    /// Unlike FindByName, this match is case-sensitive, and a hit is kept in cache for the next
    /// call.
    /// </summary>
    public T0 FindCachedByName(string name) {
        if ( this.cache != null &&
             string.Compare(this.cache.Name, name) == 0 ) {
            return this.cache;
        }

        int ls = this.upperBound;
        int i = 1;
        while ( i <= ls ) {
            T0 el = this.items[i];
            if ( el != null &&
                 string.Compare(el.Name, name) ==
                 0 ) {
                this.cache = el;
                return el;
            }

            ++i;
        }

        return null;
    }

    /// <summary>
    /// Returns the first empty slot from max(1, cur_id) up to upperBound, else the slot past the
    /// end; e.g. upperBound 5, slots 1 to 3 filled and cur_id 2 give 4.
    /// </summary>
    internal int FindFreeIndex(int cur_id) {
        int ls = this.upperBound;
        int num = Math.Max(1, cur_id);
        if ( ls < 1 ) {
            return Math.Max(1, num);
        }

        int withId = num;
        while ( withId <= ls ) {
            if ( this.items[withId] == null ) {
                return withId;
            }

            ++withId;
        }

        return Math.Max(ls + 1, num);
    }

    /// <summary>
    /// For an ID below 1 the new object is returned, but Add refuses to store it.
    /// </summary>
    public T0 GetOrCreateById(int ID) {
        T0 name = this.GetAt(ID);
        T0 t;
        if ( name == null ) {
            t = Activator.CreateInstance<T0>();
            t.ID = ID;
            this.Add(t);

        } else {
            t = name;
        }

        return t;
    }

    public T0 GetOrAddByName(string name) {
        if ( this.cache != null &&
             string.Compare(this.cache.Name, name) == 0 ) {
            return this.cache;
        }

        int i = 1;
        while ( i <= this.upperBound ) {
            T0 el = this.items[i];
            if ( el != null &&
                 el.Name == name ) {
                this.cacheIndex = i;
                this.cache = el;
                return el;
            }

            ++i;
        }

        // The new ID is upperBound + 1, so Add always grows the array here; e.g. upperBound 10
        // gives ID 11 and a resize to (int)(11 * 1.15) = 12.
        T0 val = Activator.CreateInstance<T0>();
        val.ID = Math.Max(0, this.upperBound) + 1;
        val.Name = name;
        this.Add(val);

        return val;
    }

    /// <summary>
    /// element is stored at its own ID, which Add uses, not at id.
    /// </summary>
    public T0 GetOrSetAt(int id, T0 element) {
        T0 obj = this.GetAt(id);
        T0 val;
        if ( obj == null ) {
            val = element;
            this.Add(val);

        } else {
            val = obj;
        }

        return val;
    }

    public bool Add(T0 value) {
        if ( value == null ) {
            return false;
        }

        int iD = value.ID;
        if ( iD <= 0 ) {
            return false;
        }

        int iD2 = value.ID;
        int ls = this.upperBound;
        if ( iD2 > ls ) {
            // Growing to about 15% past the ID lets the next few IDs fit without another resize;
            // e.g. ID 10 on an empty collection gives upperBound 11.
            int k = (int)( value.ID * 1.15 );
            this.Resize(k);
        }

        this.items[value.ID] = value;
        return true;
    }

    /// <summary>
    /// When f is true, the object's deleteObj() runs before its slot is cleared; the removed object
    /// is returned either way, or null if lot is out of range.
    /// </summary>
    internal T0 RemoveAt(int lot, bool f) {
        int ls = this.upperBound;
        if ( lot < 0 || lot > ls ) {
            return null;
        }

        T0 el = this.items[lot];
        // The cache is dropped on any removal of the cached object, so it never holds a
        // detached object.
        if ( el != null && el == this.cache ) {
            this.cache = default(T0);
        }

        if ( el != null && f ) {
            el.deleteObj();
        }

        T0[] obj = this.items;
        T0 val = default(T0);
        obj[lot] = val;
        return el;
    }

    /// <summary>
    /// Counts occupied slots by scanning 1 to upperBound, so each read costs the full array length.
    /// </summary>
    public int Count {
        get {
            int num = 0;
            for ( int withId = 1;
                  withId <= this.upperBound;
                  ++withId ) {
                if ( this.items[withId] != null ) {
                    ++num;
                }
            }

            return num;
        }
    }

    /// <summary>
    /// Highest occupied ID, or 0 when nothing is stored.
    /// </summary>
    public int LastIndex {
        get {
            for ( int num = this.upperBound;
                  num > 0;
                  num-- ) {
                if ( this.items[num] != null ) {
                    return num;
                }
            }

            return 0;
        }
    }

    IEnumerator<T0> IEnumerable<T0>.GetEnumerator() {
        for ( int position = 1;
              position <= this.upperBound;
              ++position ) {
            T0 nextItem = this.items[position];
            if ( nextItem != null ) {
                yield return nextItem;
            }
        }
    }

    /// <summary>
    /// This non-generic enumerator walks the raw array, including slot 0 and empty slots, unlike
    /// the generic one, which yields only stored items.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
        return this.items.GetEnumerator();
    }

    /// <summary>
    /// With f, each item gets deleteObj(true) before Dispose; otherwise it only gets Dispose. The
    /// array then shrinks to the single unused slot 0.
    /// </summary>
    public void Clear(StructModelBase m, bool f) {
        this.cacheIndex = 0;
        this.cache = default(T0);
        int ls2 = this.upperBound;
        if ( f ) {
            for ( int withId = 1;
                  withId <= ls2;
                  ++withId ) {
                T0 el = this.items[withId];
                if ( el != null ) {
                    el.deleteObj(true);
                    el.Dispose();
                }
            }

        } else {
            for ( int withId = 1;
                  withId <= ls2;
                  ++withId ) {
                T0 el = this.items[withId];
                if ( el != null ) {
                    el.Dispose();
                }
            }
        }

        this.upperBound = 0;
        this.items = new T0[1];
    }

    public List<T0> ToList() {
        List<T0> obj = new List<T0>();
        int withId = 1;
        // items.Length - 1 equals upperBound, so this covers the same slots as the generic
        // enumerator.
        while ( withId < this.items.Length ) {
            object obj2 = this.items[withId];
            if ( obj2 != null ) {
                List<T0> val = obj;
                T0 el = this.items[withId];
                val.Add(el);
            }

            ++withId;
        }

        return obj;
    }
}
