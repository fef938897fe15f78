// Stand-in for Silverlight's System.Windows.Threading: the page's one clock. Work handed to the
// dispatcher and the timers' ticks run only when the plug-in advances the clock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal TimeSpan Now;
        internal readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();
        readonly Queue<Action> work = new Queue<Action>();

        public void BeginInvoke(Action a) => work.Enqueue(a);

        /// <summary>Runs the queued work, then each tick due by then in time order.</summary>
        internal void Advance(TimeSpan by)
        {
            var end = Now + by;
            while (true)
            {
                while (work.Count > 0)
                    Run(work.Dequeue());
                var next = Timers.Where(t => t.Due <= end).MinBy(t => t.Due);
                if (next == null)
                    break;
                Now = next.Due;
                next.Due += next.Interval;
                Run(next.OnTick);
            }
            Now = end;
        }

        /// <summary>
        /// All that the page runs for the app comes through here: what escapes goes to the app's
        /// UnhandledException and is rethrown unless that marks it handled.
        /// </summary>
        internal void Run(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                if (!Deployment.Current.App.OnUnhandled(e))
                    throw;
            }
        }
    }

    public class DispatcherTimer
    {
        readonly Dispatcher dispatcher = Deployment.Current.Dispatcher;
        internal TimeSpan Due;
        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;
        public bool IsEnabled => dispatcher.Timers.Contains(this);

        public void Start()
        {
            Due = dispatcher.Now + Interval;
            if (!IsEnabled)
                dispatcher.Timers.Add(this);
        }

        public void Stop() => dispatcher.Timers.Remove(this);

        internal void OnTick() => Tick?.Invoke(this, EventArgs.Empty);
    }
}
