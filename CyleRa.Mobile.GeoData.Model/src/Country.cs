using System;

namespace CyleRa.Mobile.GeoData.Model
{
    /// <summary>
    /// A country of the location lookup; lists sort by name.
    /// </summary>
    public class Country : IComparable<Country>
    {
        public string Code { get; set; }
        public string Name { get; set; }

        // The names the checkout code reads.
        public string CountryCode { get => Code; set => Code = value; }
        public string CountryName { get => Name; set => Name = value; }

        public int CompareTo(Country other) => string.Compare(Name, other?.Name, StringComparison.CurrentCultureIgnoreCase);

        public override string ToString() => Name;
    }

    /// <summary>
    /// A state or province of a country; lists sort by name.
    /// </summary>
    public class StateProvince : IComparable<StateProvince>
    {
        public string Code { get; set; }
        public string Name { get; set; }

        // The names the checkout code reads.
        public string StateProvinceCode { get => Code; set => Code = value; }
        public string StateProvinceName { get => Name; set => Name = value; }

        public int CompareTo(StateProvince other) => string.Compare(Name, other?.Name, StringComparison.CurrentCultureIgnoreCase);

        public override string ToString() => Name;
    }
}
