/*
 * Exposes the Core theme colours as Android Color values. Every member reads the matching entry
 * from Core's Colors table and converts it with Splat's ToNative, so each read converts afresh and
 * nothing is cached here. Because Color is aliased to Android's type, Core's colour type has to be
 * written as Core.Color.
 */
using Android.Graphics;
using CyleRa.Mobile.AppTheme.Core;
using Splat;

using Color = Android.Graphics.Color;

namespace CyleRa.Mobile.AppTheme.Droid
{
	public static class DroidColors 
	{
		/// <summary>
		/// Looks the colour up in the shared Colors table and then converts it with Splat's
		/// ToNative. With no variant given, the Primary variant is used.
		/// </summary>
		public static Color FromColor(Core.Color color, ColorVariant variant = ColorVariant.Primary) 
		{
			return Colors.FromColor(color, variant).ToNative();
		}
		
		/// <summary>
		/// The Brand properties skip the FromColor lookup and read the named Colors members
		/// directly, so they do not depend on a ColorVariant.
		/// </summary>
		public static Color BrandPrimary 
		{
			get { return Colors.BrandPrimary.ToNative(); }
		}
		public static Color BrandSecondary 
		{
			get { return Colors.BrandSecondary.ToNative(); }
		}
		public static Color BrandTertiary 
		{
			get { return Colors.BrandTertiary.ToNative(); }
		}
		/// <summary>
		/// Text colours form a Dark set and a Light set, each with a base, Secondary and Tertiary
		/// member read from the Core member of the same name.
		/// </summary>
		public static Color TextDark 
		{
			get { return Colors.TextDark.ToNative(); }
		}
		public static Color TextDarkSecondary 
		{
			get { return Colors.TextDarkSecondary.ToNative(); }
		}
		public static Color TextDarkTertiary 
		{
			get { return Colors.TextDarkTertiary.ToNative(); }
		}
		public static Color TextLight 
		{
			get { return Colors.TextLight.ToNative(); }
		}
		public static Color TextLightSecondary 
		{
			get { return Colors.TextLightSecondary.ToNative(); }
		}
		public static Color TextLightTertiary 
		{
			get { return Colors.TextLightTertiary.ToNative(); }
		}
		/// <summary>
		/// Accent, AccentDark and AccentLight map one to one onto the Core members of the same
		/// names.
		/// </summary>
		public static Color Accent 
		{
			get { return Colors.Accent.ToNative(); }
		}
		public static Color AccentDark 
		{
			get { return Colors.AccentDark.ToNative(); }
		}
		public static Color AccentLight 
		{
			get { return Colors.AccentLight.ToNative(); }
		}
		/// <summary>
		/// Control colours are grouped by state, Normal, Active and Disabled, and each state has a
		/// base, Secondary and Tertiary member.
		/// </summary>
		public static Color ControlNormal 
		{
			get { return Colors.ControlNormal.ToNative(); }
		}
		public static Color ControlNormalSecondary 
		{
			get { return Colors.ControlNormalSecondary.ToNative(); }
		}
		public static Color ControlNormalTertiary 
		{
			get { return Colors.ControlNormalTertiary.ToNative(); }
		}
		public static Color ControlActive 
		{
			get { return Colors.ControlActive.ToNative(); }
		}
		public static Color ControlActiveSecondary 
		{
			get { return Colors.ControlActiveSecondary.ToNative(); }
		}
		public static Color ControlActiveTertiary 
		{
			get { return Colors.ControlActiveTertiary.ToNative(); }
		}
		public static Color ControlDisabled 
		{
			get { return Colors.ControlDisabled.ToNative(); }
		}
		public static Color ControlDisabledSecondary 
		{
			get { return Colors.ControlDisabledSecondary.ToNative(); }
		}
		public static Color ControlDisabledTertiary 
		{
			get { return Colors.ControlDisabledTertiary.ToNative(); }
		}
		/// <summary>
		/// Control text colours follow the same base, Secondary and Tertiary pattern for the Normal
		/// and Disabled states.
		/// </summary>
		public static Color ControlTextNormal 
		{
			get { return Colors.ControlTextNormal.ToNative(); }
		}
		public static Color ControlTextNormalSecondary 
		{
			get { return Colors.ControlTextNormalSecondary.ToNative(); }
		}
		public static Color ControlTextNormalTertiary 
		{
			get { return Colors.ControlTextNormalTertiary.ToNative(); }
		}
		public static Color ControlTextDisabled 
		{
			get { return Colors.ControlTextDisabled.ToNative(); }
		}
		public static Color ControlTextDisabledSecondary 
		{
			get { return Colors.ControlTextDisabledSecondary.ToNative(); }
		}
		public static Color ControlTextDisabledTertiary 
		{
			get { return Colors.ControlTextDisabledTertiary.ToNative(); }
		}
	}
}
