/*
 * Holds one value of type T and one of type T2, each read and replaced through its own get and set
 * method.
 */
namespace calravia.ixnonix
{
    /// <summary>
    /// Holds a pair of objects
    /// </summary>
    internal class MyList<T, T2>
    {
        private T obj;
        private T2 obj2;

        public T getObj()
        {
            return this.obj;
        }

        public void setObj(T obj)
        {
            this.obj = obj;
        }

        public T2 getObj2()
        {
            return this.obj2;
        }

        public void setObj2(T2 obj2)
        {
            this.obj2 = obj2;
        }

        /// <summary>
        /// Both fields keep their type defaults (null or zero) until the setters are called.
        /// </summary>
        public MyList()
        {
        }
    }
}
