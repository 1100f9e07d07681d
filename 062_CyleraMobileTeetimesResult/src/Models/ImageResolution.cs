namespace Cylera.Mobile.TeetimesResult.Models
{
    /// <summary>
    /// Members are numbered implicitly from 0 in declaration order. Inserting or reordering members
    /// changes the int value of every member that follows, which breaks any stored or transmitted
    /// values.
    /// </summary>
    public enum ImageResolution : int
    {
		/// <summary>
		/// 75 max dimension
		/// </summary>
        Thumb,

		/// <summary>
		/// 512 max dimension
		/// </summary>
        Regular,

		/// <summary>
		/// 512 x 512
		/// </summary>
        Square,
		
		/// <summary>
		/// 512 x 288
		/// </summary>
        Wide,

		/// <summary>
		/// 270 x 270
		/// </summary>
        Preview,

		/// <summary>
		/// 429 x 320
		/// </summary>
		Bhs,

		/// <summary>
		/// 576 x 432
		/// </summary>
		Bhm,

		/// <summary>
		/// 768 x 576
		/// </summary>
		Bh,

		/// <summary>
		/// 291 x 165
		/// </summary>
		BnMini,

		/// <summary>
		/// 104 x 64
		/// </summary>
		GnThumb,

		/// <summary>
		/// 55 x 55
		/// </summary>
		GnFeatured,

		/// <summary>
		/// 320 x 160
		/// </summary>
		GnSmall,

		/// <summary>
		/// 640 x 320
		/// </summary>
		GnBig,

		/// <summary>
		/// 300 x 200
		/// </summary>
		S300,

		/// <summary>
		/// 960 x 640
		/// </summary>
		Hds,

		/// <summary>
		/// 800 x 500
		/// </summary>
		Hdm,

		Smallest,

		X180,

		Resolution1080,

		ExtraLarge
    }
}
