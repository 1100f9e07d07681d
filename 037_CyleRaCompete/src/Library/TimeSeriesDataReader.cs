using System;
using System.IO;

namespace CyleRa.Compete.Library
{
	/// <summary>
	/// Reads a text data set laid out as the dimension count, then the series count, then for each
	/// series its length followed by that many lines of whitespace-separated values.
	/// </summary>
	public class TimeSeriesDataReader : IDisposable
	{
		public class DataException : Exception
		{
			public DataException(Exception innerException)
				: this(innerException?.Message, innerException)
			{
				
			}

            public DataException(string message, Exception innerException)
                : base(message, innerException)
			{
				
			}
		}

		private readonly Stream stream;
		private readonly StreamReader reader;

		public TimeSeriesDataReader(Stream stream)
		{
			this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
			this.reader = new StreamReader(stream);
		}

		public void Dispose()
		{
			this.reader.Close();
		}

		public TimeSeries[] GetTimeSeriesData()
		{
			try
			{
				// Seeks to the start so every call reads the whole set. The stream must be
				// seekable.
				this.Reset();

				// Get the number of dimensions in the data set
				var n = this.NextInt();
				var m = this.NextInt();

				// Return a set of time series based on the given number of dimensions
				var timeSeriesData = new TimeSeries[m];
				for (var i = 0; i < m; ++i)
				{
					// Get the length of the current time series
					var length = this.NextInt();
					
					// Create the time series
					timeSeriesData[i] = new TimeSeries(n);

					// Read each value in the time series creating a vector for 
					// each vector retrieved from the data set
					for (var j = 0; j < length; ++j)
					{
						var s = this.NextLine();
						double[] values = this.GetValues(s);
						timeSeriesData[i].Add(new Vector(values));
					}
				}
				return timeSeriesData;
			}
			catch (Exception e)
			{
				throw new DataException(e);
			}
		}

		private void Reset()
		{
			this.stream.Seek(0, SeekOrigin.Begin);
		}

		private string NextLine()
		{
			// At end of stream this yields an empty string, which int.Parse and double.Parse
			// reject, and that surfaces as DataException.
			return this.reader.ReadLine()?.Trim() ?? string.Empty;
		}

		private int NextInt()
		{
			var s = this.NextLine();
			return int.Parse(s);
		}

		private double[] GetValues(string s)
		{
			var stringValues = s?.Split((char[])null);
			var values = new double[stringValues?.Length ?? 0];
			for (int i = 0; i < values.Length; ++i)
			{
				values[i] = double.Parse(stringValues[i]);
			}
			return values;
		}
	}
}
