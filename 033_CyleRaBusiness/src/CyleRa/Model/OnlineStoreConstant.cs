namespace CyleRa.Model
{
    /// <summary>
    /// Online-store settings read from CyleRaAppConfig; a missing entry reads as null.
    /// </summary>
    public static class OnlineStoreConstant
    {
        public static string GiftCertificateImageUrl => CyleRaAppConfig.GetValue("giftCertificateImageUrl", false);
    }
}
