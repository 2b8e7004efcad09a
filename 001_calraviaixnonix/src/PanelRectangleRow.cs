using System.Collections.Generic;

namespace calravia.ixnonix
{
    /// <summary>
    /// A row of cells of a page grid, with its own width and height.
    /// </summary>
    public class PanelRectangleRow
    {
        private List<PanelRectangle> _rectangles;
        private int _width;
        private int _height;

        public PanelRectangleRow(int width, int height)
        {
            _width = width;
            _height = height;
            _rectangles = new List<PanelRectangle>();
        }

        public int Width
        {
            get { return _width; }
        }

        public int Height
        {
            get { return _height; }
        }

        public int Count
        {
            get { return _rectangles.Count; }
        }

        public List<PanelRectangle> Rectangles
        {
            get { return _rectangles; }
        }

        public PanelRectangle this[int index]
        {
            get { return _rectangles[index]; }
        }

        public void AppendRectangle(PanelRectangle rect)
        {
            _rectangles.Add(rect);
        }

        internal void DisposeInternal()
        {
            foreach (PanelRectangle rect in _rectangles)
                rect.Dispose();
            _rectangles.Clear();
        }
    }
}
