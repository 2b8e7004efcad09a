/*
 * Generic cell of an SRow holding one element and an integer width, which stay at the type's
 * default and 0 unless a constructor or setter supplies them.
 */
namespace calravia.ixnonix.DataStructure
{
    public class SCol<T>
    {
        int width;
        T element;
        public T Element { get { return element; } set { element = value; } }
        public int Width { get { return width; } set { width = value; } }

        public SCol()
        {

        }

        public SCol(T element)
        {
            this.element = element;
        }

        public SCol(int width)
        {
            this.width = width;
        }

        public SCol(T element, int width)
        {
            this.element = element;
            this.width = width;
        }
    }
}
