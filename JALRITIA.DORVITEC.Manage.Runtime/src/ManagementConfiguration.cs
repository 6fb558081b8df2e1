/*
 * Reads the product name and default market id for one locale from a properties file under the
 * home folder and returns them as a ManagementConfiguraion, which RuntimeValues copies into its
 * own properties on each language change.
 */
namespace JALRITIA.DORVITEC.Manage.Runtime
{
    using JALRITIA.Utils;
    class ManagementConfiguraion
    {
        public string ProductName { get; internal set; }
        public string DefaultMarketId { get; internal set; }
    }

    class ManagementConfigurationLoader
    {
        public const string MANAGE_FILE_PATH = "{0}/{1}/Management";

        private const string PRODUCT_NAME = "PRODUCT_NAME";
        private const string DEF_MARKET = "DEF_MARKET";

        public static ManagementConfiguraion Load(string home, string locale)
        {
            Properities prop = new Properities();
            prop.ReLoad(string.Format(MANAGE_FILE_PATH, home, locale));
            return new ManagementConfiguraion
            {
                ProductName = prop[PRODUCT_NAME],
                DefaultMarketId = prop[DEF_MARKET]
            };
        }
    }
}
