using System.Threading;

namespace HClsGenFn
{
    /// <summary>
    /// One shared timer that ticks every second and calls every handler added to it.
    /// </summary>
    public static class cbc7ca7f081174d50723ad547d9fc3872
    {
        public delegate void cfb87f0ebbda61152f441c9ded11517ae();

        private static readonly object syncRoot = new object();

        private static cfb87f0ebbda61152f441c9ded11517ae handlers;

        private static Timer timer;

        public static void c55b4efed08e019d924c7fe6dd0d1c1ce(cfb87f0ebbda61152f441c9ded11517ae handler)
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
            cfb87f0ebbda61152f441c9ded11517ae current = handlers;
            if (current != null)
                current();
        }
    }
}
