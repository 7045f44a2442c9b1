/*
 * A singly linked first-in, first-out queue guarded by one lock. EnQueue appends a Node at rear,
 * and DeQueue removes from head. DeQueue returns default(T) when the queue is empty, and length
 * counts the nodes between head and rear. InitQueue drops all nodes at once.
 */
namespace calriVio.Core.iPhoneData.Converter.ConvertTools
{
    using System;

    public class Queue<T> : IDisposable
    {
        // Fields
        private Node<T> head;
        /// <summary>
        /// Number of nodes from head to rear. DeQueue checks this count, not head, to decide
        /// whether the queue is empty.
        /// </summary>
        private int length;
        private readonly object lockQueue = new object();
        private Node<T> rear;

        // Methods
        public Queue()
        {
            this.head = this.rear = null;
            this.length = 0;
        }

        /// <summary>
        /// Returns default(T) on an empty queue, so for a reference T a null result can mean either
        /// an empty queue or an enqueued null.
        /// </summary>
        public T DeQueue()
        {
            T local;
            lock (this.lockQueue)
            {
                if (this.length <= 0)
                {
                    this.rear = this.head = null;
                    return default(T);
                }
                T data = this.head.data;
                this.head = this.head.next;
                this.length--;
                // When the last node leaves, rear is cleared too, so the next EnQueue starts a new
                // chain.
                if (this.length == 0)
                {
                    this.rear = null;
                }
                local = data;
            }
            return local;
        }

        public void Dispose()
        {
        }

        public void EnQueue(T data)
        {
            lock (this.lockQueue)
            {
                if (this.rear == null)
                {
                    this.rear = new Node<T>();
                    this.head = this.rear;
                    this.rear.data = data;
                    this.length++;
                }
                else
                {
                    if (this.head == null)
                    {
                        this.head = this.rear;
                    }
                    this.rear.next = new Node<T>();
                    this.rear.next.data = data;
                    this.length++;
                    this.rear = this.rear.next;
                }
            }
        }

        public void InitQueue()
        {
            lock (this.lockQueue)
            {
                this.head = this.rear = null;
                this.length = 0;
            }
            GC.Collect();
        }

        // Properties
        public int Length
        {
            get
            {
                return this.length;
            }
        }
    }
}
