using System;

namespace JALRITIA.Net
{
    //序号类

    class Sequence : ISequence
    {
        /// <summary>
        /// Starts at 0; the first Next sets it to Start, so with the defaults it returns 1.
        /// </summary>
        public long CurrentValue { get; private set; }
        //起始值                         
        public long Start { get; set; }
        //最大值
        public long MAX { get; set; }
        //每次增量
        public long Per { get; set; }
        //循环，MAX之后从头开始还是抛出异常
        public bool Loop { get; set; }

        private object locker = new object();
        private bool started;

        public Sequence()
        {
            this.Start = 1;
            this.MAX = int.MaxValue;
            this.Per = 1;
            this.Loop = true;
        }

        public long Next
        {
            get 
            {
                lock (locker)
                {
                    // The first value is Start. Wraps when the next step would pass MAX, so the
                    // value never exceeds MAX. With Start 1, Per 1, MAX int.MaxValue, after
                    // int.MaxValue comes 1.
                    if (!started)
                    {
                        started = true;
                        CurrentValue = Start;
                    }
                    else if (CurrentValue > MAX - Per)
                    {
                        if (Loop)
                        {
                            CurrentValue = Start;
                        }
                        else
                        {
                            // With Loop off, every call after reaching MAX throws.
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                    else
                    {
                        CurrentValue += Per;
                    }

                    return CurrentValue;
                }
            }
        }
    }
}
