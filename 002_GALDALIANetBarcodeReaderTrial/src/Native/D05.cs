/*
 * Holds one symbol read: its edges, bounds, region, type number and message, plus a table of voted
 * strings. With the first constructor, tz adds votes and bsw decides whether a new read is close
 * enough to join. ty then settles one message through an A01, discards the votes and takes the
 * A01's type number, so it must come last. bsu derives bounds and a four-point G04 from the edges,
 * bsv tests whether two reads overlap, and next links reads into a chain.
 */
using System;
using System.Collections;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class D05
    {
        /// <summary>
        /// Starts the vote table with msg at one vote; length fixes the string length that bsw
        /// accepts, and angle comes from the start edge.
        /// </summary>
        public D05(string msg, EdgeLine start, EdgeLine stop, int typeID)
        {
            typeId = typeID;
            angle = start.btj();
            startEdge = start;
            stopEdge = stop;
            votes = (new Hashtable());
            votes.Add(msg, 1);
            length = msg.Length;
            hitCount = 1;
            next = null;
        }

        /// <summary>
        /// Builds from a G04 instead: the start edge joins corner startPt to the next corner, and
        /// the stop edge joins the two opposite corners, wrapping modulo 4, so startPt 3 uses
        /// corners 3-0 and 1-2. votes stays null, so tz, bsw and ty only work on objects from the
        /// other constructor.
        /// </summary>
        public D05(string msg, G04 bound, int startPt, int typeID, int bwThrd)
        {
            typeId = typeID;
            angle = -1;
            startEdge = (new EdgeLine(new E05(bound.pd[startPt], bound.pe[startPt], bound.pd[(startPt + 1) % 4], bound.pe[(startPt + 1) % 4]), bwThrd));
            stopEdge = (new EdgeLine(new E05(bound.pd[(startPt + 2) % 4], bound.pe[(startPt + 2) % 4], bound.pd[(startPt + 3) % 4], bound.pe[(startPt + 3) % 4]), bwThrd));
            bounds = bound.pf();
            region = bound;
            message = msg;
        }

        internal A07 tx()
        {
            return bounds;
        }

        internal G04 ty()
        {
            return region;
        }

        internal int d()
        {
            return angle;
        }

        internal D05 bsq()
        {
            return next;
        }

        internal bool a()
        {
            return !(next == null);
        }

        internal EdgeLine bst()
        {
            return startEdge;
        }

        internal EdgeLine bsr()
        {
            return stopEdge;
        }

        internal int D()
        {
            return hitCount;
        }

        internal void A(int b)
        {
            hitCount = b;
        }

        internal void ty(D05 b)
        {
            next = b;
        }

        internal string bss()
        {
            return message;
        }

        internal void tx(string b)
        {
            message = b;
        }

        /// <summary>
        /// True for type numbers 2 through 5 inclusive.
        /// </summary>
        internal bool A()
        {
            return typeId >= 2 && typeId <= 5;
        }

        /// <summary>
        /// Each read counts toward hitCount, whether or not the string was already present.
        /// </summary>
        internal void tz(string b)
        {
            hitCount++;
            if (votes.Contains(b))
            {
                votes[b] = (((int)votes[b]) + 1);
            }
            else
            {
                votes.Add(b, 1);
            }
        }

        /// <summary>
        /// A read joins when it has the stored length and either equals some voted string or agrees
        /// with it in at least length / 2 positions: with length 10, five matching positions are
        /// enough.
        /// </summary>
        internal bool bsw(string b)
        {
            if (b.Length != length)
            {
                return false;
            }
            foreach (object obj in votes.Keys)
            {
                string candidate = (string)obj;
                if (candidate.Equals(b))
                {
                    return true;
                }
                int matches = 0;
                for (int i = 0; i < length; i++)
                {
                    if (b[i] == candidate[i])
                    {
                        matches++;
                    }
                }
                if (matches >= length / 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Settles the message through b and returns whether one was found, also replacing typeId
        /// with b.cj(). Afterwards votes is null, so this runs once per object, with no further tz
        /// or bsw.
        /// </summary>
        internal bool ty(A01 b)
        {
            A09[] counters = new A09[length];
            for (int i = 0; i < length; i++)
            {
                counters[i] = new A09();
            }
            // Every voted string feeds its characters, with its vote count, into the A09 for each
            // position.
            foreach (object obj in votes.Keys)
            {
                string candidate = (string)obj;
                int count = (int)votes[candidate];
                for (int i = 0; i < length; i++)
                {
                    counters[i].gb(candidate[i], count);
                }
            }
            bool complete = true;
            string consensus = "";
            for (int i = 0; i < length; i++)
            {
                // The consensus is abandoned when gb() is true at any position, and marked
                // incomplete when gd() gives -1.
                if (counters[i].gb())
                {
                    complete = false;
                    break;
                }
                int ch = counters[i].gd();
                if (ch == -1)
                {
                    complete = false;
                }
                consensus += (char)ch;
            }
            bool found = false;
            if (complete)
            {
                message = b.fvNS5(consensus);
                if (message != null)
                {
                    found = true;
                }
            }
            // Fallback when b.K5h61Z() is true: strings for which fvNS5 returns null are removed,
            // then the one with the most votes above 10 wins, with the first seen winning ties.
            // With 12 and 15 votes the 15 wins; with 9 and 10, neither does.
            if (!found && b.K5h61Z())
            {
                ArrayList invalid = new ArrayList();
                foreach (object obj2 in votes.Keys)
                {
                    string candidate = (string)obj2;
                    if (b.fvNS5(candidate) == null)
                    {
                        invalid.Add(candidate);
                    }
                }
                foreach (object obj3 in invalid)
                {
                    votes.Remove(obj3);
                }
                if (votes.Count != 0)
                {
                    int bestCount = 0;
                    foreach (object obj4 in votes.Keys)
                    {
                        string candidate = (string)obj4;
                        int count = (int)votes[candidate];
                        if (count > 10 && count > bestCount)
                        {
                            message = b.fvNS5(candidate);
                            found = true;
                            bestCount = count;
                        }
                    }
                }
            }
            votes.Clear();
            votes = null;
            typeId = b.cj();
            return found;
        }

        /// <summary>
        /// Rebuilds bounds from both edges' btk, and a four-point region ordered start.arj,
        /// stop.arj, stop.ari, start.ari.
        /// </summary>
        internal void bsu()
        {
            bounds = startEdge.btk().fv(stopEdge.btk());
            int[] pd = new int[4];
            int[] pe = new int[4];
            pd[0] = (int)startEdge.arj().adt;
            pe[0] = (int)startEdge.arj().adu;
            pd[1] = (int)stopEdge.arj().adt;
            pe[1] = (int)stopEdge.arj().adu;
            pd[2] = (int)stopEdge.ari().adt;
            pe[2] = (int)stopEdge.ari().adu;
            pd[3] = (int)startEdge.ari().adt;
            pe[3] = (int)startEdge.ari().adu;
            region = (new G04(pd, pe, 4));
        }

        /// <summary>
        /// Two reads overlap when they share an edge object, when (for type 9) other.fv holds for
        /// the centre of this read's bounds, or when both edge pairs satisfy arh in the same or
        /// swapped order.
        /// </summary>
        internal bool bsv(D05 b)
        {
            if (ReferenceEquals(startEdge, b.startEdge) || ReferenceEquals(stopEdge, b.stopEdge))
            {
                return true;
            }
            if (typeId == 9)
            {
                A07 own = tx();
                A07 other = b.tx();
                A08 center = (new A08((int)own.fr + (int)own.ft / 2, (int)own.fs + (int)own.fu / 2));
                if (other.fv(center))
                {
                    return true;
                }
            }
            if (startEdge.arh(b.startEdge) && stopEdge.arh(b.stopEdge))
            {
                return true;
            }
            if (startEdge.arh(b.stopEdge) && stopEdge.arh(b.startEdge))
            {
                return true;
            }
            return false;
        }

        private int typeId;
        private int angle;
        private EdgeLine startEdge;
        private EdgeLine stopEdge;
        private A07 bounds;
        private G04 region;
        private Hashtable votes;
        private string message;
        private int length;
        private int hitCount;
        private D05 next;
    }
}
