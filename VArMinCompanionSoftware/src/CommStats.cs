/*
 * Measures a link's round-trip latency over the last 50 exchanges and carries a responding flag
 * that callers set. Each exchange is a start call, which makes a fresh stopwatch, and then a stop
 * call, which stores the elapsed milliseconds in a circular buffer. The read methods summarise
 * that buffer, and reset empties it.
 */
using System.Diagnostics;
using System.Linq;

namespace VAr_Min_Companion_Software
{
    public class CommStats
    {
        public CommStats()
        {
            responding = false;
            round_trip_latency_reset_stats();
        }

        public bool responding { get; set; }

        private Stopwatch response_time_last;
        private long[] response_time_sums = new long[50];
        private long response_time_index;
        private int response_time_count;

        public void round_trip_latency_timer_start()
        {
            response_time_last = Stopwatch.StartNew();
        }
        public void round_trip_latency_timer_stop()
        {
            response_time_last.Stop();
            // The index moves before the write, so the newest sample is always at the index and
            // the first sample after a reset lands in slot 1.
            response_time_index = (response_time_index + 1) % response_time_sums.Length;
            response_time_sums[response_time_index] = response_time_last.ElapsedMilliseconds;
            if (response_time_count++ >= response_time_sums.Length)
            {
                response_time_count = response_time_sums.Length;
            }
            response_time_last.Reset();
        }

        public long round_trip_latency_last_ms()
        {
            return response_time_sums[response_time_index];
        }

        public long round_trip_latency_avg_ms()
        {
            if (response_time_count > 0) return response_time_sums.Sum() / response_time_count;
            else return 0;
        }
        public long round_trip_latency_min_ms()
        {
            // Unfilled slots hold 0, so zeros are skipped; a real 0 ms reading is skipped as well.
            if (response_time_count>0) return response_time_sums.Where(x => x != 0).DefaultIfEmpty(0).Min();
            else return 0;
        }
        public long round_trip_latency_max_ms()
        {
            if (response_time_count > 0) return response_time_sums.Max();
            else return 0;
        }
        public void round_trip_latency_reset_stats()
        {
            response_time_index = 0;
            response_time_count = 0;
            for (int i = 0; i < response_time_sums.Length; i++)
            {
                response_time_sums[i] = 0;
            }
        }
    }
}
