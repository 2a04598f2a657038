/*
 * Raises events one subscriber at a time, so a handler that throws does not stop the others. Every
 * overload walks the delegate's invocation list and checks whether each handler's target
 * implements ISynchronizeInvoke and needs marshalling. It then either queues the call with
 * BeginInvoke or calls the handler directly. Exceptions from a direct call, or from BeginInvoke
 * itself, are written to Trace and swallowed. The overloads differ only in how the event arguments
 * are produced.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZENVAREL
{
    public static class EventHelper
    {

        static public void Dispatch<EventArgType>(EventHandler<EventArgType> Event, object Sender, Func<EventArgType> ArgumentBuilder) where EventArgType : EventArgs
        {
            if (Event != null)
            {
                // Iterating GetInvocationList instead of invoking the multicast delegate lets each
                // handler be dispatched and guarded on its own.
                foreach (EventHandler<EventArgType> oEventHandler in Event.GetInvocationList())
                {
                    // The builder runs once per handler, so each subscriber gets its own argument
                    // object; this call sits outside the try, so a builder exception aborts the
                    // remaining handlers.
                    var e = ArgumentBuilder();

                    try
                    {
                        // A handler whose target is an ISynchronizeInvoke host needing marshalling
                        // is queued to that host's thread; static handlers have a null Target and
                        // are called inline.
                        var iSync = oEventHandler.Target as ISynchronizeInvoke;

                        if ((iSync != null) && iSync.InvokeRequired)
                        {
                            // BeginInvoke returns without waiting, so the handler may run after
                            // Dispatch returns, and its exceptions are not caught here.
                            iSync.BeginInvoke(oEventHandler, new object[] { Sender, e });
                        }
                        else
                        {
                            oEventHandler.Invoke(Sender, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message names the delegate type, not the failing handler, and the
                        // loop continues with the next handler.
                        Trace.WriteLine($"Error dispatching {Event.GetType()}: {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Extension form for value events: each handler gets a fresh EventValueArgs wrapping the
        /// same NewValue.
        /// </summary>
        static public void Dispatch<TValue>(this EventHandler<EventValueArgs<TValue>> Event, object Sender, TValue NewValue)
        {
            if (Event != null)
            {
                foreach (EventHandler<EventValueArgs<TValue>> oEventHandler in Event.GetInvocationList())
                {
                    var e = new EventValueArgs<TValue>(NewValue);

                    try
                    {
                        var iSync = oEventHandler.Target as ISynchronizeInvoke;

                        if ((iSync != null) && iSync.InvokeRequired)
                        {
                            iSync.BeginInvoke(oEventHandler, new object[] { Sender, e });
                        }
                        else
                        {
                            oEventHandler.Invoke(Sender, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine($"Error dispatching {Event.GetType()}: {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Plain EventHandler events share the single EventArgs.Empty instance, since no data is
        /// carried.
        /// </summary>
        static public void Dispatch(this EventHandler Event, object Sender)
        {
            if (Event != null)
            {
                foreach (EventHandler oEventHandler in Event.GetInvocationList())
                {
                    try
                    {
                        var iSync = oEventHandler.Target as ISynchronizeInvoke;

                        if ((iSync != null) && iSync.InvokeRequired)
                        {
                            iSync.BeginInvoke(oEventHandler, new object[] { Sender, EventArgs.Empty });
                        }
                        else
                        {
                            oEventHandler.Invoke(Sender, EventArgs.Empty);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine($"Error dispatching {Event.GetType()}: {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Not an extension method, so it is called as EventHelper.Dispatch(PropertyChanged, this,
        /// name); each handler gets a new PropertyChangedEventArgs.
        /// </summary>
        static public void Dispatch(PropertyChangedEventHandler Event, object Sender, string strPropertyName)
        {
            if (Event != null)
            {
                foreach (PropertyChangedEventHandler oEventHandler in Event.GetInvocationList())
                {
                    var e = new PropertyChangedEventArgs(strPropertyName);

                    try
                    {
                        var iSync = oEventHandler.Target as ISynchronizeInvoke;

                        if ((iSync != null) && iSync.InvokeRequired)
                        {
                            iSync.BeginInvoke(oEventHandler, new object[] { Sender, e });
                        }
                        else
                        {
                            oEventHandler.Invoke(Sender, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine($"Error dispatching {Event.GetType()}: {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the PropertyChanged overload, using PropertyChangingEventArgs.
        /// </summary>
        static public void Dispatch(PropertyChangingEventHandler Event, object Sender, string strPropertyName)
        {
            if (Event != null)
            {
                foreach (PropertyChangingEventHandler oEventHandler in Event.GetInvocationList())
                {
                    var e = new PropertyChangingEventArgs(strPropertyName);

                    try
                    {
                        var iSync = oEventHandler.Target as ISynchronizeInvoke;

                        if ((iSync != null) && iSync.InvokeRequired)
                        {
                            iSync.BeginInvoke(oEventHandler, new object[] { Sender, e });
                        }
                        else
                        {
                            oEventHandler.Invoke(Sender, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine($"Error dispatching {Event.GetType()}: {ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Works on an untyped Delegate, so any handler taking a sender and an argument object can
        /// be raised this way.
        /// </summary>
        static public void Dispatch<EventArgType>(this Delegate Event, object Sender, Func<EventArgType> ArgumentBuilder) where EventArgType : EventArgs
        {
            if (Event != null)
            {
                foreach (var oEventHandler in Event.GetInvocationList())
                {
                    var e = ArgumentBuilder();

                    try
                    {
                        var iSync = oEventHandler.Target as ISynchronizeInvoke;

                        if ((iSync != null) && iSync.InvokeRequired)
                        {
                            iSync.BeginInvoke(oEventHandler, new object[] { Sender, e });
                        }
                        else
                        {
                            // DynamicInvoke goes through reflection, so an exception thrown by the
                            // handler arrives wrapped in TargetInvocationException, and the traced
                            // message is the wrapper's.
                            oEventHandler.DynamicInvoke(Sender, e);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine($"Error dispatching {Event.GetType()}: {ex.Message}");
                    }
                }
            }
        }
    }
}
