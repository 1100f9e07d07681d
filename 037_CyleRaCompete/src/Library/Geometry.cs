/*
 * Small value types for 2D geometry and index bookkeeping. Point2D orders points by X and then Y.
 * Polygon2D holds an array of at least three points and passes containment tests to
 * Polygons.ContainsPoint. IndexPair is an integer pair with value equality and lexicographic
 * ordering. IndexPath is a mutable sequence of ints with value equality, and its two-int
 * constructor stores a section and an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Library
{
    // SANDBOX
    public struct Point2D : IComparable<Point2D>
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// X decides the order and Y only breaks ties, so (1, 5) sorts before (2, 0).
        /// </summary>
        public int CompareTo(Point2D other)
        {
            if (X < other.X) return -1;
            if (X > other.X) return 1;
            if (Y < other.Y) return -1;
            if (Y > other.Y) return 1;
            return 0;
        }
    }

    // SANDBOX
    public struct Polygon2D
    {
        public Point2D[] Points { get; private set; }

        /// <summary>
        /// A default Polygon2D has null Points, which gives 0 here and makes IsValid false; any
        /// polygon built by the constructor has at least 3 vertices.
        /// </summary>
        public int Vertices => Points?.Length ?? 0;

        public bool IsValid => Vertices >= 3;

        public Polygon2D(params Point2D[] points)
        {
            // When the caller passes an array rather than separate points, that same array is
            // kept, so later changes to it show in the polygon.
            this.Points = points ?? throw new ArgumentNullException(nameof(points));
            if (this.Points.Length < 3)
            {
                throw new ArgumentException($"You cannot create a polygon with less than 3 vertices");
            }
        }

        public bool Contains(Point2D point)
        {
            return Polygons.ContainsPoint(this, point);
        }

        public Point2D this[int i]
        {
            get { return Points[i]; }
            // Arrays are reference types, so every copy of this struct shares Points and sees this
            // write.
            set { Points[i] = value; }
        }
    }

    public struct IndexPair : IEquatable<IndexPair>
    {
        public int I { get; set; }
        public int J { get; set; }

        public IndexPair(int i, int j)
        {
            this.I = i;
            this.J = j;
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is IndexPair)
            {
                var ip = (IndexPair)obj;
                result = Equals(ip);
            }
            return result;
        }

        public bool Equals(IndexPair other)
        {
            return I == other.I && J == other.J;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Both fields are combined with an unchecked multiply-add, so overflow wraps
                // instead of throwing, and equal pairs always get equal hashes.
                int result = 239912737;
                result = result * -1521134295 + I.GetHashCode();
                result = result * -1521134295 + J.GetHashCode();
                return result;
            }
        }

        public static bool operator ==(IndexPair lhs, IndexPair rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(IndexPair lhs, IndexPair rhs)
        {
            return !(lhs == rhs);
        }

        public static bool operator <(IndexPair lhs, IndexPair rhs)
        {
            if (lhs.I == rhs.I)
            {
                return lhs.J < rhs.J;
            }
            return lhs.I < rhs.I;
        }

        public static bool operator >(IndexPair lhs, IndexPair rhs)
        {
            if (lhs.I == rhs.I)
            {
                return lhs.J > rhs.J;
            }
            return lhs.I > rhs.I;
        }

        public static bool operator <=(IndexPair lhs, IndexPair rhs)
        {
            return lhs < rhs || lhs == rhs;
        }

        public static bool operator >=(IndexPair lhs, IndexPair rhs)
        {
            return lhs > rhs || lhs == rhs;
        }
    }

    public class IndexPath : IEnumerable<int>, IEquatable<IndexPath>
    {
        readonly int[] indexes;

        public IndexPath(params int[] indexes)
        {
            // On null this throws ArgumentException; a given array is stored as is, without a
            // copy.
            this.indexes = indexes ?? throw new ArgumentException(nameof(indexes));
        }

        public IndexPath(IEnumerable<int> indexes)
        {
            this.indexes = indexes?.ToArray() ?? throw new ArgumentException(nameof(indexes));
        }

        public int Count => indexes?.Length ?? 0;

        public bool IsEmpty => Count == 0;

        /// <summary>
        /// Other .NET languages see this indexer as a property named Node.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Node")]
        public int this[int i]
        {
            get { return indexes[i]; }
            // A write here changes the results of Equals and GetHashCode, so a path in use as a
            // dictionary key must not be changed.
            set { indexes[i] = value; }
        }

        /// <summary>
        /// Two int arguments bind to this constructor and not the params one, because C# prefers a
        /// method that applies in normal form. So new IndexPath(3, 0) stores {0, 3}, giving Section
        /// 0 and Item 3.
        /// </summary>
        public IndexPath(int item, int section)
        {
            indexes = new int[] { section, item };
        }

        /// <summary>
        /// Needs at least two indexes; a shorter path throws IndexOutOfRangeException.
        /// </summary>
        public int Item => this[1];

        public int Section => this[0];

        public IEnumerator<int> GetEnumerator()
        {
            return ((IEnumerable<int>)indexes)?.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return indexes.GetEnumerator();
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            var other = obj as IndexPath;
            if (other != null)
            {
                result = Equals(other);
            }
            return result;
        }

        public bool Equals(IndexPath other)
        {
            if (other is null)
                return false;

            // Optimization for a common success case.
            if (object.ReferenceEquals(this, other))
                return true;

            if (Count == 0 && other.Count == 0)
                return true;

            return indexes.SequenceEqual(other.indexes);
        }

        public override int GetHashCode()
        {
            // Order matters: {0, 3} hashes to (17 * 31 + 0) * 31 + 3 = 16340, while {3, 0} gives
            // (17 * 31 + 3) * 31 + 0 = 16430.
            int result = 17;
            foreach (int index in indexes)
            {
                result = unchecked(result * 31 + index);
            }
            return result;
        }

        /// <summary>
        /// Two nulls compare equal, and a null left side against a non-null right side is unequal.
        /// </summary>
        public static bool operator ==(IndexPath lhs, IndexPath rhs)
        {
            // Check for null on left side.
            if (lhs is null)
            {
                // Check for null on right side.
                if (rhs is null)
                {
                    // Both are null.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(IndexPath lhs, IndexPath rhs)
        {
            return !(lhs == rhs);
        }
    }
}
