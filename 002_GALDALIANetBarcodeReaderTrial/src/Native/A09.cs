/*
 * Counts how often each integer key is added and reports the key with the highest count.
 */
using System;
using System.Collections;

namespace  GALDALIA.NetBarcodeReaderTrial.Native
{
    class A09
    {
        Hashtable counts;

        public A09()
        {
            counts = new System.Collections.Hashtable();
        }
        
        /// <summary>
        /// True when the table is missing or holds no keys.
        /// </summary>
        internal bool gb ()
        {
            if (counts == null || counts.Count == 0) return true;

            return false;
        }
        internal void gc (int key)
        {
            if (!counts.Contains (key)) {
                counts.Add (key, 1);
            }
            else {
                counts [key] = (int)counts [key] + 1;
            }
        }
        /// <summary>
        /// Adds amount instead of 1; a new key starts at amount.
        /// </summary>
        internal void gb (int key, int amount)
        {
            if (!counts.Contains (key)) {
                counts.Add (key, amount);
            }
            else {
                counts [key] = (int)counts [key] + amount;
            }
        }
        /// <summary>
        /// Returns -1 when empty; on a tie the key met first in Hashtable enumeration wins, which
        /// is not insertion order. A stored key of -1 looks the same as the empty result.
        /// </summary>
        internal int gd ()
        {
            if (counts.Count == 0) return -1;
            int max = -1;
            int maxKey = 0;
            foreach(object key in counts.Keys) {
                int count = (int)counts[key];
                if (count > max) {
                    max = count;
                    maxKey = (int)key;
                }
            }
            return maxKey;
        }

    }
}
