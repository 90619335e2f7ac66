/*
 * Wraps CollectionBase's untyped list so that it only accepts and returns DataObject-derived
 * items. The indexer casts on read and throws on an out-of-range index, whereas Get returns null
 * for one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace LANTERIX.CLIEOP03
{
    public class GenericList<T> : CollectionBase where T : DataObject
    {
        public GenericList()
        {
        }

        ~GenericList()
        {
            this.List.Clear();
        }

        public T this[Int32 Index]
        {
            get
            {
                return (T)this.List[Index];
            }
            set
            {
                this.List[Index] = value;
            }
        }

        public void Add(T value)
        {
            this.List.Add(value);
        }

        public T Get(Int32 Index)
        {

            T o = null;

            if (Index >= 0 && Index < this.List.Count)
            {
                o = (T)this.List[Index];
            }

            return o;
        }

        public void Remove(Int32 Index)
        {

            T o = this.Get(Index);


            if (o != null)
            {
                // The item is looked up again by value. For example, in [a,b,a], Remove(2) gets a
                // and then removes index 0.
                this.List.RemoveAt(this.List.IndexOf(o));
            }
        }
    }
}
