using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Holds the most recent exception raised through ExceptionIxsazo, and the list and point
    /// interfaces the public classes expose.
    /// </summary>
    public static class ExceptionState
    {
        internal static ExceptionIxsazo exception;

        public interface INodeList : System.Collections.IEnumerable
        {
            Node this[int index] { get; set; }
            int IndexOf(Node item, int index);
            int IndexOf(Node item, int index, int count);
            void Reverse();
        }

        public interface IExpressionList : System.Collections.IEnumerable
        {
            Expression this[int index] { get; set; }
            int IndexOf(Expression item, int index);
            int IndexOf(Expression item, int index, int count);
            void Reverse();
        }

        public interface IJunctionTreeList : System.Collections.IEnumerable
        {
            JunctionTree this[int index] { get; set; }
            int IndexOf(JunctionTree item, int index);
            int IndexOf(JunctionTree item, int index, int count);
            void Reverse();
        }

        public interface IAttributeList : IList<Attribute>
        {
        }

        public class AttributeList : List<Attribute>, IAttributeList
        {
        }

        /// <summary>
        /// A node position, or a network's node size (X is the width, Y the height).
        /// </summary>
        public interface IPoint
        {
            int X { get; set; }
            int Y { get; set; }
        }

        public class Point : IPoint
        {
            public Point(int x, int y)
            {
                X = x;
                Y = y;
            }

            public int X { get; set; }
            public int Y { get; set; }
        }
    }
}
