using System.Threading;

namespace HClsGenFn
{
    /// <summary>
    /// One shared timer that ticks every second and calls every handler added to it.
    /// </summary>
    public static class SharedTimer
    {
        public delegate void TickHandler();

        private static readonly object syncRoot = new object();

        private static TickHandler handlers;

        private static Timer timer;

        public static void AddHandler(TickHandler handler)
        {
            lock (syncRoot)
            {
                handlers += handler;
                if (timer == null)
                    timer = new Timer(Tick, null, 1000, 1000);
            }
        }

        private static void Tick(object state)
        {
            TickHandler current = handlers;
            if (current != null)
                current();
        }
    }
}
