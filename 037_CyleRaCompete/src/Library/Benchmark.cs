/*
 * Times code with a Stopwatch and writes the results to the console. Benchmark starts timing in
 * its constructor and prints one elapsed time when disposed, so it fits a using block.
 * ContinuousBenchmark times many Start/Stop intervals and sums them, and Results prints the last
 * interval and the average. Both share Benchmarking, whose Dispose only stops a running timer and
 * records nothing.
 */
using System;
using System.Diagnostics;

namespace CyleRa.Compete.Library
{
    /// <summary>
    /// Convenience class
    /// 
    /// Usage:
    /// 
    /// using (new Benchmark("foo"))
    /// {
    ///     ...do stuff...
    /// }
    /// </summary>
    public abstract class Benchmarking : IDisposable
    {
        protected string Label { get; }
        protected Stopwatch Timer { get; }

        public Benchmarking(string label)
        {
            Label = label;
            Timer = new Stopwatch();
        }

        /// <summary>
        /// Stopping only a running timer lets Dispose run twice, or after Stop, without effect.
        /// </summary>
        public virtual void Dispose()
        {
            if (Timer.IsRunning)
            {
                Timer.Stop();
            }
        }
    }

    public class Benchmark : Benchmarking
    {
        public Benchmark(string label) : base(label)
        {
            Timer.Start();
        }

        public override void Dispose()
        {
            // The timer is stopped before printing, so the printed time leaves out the printing
            // itself.
            base.Dispose();
            PrintResult();
        }

        public void PrintResult()
        {
            Console.WriteLine(string.Format("[Benchmark] {0}: {1:0.0000}ms", Label, Timer.Elapsed.TotalMilliseconds));
        }
    }

    /// <summary>
    /// Usage:
    /// 
    /// using (var performanceBenchmark = new ContinuousBenchmark("my performance tracking"))
    /// {
    ///     for(int i = 0; i < 1000; i++)
    ///     {
    ///         ...do stuff you want to test performance...
    ///         performanceBenchmark.Start();
    ///         // ...your code here...
    ///         performanceBenchmark.Stop();
    ///     }
    ///     performanceBenchmark.Results();
    /// }
    /// </summary>
    public class ContinuousBenchmark : Benchmarking
    {
        private int measurementCounter;
        private double totalMilliseconds;
        private double latestMilliseconds;

        public ContinuousBenchmark(string label) : base(label)
        {
        }

        /// <summary>
        /// A second Start while the timer runs is ignored, so the interval keeps its first start.
        /// </summary>
        public void Start()
        {
            if (!Timer.IsRunning)
            {
                Timer.Start();
            }
        }

        public void Stop()
        {
            if (Timer.IsRunning)
            {
                Timer.Stop();
                latestMilliseconds = Timer.Elapsed.TotalMilliseconds;
                totalMilliseconds += latestMilliseconds;
                measurementCounter++;
                // Reset sets Elapsed back to zero, so the next Start measures a new interval
                // rather than adding to the last one.
                Timer.Reset();
            }
        }

        public void Results()
        {
            // With intervals of 2, 3 and 4 ms the average is 9 / 3 = 3 ms; with no completed Stop
            // this is 0.0 / 0, which gives NaN for doubles.
            double averageMilliseconds = totalMilliseconds / measurementCounter;
            Console.WriteLine(string.Format("[Benchmark] {0}: Last = {1:0.0000}ms, Average = {2:0.0000}ms", Label, latestMilliseconds, averageMilliseconds));
        }
    }
}
