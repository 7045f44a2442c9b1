/*
 * A linked list cell holding one value; Queue links cells through data and next.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.ConvertTools
{
    public class Node<T>
    {
        public T data;

        public Node<T> prior;

        public Node<T> next;

        public Node()
        {
            prior = next = null;
            data = default(T);
        }
    }
}
