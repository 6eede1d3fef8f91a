/*
 * Immutable page margins used by PrintingSettings. The constructor takes them in bottom, left,
 * right, top order and checks neither units nor ranges.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class MarginInfo
    {
        public MarginInfo(int bottom, int left, int right, int top)
        {
            Bottom = bottom;
            Left = left;
            Right = right;
            Top = top;
        }

        public int Bottom { get; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
    }
}
