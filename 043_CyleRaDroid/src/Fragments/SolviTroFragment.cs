/*
 * Hosts the shared SolviTro screen and supplies its service, resolved from the Locator on first
 * access and cached in a field for later calls.
 */
using Android.OS;
using Android.Views;
using CyleRa.Business;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Setup;
using CyleRa.Social.Droid.SolviTro;
using Cylera.Social.Model.Services;

namespace CyleRa.Droid.Fragments
{
	public class SolviTroFragment : BaseSolviTroFragment
	{
		public static SolviTroFragment NewInstance()
		{
			return new SolviTroFragment();
		}

		private ISolviTroService service;
		public override ISolviTroService Service => service ?? (service = Locator.Get<ISolviTroService>());
	}
}
