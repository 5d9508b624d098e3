/*
 * Keeps IStructObj items in a BindingList where the item with ID n lives at list position n - 1,
 * so IDs are read and written through a 1-based indexer. Add either replaces the item at that
 * position or appends, padding any gap with Dummy placeholders, and then raises OnAdd. Name
 * lookups scan positions 1 to Count and remember the last hit in priCache, which both name methods
 * check first. establishByName also creates and appends an item when no name matches.
 */
using System;
using System.ComponentModel;

namespace DALSALIO.Structure {
    /// <summary>
    /// 這個物件最特別的地方是由 0 開始編號
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BindListStructProp<T> : BindingList<T> where T : class, IStructObj, new() {
        private EventHandler addEvent = null;
        public event EventHandler OnAdd {
            add { addEvent += value; }
            remove { addEvent -= value; }
        }

        public new void Add(T item) {
            if (item == null)
                return;

            // Example: with Count 2 and an item of ID 5, item_lot is 4, so dummies with IDs 3 and
            // 4 are added before the item lands at position 4.
            int item_lot = item.ID - 1;
            int old_cnt = Count;
            // An ID past Count appends; any missing positions before it are filled with
            // dummy objects first.
            if (item_lot >= old_cnt) {
                // 補上中間的空格
                for (int i = old_cnt; i < item_lot; i++) {
                    T subStucture = new T();
                    subStucture.ID = i + 1;
                    subStucture.Dummy = true;
                    base.Add(subStucture);
                }
                base.Add(item);
            } else {
                // This branch stores at position ID - 1, matching the indexer's position index - 1.
                // An object with ID n placed here is read back through this[n].
                Items[item_lot] = item;
            }

            if(addEvent != null)
                addEvent.Invoke(this, null);
        }

        /// <summary>
        /// 獲得最末的索引(Count)
        /// </summary>
        public int Last { get { return this.Count; } }

        public T getByID(int ID) {
            return this[ID];
        }

        /// <summary>
        /// Returns the first 1-based index from curId to Count that is empty or Dummy; otherwise
        /// Count + 1, or curId if that is larger, e.g. Count 3 and curId 5 give 5.
        /// </summary>
        internal int FindDummyIndex(int curId) {
            int num = this.Count;
            if (num < 1)
                return Math.Max(1, curId);
            for (int i = curId; i <= num; i++) {
                if (this[i] == null)
                    return i;

                T tmp = this[i];
                if (tmp.Dummy)
                    return i;
            }
            return Math.Max(num + 1, curId);
        }

        /// <summary>
        /// Out-of-range reads give null instead of throwing; the setter ignores index and places
        /// value by its own ID through Add.
        /// </summary>
        public new T this[int index] {
            get {
                if (index < 1)
                    return null;
                if (index > Count)
                    return null;
                return this.Items[index- 1];
            }
            set { this.Add(value); }
        }

        /// <summary>
        /// 這個函式效能差，不建議可能有大量物件的條件使用
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public T establishByName(string name) {
            // This cache check is case-sensitive, while getByName compares ignoring case.
            if (priCache != null && String.Compare(name, priCache.Name) == 0) {
                return priCache;
            }
            int num = this.Count;
            for (int i = 1; i <= num; i++) {
                T t = this[i];
                if (t != null && t.Name == name) {
                    priCacheLot = i;
                    priCache = t;
                    return t;
                }
            }
            // The new ID is Count + 1, so Add appends it without padding.
            T tmp = new T { ID = num + 1, Name = name };
            priCache = tmp;
            priCacheLot = tmp.ID;
            this.Add(tmp);
            return tmp;
        }

        public T getByName(string name) {
            if (priCache != null && String.Compare(name, priCache.Name, true) == 0) {
                return priCache;
            }
            int num = this.Count;
            for (int i = 1; i <= num; i++) {
                T t = this[i];
                if (t != null && String.Compare(t.Name, name, true) == 0) {
                    priCacheLot = i;
                    priCache = t;
                    return t;
                }
            }
            return null;
        }

        private int priCacheLot;
        private T priCache = default(T);
    }
}
