/*
 * Hands out strictly increasing long values based on the local clock's ticks, with calls
 * serialised by a lock.
 */
using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade {
    public class Sequene : ISequence {
        private object locker = new object();
        public long Next {
            get {
                long ticks;
                lock (locker) {
                    ticks = DateTime.Now.Ticks;
                    // If the clock has not passed the last value, this returns the last value + 1,
                    // so calls within one tick still get different values.
                    while (ticks <= this.ticks) {
                        ticks++;
                    }
                    this.ticks = ticks;
                    return ticks;
                }
            }
        }
        private long ticks = 0;
    }
}
