/*
 * Implements a first-in, first-out queue as a singly linked chain of Node objects: EnQueue appends
 * after rear, DeQueue takes from head, and length counts the stored items.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iTunesSupport.Application
{
    public class Queue<T> : IDisposable
    {
        private Node<T> head, rear;

        private int length = 0;

        public int Length
        {
            get { return length; }
        }

        public Queue()
        {
            head = rear = null;
            length = 0;
        }


        /// <summary>
        /// Rear is null only when the queue is empty, so the first node becomes both head and rear.
        /// </summary>
        public void EnQueue(T data)
        {
            if (rear == null)
            {
                rear = new Node<T>();
                head = rear;
                rear.data = data;

                length++;
            }
            else
            {
                rear.next = new Node<T>();
                rear.next.data = data;
                length++;
                rear = rear.next;
            }
        }

        public T DeQueue()
        {
            // On empty it returns default(T), so a stored zero or null cannot be told apart from
            // an empty queue.
            if (length <= 0)
            {
                rear = head = null;
                return default(T);
            }
            else
            {
                T p = head.data;
                head = head.next;
                length--;
                // Clearing rear here lets the next EnQueue start a fresh chain.
                if (length == 0)
                {
                    rear = null;
                }
                return p;
            }
        }

        public void Dispose()
        {
            return;
        }
    }

    public class Node<T>
    {
        public T data;
        public Node<T> prior;
        public Node<T> next;

        public Node()
        {
            prior = null;
            next = null;
            data = default(T);
        }
    }
}
