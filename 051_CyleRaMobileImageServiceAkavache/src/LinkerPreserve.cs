/*
 * Declares a Preserve attribute and an empty static class that carries it.
 */
using System;

namespace CyleRa.Mobile.ImageServiceAkavache
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve ()
		{

		}
	}

	public class PreserveAttribute : Attribute
	{
	}
}
