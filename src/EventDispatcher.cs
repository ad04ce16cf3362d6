/*
 * Routes events keyed by EventKey to callbacks that take zero to four arguments. Each key maps to
 * one multicast delegate. AddListener combines new callbacks into it, and RemoveListener takes
 * them out and drops the key once nothing is left. Dispatch splits the delegate into its
 * invocation list and calls each entry in turn, casting it to the Action type that matches the
 * arguments. A callback that throws is logged and does not stop the callbacks after it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

    public class EventDispatcher : SingleClass<EventDispatcher>
    {
       
        /// <summary>
        /// This field is only read through listeners, which creates the dictionary on first access.
        /// </summary>
        Dictionary<EventKey, Delegate> _listeners = null;

        Dictionary<EventKey, Delegate> listeners
        {
            get
            {
                if (_listeners == null)
                {
                    _listeners = new Dictionary<EventKey, Delegate>();
                }
                return _listeners;
            }

        }

        #region add

        /// <summary>
        /// Adds an event listener.
        /// </summary>
        /// <param name="evt">event key</param>
        /// <param name="callback">the callback function</param>
        public void AddListener<T1, T2, T3, T4>(EventKey evt, Action<T1, T2, T3, T4> callback)
        {
            // Each typed overload only upcasts to Delegate, so the stored delegate keeps its
            // concrete Action type, and Dispatch must later match that type.
            AddListener(evt, callback as Delegate);
        }

        public void AddListener<T1, T2, T3>(EventKey evt, Action<T1, T2, T3> callback)
        {
            AddListener(evt, callback as Delegate);
        }

        public void AddListener<T1, T2>(EventKey evt, Action<T1, T2> callback)
        {
            AddListener(evt, callback as Delegate);
        }

        public void AddListener<T>(EventKey evt, Action<T> callback)
        {
            AddListener(evt, callback as Delegate);
        }

        public void AddListener(EventKey evt, Action callback)
        {
            AddListener(evt, callback as Delegate);
        }


        /// <summary>
        /// Delegate.Combine appends to the key's existing delegate. Adding the same callback twice
        /// makes it run twice per dispatch. Combining an Action type that differs from the one
        /// already stored under the key throws ArgumentException.
        /// </summary>
        public void AddListener(EventKey evt, Delegate callback)
        {
            Delegate d;
            if (listeners.TryGetValue(evt, out d))
            {
                listeners[evt] = Delegate.Combine(d, callback);
            }
            else
            {
                listeners[evt] = callback;
            }
        }

        #endregion

        #region remove

        /// <summary>
        /// Removes an event listener.
        /// </summary>
        /// <param name="evt">event key</param>
        /// <param name="callback">the callback function to remove</param>
        public void RemoveListener<T1, T2, T3, T4>(EventKey evt, Action<T1, T2, T3, T4> callback)
        {
            // Removal needs the same method and target that were added; a lambda written out again
            // creates a different delegate and is not found.
            RemoveListener(evt, callback as Delegate);
        }

        public void RemoveListener<T1, T2, T3>(EventKey evt, Action<T1, T2, T3> callback)
        {
            RemoveListener(evt, callback as Delegate);
        }

        public void RemoveListener<T1, T2>(EventKey evt, Action<T1, T2> callback)
        {
            RemoveListener(evt, callback as Delegate);
        }

        public void RemoveListener<T>(EventKey evt, Action<T> callback)
        {
            RemoveListener(evt, callback as Delegate);
        }

        public void RemoveListener(EventKey evt, Action callback)
        {
            RemoveListener(evt, callback as Delegate);
        }

        private void RemoveListener(EventKey evt, Delegate callback)
        {
            Delegate d;
            if (listeners.TryGetValue(evt, out d))
            {
                // Delegate.Remove takes out only the last matching entry, and returns d unchanged
                // when the callback isn't present.
                d = Delegate.Remove(d, callback);
                // When nothing is left Remove returns null; dropping the key then makes GetMethods
                // return null for it instead of reading a null delegate.
                if (d == null)
                {
                    listeners.Remove(evt);
                }
                else
                {
                    listeners[evt] = d;
                }
            }
        }

        #endregion

        #region dispatch

        /// <summary>
        /// Call the registered call back function
        /// </summary>
        /// <param name="evt">event key</param>
        public void Dispatch<T1, T2, T3, T4>(EventKey evt, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            // The invocation list is a separate array, so callbacks that add or remove listeners
            // during this loop only affect later dispatches.
            Delegate[] methods = GetMethods(evt);
            if (methods != null)
            {
                foreach (var method in methods)
                {
                    // If a listener's Action type differs from the dispatched one, the as cast
                    // yields null and invoking it throws NullReferenceException. The catch logs
                    // that and moves on to the next listener.
                    try
                    {
                        (method as Action<T1, T2, T3, T4>)(arg1, arg2, arg3, arg4);
                    }
                    catch (Exception e)
                    {
                        LogError(e);
                    }
                }
            }
        }

        public void Dispatch<T1, T2, T3>(EventKey evt, T1 arg1, T2 arg2, T3 arg3)
        {
            Delegate[] methods = GetMethods(evt);
            if (methods != null)
            {
                foreach (var method in methods)
                {
                    try
                    {
                        (method as Action<T1, T2, T3>)(arg1, arg2, arg3);
                    }
                    catch (Exception e)
                    {
                        LogError(e);
                    }
                }
            }
        }

        public void Dispatch<T1, T2>(EventKey evt, T1 arg1, T2 arg2)
        {
            Delegate[] methods = GetMethods(evt);
            if (methods != null)
            {
                foreach (var method in methods)
                {
                    try
                    {
                        (method as Action<T1, T2>)(arg1, arg2);
                    }
                    catch (Exception e)
                    {
                        LogError(e);
                    }
                }
            }
        }

        public void Dispatch<T>(EventKey evt, T arg)
        {
            Delegate[] methods = GetMethods(evt);
            if (methods != null)
            {
                foreach (var method in methods)
                {
                    try
                    {
                        (method as Action<T>)(arg);
                    }
                    catch (Exception e)
                    {
                        LogError(e);
                    }
                }
            }
        }

        /// <summary>
        /// Callbacks for this overload must have been added as a plain Action; an Action&lt;T&gt;
        /// stored under the same key fails the cast and is logged.
        /// </summary>
        public void Dispatch(EventKey evt)
        {
            Delegate[] methods = GetMethods(evt);
            if (methods != null)
            {
                foreach (var method in methods)
                {
                    try
                    {
                        (method as Action)();
                    }
                    catch (Exception e)
                    {
                        LogError(e);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the methods.
        /// </summary>
        /// <returns>The methods.</returns>
        /// <param name="evt">EventKey.</param>
        private Delegate[] GetMethods(EventKey evt)
        {
            Delegate d;
            if (listeners.TryGetValue(evt, out d))
            {
                // GetInvocationList returns the callbacks in the order they were added.
                return d.GetInvocationList();
            }
            return null;
        }

        /// <summary>
        /// Debug the specified error.
        /// </summary>
        /// <param name="error">Error.</param>
        private void LogError(Exception error)
        {
            // Reports the exception to the Unity console as an error instead of rethrowing it.
            Debug.LogError(error);
        }
    }
