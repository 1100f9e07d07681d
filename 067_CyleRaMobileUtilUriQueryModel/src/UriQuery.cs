/*
 * Base type for queries read from URIs. It stores the source URI and gives subclasses shared
 * helpers for trimming, blank checks, and comparing and hashing doubles. Each query type pairs
 * with a GenericBuilder subclass whose Initialize sets defaults and whose Build creates the query.
 */
using System;

namespace CyleRa.Mobile.Util.UriQuery.Model
{
	public class UriQuery
	{
		public string SourceUri { get; private set; }

		protected UriQuery(string sourceUri)
		{
			this.SourceUri = sourceUri;
		}

		public abstract class GenericBuilder<T> where T : UriQuery
		{
			protected string mSourceUri;

			protected GenericBuilder() => this.Reset();

			public GenericBuilder(string sourceUri) : this() => this.SetSourceUri(sourceUri);

			public GenericBuilder<T> Reset()
			{
				this.Initialize();
				return this;
			}

			protected virtual void Initialize() => this.mSourceUri = null;

			public GenericBuilder<T> SetSourceUri(string sourceUri)
			{
				this.mSourceUri = sourceUri;
				return this;
			}

			public abstract T Build();

			public static string UnescapeDataString(string query)
			{
				// Do Android's manual unescape b/c Android's URLDecoder.decode(query, "utf-8") is likely to choke on queries containing certain non-alphanumeric characters
				query = (query ?? string.Empty).Replace("+", " ");
				// Plus signs have already become spaces, so "a+b%2Bc" decodes to "a b+c". A null
				// input returns an empty string.
				return Uri.UnescapeDataString(query);
			}
		}

		public sealed class Builder : GenericBuilder<UriQuery>
		{
			public Builder() { }
			public Builder(string sourceUri) : base(sourceUri) { }
			public override UriQuery Build() => new UriQuery(this.mSourceUri);
		}

		protected virtual bool Equals(double a, double b) => Math.Abs(a - b) < 0.000001;

		protected virtual int GetHashCode(double d)
		{
			long l = BitConverter.DoubleToInt64Bits(d);
			// The & binds before the ^, so the low 32 bits are XORed with the high 32 bits, and
			// the cast keeps the low half.
			return (int)(l ^ 0xFFFFFFFF & (l >> 32));
		}

		protected static bool IsEmpty(string s) => string.IsNullOrWhiteSpace(s?.Trim());

		protected static string Trim(string s, string def = "") => IsEmpty(s) ? def : s.Trim();
	}
}
