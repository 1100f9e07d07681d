/*
 * Holds the cleaned-up fields of a promotion read from a URI: a page title, a content URL, and one
 * primary action with its own title and URL. Callers fill the nested Builder, whose setters
 * percent-decode each raw value, and Build passes the values to the constructor, which trims them
 * and replaces blank ones with defaults. Equality and hashing cover the source URI plus all four
 * fields, and objects of different runtime types never compare equal.
 */
namespace CyleRa.Mobile.Util.UriQuery.Model
{
	public class PromoQuery : UriQuery
	{
		public string PageTitle { get; protected set; }
		public string ContentUrl { get; protected set; }
		public string PrimaryActionTitle { get; protected set; }
		public string PrimaryActionUrl { get; protected set; }

		/// <summary>
		/// A null, empty or whitespace-only argument becomes its default: the PromoQueryDefaults
		/// value for the two titles, and null for both URLs. So a page title of "  Sale " is stored
		/// as "Sale", and a blank page title becomes "Promotion".
		/// </summary>
		protected PromoQuery(string source, string pageTitle, string contentUrl, string primaryActionTitle, string primaryActionUrl) : base(source)
		{
			this.PageTitle = Trim(pageTitle, PromoQueryDefaults.PAGE_TITLE);
			this.ContentUrl = Trim(contentUrl, null);
			this.PrimaryActionTitle = Trim(primaryActionTitle, PromoQueryDefaults.PRIMARY_ACTION_TITLE);
			this.PrimaryActionUrl = Trim(primaryActionUrl, null);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}

			if (obj == null || !this.GetType().Equals(obj.GetType()))
			{
				return false;
			}

			PromoQuery other = obj as PromoQuery;

			if (!(
				string.Equals(this.SourceUri, other.SourceUri) &&
				string.Equals(this.PageTitle, other.PageTitle) &&
				string.Equals(this.ContentUrl, other.ContentUrl) &&
				string.Equals(this.PrimaryActionTitle, other.PrimaryActionTitle) &&
				string.Equals(this.PrimaryActionUrl, other.PrimaryActionUrl)
				))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			// Null fields hash like empty strings. Each step multiplies the running value by 31,
			// so swapping the values of two fields changes the result.
			int hash = (this.SourceUri ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.PageTitle ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.ContentUrl ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.PrimaryActionTitle ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.PrimaryActionUrl ?? string.Empty).GetHashCode();
			return hash;
		}

		/// <summary>
		/// This builder does not override Initialize, so Reset clears only the source URI and
		/// leaves the four promo fields as they were set.
		/// </summary>
		public class Builder : GenericBuilder<PromoQuery>
		{
			protected string mPageTitle;
			protected string mContentUrl;
			protected string mPrimaryActionTitle;
			protected string mPrimaryActionUrl;

			public Builder() { }
			public Builder(string sourceUri) : base(sourceUri) { }

			public override PromoQuery Build() => new PromoQuery(this.mSourceUri, this.mPageTitle, this.mContentUrl, this.mPrimaryActionTitle, this.mPrimaryActionUrl);

			public PromoQuery.Builder SetPageTitle(string pageTitle)
			{
				this.mPageTitle = GenericBuilder<PromoQuery>.UnescapeDataString(pageTitle);
				return this;
			}

			public PromoQuery.Builder SetContentUrl(string contentUrl)
			{
				this.mContentUrl = GenericBuilder<PromoQuery>.UnescapeDataString(contentUrl);
				return this;
			}

			public PromoQuery.Builder SetPrimaryActionTitle(string primaryActionTitle)
			{
				this.mPrimaryActionTitle = GenericBuilder<PromoQuery>.UnescapeDataString(primaryActionTitle);
				return this;
			}

			public PromoQuery.Builder SetPrimaryActionUrl(string primaryActionUrl)
			{
				this.mPrimaryActionUrl = GenericBuilder<PromoQuery>.UnescapeDataString(primaryActionUrl);
				return this;
			}
		}
	}

	public static class PromoQueryDefaults
	{
		public static string PAGE_TITLE = "Promotion";
		public static string PRIMARY_ACTION_TITLE = null;
	}
}
