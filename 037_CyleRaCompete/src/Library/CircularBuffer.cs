using System;
using System.Collections;
using System.Collections.Generic;

namespace CyleRa.Compete.Library
{
    #region data structures
    /// <summary>
    /// Fixed-size FIFO. head is the next slot to write and tail is the oldest item. count tells
    /// full from empty when head equals tail.
    /// </summary>
    public class CircularBuffer<T> : IEnumerable<T>
    {
        protected int head;
        protected int tail;
        protected int count;
        protected T[] data;

        public int Size { get; }

        public int Count => count;

        public bool Full => Count == Size;

        public bool Empty => Count == 0;

        // Constructor with the fixed number of slots for circular buffer
        public CircularBuffer(int size)
        {
            // Sizes below 1 are rejected so that the modulo in Increment never divides by zero.
            if (size < 1)
            {
                throw new ArgumentException("size must be greater than zero (0)");
            }
            Size = size;
            data = new T[size];
            head = 0;
            tail = 0;
            count = 0;
        }

        // Read and Clear methods

        /// <summary>
        /// write item to the end of the buffer without overwriting existing items.
        /// </summary>
        /// <param name="item">the object</param>
        /// <returns>true if item added, false otherwise</returns>
        public bool TryWrite(T item)
        {
            if (Full) return false; // return false if out of index

            data[head] = item;
            Increment(ref head);
            count++;

            return true;
        }

        /// <summary>
        /// added item to the end of the buffer that may overwrite existing items.
        /// </summary>
        /// <param name="item">the object, should not be null</param>
        public void Write(T item)
        {
            // A full buffer drops its oldest item first. Example with size 3: writing a, b, c, d
            // leaves b, c, d, read in that order.
            if (Full) TryRead(out _); // if buffer is full it will increment tail, which overwrites the old record.

            // add item to the buffer
            TryWrite(item);
        }

        /// <summary>
        /// remove and return the item at the front of this buffer
        /// </summary>
        /// <param name="item">sets this to null if this is empty</param>
        public bool TryRead(out T item)
        {
            // return false if buffer is empty
            if (Empty)
            {
                item = default;
                return false;
            }

            item = data[tail];
            // The slot is reset to default so the buffer no longer holds a reference to the item
            // it gave out.
            data[tail] = default;
            Increment(ref tail);
            count--;

            return true;
        }

        /// <summary>
        /// empty this buffer
        /// </summary>
        public void Clear()
        {
            // Clearing walks from tail and resets each occupied slot, leaving head and tail equal
            // with count zero.
            while (count > 0)
            {
                data[tail] = default;
                Increment(ref tail);
                count--;
            }
        }

        /// <summary>
        /// increment current index. if index reach the buffer size start at index zero
        /// </summary>
        /// <param name="index">current index to increment</param>
        private void Increment(ref int index)
        {
            // Wraps around to zero; with size 3, index 2 moves to 0.
            index = (index + 1) % Size;
        }

        // Implementation of interface IEnumerable
        public IEnumerator<T> GetEnumerator()
        {
            // Local copies let enumeration go from oldest to newest without consuming items. The
            // copies are taken when enumeration first starts.
            int count = this.count;
            int tail = this.tail;
            while (count > 0)
            {
                yield return data[tail];
                Increment(ref tail);
                count--;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
    #endregion
}
